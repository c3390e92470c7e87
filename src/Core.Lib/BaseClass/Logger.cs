using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Core.Lib.BaseClass
{
    /// <summary>
    /// Writes the library's messages to the trace log.
    /// </summary>
    public class Logger
    {
        public static Logger Instance { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new Logger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(string message)
        {
            Trace.TraceError(message);
        }
    }
}
