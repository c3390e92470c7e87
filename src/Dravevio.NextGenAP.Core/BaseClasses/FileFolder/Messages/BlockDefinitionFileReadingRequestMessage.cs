using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.BlockDefinitionFile
{
    public partial class BlockDefinitionFileReadingRequestMessage : BaseDriveConnectionMessage
    {
        public string DriveId;
        public string ApBlockFileId;
    }
}
