/*
 * Pairs a request to unlock a drive node on a channel, which carries a password byte array, with a
 * result message carrying the reply as ushort words.
 */
using Dravevio.NextGenAP.Core.Messages.DriveConnection;

namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
  public class UnlockPasswordMessage : BaseDriveConnectionMessage
  {
    public byte[] PassWord;

    public UnlockPasswordMessage(int channel, int driveNode, byte[] passWord) : base(channel, driveNode)
    {
      PassWord = passWord;
    }
  }

  public class UnlockPasswordResultMessage : BaseDriveConnectionResultMessage
  {
    public UnlockPasswordResultMessage(int channel, int driveNode, System.Collections.Generic.List<ushort> result) : base(channel, driveNode, result) {}
  }
}
