/*
 * Extends the block IO value request, so it keeps the request's channel, node, pin type and block
 * ids next to a dictionary of nullable double lists.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockConnections
{
    public class BlockIoValueResultMessage : BlockIoValueRequestMessage
    {
        /// <summary>
        /// Pins has a private setter, so only the constructor assigns it.
        /// </summary>
        private Dictionary<uint, List<double?>> _pins;
        public Dictionary<uint, List<double?>> Pins { [MethodImpl(MethodImplOptions.NoInlining)]get => _pins;[MethodImpl(MethodImplOptions.NoInlining)]private set => _pins = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockIoValueResultMessage(int channel, int driveNode, uint pinType, uint[] blockIds, Dictionary<uint, List<double?>> result) : base(channel, driveNode, pinType, blockIds) {
            this.Pins = result;
        }

    }
}
