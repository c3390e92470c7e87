namespace Dravevio.NextGenAP.Core.Factories
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Input;
    using global::Core.Lib.BaseClass;
    using Dravevio.NextGenAP.Core.Interfaces;

    /// <summary>
    /// Async <see cref="ICommand"/> implementation where the <see cref="ICommand.Execute"/> execution takes an Input-Parameter
    /// and returns a result.
    /// </summary>
    /// <typeparam name="TParameter">Type of the Input-Parameter of the Execute Method.</typeparam>
    /// <typeparam name="TResult">Return Type of the Execute Method.</typeparam>
    public partial class AsyncCommandWithParameterAndResult<TParameter, TResult> : BaseAsyncCommand, IAsyncCommandWithResult<TParameter, TResult>
    {
        private readonly Func<TParameter, TResult> action;
        private readonly Func<TParameter, bool> canAction;

        private Action<TParameter, TResult> completed;
        private PreviewDelegate<TParameter> preview;

        /// <summary>
        /// Both public constructors chain here, so the worker handlers are attached exactly once.
        /// </summary>
        private AsyncCommandWithParameterAndResult()
        {
            this.bw.DoWork += this.DoWork;
            this.bw.RunWorkerCompleted += this.WorkCompleted;
        }

        /// <summary>
        /// Constructor for a <see cref="ICommand"/>.
        /// </summary>
        /// <param name="action">Function to be executed.<see cref="ICommand.Execute"/></param>
        public AsyncCommandWithParameterAndResult(Func<TParameter, TResult> action)
            : this()
        {
            this.action = action;
        }

        /// <summary>
        /// Constructor for a <see cref="ICommand"/>.
        /// </summary>
        /// <param name="action">Function to be executed. <see cref="ICommand.Execute"/></param>
        /// <param name="canAction">Function to be checked <see cref="ICommand.CanExecute"/></param>
        public AsyncCommandWithParameterAndResult(Func<TParameter, TResult> action, Func<TParameter, bool> canAction)
            : this()
        {
            this.action = action;
            this.canAction = canAction;
        }

        /// <summary>
        /// Method to be called after the execution is finished.
        /// </summary>
        public Action<TParameter, TResult> Completed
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
        public PreviewDelegate<TParameter> Preview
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
            // For a value-type TParameter, null becomes its boxed default, so the casts below
            // succeed; for reference types it stays null.
            parameter = parameter ?? default(TParameter);

            // Invoke the pre-execution method.
            var cancelToken = new CommandCancelationToken();

            // call preview if exists
            if (this.Preview != null)
            {
                // Preview runs before the busy check, so it is called even when the run is then
                // dropped.
                this.Preview((TParameter)parameter, cancelToken);
            }

            // A call made while a run is in progress is ignored, not queued; the worker cannot
            // start twice.
            if (this.bw.IsBusy)
            {
                return;
            }

            if (cancelToken.IsCanceled)
            {
                return;
            }

            // Set only after the busy check, so a running job's parameter is never overwritten.
            this.Parameter = parameter;
            this.bw.RunWorkerAsync();
        }

        /// <summary>
        /// Specifies whether the <see cref="ICommand"/> can be executed on its current command target with an State Parameter.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns> <see langword="true"/> or <see langword="false"/> </returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // While busy, this returns false only when BlockInteraction is set; otherwise it
            // returns true and Execute drops the call.
            if (this.bw.IsBusy && this.BlockInteraction)
            {
                return false;
            }

            if (this.canAction != null)
            {
                return this.canAction((TParameter)(parameter ?? default(TParameter)));
            }

            return true;
        }

        /// <summary>
        /// Runs on the caller's thread and skips Preview, canAction, the worker and Completed.
        /// </summary>
        public TResult ExecuteSync(TParameter obj)
        {
            return this.action(obj);
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.action == null)
            {
                return;
            }

            // Runs on the worker thread; an exception is caught by the worker and shows up in
            // e.Error.
            e.Result = this.action((TParameter)this.Parameter);
        }

        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Notify completed, or log why the action failed
            if (e.Error != null)
            {
                // On error Completed is not called.
                Logger.Instance.Error(e.Error.ToString());
            }
            else if (this.Completed != null)
            {
                this.Completed((TParameter)this.Parameter, (TResult)e.Result);
            }

            // for future CanExecute checks
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
