namespace Dravevio.NextGenAP.Core.Interfaces
{
    /// <summary>
    /// Handed to the preview of an async command, which can cancel the execution and pass the reason for it.
    /// </summary>
    public class CommandCancelationToken
    {
        public bool IsCanceled { get; private set; }

        public string Reason { get; private set; }

        /// <summary>
        /// Once canceled the token stays canceled; a later call only replaces Reason, which may be
        /// null.
        /// </summary>
        public void Cancel(string reason = null)
        {
            this.IsCanceled = true;
            this.Reason = reason;
        }
    }
}
