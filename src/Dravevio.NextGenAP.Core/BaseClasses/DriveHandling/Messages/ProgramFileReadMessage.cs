using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileReadMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
        public byte[] Buffer;
    }
}
