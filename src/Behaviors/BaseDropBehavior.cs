/*
 * A WPF behavior that turns its FrameworkElement into a drop target: drag enter, over and leave
 * are forwarded unchanged to overridable hooks, and a drop is sorted into one of three paths. The
 * constructor caches the four handlers, OnAttached enables dropping, registers them and caches the
 * element as an ItemsControl, and OnDetaching removes the same delegates. On drop, a
 * subclass-supplied preview decides whether anything happens at all. A non-ItemsControl target
 * takes a removal path; an ItemsControl target either repositions an item it already holds,
 * matched by Id, or builds, adds and finalizes a new one.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using Dravevio.NextGenAP.Core.BaseClasses;
using Dravevio.NextGenAP.Core.Models;
using Core.Lib.BaseClass;

namespace Dravevio.NextGenAP.Core.Behaviors
{
    public abstract class BaseDropBehavior<T> : Behavior<FrameworkElement> where T : class
    {
        /// <summary>
        /// The four handler delegates are created once in the constructor, so OnAttached and
        /// OnDetaching add and remove the very same instances.
        /// </summary>
        private DragEventHandler dragEnterHandler;

        private DragEventHandler dragOverHandler;

        private DragEventHandler dragLeaveHandler;

        private DragEventHandler dropHandler;

        /// <summary>
        /// Set in OnAttached; it stays null when the associated element is not an ItemsControl, and
        /// that null is what sends HandleDrop down the removal branch.
        /// </summary>
        public ItemsControl AssociatedObjectItemsControl;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseDropBehavior()
        {
            dragEnterHandler = HandleDragEnter;
            dragOverHandler = HandleDragOver;
            dragLeaveHandler = HandleDragLeave;
            dropHandler = HandleDrop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual BaseElementDropInfo PreviewAssociatedObjectOnDrop(DragEventArgs dragEventArgs)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnRemovingExistingElementDrop(BaseElement element, FrameworkElement dropTargetElement)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnExistingElementDrop(BaseElement element, Point mousePosition)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual BaseElement CreateNewElement(BaseElementDropInfo elementDropInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void UpdateAssociatedObjectItemsControl(BaseElement element)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnNewElementDropEnd(BaseElement element, BaseElement originalElement, Point mousePosition)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnDragLeave(DragEventArgs dragEventArgs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnDragOver(DragEventArgs dragEventArgs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssociatedObjectOnDragEnter(DragEventArgs dragEventArgs)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttached()
        {
            base.OnAttached();
            // WPF raises drag and drop events on an element only when AllowDrop is true.
            base.AssociatedObject.AllowDrop = true;
            base.AssociatedObject.AddHandler(UIElement.DragEnterEvent, dragEnterHandler);
            base.AssociatedObject.AddHandler(UIElement.DragOverEvent, dragOverHandler);
            base.AssociatedObject.AddHandler(UIElement.DragLeaveEvent, dragLeaveHandler);
            base.AssociatedObject.AddHandler(UIElement.DropEvent, dropHandler);
            // The as-cast yields null rather than throwing for elements that are not
            // ItemsControls.
            AssociatedObjectItemsControl = base.AssociatedObject as ItemsControl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDetaching()
        {
            base.AssociatedObject.RemoveHandler(UIElement.DragEnterEvent, dragEnterHandler);
            base.AssociatedObject.RemoveHandler(UIElement.DragOverEvent, dragOverHandler);
            base.AssociatedObject.RemoveHandler(UIElement.DragLeaveEvent, dragLeaveHandler);
            base.AssociatedObject.RemoveHandler(UIElement.DropEvent, dropHandler);
            base.OnDetaching();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDrop(object sender, DragEventArgs args)
        {
            BaseElementDropInfo elementDropInfo = PreviewAssociatedObjectOnDrop(args);
            if (elementDropInfo == null)
            {
                return;
            }
            // Removal path: the target holds no items, so the dropped element is only handled when
            // it sits inside a BaseHost ancestor.
            if (AssociatedObjectItemsControl == null)
            {
                if (elementDropInfo.Element == null || FrameworkElementExtensions.GetParent<BaseHost>(elementDropInfo.Element) == null)
                {
                    return;
                }
                // The drop point is hit-tested on the associated element; if the visual hit is not
                // a FrameworkElement the cast gives null and the hook receives null as the target.
                FrameworkElement dropTargetElement = VisualTreeHelper.HitTest(base.AssociatedObject, args.GetPosition(base.AssociatedObject)).VisualHit as FrameworkElement;
                AssociatedObjectOnRemovingExistingElementDrop(elementDropInfo.Element, dropTargetElement);
                return;
            }
            Point point = args.GetPosition(AssociatedObjectItemsControl);
            // Items that are not BaseElement are skipped by OfType. Example: with items whose Ids
            // are A and B, a dropped element with Id B selects item B and takes the
            // existing-element path; Id C finds nothing and a new element is created.
            BaseElement baseElement = AssociatedObjectItemsControl.Items.OfType<BaseElement>().FirstOrDefault(x => x.Id == elementDropInfo.Element?.Id);
            if (baseElement != null)
            {
                AssociatedObjectOnExistingElementDrop(baseElement, point);
            }
            else
            {
                BaseElement newElement = CreateNewElement(elementDropInfo);
                if (newElement == null)
                {
                    Logger.Instance.Error("CreateNewElement returned null.");
                    return;
                }
                // The new element is added before the end hook runs, and the hook also receives
                // the original dropped element for comparison.
                UpdateAssociatedObjectItemsControl(newElement);
                AssociatedObjectOnNewElementDropEnd(newElement, elementDropInfo.Element, point);
            }
            // Reached after both the existing and the new-element paths, but not after the early
            // returns above.
            AssociatedObjectItemsControl.InvalidateMeasure();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDragLeave(object sender, DragEventArgs args)
        {
            AssociatedObjectOnDragLeave(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDragOver(object sender, DragEventArgs args)
        {
            AssociatedObjectOnDragOver(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDragEnter(object sender, DragEventArgs args)
        {
            AssociatedObjectOnDragEnter(args);
        }
    }
}
