using Dravevio.NextGenAP.Core.Messages;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileWritingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApFileId;
        public byte[] Data;
    }
}
