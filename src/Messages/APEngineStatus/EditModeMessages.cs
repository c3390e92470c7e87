/*
 * Defines three requests for a drive node on a channel: end edit mode, request running mode and
 * request edit mode. Each has a matching result message that carries the reply as a list of ushort
 * words.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  /// <summary>
  /// Result for EndEditModeMessage; its ushort list goes straight to the base constructor.
  /// </summary>
  public class EndEditModeResultMessage : BaseDriveConnectionResultMessage
  {
    public EndEditModeResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }

  public class EndEditModeMessage : BaseDriveConnectionMessage
  {
    public EndEditModeMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }


  public class RequestRunningModeResultMessage : BaseDriveConnectionResultMessage
  {
    public RequestRunningModeResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }

  public class RequestRunningModeMessage : BaseDriveConnectionMessage
  {
    public RequestRunningModeMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }

  /// <summary>
  /// Request messages hold nothing beyond the channel and drive node passed to the base class.
  /// </summary>
  public class RequestEditModeMessage : BaseDriveConnectionMessage
  {
    public RequestEditModeMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }

  public class RequestEditModeResultMessage : BaseDriveConnectionResultMessage
  {
    public RequestEditModeResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }
}
