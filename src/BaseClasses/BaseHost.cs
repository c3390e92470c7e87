#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Dravevio.NextGenAP.Core.Models;

#endregion Using Directives

namespace Dravevio.NextGenAP.Core.BaseClasses
{
    /// <summary>
    /// An enhanced <see cref="Selector"/> object that is mostly used as the base class for all module's content.
    /// </summary>
    public abstract class BaseHost : Selector
    {
        /// <summary>
        /// Defaults to ApWorkMode.Edit for every host until a value is set.
        /// </summary>
        public static readonly DependencyProperty WorkModeProperty =
            DependencyProperty.Register("WorkMode", typeof(ApWorkMode), typeof(BaseHost),
            new PropertyMetadata(ApWorkMode.Edit));

        public static readonly DependencyProperty IsMaximizedProperty =
            DependencyProperty.Register
            ("IsMaximized", typeof(bool), typeof(BaseHost),
            new PropertyMetadata(false, OnIsMaximizedChanged));

        /// <summary>
        /// Raised straight on the host, with no bubbling or tunnelling, each time IsMaximized
        /// changes.
        /// </summary>
        public static RoutedEvent IsMaximizedChangedEvent = EventManager.RegisterRoutedEvent
            ("IsMaximizedChanged", RoutingStrategy.Direct, typeof(EventHandler), typeof(BaseHost));

        public static readonly DependencyProperty OnlineModeBackgroundBrushProperty =
            DependencyProperty.Register("OnlineModeBackgroundBrush", typeof(SolidColorBrush), typeof(BaseHost),
            new PropertyMetadata(new SolidColorBrush(Colors.White)));

        private SolidColorBrush editModeBackgroundBrush;
        private SolidColorBrush disabledBrush;
        private Guid id;
        private CommandBinding deleteCommandBinding;
        private Window hostWindow;
        private readonly List<CommandBinding> movedCommandBindings = new List<CommandBinding>();
        private int channel;
        private int driveNode;

        /// <summary>
        /// Gets or sets the working mode.
        /// </summary>
        /// <value>
        /// The working mode.
        /// </value>
        public ApWorkMode WorkMode
        {
            get { return (ApWorkMode)GetValue(WorkModeProperty); }
            set { SetValue(WorkModeProperty, value); }
        }

        public bool IsMaximized
        {
            get { return (bool)GetValue(IsMaximizedProperty); }
            set { SetValue(IsMaximizedProperty, value); }
        }

        /// <summary>
        /// The property system calls this only when the value actually changes, so setting the same
        /// value again raises no IsMaximizedChanged event.
        /// </summary>
        private static void OnIsMaximizedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = (BaseHost)d;
            var args = new RoutedEventArgs(IsMaximizedChangedEvent);
            host.RaiseEvent(args);
        }

