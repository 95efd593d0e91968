/*
 * A multiline text box that caps its content at LimitLine lines, 5 by default, by cutting extra
 * lines when the text changes and refusing Enter once the cap is reached. Mouse-wheel messages are
 * passed to the parent window instead of being handled by the box. Scroll bars are switched on and
 * off by measuring the text with a temporary Label against the client area, both after every text
 * change and when the size changes. The font is replaced at construction with a pixel-sized copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LorsaZo
{
    public class MTextBox : TextBox
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maximum number of lines, counted by splitting on newlines, so a trailing newline adds an
        /// empty line to the count.
        /// </summary>
        int m_iLimitLine = 5;
        public MTextBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Multiline must be set for the line cap and the scroll-bar logic to mean anything.
            this.Multiline = true;
            // DPIに応じたフォントサイズにする
            Font newFont = GetDpiFont(this.Font);
            this.Font = newFont;
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string strText = value;
                base.Text = strText;
            }
        }
      
        /// <summary>
        /// Used only by WndProc to pass messages to the parent's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.TextChanged += new EventHandler(MTextBox_TextChanged);
            this.ResumeLayout(false);
        }
        #endregion

        #region "プロパティ"
        /// <summary>
        /// 制限行数
        /// </summary>
        public int LimitLine
        {
            get
            {
                return m_iLimitLine;
            }
            set
            {
                m_iLimitLine = value;
            }
        }
        #endregion

        #region "DPI対応関数"
        /// <summary>
       /// DPIを考慮したフォントSizeを取得(200%や150%にも対応)
       /// テキストにセットされるフォントは一度、このメソッドを通す事
       /// </summary>
       /// <param name="oldFont">元のフォント</param>
       /// <returns>DPIを考慮した新フォント</returns>
        private Font GetDpiFont(Font oldFont) 
        {
            // A null argument falls back to the control's own font.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // 元のフォントサイズをポイントで取得
            float oldSizeInPoints = oldFont.SizeInPoints;
            // フォントサイズをpx単位に変換
            // ("point" = 1/72 "inch"なのでこの計算でpxが算出されます)
            float newPixels = (oldSizeInPoints * 96.0f / 72.0f);
            // DPIを考慮した新しいフォントを作成
            Font newFont = new Font(oldFont.FontFamily, newPixels, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }

        #endregion

        protected override void OnTextChanged(EventArgs e)
        {
            string strText = this.Text;
            if (strText.Length > 0)
            {
                // CRLF is normalised to LF first, so line endings are counted the same whether
                // typed or pasted.
                strText = strText.Replace("\r\n", "\n");
                string[] values = strText.Split(new char[] { '\n' });

                // With LimitLine 5, pasted text of 7 lines keeps the first 5, joined with CRLF,
                // and the last 2 are dropped.
                if (values != null && values.Length > m_iLimitLine)
                {
                    string strMoveData = "";
                    for (int i = 0; i < this.m_iLimitLine; i++)
                    {
                        strMoveData += values[i];
                        if (i < this.m_iLimitLine - 1) strMoveData += "\r\n";
                    }
                    // Assigning Text raises OnTextChanged again; the second pass finds exactly
                    // LimitLine lines and does not trim.
                    this.Text = strMoveData;
                }
            }
            this.SetAutoScrollBar();
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only Enter is checked; other keys, including pasted newlines, are handled by the
            // trim in OnTextChanged.
            if (e.KeyChar == '\r')
            {
                string strText = this.Text;
                if (strText.Length > 0)
                {
                    strText = strText.Replace("\r\n", "\n");
                    string[] values = strText.Split(new char[] { '\n' });

                    // Enter is blocked once the text already has LimitLine lines; with a limit of
                    // 5, text holding four line breaks already counts as 5. Empty text never
                    // blocks.
                    if (values != null && values.Length >= this.m_iLimitLine)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Every message this control receives is written to the console.
            System.Console.WriteLine(m.ToString());
            // 0x020A is WM_MOUSEWHEEL; it is sent to the parent so scrolling moves the container
            // and not this box. Parent must be non-null here, or a NullReferenceException is
            // thrown.
            if (m.Msg == 522){ //0x020A
                SendMessage(this.Parent.Handle, m.Msg, m.WParam, m.LParam);
                // Returns without calling base.WndProc, so the text box itself never processes the
                // wheel.
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }
        
            /// <summary>
            /// Last width and height used for a scroll-bar check, so OnSizeChanged recomputes only
            /// on a real size change.
            /// </summary>
            int iOldW = 0, iOldH = 0;

        protected override void OnSizeChanged(EventArgs e)
        {
            // Zero-sized states, for example while the control is collapsed, skip the check and
            // leave the stored size unchanged.
            if ((this.Height == 0) || (this.Width == 0)) { }
            else
            {
                if ((iOldW != this.Width) || (iOldH != this.Height))
                {
                    this.SetAutoScrollBar();
                    iOldW = this.Width;
                    iOldH = this.Height;
                }
            }
            base.OnSizeChanged(e);
        }

        private void MTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void SetAutoScrollBar()
        {
            // テキストプレビューの表示に使用するラベル
            Label previewLabel = new Label();
            try
            {
                try
                {
                    // 親TextBoxのフォント
                    previewLabel.Font = this.Font;
                    // 親TextBoxの文字列
                    string viewTxt = this.Text;
                    if (viewTxt.Length > 0)
                    {
                        // 文字列の最終文字が \n の場合
                        // ラベルにセットする文字列末に'a'を加える
                        // (結果として、入力末に空白行ができると判定した場合)
                        // 水平スクロールバーが出てしまう事を軽減する
                        if (viewTxt[viewTxt.Length - 1] == '\n')
                        {
                            // A trailing newline alone adds no height to the label, so a character
                            // is appended to make the empty last line count.
                            viewTxt += 'a';
                        }
                    }
                    previewLabel.Text = viewTxt;

                    // 水平スクロールバーの有無を検証
                    int lblWidth = previewLabel.PreferredWidth;
                    int txtWidth = this.ClientRectangle.Width;
                    // 垂直スクロールバーの有無を検証
                    int lblHeight = previewLabel.PreferredHeight;
                    int txtHeight = this.ClientRectangle.Height;

                    // 文字列の横幅が親TextBoxの横幅よりも大きいか
                    if (txtWidth < lblWidth)
                    {
                        // スクロールバー表示オブジェクトの表示状態に応じて対応
                        if (this.ScrollBars == ScrollBars.None)
                        {
                            // 水平スクロールバーが表示されていない場合は
                            // 水平スクロールバーを表示
                            this.ScrollBars = ScrollBars.Horizontal;
                            this.ScrollToCaret();
                            // 水平スクロールバーを表示したことによる
                            // 垂直スクロールバーの再判定
                            this.SetAutoScrollBar();
                        }
                        else if (this.ScrollBars == ScrollBars.Vertical)
                        {
                            // これまでの判定で垂直スクロールバーが必要とされて
                            // 表示されていれば、水平スクロールバーを追加表示
                            this.ScrollBars = ScrollBars.Both;
                            this.ScrollToCaret();
                        }
                    }
                    else if (txtWidth >= lblWidth)
                    {
                        // スクロールバー表示オブジェクトの表示状態に応じて対応
                        if (this.ScrollBars == ScrollBars.Both)
                        {
                            // 垂直/水平両方のスクロールバーが表示されている場合は
                            // 水平スクロールバーを非表示にして残りを判定作業
                            this.ScrollBars = ScrollBars.Vertical;
                            this.SetAutoScrollBar();
                        }
                        else if (this.ScrollBars == ScrollBars.Horizontal)
                        {
                            // 水平スクロールバーのみの表示である場合は
                            // これまでの判定により横幅は足りていると言う事なので
                            // スクロールバー表示オブジェクトを非表示にして終了
                            this.ScrollBars = ScrollBars.None;
                        }
                    }
                    // Same rules for height: None becomes Vertical with a recheck, Horizontal
                    // becomes Both, and when the text fits, Both becomes Horizontal with a recheck
                    // and Vertical becomes None.
                    if (txtHeight < lblHeight)
                    {
                        if (this.ScrollBars == ScrollBars.None)
                        {
                            this.ScrollBars = ScrollBars.Vertical;
                            this.ScrollToCaret();
                            this.SetAutoScrollBar();
                        }
                        else if (this.ScrollBars == ScrollBars.Horizontal)
                        {
                            this.ScrollBars = ScrollBars.Both;
                            this.ScrollToCaret();
                        }
                    }
                    else if (txtHeight >= lblHeight)
                    {
                        if (this.ScrollBars == ScrollBars.Both)
                        {
                            this.ScrollBars = ScrollBars.Horizontal;
                            this.SetAutoScrollBar();
                        }
                        else if (this.ScrollBars == ScrollBars.Vertical)
                        {
                            this.ScrollBars = ScrollBars.None;
                        }
                    }
                }
                catch
                {
                }
            }
            finally
            {
                // The temporary label is disposed on every call, and a full garbage collection is
                // then forced, including after each recursive pass.
                previewLabel.Dispose();
                previewLabel = null;
                GC.Collect();
            }
        }
    }
}
