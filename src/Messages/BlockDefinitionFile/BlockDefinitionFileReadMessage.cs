/*
 * Drive message holding an integer error code and a byte buffer as public fields; the buffer
 * reference is kept as passed, not copied.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockDefinitionFile
{
    public partial class BlockDefinitionFileReadMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
        public byte[] Buffer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockDefinitionFileReadMessage(int channel, int driveNode, int errorCode, byte[] buffer) : base(channel, driveNode) {
            this.ErrorCode = errorCode;
            this.Buffer = buffer;
        }
    }
}
