using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Dravevio.NextGenAP.Core.Automation;
using Dravevio.NextGenAP.Core.Models;

namespace Dravevio.NextGenAP.Core.BaseClasses
{
    /// <summary>
    /// Base of all diagram elements
    /// </summary>
    public abstract class BaseElement : Canvas
    {
        /// <summary>
        /// Overwrite OnCreateAutomationPeer to get our customized BaseElementAutomationPeer
        /// </summary>
        /// <returns></returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer casts its owner to BaseElement, which holds here because the owner is this.
            return new BaseElementAutomationPeer(this);
        }

        /// <summary>
        /// These are saved on unload and re-added on load. The field stays null until an unload
        /// finds behaviors. An unload that finds none keeps the previous list.
        /// </summary>
        private List<System.Windows.Interactivity.Behavior> cachedBehaviors;

        #region --- Public properties ---

        /// <summary>
        /// Element id
        /// </summary>
        public Guid Id
        {
            get; private set;
        }

        /// <summary>
        /// Element horizontal position
        /// </summary>
        public virtual double X
        {
            get
            {
                // Canvas.GetLeft gives NaN when unset. The constructor sets -1, so the value reads
                // -1 until the element is positioned.
                return Canvas.GetLeft( this );
            }
            set
            {
                Canvas.SetLeft( this, value );

                this.InvalidateMeasure();
                this.InvalidateArrange();
            }
        }

        /// <summary>
        /// Element vertical position
        /// </summary>
        public virtual double Y
        {
            get
            {
                return Canvas.GetTop( this );
            }
            set
            {
                Canvas.SetTop( this, value );

                this.InvalidateMeasure();
                this.InvalidateArrange();
            }
        }

        /// <summary>
        /// Element bounds
        /// </summary>
        public Rect Bounds
        {
            get
            {
                // The size comes from DesiredSize and the position from Left/Top. For example, a
                // desired size of 120x40 at X 10, Y 20 gives Rect(10, 20, 120, 40).
                Rect bounds = GetElementSizeRect();
                bounds.X = this.X;
                bounds.Y = this.Y;
                return bounds;
            }
        }

        public Rect GetElementSizeRect()
        {
            // A 0x0 desired size is taken to mean not measured yet, so the element is measured
            // with unlimited space to get its natural size. An element that really measures to
            // zero is measured again on every call.
            if ( this.DesiredSize == new Size() )
            {
                this.Measure( new Size( double.PositiveInfinity, double.PositiveInfinity ) );
            }
            return new Rect( 0, 0, this.DesiredSize.Width, this.DesiredSize.Height );
        }

        public virtual Rect GetTotalBounds()
        {
            return Bounds;
        }

        /// <summary>
        /// Display name of the element
        /// </summary>
        public string DisplayName
        {
            get
            {
                return ( string )this.GetValue( DisplayNameProperty );
            }
            set
            {
                this.SetValue( DisplayNameProperty , value );
            }
        }

        /// <summary>
        /// Default display name of the element
        /// </summary>
        public string DefaultDisplayName
        {
            get
            {
                return this.GetDefaultDisplayName();
            }
        }

        /// <summary>
        /// Allows most derived classes to set the names in any way they want.
        /// </summary>
        protected virtual string GetDefaultDisplayName()
        {
            // The base default is the current value, so RestoreDefaultNames changes nothing unless
            // a subclass overrides this.
            return this.DisplayName;
        }

        /// <summary>
        /// Short name of the element
        /// </summary>
        public string ShortName
        {
            get
            {
                return ( string )this.GetValue( ShortNameProperty );
            }
            set
            {
                this.SetValue( ShortNameProperty , value );
            }
        }

        /// <summary>
        /// Default short name of the element
        /// </summary>
        public string DefaultShortName
        {
            get
            {
                return this.GetDefaultShortName();
            }
        }

        /// <summary>
        /// Allows most derived classes to set the names in any way they want.
        /// </summary>
        protected virtual string GetDefaultShortName()
        {
            // The base default is the current value, so restoring does nothing unless a subclass
            // overrides this.
            return this.ShortName;
        }

