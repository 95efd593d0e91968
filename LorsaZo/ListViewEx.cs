/*
 * A ListView that, on Windows NT version 6 or later, turns on the native list view's double
 * buffering and applies the Explorer visual theme once its window handle exists. The OS check runs
 * once in the constructor and is cached; OnHandleCreated then sends the extended-style message and
 * sets the theme through user32 and UXTheme P/Invoke calls. On earlier systems it behaves as a
 * plain ListView.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace LorsaZo
{
    /// <summary>
    /// Vista以降の表示品質を向上させたListView
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// Vistaのリストビューの表示を向上させる方法
        /// 次のコードを起動時に呼び
        /// listviewをSetWindowTheme(ListViewHandle, "explorer", null)で登録しておく
        /// </summary>
        const int LV_FIRST = 0x1000;
        /// <summary>
        /// 0x1000 + 54 gives 0x1036.
        /// </summary>
        const int LVM_SETEXTENDEDSTYLE = (LV_FIRST + 54);
        const int LVS_EX_DOUBLEBUFFER = 0x00010000;
        /// <summary>
        /// Cached once per instance so OnHandleCreated does not query the OS version again.
        /// </summary>
        readonly bool isWinVista;

        private System.ComponentModel.IContainer components;

        [SuppressUnmanagedCodeSecurity]
        private static class UnsafeNativeMethods
        {
            [DllImport("user32", CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessage(
                IntPtr hWnd,
                uint msg,
                IntPtr wParam,
                IntPtr lParam
            );
            [DllImport("UXTheme.dll", CharSet = CharSet.Unicode)]
            public static extern int SetWindowTheme(
                IntPtr hWnd,
                string subAppName,
                string subIdList
            );
        }

        public ListViewEx()
        {
            isWinVista = isWinVistaOrAbove;
            InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // プロパティを設定する
            if (isWinVista)
            {
                // wParam is the mask and lParam the value, so passing the flag in both turns on
                // double buffering and leaves the other extended styles as they are.
                UnsafeNativeMethods.SendMessage(this.Handle, LVM_SETEXTENDEDSTYLE, (IntPtr)LVS_EX_DOUBLEBUFFER, (IntPtr)LVS_EX_DOUBLEBUFFER);
                // Runs after base.OnHandleCreated so Handle is valid, and runs again whenever the
                // handle is recreated, so the style and theme survive recreation.
                UnsafeNativeMethods.SetWindowTheme(this.Handle, "explorer", null);
            }
        }

        private static bool isWinVistaOrAbove
        {
            get
            {
                OperatingSystem OS = Environment.OSVersion;
                // True for NT-platform systems with a major version of 6 or higher.
                return (OS.Platform == PlatformID.Win32NT) && (OS.Version.Major >= 6);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion

    }
}
