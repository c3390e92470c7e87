/*
 * Drive message carrying only an integer error code beyond the channel and node set by the base
 * constructor.
 */
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileWrittenMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgramFileWrittenMessage(int channel, int driveNode, int errorCode) : base(channel, driveNode) {
            this.ErrorCode = errorCode;
        }
    }
}
