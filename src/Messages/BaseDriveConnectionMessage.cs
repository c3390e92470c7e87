/*
 * Abstract base for drive messages, holding the channel and drive node that each derived class
 * passes to the protected constructor.
 */
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages
{
    public abstract class BaseDriveConnectionMessage
    {
        public int Channel;
        public int DriveNode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseDriveConnectionMessage(int channel, int driveNode) {
            this.Channel = channel;
            this.DriveNode = driveNode;
        }

    }
}
