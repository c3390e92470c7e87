/*
 * Drive message whose constructor sets only the channel and node; bit visibility, filtering, type
 * and current address are left for callers to assign through the public setters afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.Parameters
{
    public partial class ParameterSelectionWindowRequestMessage : BaseDriveConnectionMessage
    {

        private bool _bitVisible;
        private bool _isFilteringOn;
        /// <summary>
        /// This is a System.Type value, not a drive parameter type; until assigned it is null, as
        /// is CurrentAddress, and both flags are false.
        /// </summary>
        private Type _type;
        private string _currentAddress;
        public bool BitVisible { [MethodImpl(MethodImplOptions.NoInlining)]get => this._bitVisible;[MethodImpl(MethodImplOptions.NoInlining)]set => this._bitVisible = value; }
        public bool IsFilteringOn { [MethodImpl(MethodImplOptions.NoInlining)]get => this._isFilteringOn;[MethodImpl(MethodImplOptions.NoInlining)]set => this._isFilteringOn = value; }
        public Type Type { [MethodImpl(MethodImplOptions.NoInlining)]get => this._type;[MethodImpl(MethodImplOptions.NoInlining)]set => this._type = value; }
        public string CurrentAddress { [MethodImpl(MethodImplOptions.NoInlining)]get => this._currentAddress;[MethodImpl(MethodImplOptions.NoInlining)]set => this._currentAddress = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterSelectionWindowRequestMessage(int channel, int driveNode) : base(channel, driveNode) {
        }
    }
}