        /// <summary>
        /// Gets or sets the brush when the mode is online.
        /// </summary>
        /// <value>
        /// The brush when the mode is online.
        /// </value>
        public SolidColorBrush OnlineModeBackgroundBrush
        {
            get { return (SolidColorBrush)GetValue(OnlineModeBackgroundBrushProperty); }
            set { SetValue(OnlineModeBackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush when the mode is edit.
        /// </summary>
        /// <value>
        /// The brush when the mode is edit.
        /// </value>
        public SolidColorBrush EditModeBackgroundBrush
        {
            get { return editModeBackgroundBrush; }
            set { editModeBackgroundBrush = value; }
        }

        /// <summary>
        /// Gets or sets the brush used in the Disabled mode.
        /// </summary>
        /// <value>
        /// The disabled.
        /// </value>
        public SolidColorBrush DisabledBrush
        {
            get { return disabledBrush; }
            set { disabledBrush = value; }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Guid Id
        {
            get { return id; }
            private set { id = value; }
        }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>
        /// The channel.
        /// </value>
        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Gets or sets the drive node.
        /// </summary>
        /// <value>
        /// The drive node.
        /// </value>
        public int DriveNode
        {
            get { return driveNode; }
            set { driveNode = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseHost"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseHost()
        {
            // Loaded and Unloaded can fire more than once, so both handlers are written to be
            // re-run.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // Every instance gets a new Id; Channel and DriveNode start at -1 until a caller sets
            // them.
            Id = Guid.NewGuid();
            Channel = -1;
            DriveNode = -1;
        }

        /// <summary>
        /// Basic methode called when load the control / page
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Arguments of the event.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs first so that the Delete binding added by AddCommandBinding is already on the
            // control and gets moved to the window by the loop below.
            OnLoaded();
            var fe = (FrameworkElement)sender;
            var window = Window.GetWindow(fe);

            // With no window, bindings stay on the control and nothing is recorded for OnUnloaded
            // to undo.
            if (window == null) return;
            hostWindow = window;
            // Walks backwards because bindings are removed from fe.CommandBindings inside the
            // loop; a forward walk would skip the entry after each removal.
            for (var i = fe.CommandBindings.Count - 1; i >= 0; i--)
            {
                var cb = fe.CommandBindings[i];
                var rc = cb.Command as RoutedUICommand;
                // Only bindings whose command is a RoutedUICommand are moved; all others stay on
                // the control.
                if (rc == null) continue;

                var gestures = rc.InputGestures.OfType<KeyGesture>();
                var current = window.CommandBindings.OfType<CommandBinding>().ToList();
                var currentGestures = current.Where(x => x.Command is RoutedUICommand).Select(x => x.Command as RoutedUICommand).ToList().SelectMany(c => c.InputGestures.OfType<KeyGesture>().ToList()).ToList();
                foreach (var gesture in gestures)
                {
                    // Keys are compared without modifiers, so a window binding on Ctrl+Delete
                    // clashes with one on Delete. The clashing window binding is removed and is
                    // not put back in OnUnloaded.
                    if (!currentGestures.Any(g => g.Key == gesture.Key)) continue;
                    var existing = current.FirstOrDefault(x =>
                    {
                        var command = x.Command as RoutedUICommand;
                        return command != null && command.InputGestures.OfType<KeyGesture>().Any(g => g.Key == gesture.Key);
                    });
                    window.CommandBindings.Remove(existing);
                }
                // Once on the window, the binding handles the command wherever focus is inside
                // that window. It is recorded so OnUnloaded can give it back.
                window.CommandBindings.Add(cb);
                fe.CommandBindings.Remove(cb);
                movedCommandBindings.Add(cb);
            }
        }

        /// <summary>
        /// Gives the command bindings moved to the window back to the control when it is unloaded
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Arguments of the event.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // A null window means OnLoaded moved nothing, so there is nothing to return.
            if (hostWindow == null) return;
            foreach (var cb in movedCommandBindings)
            {
                hostWindow.CommandBindings.Remove(cb);
                CommandBindings.Add(cb);
            }
            // Cleared so a later load starts with an empty list and does not return bindings
            // twice.
            movedCommandBindings.Clear();
            hostWindow = null;
        }

        /// <summary>
        /// Overrides must call the base method, or the Delete gestures and binding are never set
        /// up.
        /// </summary>
        protected virtual void OnLoaded() { AddInputGesturesToDeleteCommand(); AddCommandBinding(); }

        /// <summary>
        /// Detaches the behaviors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetachBehaviors()
        {
            Interaction.GetBehaviors(this).Clear();
        }

        /// <summary>
        /// Gets the behaviors.
        /// </summary>
        /// <returns>Behaviors</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BehaviorCollection GetBehaviors()
        {
            return Interaction.GetBehaviors(this);
        }

        /// <summary>
        /// Method that adds a defined input gesture to the application DELTE Command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddInputGesturesToDeleteCommand()
        {
            // Add @delete command
            var backspaceGesture = new KeyGesture(Key.Back);
            var deleteGesture = new KeyGesture(Key.Delete);
            // ApplicationCommands.Delete is shared by the whole application, so a gesture is added
            // only if its key is not there yet; repeated loads add no duplicates.
            var gestures = ApplicationCommands.Delete.InputGestures.OfType<KeyGesture>().ToList();
            if (gestures.All(x => x.Key != deleteGesture.Key))
                ApplicationCommands.Delete.InputGestures.Add(deleteGesture);
            if (gestures.All(x => x.Key != backspaceGesture.Key))
                ApplicationCommands.Delete.InputGestures.Add(backspaceGesture);
        }

        /// <summary>
        /// Basic command to add a command binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddCommandBinding()
        {
            // One binding instance is kept so that the Contains check and the move to and from the
            // window always deal with the same object.
            if (deleteCommandBinding == null)
                deleteCommandBinding = new CommandBinding(ApplicationCommands.Delete, DeleteCommandExecute);
            // After an unload the binding is back on the control, so this stops it being added
            // twice.
            if (!CommandBindings.Contains(deleteCommandBinding))
                CommandBindings.Add(deleteCommandBinding);
        }

        /// <summary>
        /// Clears every gesture on the application-wide Delete command, including ones this class
        /// did not add; the next load adds Delete and Backspace again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearInputGesturesFromDeleteCommand()
        {
            ApplicationCommands.Delete.InputGestures.Clear();
        }

        /// <summary>
        /// Handler for the Delete binding created in AddCommandBinding.
        /// </summary>
        public abstract void DeleteCommandExecute(object sender, ExecutedRoutedEventArgs e);
    }
}
