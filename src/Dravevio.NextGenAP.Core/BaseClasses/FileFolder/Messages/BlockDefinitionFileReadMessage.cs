using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockDefinitionFile
{
    public partial class BlockDefinitionFileReadMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
        public byte[] Buffer;
    }
}
