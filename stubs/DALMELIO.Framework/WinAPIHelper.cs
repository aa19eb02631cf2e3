// 替身：Win32 窗口 API。Mono 下没有 user32：这是一个没有可改所有者窗口的桌面，钩子不会被调用。
using System;
using System.Text;
using System.Threading;

namespace DALMELIO.Framework
{
    public static class WinAPIHelper
    {
        public delegate IntPtr CBTProc(int nCode, IntPtr wParam, IntPtr lParam);

        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        public static IntPtr HWND_TOP = IntPtr.Zero;

        /// <summary>
        /// 没有窗口消息可挂：返回空句柄，回调不会被调用
        /// </summary>
        public static IntPtr SetWindowsHookEx(int idHook, CBTProc proc, IntPtr hMod, uint threadId) => IntPtr.Zero;

        /// <summary>
        /// Returns the managed thread id, unlike the Win32 call, which gives the operating system's
        /// id for the thread.
        /// </summary>
        public static uint GetCurrentThreadId() => (uint)Thread.CurrentThread.ManagedThreadId;

        public static bool UnhookWindowsHookEx(IntPtr hhk) => true;

        /// <summary>
        /// 没有下一个钩子：返回 0
        /// </summary>
        public static IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam) => IntPtr.Zero;

        public static int GetWindowText(IntPtr hWnd, StringBuilder text, int max) => 0;

        public static IntPtr GetWindowLong(IntPtr hWnd, int index) => IntPtr.Zero;

        public static IntPtr SetWindowLong(IntPtr hWnd, int index, IntPtr value) => IntPtr.Zero;

        public static RECT GetWindowRect(IntPtr hWnd) => new RECT();

        public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint) => false;

        public static int IsWindowVisible(IntPtr hWnd) => 0;

        public static bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, uint flags) => false;

        public static bool ShowWindow(IntPtr hWnd, int cmd) => false;
    }
}
