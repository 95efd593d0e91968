/*
 * Draws a link-style control with a transparent background. It shows an optional icon at the left
 * and text placed by TextAlign, trimmed with an ellipsis and underlined while the pointer hovers.
 * Mouse, focus and key overrides move a private DrawState between Normal, Hover and Pressed, and
 * SetDrawState repaints only on a change. Mouse release, Enter and Space all go through
 * PerformClick, which also passes DialogResult to the owning form, so the control can serve as a
 * dialog button through IButtonControl. Text is drawn with a font converted to a pixel size fixed
 * at 96 DPI.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorsaZo {
    /// <summary>
    /// Makes Click the event the designer opens when the control is double-clicked.
    /// </summary>
    [DefaultEvent("Click")]
        public class LinkLabelEx : System.Windows.Forms.Control, System.Windows.Forms.IButtonControl {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナ生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LinkLableEx
            // 
            this.Name = "LinkLableEx";
            this.Size = new System.Drawing.Size(301, 68);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Only Hover changes the drawing, by underlining the text; Normal and Pressed are drawn
        /// the same.
        /// </summary>
        enum DrawState
        {
            Normal,
            Hover,
            Pressed
        }
        private DrawState m_drawState;
        private System.Drawing.Image m_IconImage;
        private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
        private bool m_EnableAntiAlias = true;

        private DialogResult m_dialogResult = DialogResult.None;
        /// <summary>
        /// Filled once in the constructor; the installed font list is not read again.
        /// </summary>
        private bool m_IsMeirioFont;

        [DefaultValue(typeof(Image), null), Description("画像イメージ")]
        public Image IconImage
        {
            get { return m_IconImage; }
            set
            {
                m_IconImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Always reports Transparent and ignores assignments, which together with
        /// SupportsTransparentBackColor lets the parent show through.
        /// </summary>
        public override Color BackColor
        {
            get { return Color.Transparent; }
            set { }
        }

        [Localizable(true), Description("テキストの位置"), DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set
            {
                if (m_textAlign != value)
                {
                    m_textAlign = value;
                    this.Invalidate();
                }
            }
        }

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                this.Invalidate(); ;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }

        /// <summary>
        /// When false, DrawText leaves the Graphics text rendering hint untouched. The setter does
        /// not invalidate, so a change shows at the next repaint.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        public bool EnableAntiAlias
        {
            get { return m_EnableAntiAlias; }
            set { m_EnableAntiAlias = value; }
        }

        /// <summary>
        /// The value to be returned to the parent form when the button is clicked.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
            set
            {
                // Undefined values such as (DialogResult)99 are ignored and the previous value is
                // kept.
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    m_dialogResult = value;
                }
            }
        }

        public LinkLabelEx()
        {
            this.m_IsMeirioFont = IsMeirioFont();

            // Repaints the whole control on resize so alignment and the icon position are
            // recalculated.
            ResizeRedraw = true;

            // All painting goes through OnPaint, drawn into a back buffer to reduce flicker.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Cursor = Cursors.Hand;

            this.InitializeComponent();
        }

        /// <summary>
        /// Not used, but required by the IButtonControl.
        /// </summary>
        public void NotifyDefault(bool value)
        {
        }

        /// <summary>
        /// メイリオ使われているかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsMeirioFont()
        {
            // Scans every installed font family for an exact name match and stops at the first
            // one.
            bool _meirioOK = false;

            foreach (FontFamily name in FontFamily.Families)
            {
                if (name.Name == "メイリオ")
                {
                    _meirioOK = true;
                    break;
                }
            }

            return _meirioOK;
        }

        /// <summary>
        /// Builds a new pixel-unit font from the point size at a fixed 96 DPI, so text keeps the
        /// same pixel size whatever the screen DPI; 9 pt gives 9 × 96 / 72 = 12 px. A null argument
        /// falls back to the control's Font. The caller owns the returned font and disposes it.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = Font; //標準フォント
            }
            float sizeInPixels = (float)oldFont.SizeInPoints * 96.0f / 72.0f;
            Font newFont = new Font(oldFont.FontFamily, sizeInPixels, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawText(e.Graphics);
        }

        private void DrawText(Graphics g)
        {
            try
            {

                // Null or empty text draws nothing, the icon included, since icon drawing sits
                // inside this check.
                if ((this.Text != null) && (this.Text.Length > 0))
                {
                        // ClearTypeGridFit is used only when the control's font carries this name
                        // and that family was found installed; every other case gets AntiAlias.
                        if (this.m_EnableAntiAlias)
                    {
                        if (this.Font.Name == "メイリオ")
                        {
                            if (this.m_IsMeirioFont)
                            {
                                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                            }
                            else
                            {
                                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            }
                        }
                        else
                        {
                            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        }
                    }
                    // GetStringFormat returns a new StringFormat on each call, disposed when this
                    // block ends.
                    using (StringFormat _stringFormat = GetStringFormat(this.TextAlign))
                    {
                    _stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    // Keeps the text on one line and cuts overflow with an ellipsis instead of
                    // wrapping.
                    _stringFormat.Trimming = StringTrimming.EllipsisCharacter;


                    if (m_IconImage != null)
                    {
                        int iIconX = 3;
                        // Centers the icon vertically, one pixel up: with Height 24 and a 16-pixel
                        // icon, y = (24 − 16) / 2 − 1 = 3.
                        int ilconY = (this.ClientRectangle.Height - m_IconImage.Height) / 2 - 1;
                        g.DrawImage(m_IconImage, iIconX, ilconY);

                        // Text starts after the icon with a 3-pixel margin on each side: a
                        // 16-pixel icon gives ix = 6 + 16 = 22, and the text box is Width − 22
                        // wide.
                        int ix = iIconX * 2 + m_IconImage.Width;
                        if (m_drawState == DrawState.Hover)
                        {
                            //アンダーバーを追加
                            using (Font _newFont = new Font(this.Font, this.Font.Style | FontStyle.Underline))
                            using (Font _dpiFont = GetDpiFont(_newFont))
                            using (SolidBrush _brush = new SolidBrush(ForeColor))
                                g.DrawString(this.Text, _dpiFont, _brush, new RectangleF(ix, 0, Width - ix, Height), _stringFormat);
                        }
                        else
                        {
                            using (Font _dpiFont = GetDpiFont(this.Font))
                            using (SolidBrush _brush = new SolidBrush(ForeColor))
                                g.DrawString(this.Text, _dpiFont, _brush, new RectangleF(ix, 0, Width - ix, Height), _stringFormat);
                        }
                    }
                    else
                    {
                        if (m_drawState == DrawState.Hover)
                        {
                            //アンダーバーを追加
                            using (Font _newFont = new Font(this.Font, this.Font.Style | FontStyle.Underline))
                            using (Font _dpiFont = GetDpiFont(_newFont))
                            using (SolidBrush _brush = new SolidBrush(ForeColor))
                                g.DrawString(this.Text, _dpiFont, _brush, new RectangleF(0, 0, Width, Height), _stringFormat);
                        }
                        else
                        {
                            using (Font _dpiFont = GetDpiFont(this.Font))
                            using (SolidBrush _brush = new SolidBrush(ForeColor))
                                g.DrawString(this.Text, _dpiFont, _brush, new RectangleF(0, 0, Width, Height), _stringFormat);
                        }
                    }
                    }
                }
            }
            catch (Exception ex)
            {
                // Drawing errors are logged and swallowed, so a failed paint does not throw out of
                // OnPaint.
                OutputLog.WriteLogData(ex);
            }
        }

        private StringFormat GetStringFormat(ContentAlignment ca)
        {
            StringFormat _stringFormat = new StringFormat();
            try
            {
                // Maps the horizontal part of ContentAlignment to Alignment and the vertical part
                // to LineAlignment; BottomLeft, for example, gives Near and Far. A value matching
                // no case keeps StringFormat's defaults.
                switch (ca)
                {
                    case ContentAlignment.BottomCenter:
                        _stringFormat.Alignment = StringAlignment.Center;
                        _stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        _stringFormat.Alignment = StringAlignment.Near;
                        _stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomRight:
                        _stringFormat.Alignment = StringAlignment.Far;
                        _stringFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        _stringFormat.Alignment = StringAlignment.Center;
                        _stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        _stringFormat.Alignment = StringAlignment.Near;
                        _stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        _stringFormat.Alignment = StringAlignment.Far;
                        _stringFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopCenter:
                        _stringFormat.Alignment = StringAlignment.Center;
                        _stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopLeft:
                        _stringFormat.Alignment = StringAlignment.Near;
                        _stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        _stringFormat.Alignment = StringAlignment.Far;
                        _stringFormat.LineAlignment = StringAlignment.Near;
                        break;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            return _stringFormat;
        }

        #endregion
        #region Under the Hood - Drawing Logic

        protected override void OnMouseEnter(EventArgs e)
        {
            this.SetDrawState(DrawState.Hover);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // When disabled, the draw state is left as is and base handling is skipped, so
            // MouseLeave is not raised.
            if (!this.Enabled)
            {
                return;
            }
            this.SetDrawState(DrawState.Normal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A left press captures the mouse so MouseMove and MouseUp keep arriving here outside
            // the bounds, and it takes focus. Base is not called, so MouseDown is not raised for
            // the left button.
            if (e.Button == MouseButtons.Left)
            {
                SetDrawState(DrawState.Pressed);
                Capture = true;
                Focus();
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (Capture)
                {
                    Capture = false;
                    //スタンダードコントロール互換のため、リリース時に範囲外だった場合の処理を追加
                    if (e.X > 0 && e.Y > 0 && e.X < Width && e.Y < Height)
                    {
                        SetDrawState(DrawState.Hover);
                        PerformClick();
                    }
                    else
                    {
                        SetDrawState(DrawState.Normal);
                    }
                }
                else
                {
                    base.OnMouseUp(e);
                }
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // While the button is held, moving out shows Normal and moving back shows Pressed,
                // using the same bounds test as OnMouseUp.
                if (Capture)
                {
                    //スタンダードコントロール互換のため、リリース時に範囲外だった場合の処理を追加
                    if (e.X > 0 && e.Y > 0 && e.X < Width && e.Y < Height)
                    {
                        SetDrawState(DrawState.Pressed);
                    }
                    else
                    {
                        SetDrawState(DrawState.Normal);
                    }
                }
                else
                {
                    base.OnMouseMove(e);
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        #endregion

        #region Focus and Key Handling
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Resets to Normal so a Space press interrupted by a focus change does not leave the
            // control shown as Pressed.
            this.SetDrawState(DrawState.Normal);
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so either test matches. Enter clicks
            // at once, while Space only presses here and clicks on key up.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                PerformClick();
            }
            else if (e.KeyCode == Keys.Space)
            {
                SetDrawState(DrawState.Pressed);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // Clicks first and then returns the state to Normal.
                PerformClick();
                SetDrawState(DrawState.Normal);
            }
            else
            {
                base.OnKeyUp(e);
            }
        }
        #endregion

        #region Sizing

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The hand cursor shows only while the control is enabled.
            if (this.Enabled)
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Arrow;
            }
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        #endregion

        /// <summary>
        /// Left empty so the built-in click handling of Control raises no Click; PerformClick
        /// raises it directly, so one press produces one Click event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            //自動イベントハンドラを起動しない
        }

        private void SetDrawState(DrawState in_newstate)
        {
            // Repaints only on a real change, so repeated MouseMove events in the same state cause
            // no redraw.
            if (m_drawState != in_newstate)
            {
                this.m_drawState = in_newstate;
                this.Invalidate();
            }
        }

        public void PerformClick()
        {
            // Does nothing while disabled.
            if (Enabled)
            {
                Form _form = FindForm();
                // A value of None leaves the form's DialogResult alone. Any other value is set
                // before Click is raised, which closes a form shown with ShowDialog.
                if (_form != null && m_dialogResult != DialogResult.None)
                {
                    _form.DialogResult = m_dialogResult;
                }
                //基底クラスのOnClickを呼び出してClickイベントを発生させる
                base.OnClick(EventArgs.Empty);
            }
        }

    }//End LinkLabelEx Class
}
