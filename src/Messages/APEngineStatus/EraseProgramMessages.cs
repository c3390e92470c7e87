/*
 * Pairs a request to erase the program on a drive node and channel with a result message carrying
 * the reply as a list of ushort words.
 */
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class EraseProgramMessage : BaseDriveConnectionMessage
  {
    public EraseProgramMessage(int channel, int driveNode) : base(channel, driveNode) {}
  }

  public class EraseProgramResultMessage : BaseDriveConnectionResultMessage
  {
    public EraseProgramResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }
}
