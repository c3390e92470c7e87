/*
 * Work modes are distinct powers of two from 1 to 128, so each occupies its own bit.
 */
namespace Dravevio.NextGenAP.Core.Models
{
    public enum ApWorkMode
    {
        Edit = 1,
        Run = 2,
        EndEdit = 4,
        Demo = 8,
        Other = 16,
        DriveDisconnected = 32,
        DriveDisconnectedInEditMode = 64,
        ApAccessDenied = 128
    }
}
