/*
 * Declares the Windows API functions, structures and constants used for the desktop window manager
 * frame, window theme attributes, the cursor position, foreground windows and simulated
 * keystrokes; Keyboard.Press calls keybd_event with no flags to press a key and with
 * KEYEVENTF_KEYUP to release it.
 */
using System;
using System.Runtime.InteropServices;

namespace Pritebex.Win32
{
    /// <summary>
    /// The Windows API declarations that the behaviors, controls and helpers call.
    /// </summary>
    internal static class SafeNativeMethods
    {
        internal const uint KEYEVENTF_KEYUP = 0x0002;

        /// <summary>
        /// Sequential layout keeps the four ints in declaration order, matching the native layout
        /// that DwmExtendFrameIntoClientArea reads through the ref argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Flags values can be combined; in WTA_OPTIONS only the bits set in dwMask are applied
        /// from dwFlags.
        /// </summary>
        [Flags]
        internal enum WTNCA : uint
        {
            NODRAWCAPTION = 0x00000001,
            NODRAWICON = 0x00000002
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct WTA_OPTIONS
        {
            public WTNCA dwFlags;
            public WTNCA dwMask;
        }

        internal enum WINDOWTHEMEATTRIBUTETYPE
        {
            WTA_NONCLIENT = 1
        }

        internal enum ShowWindowCommand
        {
            SW_RESTORE = 9
        }

        /// <summary>
        /// The return value is an HRESULT, and enabled holds a result only when it is zero.
        /// </summary>
        [DllImport("dwmapi.dll")]
        internal static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool enabled);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);

        /// <summary>
        /// cbAttribute is the byte size of the WTA_OPTIONS passed: two uints, so 8.
        /// </summary>
        [DllImport("uxtheme.dll")]
        internal static extern int SetWindowThemeAttribute(IntPtr hWnd, WINDOWTHEMEATTRIBUTETYPE eAttribute, ref WTA_OPTIONS pvAttribute, uint cbAttribute);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Fills the point with the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetCursorPos(ref POINT lpPoint);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommand nCmdShow);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    }
}
