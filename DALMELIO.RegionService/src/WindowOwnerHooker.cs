/*
 * Installs a CBT window hook on the calling thread and, whenever a window is activated, makes
 * windows without an owner, plus one named background window, owned by a registered parent window.
 * RegistParent must supply a nonzero handle, otherwise activations are only passed along. The
 * owner is reassigned on a worker task after a short delay, with retries, and each attempt is
 * logged with the service key given to Start.
 */
using System;
using System.Text;
using DALMELIO.Framework;
using System.Threading.Tasks;
using System.Threading;

namespace DALMELIO.RegionService
{
    /// <summary>
    /// 顶级窗口所有者钩子帮助类
    /// </summary>
    public static class WindowOwnerHooker
    {
        /// <summary>
        /// 启动顶级窗口所有者钩子
        /// </summary>
        public static void Start(string key)
        {
            ServiceKey = key;
            // The hook is installed once; a repeated Start only replaces the key used in log
            // lines.
            if (_hhk == IntPtr.Zero)
            {
                // The delegate is kept in a static field so it stays reachable while native code
                // holds a pointer to it.
                WH_CBT_OwnerHookProc = WH_CBT_OwnerHookerCallBack;
                _hhk = WinAPIHelper.SetWindowsHookEx(WH_CBT, WH_CBT_OwnerHookProc, IntPtr.Zero, WinAPIHelper.GetCurrentThreadId());
            }
        }

        private static string ServiceKey = null;

        /// <summary>
        /// 关闭窗口所有者钩子
        /// </summary>
        public static void Stop()
        {
            // Clearing the handle lets a later Start install the hook again.
            WinAPIHelper.UnhookWindowsHookEx(_hhk);
            _hhk = IntPtr.Zero;
        }

        /// <summary>
        /// 指定一个父窗口句柄，该句柄的子窗口都使用同一个窗口所有者
        /// </summary>
        /// <param name="handle"></param>
        public static void RegistParent(long handle)
        {
            // A zero handle is ignored, and the earlier parent stays in effect.
            if (handle != 0)
            {
                _parent = new IntPtr(handle);
            }
        }

        private static IntPtr _hhk = IntPtr.Zero;
        private static IntPtr _parent = IntPtr.Zero;
        private static bool _isProcessServiceBg = false;
        private const int WH_CBT = 5;//表示监听一组对窗口进行操作的消息
        private const int HCBT_ACTIVATE = 5;
        private static DALMELIO.Framework.WinAPIHelper.CBTProc WH_CBT_OwnerHookProc;
        private static IntPtr WH_CBT_OwnerHookerCallBack(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // This branch handles window activation. For that code, wParam is the window being
            // activated.
            if (nCode == HCBT_ACTIVATE && _parent != IntPtr.Zero)
            {
                // Activation of the parent window itself is never altered.
                if (wParam == _parent) return WinAPIHelper.CallNextHookEx(_hhk, nCode, wParam, lParam);

                StringBuilder sb1 = new StringBuilder(512);
                WinAPIHelper.GetWindowText(wParam, sb1, sb1.Capacity);
                var windowText = sb1.ToString();
                if (!string.IsNullOrEmpty(windowText))
                {
                    // Windows whose caption starts with this prefix are left alone.
                    if (windowText.StartsWith("frmGeb7UnHook")) return WinAPIHelper.CallNextHookEx(_hhk, nCode, wParam, lParam);
                }
                int GWL_HWNDPARENT = (-8);
                // GWL_HWNDPARENT (-8) reads a top-level window's owner; zero means it has none.
                var ret = WinAPIHelper.GetWindowLong(wParam, GWL_HWNDPARENT);
                {
                    _isProcessServiceBg = windowText == "frmProcessServiceBg";
                    // Unowned windows are always reassigned; the background window is also
                    // reassigned when something other than the parent owns it.
                    if ((_isProcessServiceBg && ret != _parent) || ret == IntPtr.Zero)
                    {
                        if (_isProcessServiceBg)
                        {
                            // The background window is first moved and sized to cover the parent's
                            // rectangle exactly.
                            var rect = WinAPIHelper.GetWindowRect(_parent);
                            WinAPIHelper.MoveWindow(wParam, rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top, false);
                        }

                        Task.Run(() =>
                        {
                            // Runs off the hook thread: it waits 500 ms, then tries up to 10
                            // times, 200 ms apart, until reading the owner back returns the
                            // parent, so the worst case is about 2.5 seconds.
                            Thread.Sleep(500);
                            int idx = 0;
                            while (idx < 10)
                            {
                                try
                                {
                                    WinAPIHelper.SetWindowLong(wParam, GWL_HWNDPARENT, _parent);
                                    ret = WinAPIHelper.GetWindowLong(wParam, GWL_HWNDPARENT);
                                    if (ret == _parent) break;
                                    Thread.Sleep(200);
                                }
                                finally
                                {
                                    // The finally logs every attempt, including the one that
                                    // succeeds.
                                    ServiceManager.LogDebug($"进程父窗口：{ServiceKey}【Parent:{_parent.ToInt32()}, tParent:{ret.ToInt32()}, this:{wParam.ToInt32()}】");
                                }
                                idx++;
                            }

                            if (WinAPIHelper.IsWindowVisible(wParam) != 0)
                            {
                                // Flags 0x4003 are SWP_NOSIZE, SWP_NOMOVE and SWP_ASYNCWINDOWPOS,
                                // so only the z-order changes; 5 is SW_SHOW.
                                WinAPIHelper.SetWindowPos(wParam, WinAPIHelper.HWND_TOP, 0, 0, 0, 0, 0x4003u);
                                WinAPIHelper.ShowWindow(wParam, 5);
                            }

                        });
                    }
                }
            }


            // Every notification, negative codes included, is passed on to the next hook in the
            // chain, and its answer is returned.
            return WinAPIHelper.CallNextHookEx(_hhk, nCode, wParam, lParam);
        }
    }
}