        /// <summary>
        /// Element group name
        /// </summary>
        public string GroupName
        {
            get
            {
                return ( string )this.GetValue( GroupNameProperty );
            }
            set
            {
                this.SetValue( GroupNameProperty , value );
            }
        }

        /// <summary>
        /// Element group order
        /// </summary>
        public int GroupOrder
        {
            get
            {
                return ( int )this.GetValue( GroupOrderProperty );
            }
            set
            {
                this.SetValue( GroupOrderProperty , value );
            }
        }

        /// <summary>
        /// Element order in group
        /// </summary>
        public int OrderInGroup
        {
            get
            {
                return ( int )this.GetValue( OrderInGroupProperty );
            }
            set
            {
                this.SetValue( OrderInGroupProperty , value );
            }
        }

        /// <summary>
        /// When true visual state PrintMode is activated, used for printing diagram
        /// </summary>
        public bool IsPrintMode
        {
            get
            {
                return ( bool )this.GetValue( IsPrintModeProperty );
            }
            set
            {
                this.SetValue( IsPrintModeProperty , value );
            }
        }

        /// <summary>
        /// When true visual state IsSelected is activated, used for selection and copy
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return ( bool )this.GetValue( IsSelectedProperty );
            }
            set
            {
                this.SetValue( IsSelectedProperty , value );
            }
        }

        /// <summary>
        /// Used in libretto mode to tell if this element is already used in diagram
        /// </summary>
        public bool IsUsed
        {
            // IsUsed and IsHovered are plain properties. They raise no change notification and
            // SetBasicProperties does not copy them.
            get; set;
        } = false;

        /// <summary>
        /// Used in libretto mode to tell if mouse is over in this item
        /// </summary>
        public bool IsHovered
        {
            get; set;
        } = false;

        #endregion


        #region --- DependecyProperties / callbacks setters ---

        /// <summary>
        /// Callback for DisplayName property
        /// </summary>
        public static DependencyProperty DisplayNameProperty = DependencyProperty.Register
                                                                 (
                                                                  "DisplayName" ,
                                                                  typeof( string ) ,
                                                                  typeof( BaseElement ) ,
                                                                  new PropertyMetadata( null , TriggerFirstLineFormatChanged )
                                                                 );
        /// <summary>
        /// Callback for ShortName property
        /// </summary>
        public static DependencyProperty ShortNameProperty = DependencyProperty.Register
                                                               (
                                                                "ShortName" ,
                                                                typeof( string ) ,
                                                                typeof( BaseElement ) ,
                                                                new PropertyMetadata( null , TriggerFirstLineFormatChanged )
                                                               );
        /// <summary>
        /// Callback for GroupName property
        /// </summary>
        public static DependencyProperty GroupNameProperty = DependencyProperty.Register
                                                               (
                                                                "GroupName" ,
                                                                typeof( string ) ,
                                                                typeof( BaseElement ) ,
                                                                new PropertyMetadata( null )
                                                               );
        /// <summary>
        /// Callback for GroupOrder property
        /// </summary>
        public static DependencyProperty GroupOrderProperty = DependencyProperty.Register
                                                                (
                                                                 "GroupOrder" ,
                                                                 typeof( int ) ,
                                                                 typeof( BaseElement ) ,
                                                                 new PropertyMetadata( 0 )
                                                                );
        /// <summary>
        /// Callback for OrderInGroup property
        /// </summary>
        public static DependencyProperty OrderInGroupProperty = DependencyProperty.Register
                                                                  (
                                                                   "OrderInGroup" ,
                                                                   typeof( int ) ,
                                                                   typeof( BaseElement ) ,
                                                                   new PropertyMetadata( 0 )
                                                                  );
        /// <summary>
        /// Callback for IsPrintMode property
        /// </summary>
        public static DependencyProperty IsPrintModeProperty = DependencyProperty.Register
                                                                 (
                                                                  "IsPrintMode" ,
                                                                  typeof( bool ) ,
                                                                  typeof( BaseElement ) ,
                                                                  new PropertyMetadata( false , PrintModeChanged )
                                            
                                                                 );
        /// <summary>
        /// Callback for IsSelected property
        /// </summary>
        public static DependencyProperty IsSelectedProperty = DependencyProperty.Register
                                                                (
                                                                 "IsSelected" ,
                                                                 typeof( bool ) ,
                                                                 typeof( BaseElement ) ,
                                                                 new PropertyMetadata( false , OnIsSelectedChanged )
                                                                );

        /// <summary>
        /// Used for updating display name and short names when they are changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void TriggerFirstLineFormatChanged(object sender , DependencyPropertyChangedEventArgs e )
        {
            ( ( BaseElement ) sender ).OnDisplayNameOrShortNameChanged();
        }

        /// <summary>
        /// Called when display name or short name are changed
        /// </summary>
        protected virtual void OnDisplayNameOrShortNameChanged()
        {

        }

        #endregion


        #region --- RoutedEvents ---

        /// <summary>
        /// Triggered when IsSelected is changed
        /// </summary>
        public static RoutedEvent IsSelectedChangedEvent = EventManager.RegisterRoutedEvent(
                                                                                        "IsSelectedChanged" , RoutingStrategy.Direct , typeof( EventHandler ) , typeof( BaseElement ) );

        /// <summary>
        /// Triggered when element is connected or disconnected, used for calculating relations
        /// </summary>
        public static readonly RoutedEvent ConnectionsChangedEvent = EventManager.RegisterRoutedEvent(
                                                                                        "ConnectionsChanged" , RoutingStrategy.Bubble , typeof( EventHandler ) , typeof( BaseElement ) );

        #endregion


        #region --- DependecyProperties ---


        /// <summary>
        /// Property for Order used for log purposes etc
        /// </summary>
        public static DependencyProperty OrderProperty = DependencyProperty.Register( "Order" , typeof( int ) , typeof( BaseElement )
                                                                                    , new PropertyMetadata( -1 , OnOrderChanged ) );

        /// <summary>
        /// Raises OrderChanged when Order is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void OnOrderChanged( object sender , DependencyPropertyChangedEventArgs e )
        {
            // This cast assumes the callback is registered only on BaseElement, as OrderProperty
            // is.
            BaseElement element = ( BaseElement )sender;

            // OrderChanged is Direct, so only handlers on this element receive it, and only after
            // the new value is already stored.
            RoutedEventArgs args = new RoutedEventArgs( OrderChangedEvent );
            element.RaiseEvent( args );

            element.InvalidateMeasure();
        }

        /// <summary>
        /// Triggered when Order is changed
        /// </summary>
        public static RoutedEvent OrderChangedEvent = EventManager.RegisterRoutedEvent(
                "OrderChanged", RoutingStrategy.Direct, typeof(EventHandler), typeof(BaseElement));
        /// <summary>
        /// Element order
        /// </summary>
        public int Order
        {
            get
            {
                // This stays -1 until assigned.
                return ( int )this.GetValue( OrderProperty );
            }
            set
            {
                this.SetValue( OrderProperty , value );
            }
        }

        #endregion


        #region --- public methods ---

        /// <summary>
        /// Sets id for this element
        /// </summary>
        /// <param name="newId"></param>
        public void SetId( Guid newId )
        {
            // Besides the constructor, this is the only place Id changes.
            this.Id = newId;
        }

        #endregion

        #region --- Callbacks ---

        /// <summary>
        /// Called on print mode changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void PrintModeChanged( object sender ,
            DependencyPropertyChangedEventArgs e )
        {
            BaseElement element = ( BaseElement ) sender;
            // The subclass hook runs first and still sees the old color dictionary. The resources
            // are swapped next, and only then is the element redrawn.
            element.SetPrintMode( ( bool ) e.NewValue );
            element.UpdateResources();
            element.InvalidateVisual();
        }

        /// <summary>
        /// Called when IsSelected property is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static  void OnIsSelectedChanged( object sender , DependencyPropertyChangedEventArgs e )
        {
            BaseElement element = ( BaseElement ) sender;

            // IsSelectedChanged is Direct, so it does not bubble to parents. It fires after
            // IsSelected already holds the new value.
            RoutedEventArgs args = new RoutedEventArgs( IsSelectedChangedEvent );
            element.RaiseEvent( args );

            element.InvalidateMeasure();
            element.InvalidateArrange();
            element.InvalidateVisual();
        }

        #endregion

        #region --- InitializeComponent() ---

        /// <summary>
        /// BaseElement constructor
        /// </summary>
        protected BaseElement()
        {
            // Each new instance gets its own Guid, and copies do too.
            Id = Guid.NewGuid();

            this.UseLayoutRounding = false;

            // X and Y are virtual, so a subclass override runs here before the subclass
            // constructor body. Setting -1 keeps Left/Top from being NaN.
            X = -1;
            Y = -1;

            // IsPrintMode is still false here, so this merges the normal colors and the styles.
            this.UpdateResources();

            this.Loaded += new RoutedEventHandler(base_Loaded);
            this.Unloaded += new RoutedEventHandler(base_Unloaded);

            // This virtual call runs before the subclass constructor body, so subclass fields set
            // there are not yet assigned.
            this.InitializeBehaviors( Interaction.GetBehaviors( this ) );
        }

        /// <summary>
        /// Called when control is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void base_Loaded( object sender , RoutedEventArgs e )
        {
            // The first load does nothing here, because the cache is filled only by an unload.
            this.ReattachBehaviors( this.cachedBehaviors );

            BaseElement parent = this.GetParent<BaseElement>();
            // When a BaseElement parent is found, its print mode overrides this element's own.
            if ( parent != null )
            {
                this.IsPrintMode = parent.IsPrintMode;
            }

            // Subclass load logic runs after behaviors are restored and print mode is inherited.
            this.OnLoaded();
        }

        /// <summary>
        /// Detaches all behaviors from this element
        /// </summary>
        public void DetachBehaviors()
        {
            // Clearing the collection removes and detaches every behavior from this element.
            Interaction.GetBehaviors(this).Clear();
        }

        /// <summary>
        /// Called when control is unloaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void base_Unloaded( object sender , RoutedEventArgs e )
        {
            // The behaviors are copied to a list first, because DetachBehaviors empties the live
            // collection.
            List<System.Windows.Interactivity.Behavior> behaviors = System.Windows.Interactivity.Interaction.GetBehaviors(this).ToList();
            if ( behaviors.Any() )
            {
                // Only a non-empty set replaces the cache, so an unload with no behaviors keeps
                // the earlier cache.
                this.cachedBehaviors = behaviors;
            }

            this.DetachBehaviors();

            this.OnUnloaded();
        }

        /// <summary>
        /// Reattaches cached behaviors
        /// </summary>
        /// <param name="behaviors"></param>
        private void ReattachBehaviors( List<System.Windows.Interactivity.Behavior> behaviors )
        {
            if ( behaviors == null )
            {
                return;
            }

            BehaviorCollection attachedBehaviors = System.Windows.Interactivity.Interaction.GetBehaviors(this);

            foreach ( System.Windows.Interactivity.Behavior behavior in behaviors )
            {
                // This check stops a behavior from being added twice when something re-attached it
                // before Loaded.
                if ( !attachedBehaviors.Contains( behavior ) )
                {
                    attachedBehaviors.Add( behavior );
                }
            }
        }
        /// <summary>
        /// Allows derived classes to do something when loaded
        /// </summary>
        protected virtual void OnLoaded()
        {

        }

        /// <summary>
        /// Allows derived classes to do something when unloaded
        /// </summary>
        protected virtual void OnUnloaded()
        {

        }

        /// <summary>
        /// Initializes behaviors for this element
        /// </summary>
        /// <param name="behaviors"></param>
        protected virtual void InitializeBehaviors( BehaviorCollection behaviors )
        {

        }

        #endregion


        /// <summary>
        /// Creates new instance of this element deeply copied with all controls
        /// </summary>
        public virtual BaseElement DeepCopy()
        {
            // The runtime type needs a public parameterless constructor. Otherwise Activator
            // throws.
            BaseElement clonedElement = Activator.CreateInstance( this.GetType() ) as BaseElement;

            SetBasicProperties( clonedElement );

            return clonedElement;
        }

        /// <summary>
        /// Sets required properties of a cloned element with all data of the original element
        /// </summary>
        /// <param name="clonedElement"></param>
        protected void SetBasicProperties( BaseElement clonedElement )
        {
            // The copy gets a fresh Id. Position, selection, IsUsed, IsHovered, GroupOrder,
            // OrderInGroup and behaviors are not copied. Setting the names and Order on the copy
            // runs their change callbacks, including OrderChanged.
            clonedElement.SetId( Guid.NewGuid() );
            clonedElement.DisplayName = this.DisplayName;
            clonedElement.Order = this.Order;
            clonedElement.ShortName = this.ShortName;
            // PrintModeChanged runs on the copy only when this value differs from the copy's
            // current false.
            clonedElement.IsPrintMode = this.IsPrintMode;
            clonedElement.GroupName = this.GroupName;
        }

        /// <summary>
        /// Creates a new instance of this element, new element does not use any controls behind, it just holds some data elements
        /// </summary>
        public virtual BaseElement ShallowCopy()
        {
            // No property values are copied. The copy is a fresh instance whose behaviors, added
            // in its constructor, are cleared.
            BaseElement clonedElement = Activator.CreateInstance(this.GetType()) as BaseElement;

            // This removes the behaviors that InitializeBehaviors may have added during
            // construction.
            clonedElement.DetachBehaviors();

            return clonedElement;
        }

        /// <summary>
        /// Defines where should be pivot (center) of this element. Used for calculating shifts of the elements when
        /// space between two elements is changed
        /// </summary>
        /// <returns></returns>
        public virtual Point GetPivotPoint()
        {
            return new Point( 0 , 0 );
        }

        /// <summary>
        /// Update resources used for printing
        /// </summary>
        public void UpdateResources()
        {
            if ( this.IsPrintMode )
            {
                // The other color dictionary is removed before one is added, so at most one color
                // dictionary is merged. Remove does nothing when the dictionary is absent.
                this.Resources.MergedDictionaries.Remove( Core.Models.ResourceDictionaries.ColorsAndBrushes );
                this.Resources.MergedDictionaries.Add( Core.Models.ResourceDictionaries.PrintModeColorsAndBrushes );
            }
            else
            {
                this.Resources.MergedDictionaries.Remove( Core.Models.ResourceDictionaries.PrintModeColorsAndBrushes );
                this.Resources.MergedDictionaries.Add( Core.Models.ResourceDictionaries.ColorsAndBrushes );
            }

            // The styles dictionary is merged only once, however many times print mode toggles.
            if ( this.Resources.MergedDictionaries.Contains( Core.Models.ResourceDictionaries.StylesAndTemplates ) )
            {
                return;
            }

            this.Resources.MergedDictionaries.Add( Core.Models.ResourceDictionaries.StylesAndTemplates );
        }

        /// <summary>
        /// This is called before the color dictionaries are swapped.
        /// </summary>
        protected virtual void SetPrintMode( bool printModeValue )
        {

        }

        /// <summary>
        /// Gets behaviors for this element
        /// </summary>
        public BehaviorCollection GetBehaviors()
        {
            // This returns the live collection, so changes to it act on this element directly.
            return Interaction.GetBehaviors(this);
        }

        /// <summary>
        /// Returns true if changed element is above this element, and overlapping
        /// </summary>
        /// <param name="elementAbove"></param>
        /// <param name="totalBoundsOfChangedElement"></param>
        /// <returns></returns>
        public bool IsBelow( BaseElement elementAbove, Rect totalBoundsOfChangedElement )
        {
            // Only the horizontal span of the bounds is tested, with both ends inclusive.
            // Vertically, this.Y only has to be larger than elementAbove.Y. For example, bounds at
            // X 100 with width 50 accept this.X from 100 to 150.
            return totalBoundsOfChangedElement.X <= this.X
                   && this.X <= ( totalBoundsOfChangedElement.X + totalBoundsOfChangedElement.Width )
                       && this.Y > elementAbove.Y;
        }

        protected void RestoreDefaultNames()
        {
            // ShortName is set before DisplayName. Each assignment that changes a value runs
            // OnDisplayNameOrShortNameChanged.
            ShortName = DefaultShortName; DisplayName = DefaultDisplayName;
        }
    }
}
