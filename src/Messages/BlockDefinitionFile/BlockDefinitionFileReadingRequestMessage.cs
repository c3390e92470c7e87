/*
 * Drive message naming a drive id and a block file id as strings, next to the channel and node
 * passed to the base constructor.
 */
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockDefinitionFile
{
    public partial class BlockDefinitionFileReadingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApBlockFileId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockDefinitionFileReadingRequestMessage(int channel, int driveNode, string driveId, string apBlockFileId) : base(channel, driveNode) {
            this.DriveId = driveId;
            this.ApBlockFileId = apBlockFileId;
        }
    }
}
