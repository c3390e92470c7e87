/*
 * Drive message carrying a DriveAccessibility value; the field is readonly and the property has no
 * setter, so the value cannot change after construction.
 */
using Core.Lib.BaseClass;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.DriveConnection
{
    public partial class DriveWritingLockMessage : BaseDriveConnectionMessage
    {
        private readonly DriveAccessibility _accessibility;
        public DriveAccessibility Accessibility { [MethodImpl(MethodImplOptions.NoInlining)]get => this._accessibility; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DriveWritingLockMessage(int channel, int driveNode, DriveAccessibility accessibility) : base(channel, driveNode) {
            this._accessibility = accessibility;
        }
    }

}
