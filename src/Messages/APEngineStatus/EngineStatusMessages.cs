/*
 * Pairs a request for the engine status of a drive node on a channel with a result message
 * carrying the reply as a list of ushort words.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class EngineStatusMessage : BaseDriveConnectionMessage
  {
    public EngineStatusMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }

  public class EngineStatusResultMessage : BaseDriveConnectionResultMessage
  {
    public EngineStatusResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }
}
