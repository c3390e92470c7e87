/*
 * Declares the user32 calls that place windows and the RECT and MONITORINFOEX layouts they fill.
 * MonitorFromWindow gives a monitor handle, which GetMonitorInfo takes to fill a MONITORINFOEX
 * with that monitor's bounds and work area.
 */
using System;
using System.Runtime.InteropServices;

namespace Dravevio.NextGenAP.Core.Unmanaged
{
    /// <summary>
    /// The user32 functions used to place windows.
    /// </summary>
    internal static class Win32
    {
        /// <summary>
        /// Sequential layout keeps the four ints in the native order left, top, right, bottom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// These are computed and are not marshalled: left 100 and right 1380 give a width of
            /// 1280.
            /// </summary>
            public int width => right - left;
            public int height => bottom - top;
        }

        /// <summary>
        /// This is a class, so the call fills this same instance through [In, Out].
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFOEX
        {
            /// <summary>
            /// GetMonitorInfo reads cbSize to learn which structure it was given, so it must hold
            /// this type's marshalled size.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
            /// <summary>
            /// Marshalled as a fixed 32-element array inline in the structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szDevice = new char[32];
        }

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(HandleRef hwnd, int dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetMonitorInfo(HandleRef hmonitor, [In, Out] MONITORINFOEX info);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool SystemParametersInfo(int nAction, int nParam, ref RECT rc, int nUpdate);
    }
}
