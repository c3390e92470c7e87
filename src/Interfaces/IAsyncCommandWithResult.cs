using Dravevio.NextGenAP.Core.BaseClasses;
using System;
using System.Windows.Input;

namespace Dravevio.NextGenAP.Core.Interfaces
{
    /// <summary>
    /// Wrapper for IAsyncCommand, based on RelayCommand.
    /// </summary>
    public interface IAsyncCommandWithResult<TResult> : ICommand, IProgressReporter
    {
        /// <summary>
        /// The event that is raised when a task (execution) is completed.
        /// </summary>
        Action<TResult> Completed { get; set; }
        /// <summary>
        /// The preview methadology; this function is optionally triggered prior to the Execute, i.e, the command is never executed when this method cancels execution
        /// </summary>
        PreviewDelegate Preview { get; set; }
        /// <summary>
        /// If true then a command interaction is blocked (for example the command button cannot be be pressed when a command is executing
        /// </summary>
        bool BlockInteraction { get; set; }

        /// <summary>
        /// Executes on the current thread
        /// </summary>
        TResult ExecuteSync();
    }

    /// <summary>
    /// Wrapper for IAsyncCommand, based on RelayCommand with a result and a parameter
    /// </summary>
    public interface IAsyncCommandWithResult<TParameter, TResult> : ICommand, IProgressReporter
    {
        /// <summary>
        /// The event that is raised when a task (execution) is completed.
        /// </summary>
        Action<TParameter, TResult> Completed { get; set; }
        /// <summary>
        /// The preview methadology; this function is optionally triggered prior to the Execute, i.e, the command is never executed when this method cancels execution
        /// </summary>
        PreviewDelegate<TParameter> Preview { get; set; }
        /// <summary>
        /// If true then a command interaction is blocked (for example the command button cannot be be pressed when a command is executing
        /// </summary>
        bool BlockInteraction { get; set; }

        /// <summary>
        /// Executes on the current thread
        /// </summary>
        TResult ExecuteSync(TParameter obj);
    }
	
	/// <summary>
    /// The preview delegate to prevent execution of async command
    /// </summary>
    /// <param name="cancelationToken">Set the cancelation of execution flag and pass reason for cancelation</param>
    public delegate void PreviewDelegate(CommandCancelationToken cancelationToken);

    /// <summary>
    /// The preview delegate to prevent execution of async command
    /// </summary>
    /// <typeparam name="TParameter"></typeparam>
    /// <param name="param">The command paramter</param>
    /// <param name="cancelationToken">Set the cancelation of execution flag and pass reason for cancelation</param>
    public delegate void PreviewDelegate<TParameter>(TParameter param, CommandCancelationToken cancelationToken);
}
