/*
 * Extension methods on raw window handles that call user32 directly to reparent, maximize or
 * resize a window. The Win32 return values are not passed back to callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Desk.AutomatischerRechnungslauf.UI;

internal static class Win32Extensions
{
    private const int SWP_NOACTIVATE = 0x0010;

    [DllImport("user32.dll", EntryPoint = "SetParent", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr SetParentWin32(IntPtr hWndChild, IntPtr hWndNewParent);

    [DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int CX, int CY, int uFlags);

    public static void SetParent(this IntPtr childWindow, IntPtr parentWindow)
    {
        SetParentWin32(childWindow, parentWindow);
    }

    public static void Maximize(this IntPtr windowHandle)
    {
        const int SW_MAXIMIZE = 3;

        ShowWindow(windowHandle, SW_MAXIMIZE);
    }

    public static void Resize(this IntPtr windowHandle, int width, int height)
    {
        // Also moves the window to 0,0 because SWP_NOMOVE is not set; for a child window this is
        // relative to its parent's client area. The zero insert-after handle puts the window at
        // the top of the z-order without activating it.
        SetWindowPos(windowHandle, IntPtr.Zero, 0, 0, width, height, SWP_NOACTIVATE);
    }
}
