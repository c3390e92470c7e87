/*
 * Uploading the AP program is either enabled (1) or disabled (2).
 */
namespace Dravevio.NextGenAP.Core.Messages.APEngineStatus
{
    public enum ApProgramProtectionStatus
    {
        UploadingApProgramEnabled = 1,
        UploadingApProgramDisabled = 2
    }
}
