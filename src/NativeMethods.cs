/*
 * Win32 declarations for loading a library with flags and for reading a window's screen rectangle
 * and style bits.
 */
using System;
using System.Runtime.InteropServices;

namespace Brameria;

internal static class NativeMethods
{
    /// <summary>
    /// Sequential layout keeps the fields in Win32 RECT order: left, top, right, bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// SetLastError lets callers read Marshal.GetLastWin32Error when the returned handle is zero.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetWindowRect(IntPtr hWnd, out Rect lpRect);

    [DllImport("user32.dll")]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
}
