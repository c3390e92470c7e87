/*
 * Extends the base drive message with a list of UInt16 results; the constructor stores the
 * caller's list reference without copying it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dravevio.NextGenAP.Core.Messages
{
    public abstract class BaseDriveConnectionResultMessage : BaseDriveConnectionMessage
    {
        public List<UInt16> Result;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BaseDriveConnectionResultMessage(int channel, int driveNode, List<UInt16> result) : base(channel, driveNode) {
            this.Result = result;
        }

    }
}
