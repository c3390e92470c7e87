using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockConnections
{
    public partial class BlockIoValueRequestMessage : BaseDriveConnectionMessage
    {
        public uint[] BlockIds;
        public uint PinType;
    }

}
