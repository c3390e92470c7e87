/*
 * Drive message pairing a pin type with an array of block ids; the constructor keeps the caller's
 * array reference rather than a copy.
 */
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockConnections
{
    public partial class BlockIoValueRequestMessage : BaseDriveConnectionMessage
    {
        public uint[] BlockIds;
        public uint PinType;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockIoValueRequestMessage(int channel, int driveNode, uint pinType, uint[] blockIds) : base(channel, driveNode) {
            this.PinType = pinType;
            this.BlockIds = blockIds;
        }
    }

}
