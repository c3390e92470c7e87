/*
 * Result of reading a program file: Success is 0 and AccessDenied is 8.
 */
namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public enum ProgramFileReadMessageResult
    {
        Success,
        AccessDenied = 8
    }
}
