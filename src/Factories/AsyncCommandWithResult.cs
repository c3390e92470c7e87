namespace Dravevio.NextGenAP.Core.Factories
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Input;
    using global::Core.Lib.BaseClass;
    using Dravevio.NextGenAP.Core.Interfaces;

    /// <summary>
    /// Generic implementation for an <see cref="ICommand"/>.
    /// </summary>
    public partial class AsyncCommandWithResult<TResult> : BaseAsyncCommand, IAsyncCommandWithResult<TResult>
    {
        private readonly Func<TResult> action;
        private readonly Func<bool> canAction;

        private Action<TResult> completed;
        private PreviewDelegate preview;

        /// <summary>
        /// Both public constructors chain here, so every instance has DoWork and WorkCompleted
        /// attached to bw exactly once.
        /// </summary>
        private AsyncCommandWithResult()
        {
            this.bw.DoWork += this.DoWork;
            this.bw.RunWorkerCompleted += this.WorkCompleted;
        }

        /// <summary>
        /// Constructor for a <see cref="ICommand"/>.
        /// </summary>
        /// <param name="action">Function to be executed.<see cref="ICommand.Execute"/></param>
        public AsyncCommandWithResult(Func<TResult> action)
            : this()
        {
            this.action = action;
        }

        /// <summary>
        /// Constructor for a <see cref="ICommand"/>.
        /// </summary>
        /// <param name="action">Function to be executed. <see cref="ICommand.Execute"/></param>
        /// <param name="canAction">Function to be checked <see cref="ICommand.CanExecute"/></param>
        public AsyncCommandWithResult(Func<TResult> action, Func<bool> canAction)
            : this()
        {
            this.action = action;
            this.canAction = canAction;
        }

        /// <summary>
        /// Method to be called after the execution is finished.
        /// </summary>
        public Action<TResult> Completed
        {
            get
            {
                return this.completed;
            }

            set
            {
                this.completed = value;
            }
        }

        /// <summary>
        /// Preview Action to get input in between the execution method and the <see cref="ICommand.Execute"/> is called.
        /// </summary>
        public PreviewDelegate Preview
        {
            get
            {
                return this.preview;
            }

            set
            {
                this.preview = value;
            }
        }

        /// <summary>
        /// Executes the <see cref="ICommand"/> on the current command target with a State Parameter.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        public void Execute(object parameter)
        {
            // Invoke the pre-execution method.
            while (true)
            {
                // A fresh token per call, so a cancel made during an earlier preview never carries
                // over.
                var cancelToken = new CommandCancelationToken();
                if (this.Preview != null)
                {
                    // Preview runs before the busy check, so it is still invoked when the call is
                    // then dropped because work is already running.
                    this.Preview(cancelToken);
                }

                // A second Execute while work is running is ignored, not queued, and its Preview
                // result is discarded.
                if (this.bw.IsBusy)
                {
                    return;
                }

                // When canceled, action does not run and Completed is not called.
                if (cancelToken.IsCanceled)
                {
                    break;
                }
                else
                {
                    this.bw.RunWorkerAsync();
                    break;
                }
            }
        }

        /// <summary>
        /// Specifies whether the <see cref="ICommand"/> can be executed on its current command target with an State Parameter.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns> <see langword="true"/> or <see langword="false"/> </returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // While work runs, the command reports false only if BlockInteraction is set;
            // otherwise canAction decides as usual.
            if (this.bw.IsBusy && this.BlockInteraction)
            {
                return false;
            }

            if (this.canAction != null)
            {
                // Without canAction the command is always executable unless blocked above.
                return this.canAction();
            }

            return true;
        }

        /// <summary>
        /// Runs action directly on the caller's thread, without Preview, the busy check, logging or
        /// Completed.
        /// </summary>
        public TResult ExecuteSync()
        {
            return this.action();
        }

        public void RaiseCanExecuteChanged()
        {
            this.OnCanExecuteChanged();
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // Without an action the work ends with a null Result.
            if (this.action == null)
            {
                return;
            }

            e.Result = this.action();
        }

        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Notify completed, or log why the action failed
            if (e.Error != null)
            {
                // An exception thrown by action arrives here as e.Error; it is logged and
                // Completed is not called.
                Logger.Instance.Error(e.Error.ToString());
            }
            else if (this.Completed != null)
            {
                this.Completed((TResult)e.Result);
            }

            // for future CanExecute checks
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
