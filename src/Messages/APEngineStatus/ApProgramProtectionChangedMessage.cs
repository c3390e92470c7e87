/*
 * Announces that the program protection status on a drive node and channel changed, carrying the
 * new status in a public field.
 */
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class ApProgramProtectionChangedMessage : BaseDriveConnectionMessage
  {
    public ApProgramProtectionStatus Status;

    public ApProgramProtectionChangedMessage(int channel, int driveNode, ApProgramProtectionStatus status) : base(channel, driveNode)
    {
      Status = status;
    }
  }
}
