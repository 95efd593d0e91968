/*
 * A WebBrowser that swaps the page's own right-click menu for a Windows Forms menu with Copy,
 * Select All and a Google search of the selected text. Each time a document finishes loading, its
 * context-menu event is hooked. That handler reads the current selection through the MSHTML COM
 * interfaces to enable or disable Copy and search, shows WebMenu at the mouse, and cancels the
 * browser's menu. Copy and Select All go to the document's ExecCommand, while search builds a
 * quoted, URL-escaped query and hands it to the shell to open.
 */
namespace LorsaZo {
    using LorsaZo.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    
    public class WebBrowserEx : System.Windows.Forms.WebBrowser {
        
        /// <summary>
        /// Owns WebMenu (passed to its constructor), so disposing this container in Dispose also
        /// releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.ContextMenuStrip WebMenu;
        
        private System.Windows.Forms.ToolStripMenuItem CopyMenu;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        
        private System.Windows.Forms.ToolStripMenuItem AllSelectMenu;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        
        private System.Windows.Forms.ToolStripMenuItem GoogleMenu;

        /// <summary>
        /// クリーンアップ処理。使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu items; until this runs, CopyMenu, AllSelectMenu and GoogleMenu are
        /// null.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.WebMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AllSelectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.GoogleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.WebMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // WebMenu
            // 
            this.WebMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyMenu,
            this.toolStripSeparator1,
            this.AllSelectMenu,
            this.toolStripSeparator2,
            this.GoogleMenu});
            this.WebMenu.Name = "WebMenu";
            this.WebMenu.Size = new System.Drawing.Size(232, 82);
            // 
            // CopyMenu
            // 
            this.CopyMenu.Name = "CopyMenu";
            this.CopyMenu.Size = new System.Drawing.Size(212, 22);
            this.CopyMenu.Text = "コピー(&C)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(209, 6);
            // 
            // AllSelectMenu
            // 
            this.AllSelectMenu.Name = "AllSelectMenu";
            this.AllSelectMenu.Size = new System.Drawing.Size(212, 22);
            this.AllSelectMenu.Text = "全て選択(&A)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(209, 6);
            // 
            // GoogleMenu
            // 
            this.GoogleMenu.Name = "GoogleMenu";
            this.GoogleMenu.Size = new System.Drawing.Size(231, 22);
            this.GoogleMenu.Text = "選択部分をGoogleで検索(&G)";
            // 
            // WebBrowserEx
            // 
            this.Size = new System.Drawing.Size(363, 360);
            this.WebMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        public WebBrowserEx() : 
                base() {

            // このインスタンスが初期化されたときに実行されるべきコンストラクタ コードは
            // InitializeComponent() 呼び出しの後に追加してください。
            InitializeComponent();
            // Click handlers are attached only after InitializeComponent, because the menu items
            // exist only from then on.
            CopyMenu.Click += CopyMenu_Click;
            AllSelectMenu.Click += AllSelectMenu_Click;
            GoogleMenu.Click += GoogleMenu_Click;
        }
        
        /// <summary>
        /// Hooks the document's events whenever a load completes; with no Document nothing is
        /// hooked and only the base handler runs.
        /// </summary>
        protected override void OnDocumentCompleted(System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) {
            if ((Document != null)) {
                Document.ContextMenuShowing += Document_ContextMenuShowing;
                Document.MouseOver += Document_MouseOver;
            }
            base.OnDocumentCompleted(e);
        }
        
        private void Document_MouseOver(object sender, System.Windows.Forms.HtmlElementEventArgs e) {
        }
        
        /// <summary>
        /// Runs on every right-click inside the page, so the enabled state of Copy and search
        /// always reflects the selection at that moment.
        /// </summary>
        private void Document_ContextMenuShowing(object sender, System.Windows.Forms.HtmlElementEventArgs e) {
            if ((Document != null)) {
                mshtml.IHTMLDocument2 d = ((mshtml.IHTMLDocument2)(Document.DomDocument));
                if ((d != null)) {
                    mshtml.IHTMLTxtRange r = ((mshtml.IHTMLTxtRange)(d.selection.createRange()));
                    string text = r.text;
                    // A null or empty selection disables Copy and search; only a selection with at
                    // least one character enables them, while Select All stays available.
                    if ((text == null)) {
                        CopyMenu.Enabled = false;
                        GoogleMenu.Enabled = false;
                    }
                    else if ((text.Length == 0)) {
                        CopyMenu.Enabled = false;
                        GoogleMenu.Enabled = false;
                    }
                    else {
                        CopyMenu.Enabled = true;
                        GoogleMenu.Enabled = true;
                    }
                    d.close();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(d);
                }
            }
            // Setting ReturnValue to false suppresses the browser's built-in menu, so only WebMenu
            // appears.
            WebMenu.Show(this, e.MousePosition);
            e.ReturnValue = false;
        }
        
        private void CopyMenu_Click(object sender, System.EventArgs e) {
            if ((Document != null)) {
                Document.ExecCommand("Copy", false, null);
            }
        }
        
        private void AllSelectMenu_Click(object sender, System.EventArgs e) {
            if ((Document != null)) {
                Document.ExecCommand("SelectAll", false, null);
            }
        }
        
        /// <summary>
        /// Reads the selection again at click time rather than reusing the text seen when the menu
        /// opened.
        /// </summary>
        private void GoogleMenu_Click(object sender, System.EventArgs e) {
            if ((Document != null)) {
                mshtml.IHTMLDocument2 d = ((mshtml.IHTMLDocument2)(Document.DomDocument));
                if ((d != null)) {
                    mshtml.IHTMLTxtRange r = ((mshtml.IHTMLTxtRange)(d.selection.createRange()));
                    string text = r.text;
                    // Selections of 255 characters or more are refused with a message box; for
                    // example, 254 characters pass and 255 do not.
                    if ((text.Length >= 255)) {
                        System.Windows.Forms.MessageBox.Show("255文字以上の選択文字を検索することは出来ません。", "コピペルナーV4", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    else {
                        this.StartGoogleQuery(text);
                    }
                    d.close();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(d);
                }
            }
        }
        
        // Google検索条件を入力して開始
        private void StartGoogleQuery(string strText) {

            // An empty string builds no URL and does nothing.
            if ((0 < strText.Length)) {

                // 引数で渡されたクエリの編集
                // ダブルクォーテーションで囲む
                strText = ("\"" + (strText + "\""));

                // URLエンコードの作成
                System.Text.Encoding u = System.Text.Encoding.UTF8;
                System.Text.StringBuilder b = new StringBuilder();
                b.Append("http://www.google.co.jp/search?");
                b.Append("hl=ja"); // 言語
                // The selection is wrapped in double quotes before escaping, so a selection abc
                // becomes %22abc%22 in the q parameter.
                b.Append(("&q=" + System.Uri.EscapeDataString(strText)));
                b.Append("&lr=lang_ja"); // 検索対象を日本語ページのみにする

                // URL文字列を開く
                try {
                    // Passing the URL to Process.Start lets the shell open it in the default
                    // browser; any exception is swallowed, so a failure is silent.
                    System.Diagnostics.Process.Start(b.ToString());
                }
                catch {
                }
            }
        }
    }
}
