using Dravevio.NextGenAP.Core.Unmanaged;
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
namespace Dravevio.NextGenAP.Core.Utilities
{
    internal static class WindowHelper
    {
        public static Point GetActualLocation(this object e)
        {
            Window window = (Window)e;
            if (window.WindowState != WindowState.Maximized)
            {
                return new Point(window.Left, window.Top);
            }

            Int32Rect a;
            if (Win32.GetSystemMetrics(80) != 0)
            {
                WindowInteropHelper c = new WindowInteropHelper(window);
                IntPtr d = Win32.MonitorFromWindow(new HandleRef(null, c.EnsureHandle()), 2);
                Win32.MONITORINFOEX f = new Win32.MONITORINFOEX();
                Win32.GetMonitorInfo(new HandleRef(null, d), f);
                a = new Int32Rect(f.rcWork.left, f.rcWork.top, f.rcWork.width, f.rcWork.height);
            }
            else
            {
                Win32.RECT b = default;
                Win32.SystemParametersInfo(48, 0, ref b, 0);
                a = new Int32Rect(b.left, b.top, b.width, b.height);
            }
            return new Point(a.X, a.Y);
        }
    }
}
