/*
 * Turns a form into a full-screen kiosk window on Windows CE. The constructor hides and disables
 * the shell taskbar window, found by class name, and maximizes the form on Pocket PC. A Resize
 * handler snaps the form back to the primary screen size at the origin. When the form is disposed,
 * the taskbar is shown and enabled again only if a subclass overrides ReEnableStartBar to return
 * true. The platform is read from Environment.OSVersion and, on Windows CE, refined with
 * SystemParametersInfo.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PC600.Shell
{
    public class KioskForm : Form
    {
        #region Window Management
        private enum Platform
        {
            PocketPC,
            WindowsCE,
            Smartphone,
            Win32NT,
            Win32S,
            Win32Windows,
            Unknown,
        }

        /// <summary>
        /// Defaults to false, so the taskbar stays hidden after the form is gone unless a subclass
        /// opts in.
        /// </summary>
        protected virtual bool ReEnableStartBar { get { return false; } }


        private const string TASKBAR_CLASS_NAME = "HHTaskBar";
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SWP_SHOWWINDOW = 0x40; //{SHOWWINDOW}
        private const int SWP_HIDEWINDOW = 0x80; //{HIDEWINDOW}

        public KioskForm()
        {
            this.StartPosition = FormStartPosition.Manual;
            if (GetPlatform() == Platform.PocketPC)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            // Finds the taskbar by window class only. It is both disabled and hidden so it cannot
            // be brought back by input.
            IntPtr hTaskBar = FindWindow(TASKBAR_CLASS_NAME, string.Empty);
            EnableWindow(hTaskBar, false);
            ShowWindow(hTaskBar, SW_HIDE);
            this.Resize += new EventHandler(KioskForm_Resize);

            this.Disposed += new EventHandler(KioskForm_Disposed);
        }

        private void KioskForm_Disposed(object sender, EventArgs e)
        {
            GetPlatform();
            if (!ReEnableStartBar) return;
            //  if the start bar is not supposed to be enabled on unload then jump out

            //Taskbar
            IntPtr hTaskBar = FindWindow(TASKBAR_CLASS_NAME, string.Empty);
            EnableWindow(hTaskBar, true);
            ShowWindow(hTaskBar, SW_SHOWNORMAL);
        }

        /// <summary>
        /// Any change in width or height resets the form to full screen at 0,0. Setting Size raises
        /// Resize again, but then both sizes match, so the handler stops.
        /// </summary>
        private void KioskForm_Resize(object sender, System.EventArgs e)
        {
            if (this.Width != Screen.PrimaryScreen.Bounds.Width)
            {
                this.Size = Screen.PrimaryScreen.Bounds.Size;
                this.Top = 0;
                this.Left = 0;
            }
            else if (this.Height != Screen.PrimaryScreen.Bounds.Height)
            {
                this.Size = Screen.PrimaryScreen.Bounds.Size;
                this.Top = 0;
                this.Left = 0;
            }
        }

        /// <summary>
        /// Calls to this method are compiled only in DEBUG builds. It shows the taskbar as a 240 by
        /// 26 strip at the top, or hides it with zero size.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void ToggleTodayBar(bool showBar)
        {
            // toggle today bar visability
            IntPtr hWnd = FindWindow(TASKBAR_CLASS_NAME, null);
            if (hWnd != IntPtr.Zero)
            {
                if (showBar)
                {
                    SetWindowPos(hWnd, 0, 0, 0, 240, 26, SWP_SHOWWINDOW);
                }
                else
                {
                    SetWindowPos(hWnd, 0, 0, 0, 0, 0, SWP_HIDEWINDOW);
                }
            }
        }

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hwnd, int hwnd2, int x, int y, int cx, int cy, int uFlags);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        [DllImport("coredll.dll")]
        static extern bool SystemParametersInfo(uint uiAction, uint uiParam,
            System.Text.StringBuilder pvParam, uint fWinIni);
        private static uint SPI_GETPLATFORMTYPE = 0x101;

        /// <summary>
        /// Maps the runtime platform to the local enum. Any PlatformID not listed gives Unknown,
        /// and WinCE is refined further.
        /// </summary>
        private static Platform GetPlatform()
        {
            Platform p = Platform.Unknown;

            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    p = Platform.Win32NT;
                    break;

                case PlatformID.Win32S:
                    p = Platform.Win32S;
                    break;

                case PlatformID.Win32Windows:
                    p = Platform.Win32Windows;
                    break;

                case PlatformID.WinCE:
                    p = CheckWinCEPlatform();
                    break;
            }

            return p;
        }

        /// <summary>
        /// Asks the OS for its platform type string, up to 200 characters. Only the exact strings
        /// "PocketPC" and "SmartPhone" are recognised; anything else, including an empty result,
        /// stays WindowsCE.
        /// </summary>
        private static Platform CheckWinCEPlatform()
        {
            Platform p = Platform.WindowsCE;

            // first, check the SpecificPlatformType
            System.Text.StringBuilder builder = new System.Text.StringBuilder(200);
            SystemParametersInfo(SPI_GETPLATFORMTYPE, 200, builder, 0);

            string s = builder.ToString();

            switch (s)
            {
                case "PocketPC":
                    p = Platform.PocketPC;
                    break;

                case "SmartPhone":
                    p = Platform.Smartphone;
                    break;
            }

            return p;
        }
        #endregion
    }
}
