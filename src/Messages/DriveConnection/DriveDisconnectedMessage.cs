/*
 * Signals that the drive at a given channel and node disconnected.
 */
using System;

namespace Dravevio.NextGenAP.Core.Messages.DriveConnection
{
  public class DriveDisconnectedMessage : BaseDriveConnectionMessage
  {
    public DriveDisconnectedMessage(Int32 channel, Int32 driveNode) : base(channel, driveNode) {}
  }
}
