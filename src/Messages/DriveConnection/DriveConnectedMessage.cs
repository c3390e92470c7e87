/*
 * Announces a connected drive. Its name, demo flag, engine version and optional block library
 * version are fixed by the constructor through private setters. Drive properties are filled in
 * afterwards through a public setter.
 */
using Core.Lib.BaseClass;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.DriveConnection
{
    public class DriveConnectedMessage : BaseDriveConnectionMessage
    {
        #region fields

        private string _driveName;
        private bool _isDemo;
        private uint _apEngineVersion;
        /// <summary>
        /// Nullable, so the message can carry no block library version at all.
        /// </summary>
        private uint? _blockLibVersion;
        /// <summary>
        /// The constructor never assigns this field, so it stays null until a caller sets
        /// DriveProperties.
        /// </summary>
        private DriveProperties _driveProperties;

        #endregion
        #region properties

        public string DriveName { [MethodImpl(MethodImplOptions.NoInlining)]get => _driveName;[MethodImpl(MethodImplOptions.NoInlining)]private set => _driveName = value; }
        public bool IsDemo { [MethodImpl(MethodImplOptions.NoInlining)]get => _isDemo;[MethodImpl(MethodImplOptions.NoInlining)]private set => _isDemo = value; }
        public uint ApEngineVersion { [MethodImpl(MethodImplOptions.NoInlining)]get => _apEngineVersion;[MethodImpl(MethodImplOptions.NoInlining)]private set => _apEngineVersion = value; }
        public uint? BlockLibVersion { [MethodImpl(MethodImplOptions.NoInlining)]get => _blockLibVersion;[MethodImpl(MethodImplOptions.NoInlining)]private set => _blockLibVersion = value; }
        public DriveProperties DriveProperties { [MethodImpl(MethodImplOptions.NoInlining)]get => _driveProperties;[MethodImpl(MethodImplOptions.NoInlining)]set => _driveProperties = value; }

        #endregion
        #region constructor

        /// <summary>
        /// Parameter order differs from the base class: the drive name comes first, then channel
        /// and node, and isDemo comes last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DriveConnectedMessage(string driveName, int channel, int driveNode, uint apEngineVersion, uint? blockLibVersion, bool isDemo) : base(channel, driveNode) {
            DriveName = driveName;
            IsDemo = isDemo;
            ApEngineVersion = apEngineVersion;
            BlockLibVersion = blockLibVersion;
        }
        #endregion
    }

}
