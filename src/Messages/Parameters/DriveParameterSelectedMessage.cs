/*
 * Drive message describing a selected parameter, an optional bit and a parameter type, all of
 * which can be replaced through public setters after construction.
 */
using Core.Lib.BaseClass;
using System;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages.Parameters
{
    public class DriveParameterSelectedMessage : BaseDriveConnectionMessage
    {
        private ParameterDTO _parameter;
        /// <summary>
        /// Nullable, so the message can carry no bit at all.
        /// </summary>
        private int? _bit;
        private DriveParameterType _type;
        public ParameterDTO Parameter { [MethodImpl(MethodImplOptions.NoInlining)]get => this._parameter;[MethodImpl(MethodImplOptions.NoInlining)]set => this._parameter = value; }
        public int? Bit { [MethodImpl(MethodImplOptions.NoInlining)]get => this._bit;[MethodImpl(MethodImplOptions.NoInlining)]set => this._bit = value; }
        public DriveParameterType Type { [MethodImpl(MethodImplOptions.NoInlining)]get => this._type;[MethodImpl(MethodImplOptions.NoInlining)]set => this._type = value; }
        /// <summary>
        /// The bit defaults to 0, not null, and the type defaults to DriveParameterType.Default;
        /// Bit is null only when a caller passes null explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DriveParameterSelectedMessage(int channel, int driveNode, ParameterDTO parameter, int? bit = 0, DriveParameterType type = DriveParameterType.Default) : base(channel, driveNode) {
            this.Parameter = parameter;
            this.Bit = bit;
            this.Type = type;
        }

    }
}
