using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class ApProgramProtectionChangedMessage : BaseDriveConnectionMessage
  {
    public ApProgramProtectionStatus Status;
  }
}
