/*
 * Drive message holding an integer error code and a byte buffer as public fields; the constructor
 * keeps the buffer reference rather than copying it.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileReadMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
        public byte[] Buffer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgramFileReadMessage(int channel, int driveNode, int errorCode, byte[] buffer) : base(channel, driveNode) {
            this.ErrorCode = errorCode;
            this.Buffer = buffer;
        }
    }
}
