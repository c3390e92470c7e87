/*
 * Drive message carrying a drive id, a program file id and the bytes to write; the data array
 * reference is stored as passed, so later changes by the caller show through.
 */
using Dravevio.NextGenAP.Core.Messages;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileWritingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApFileId;
        public byte[] Data;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgramFileWritingRequestMessage(int channel, int driveNode, string driveId, string apFileId, byte[] data) : base(channel, driveNode) {
            this.DriveId = driveId;
            this.ApFileId = apFileId;
            this.Data = data;
        }
    }
}
