using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.ProgramFile
{
    public partial class ProgramFileReadingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApFileId;
    }
}
