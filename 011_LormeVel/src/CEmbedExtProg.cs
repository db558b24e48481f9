/*
 * Hosts another program's main window inside this panel. Prc_StartProgram launches the executable
 * with a command line that carries this panel's window handle and the host's executable path. It
 * then starts a WinForms timer, which polls until the new process has a main window. The timer
 * then hands over to DockProcessWindow, which makes that window a child of the panel, sizes it to
 * the client area and removes its caption. ResizeChildWindow repeats the sizing step for callers
 * that resize the panel. When the panel's handle is destroyed, the hosted program is asked to
 * close.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;

namespace LormeVel
{
    /// <summary>
    /// In embedded mode the panel fills the given parent; otherwise the constructor attaches it
    /// nowhere, though its Handle is still passed to the started program.
    /// </summary>
    public class CEmbedExtProg : Panel
    {

        const int SWP_NOOWNERZORDER = 0x200;
        const int SWP_NOREDRAW = 0x8;
        const int SWP_NOZORDER = 0x4;
        const int SWP_SHOWWINDOW = 0x0040;
        const int WS_EX_MDICHILD = 0x40;
        const int SWP_FRAMECHANGED = 0x20;
        const int SWP_NOACTIVATE = 0x10;
        const int SWP_ASYNCWINDOWPOS = 0x4000;
        const int SWP_NOMOVE = 0x2;
        const int SWP_NOSIZE = 0x1;
        const int GWL_STYLE = (-16);
        const int WS_VISIBLE = 0x10000000;
        const int WM_CLOSE = 0x10;
        const int WS_CHILD = 0x40000000;
        const int WM_COPYDATA = 0x004a;
        const int WM_C3MGR_MESSAGE = 0x0400 + 200;

        const int SW_HIDE = 0;
        const int SW_SHOW = 5;
        const int WS_BORDER = 0x00800000;
        const int WS_DLGFRAME = 0x00400000;
        /// <summary>
        /// WS_CAPTION equals WS_BORDER | WS_DLGFRAME; declaring it uint lets ~WS_CAPTION be ANDed
        /// with the uint style from GetWindowLong without a cast.
        /// </summary>
        const uint WS_CAPTION = 0x00C00000;

        
        /// <summary>
        /// Null until Prc_StartProgram succeeds and again after the handle is destroyed; the
        /// docking and resizing methods check it before touching the window.
        /// </summary>
        private Process theProc;
        /// <summary>
        /// Holds the message of a failed start; only this field records it.
        /// </summary>
        private string lastException;
        private bool isEmbedded;
        /// <summary>
        /// A new timer is created on each successful start call.
        /// </summary>
        private Timer dockTimer;

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern long GetWindowThreadProcessId(long hWnd, long lpdwProcessId);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowLong(IntPtr hwnd, int nIndex);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SetWindowLong(IntPtr hwnd, int nIndex, uint uintNewLong);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetWindowPos(
                                            IntPtr hwnd,				// window handle
                                            long hWndInsertAfter,   // placement-order handle
                                            long x,           // horizontal position
                                            long y,           // vertical position
                                            long cx,          // width
                                            long cy,          // height
                                            long wFlags);      // window positioning flags
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hwnd, int wFlags);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PostMessage(IntPtr hwnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SendMessage(IntPtr hwnd, uint Msg, int wParam, int lParam);
        
        public Process TheProcess { get { return (theProc); } }
        
        /// <summary>
        /// When isembedded is false the parent argument is not used.
        /// </summary>
        public CEmbedExtProg(bool isembedded, Control parent)
        {
            isEmbedded = isembedded;
            if (isEmbedded)
            {
                this.Parent = parent;
                this.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Fields are joined with '#': a tag (#EMB# when embedded, #OBJDIR# otherwise), the panel
        /// handle in decimal, this program's path, then arg3. For example, handle 1234, path
        /// C:\p\host.exe and arg3 X give #EMB#1234#C:\p\host.exe#X#. Reading Handle creates the
        /// panel's window if it does not exist yet.
        /// </summary>
        public string BuildCmdLine(string arg3)
        {
            if (isEmbedded)
            {
                return($"#EMB#{this.Handle.ToString()}#{Application.ExecutablePath}#{arg3}#");
            }
            return($"#OBJDIR#{this.Handle.ToString()}#{Application.ExecutablePath}#{arg3}#");
            
        }
        /// <summary>
        /// Returns true once Process.Start returns without throwing. The dock timer runs in both
        /// modes, but DockProcessWindow returns at once when not embedded. A thrown exception gives
        /// false, with its message kept in lastException.
        /// </summary>
        public bool Prc_StartProgram(string filepath, string arg3)
        {
            bool res = false;

            string cmdline = BuildCmdLine(arg3);
            try
            {
                theProc = Process.Start(filepath, cmdline);
                res = true;

                // A 1500 ms timer lets the started program create its main window before
                // it is docked.
                dockTimer = new Timer();
                dockTimer.Interval = 1500;
                dockTimer.Tick += DO_DockTread;
                dockTimer.Enabled = true;
            }
            catch (Exception e)
            {
                lastException = e.Message;
            }
            return (res);
        }

        public bool IsEmbedded { get { return (isEmbedded); } }

        private void DO_DockTread(object sender, EventArgs e)
        {
            // The timer keeps ticking until the main window exists, then docking runs only once.
            if (theProc != null && !theProc.HasExited && theProc.MainWindowHandle == IntPtr.Zero) return;
            // This line is also reached when theProc is null or the process has exited; the timer
            // is disabled before docking, so a later tick cannot dock a second time.
            dockTimer.Enabled = false;
            DockProcessWindow();
            
        }
        /// <summary>
        /// SetParent comes first, so MoveWindow's 0,0 is relative to the panel's client area rather
        /// than to the screen. The caption bits are cleared from the existing style, and every
        /// other style bit is kept.
        /// </summary>
        public void DockProcessWindow()
        {
            if (!IsEmbedded) return;
            if (theProc != null)
                {
                    SetParent(theProc.MainWindowHandle, this.Handle);
                    //set window size
                    MoveWindow(theProc.MainWindowHandle, 0, 0, this.ClientSize.Width, this.ClientSize.Height, true);
                    uint dwStyle = GetWindowLong(theProc.MainWindowHandle, GWL_STYLE);
                    SetWindowLong(theProc.MainWindowHandle, GWL_STYLE, (dwStyle & ~WS_CAPTION));
                    this.BackColor = Color.Yellow;
                    this.BringToFront();
                }
                
        }

        /// <summary>
        /// Uses the same origin and client size as docking, so the hosted window keeps filling the
        /// panel after a resize.
        /// </summary>
        public void ResizeChildWindow()
        {
            if (!IsEmbedded) return;
            if (theProc == null) return;
            MoveWindow(theProc.MainWindowHandle, 0, 0, this.ClientSize.Width, this.ClientSize.Height, true);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (theProc != null)
            {
                // The wait is bounded: a hosted program that prompts or ignores the close request
                // shares input with this thread and would otherwise block it for good.
                theProc.CloseMainWindow();
                theProc.WaitForExit(5000);
                // If the program is still running after the five-second wait it is left running;
                // only the reference is dropped.
                theProc = null;
            }
            base.OnHandleDestroyed(e);
        }
    }
}
