/*
 * Drive message naming a drive id and a program file id as strings, together with the channel and
 * node passed to the base class.
 */
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileReadingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApFileId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgramFileReadingRequestMessage(int channel, int driveNode, string driveId, string apFileId) : base(channel, driveNode) {
            this.DriveId = driveId;
            this.ApFileId = apFileId;
        }
    }
}
