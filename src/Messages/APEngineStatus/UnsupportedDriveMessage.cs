/*
 * Signals that the drive at a given channel and drive node is not supported.
 */
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class UnsupportedDriveMessage : BaseDriveConnectionMessage
  {
    public UnsupportedDriveMessage(int channel, int driveNode) : base(channel, driveNode) { }
  }
}
