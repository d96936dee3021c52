/*
 * Removes the title-bar icon of a WPF window by calling User32 on its native handle. The window's
 * extended style gains the modal-dialog frame bit, both icon sizes are cleared with WM_SETICON,
 * and a SetWindowPos call with the frame-changed flag makes the new style take effect.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Errmsg.Native
{
    /// <summary>
    /// Takes the icon off a window's title bar.
    /// </summary>
    internal static class IconHelper
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x0001;
        private const int WM_SETICON = 0x0080;
        private const int ICON_SMALL = 0;
        private const int ICON_BIG = 1;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_FRAMECHANGED = 0x0020;

        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("User32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("User32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("User32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, uint flags);

        /// <summary>
        /// Needs the window's handle, so it is called from OnSourceInitialized or later. The
        /// dialog-frame style keeps the title bar without an icon; SetWindowPos redraws the frame.
        /// </summary>
        public static void RemoveIcon(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            int extendedStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // ORing into the current extended style keeps every bit already set, so only the frame
            // bit is added.
            SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);
            SendMessage(hwnd, WM_SETICON, new IntPtr(ICON_SMALL), IntPtr.Zero);
            // A zero lParam sets no icon, and the message goes once for the small size and once
            // for the big one.
            SendMessage(hwnd, WM_SETICON, new IntPtr(ICON_BIG), IntPtr.Zero);
            // The move, size and Z-order flags make the zero position, size and insert-after
            // values ignored, so the call only recalculates the frame.
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
        }
    }
}
