/*
 * Gives the screen location of a window's top-left corner. A window that is not maximized reports
 * its Left and Top. A maximized window reports the top-left of a work area from Win32 instead.
 * That area comes from the window's monitor or from a system parameter, depending on a
 * system-metrics check.
 */
using Dravevio.NextGenAP.Core.Unmanaged;
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
namespace Dravevio.NextGenAP.Core.Utilities
{
    internal static class WindowHelper
    {
        public static Point GetActualLocation(this object windowObject)
        {
            // The receiver is typed as object but cast directly, so anything other than a Window
            // throws InvalidCastException.
            Window window = (Window)windowObject;
            if (window.WindowState != WindowState.Maximized)
            {
                return new Point(window.Left, window.Top);
            }

            Int32Rect workArea;
            // A nonzero metric selects the per-monitor path; zero falls back to the single system
            // work-area query below.
            if (Win32.GetSystemMetrics(80) != 0)
            {
                WindowInteropHelper interopHelper = new WindowInteropHelper(window);
                // EnsureHandle creates the native window handle if it does not exist yet, so the
                // monitor lookup always has an HWND.
                IntPtr monitor = Win32.MonitorFromWindow(new HandleRef(null, interopHelper.EnsureHandle()), 2);
                Win32.MONITORINFOEX monitorInfo = new Win32.MONITORINFOEX();
                Win32.GetMonitorInfo(new HandleRef(null, monitor), monitorInfo);
                workArea = new Int32Rect(monitorInfo.rcWork.left, monitorInfo.rcWork.top, monitorInfo.rcWork.width, monitorInfo.rcWork.height);
            }
            else
            {
                Win32.RECT workAreaRect = default;
                Win32.SystemParametersInfo(48, 0, ref workAreaRect, 0);
                workArea = new Int32Rect(workAreaRect.left, workAreaRect.top, workAreaRect.width, workAreaRect.height);
            }
            // Only the work area's origin is used; its width and height are computed but not
            // returned.
            return new Point(workArea.X, workArea.Y);
        }
    }
}
