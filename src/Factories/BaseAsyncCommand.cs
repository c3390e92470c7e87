namespace Dravevio.NextGenAP.Core.Factories
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// Holds the shared state of an asynchronous command: one BackgroundWorker for its lifetime,
    /// progress settings and a manually raised CanExecuteChanged.
    /// </summary>
    public abstract class BaseAsyncCommand
    {
        internal object Parameter;

        internal BackgroundWorker bw;

        private int startProgress;

        private bool blockInteraction;

        private Action<double, string> reportAction;

        private EventHandler canExecuteChangedHandler;

        protected BaseAsyncCommand()
        {
            this.bw = new BackgroundWorker();
        }

        /// <summary>
        /// Gets or sets the progress value to start from.
        /// </summary>
        public int StartProgressFrom
        {
            get
            {
                return this.startProgress;
            }

            set
            {
                this.startProgress = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether interaction is blocked while the command is running.
        /// </summary>
        public bool BlockInteraction
        {
            get
            {
                return this.blockInteraction;
            }

            set
            {
                this.blockInteraction = value;
            }
        }

        /// <summary>
        /// Gets or sets the action that reports progress.
        /// </summary>
        public Action<double, string> ReportProgressAction
        {
            get
            {
                return this.reportAction;
            }

            set
            {
                this.reportAction = value;
            }
        }

        /// <summary>
        /// Manually expose the event to allow manual execution state changing.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Each handler is kept here as well as on CommandManager.RequerySuggested, so it
                // fires both on WPF requery and when OnCanExecuteChanged is called directly.
                // Remove must undo both.
                this.canExecuteChangedHandler = (EventHandler)Delegate.Combine(this.canExecuteChangedHandler, value);
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                this.canExecuteChangedHandler = (EventHandler)Delegate.Remove(this.canExecuteChangedHandler, value);
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Manually handle the state changing.
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            // Copying to a local first keeps a concurrent unsubscribe from nulling the delegate
            // between the check and the call.
            EventHandler eventHandler = this.canExecuteChangedHandler;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        public bool IsRunning
        {
            // True only while the worker is busy with its current run.
            get { return this.bw.IsBusy; }
        }

        /// <summary>
        /// Report Process.
        /// </summary>
        public void ReportProgress(double progress, string message = null)
        {
            // Without an action, progress reports are silently dropped.
            if (this.ReportProgressAction != null)
            {
                this.ReportProgressAction(progress, message);
            }
        }
    }
}
