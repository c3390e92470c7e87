/*
 * Lets an object receive progress values with an optional message text.
 */
namespace Dravevio.NextGenAP.Core.Interfaces
{
    public interface IProgressReporter
    {
        int StartProgressFrom { get; set; }
        void ReportProgress(double progress, string message = null);
    }
}
