// Stand-in for the Blend SDK's System.Windows.Interactivity, which no package registry serves:
// only the behaviours that Dravevio.NextGenAP.Core uses, attached to and detached from their owner.
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A piece of behaviour that is attached to a <see cref="DependencyObject"/>.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        internal void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// A behaviour whose owner is of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }

    /// <summary>
    /// The behaviours of one owner: adding one attaches it, removing or clearing detaches it.
    /// </summary>
    public class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(owner);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var behavior in this)
            {
                behavior.Detach();
            }

            base.ClearItems();
        }
    }

    public static class Interaction
    {
        private static readonly ConditionalWeakTable<DependencyObject, BehaviorCollection> Behaviors = new ConditionalWeakTable<DependencyObject, BehaviorCollection>();

        /// <summary>
        /// Gets the behaviours of <paramref name="obj"/>, made on the first call.
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return Behaviors.GetValue(obj, owner => new BehaviorCollection(owner));
        }
    }
}
