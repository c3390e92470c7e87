using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileWrittenMessage : BaseDriveConnectionMessage
    {
        public int ErrorCode;
    }
}
