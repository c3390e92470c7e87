/*
 * Pairs a request for the active sequence state of a drive node on a channel with a result
 * carrying the reply as ushort words.
 */
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class ActiveSequenceStateRequestMessage : BaseDriveConnectionMessage
  {
    public ActiveSequenceStateRequestMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }

  public class ActiveSequenceStateResultMessage : BaseDriveConnectionResultMessage
  {
    public ActiveSequenceStateResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }
}
