/*
 * A Label that draws its own text, shrinking the font until the measured text fits the control's
 * width, or its height when vertical writing is on. The fitted font is cached in matchFont and
 * only shrinks when it is recomputed on each paint or MatchFont read. Setting Text or Font, or
 * resizing, resets it to the full Font so the text can grow again. Drawing converts the fitted
 * size from points to pixels at 96 DPI, uses anti-aliasing and a StringFormat built from
 * TextAlign, and can show the text as asterisks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaZo
{
    /// <summary>
    /// Textプロパティの長さでFontサイズを設定するラベル
    /// </summary>
    public partial class TextMatchLabel : System.Windows.Forms.Label
    {
        #region メンバ変数

        // デザイナに必須
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 縦書きを設定
        /// </summary>
        private bool m_bEnableVertical = false;

        /// <summary>
        /// 適用されたFont
        /// </summary>
        private Font matchFont;

        /// <summary>
        /// パスワード設定フラグ
        /// </summary>
        private bool bPassFlag = false;

        #endregion

        /// <summary>
        ///使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region デザイナ サポート メソッド
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

// ■■■ Public プロパティ ■■■ //

namespace LorsaZo
{
    public partial class  TextMatchLabel : System.Windows.Forms.Label
    {
        /// <summary>
        ///  横書き/縦書きを設定するプロパティ
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(bool), "false")]
        [System.ComponentModel.Description("縦書きを指定")]
        public bool EnableVertical
        {
            get
            {
                return m_bEnableVertical;
            }
            set
            {
                m_bEnableVertical = value;
                // Invalidate redraws in the new direction. The cached font is kept, so the fit
                // against the new side can only shrink from it.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 描画に使用しているStringFormat
        /// </summary>
        public StringFormat CurrentStringFormat
        {
            get
            {
                // Builds a new StringFormat on every read, with the same flags DrawText uses.
                // NoWrap keeps the text on one line, matching the single-line measurement used for
                // fitting.
                StringFormat sr = this.GetStringFormat(this.TextAlign);
                if (m_bEnableVertical)
                {
                    sr.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                }
                else
                {
                    sr.FormatFlags = StringFormatFlags.NoWrap;
                }
                return sr;
            }
        }

        /// <summary>
        /// 描画に使用しているFont
        /// </summary>
        public Font MatchFont
        {
            get
            {
                StringFormat sr = this.GetStringFormat(this.TextAlign);
                if (m_bEnableVertical)
                {
                    sr.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                }
                else
                {
                    sr.FormatFlags = StringFormatFlags.NoWrap;
                }
                // Starts from the cached font, or from Font when nothing is cached, so repeated
                // reads never enlarge the result. The shrunken font is stored back for the next
                // paint.
                this.matchFont = this.GetMatchFont(this.Text, this.matchFont ?? this.Font, sr);
                return this.matchFont;
            }
        }

        public override string Text
        {
            get{
                return base.Text;
            }
            set{
                // Resetting before the text changes makes the next fit start from the full font,
                // so a shorter text can be drawn larger again.
                matchFont = base.Font;
                base.Text = value;
            }
        }

        public override Font Font
        {
            get{
                return base.Font;
            }
            set
            {
                base.Font = value;
                // The fit restarts from the new font, and Invalidate repaints with it.
                this.matchFont = this.Font;
                this.Invalidate();
            }
        }

        /// <summary>
        /// パスワード表示
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(bool), "false")]
        [System.ComponentModel.Description("パスワード表示")]
        public bool PasswordEnable
        {
            get
            {
                return this.bPassFlag;
            }
            set
            {
                // Only stores the flag; the masking appears at the next paint.
                this.bPassFlag = value;
            }
        }
    }
}


// ■■■ カスタムメソッド ■■■ //

namespace LorsaZo
{
    public partial class TextMatchLabel : System.Windows.Forms.Label
    {
        /// <summary>
        /// 指定したラベルの横幅内で表示できるフォントを返す
        /// </summary>
        /// <param name="strText">表示文字列</param>
        /// <param name="font">現在のラベルで適用されているフォント</param>
        /// <param name="stringFormat">ラベルのTextAlign属性を調べて返されるStringFormatクラス</param>
        /// <returns>表示可能なフォント</returns>
        private Font GetMatchFont(string strText, Font font, StringFormat stringFormat)
        {
            // Works on a clone so the caller's font is never resized in place. Null or empty text
            // returns this clone unchanged.
            Font matchFont = (Font)font.Clone();

            // nullか長さが0のとき考えない
            if (strText == null)
            {
                return matchFont;
            }
            else if (strText == "")
            {
                return matchFont;
            }

            // 開始の高さ
            float fEnd = matchFont.Size;
            // The loop bound is the starting size minus 4. Sizes of 4 or less raise it to 6, which
            // still leaves about ten shrink steps.
            if (fEnd <= 4f)
            {
                fEnd = 6f;
            }

            // Each step shrinks by at most 0.2 point, so the total shrink is bounded by about fEnd
            // minus 4. Example: a 12-point font allows about 40 steps and can reach roughly 4
            // points. Once the text fits, the remaining steps change nothing.
            for (float fStart = 0f; fStart < fEnd - 4f; fStart += 0.2f)
            {
                // フォントから表示サイズを算出
                SizeF sz = this.GetSizeOfString(strText, matchFont, stringFormat);

                //幅取得
                int iWidth = 0;
                // Vertical text runs down the control, so the available length is its height.
                if (m_bEnableVertical)
                {
                    iWidth = this.Height;
                }
                else
                {
                    iWidth = this.Width;
                }

                // 文字列の表示が幅または高さをオーバーした場合はサイズを小さくする
                if ((sz.Width >= iWidth) && (matchFont.Size > 3))
                {
                    // The new font keeps the name and style, and its size is in points, the
                    // constructor's default unit.
                    matchFont = new Font(matchFont.Name, matchFont.Size - 0.2f, matchFont.Style);
                }
            }
            return matchFont;
        }

        /// <summary>
        /// パラメータのフォントサイズから、文字列の高さと幅を取り出す(Graphicsオブジェクトに依存しない)
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="font">文字列に使用するフォント</param>
        /// <param name="stringFormat">ラベルのTextAlign属性を調べて返されるStringFormatクラス</param>
        /// <returns>文字列のSizeF</returns>
        private SizeF GetSizeOfString(string value, Font font, StringFormat stringFormat)
        {
            SizeF ret = new SizeF(0, 0);
            // Measures on a Graphics created from the control and disposed in finally, so
            // measuring works outside a paint cycle.
            Graphics g = this.CreateGraphics();
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            try
            {
                // One pixel is added to the measured width, so text that fits exactly still counts
                // as too wide. The height is the font's line height, not a measurement.
                ret.Width = g.MeasureString(value, font).Width + 1;
                ret.Height = font.Height;
            }
            finally
            {
                g.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// DPIに合させたフォントに変更
        /// </summary>
        /// <param name="oldFont"></param>
        /// <returns></returns>
        private Font GetDpiFont(Font oldFont)
        {
            //  Fontオブジェクトが有効な場合は無効に
            if (oldFont == null)
            {
                // A null argument falls back to the control's Font.
                oldFont = this.Font;
            }

            // DPIと文字サイズから縦横幅を算出
            float fSizePixelH = ((oldFont.SizeInPoints * 96) / 72);

            // 描画に使用するFormを作成
            Font fontPixel = new Font(oldFont.FontFamily, fSizePixelH, oldFont.Style, GraphicsUnit.Pixel);

            // 作成したフォントをPixelサイズで指定して返す
            return fontPixel;
        }

        #region 描画メソッド

        /// <summary>
        /// 再描画イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the Label's own text drawing and any Paint event
            // handlers are skipped; only DrawText paints the text.
            this.DrawText(e.Graphics);
        }

        /// <summary>
        /// 横書き/縦書き/中央に指定された文字列をGrapicsに指定されたオブジェクトに描画
        /// </summary>
        /// <param name="g">DrawStringを適用するGraphicsオブジェクト</param>
        private void DrawText(Graphics g)
        {
            // 表示可能な文字があるなら
            if (this.Text != null && this.Text.Length > 0)
            {

                // GraphicsオブジェクトをAntAliasに指定
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // ラベルのTextAlign属性を調べて、DrawStringで指定するFormatオブジェクトを取得
                StringFormat sr = this.GetStringFormat(this.TextAlign);
                if (m_bEnableVertical)
                {
                    sr.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
                }
                else
                {
                    sr.FormatFlags = StringFormatFlags.NoWrap;
                }

                // 文字列の長さを調べて、表示可能な文字サイズを取得する処理
                this.matchFont = this.GetMatchFont(this.Text, this.matchFont, sr);

                // DPIを考慮した新しいFontオブジェクトを作成する
                Font dpiFont = this.GetDpiFont(this.matchFont);

                if (this.bPassFlag == false)
                {
                    // Fontオブジェクトを使用して、指定された文字列を描画
                    g.DrawString(this.Text, dpiFont, new SolidBrush(this.ForeColor), new RectangleF(0, 0, this.Width, this.Height), sr);
                }
                else
                {
                    string str = "";

                    // The mask has one asterisk per character of Text. Fitting above was done on
                    // the real text, not on the mask.
                    for (int i = 0; i < this.Text.Length; i++)
                    {
                        str += "*";
                    }

                    // Fontオブジェクトを使用して、指定された文字列を描画
                    g.DrawString(str, dpiFont, new SolidBrush(this.ForeColor), new RectangleF(0, 0, this.Width, this.Height), sr);
                }
            }
        }


        /// <summary>
        /// ContentAlignment列挙型からStringFormatクラスを返すメソッド
        /// </summary>
        /// <param name="ca">ラベルのTextAlign属性</param>
        /// <returns>変換後のＳｔｒｉｎｇＦｏｒｍａｔ</returns>
        private System.Drawing.StringFormat GetStringFormat(ContentAlignment ca)
        {
            // A new StringFormat has Near alignment on both axes, which any value not listed in
            // the switch keeps.
            StringFormat sr = new StringFormat();

            switch (ca)
            {
                // Alignment places the text horizontally and LineAlignment vertically; Far means
                // right or bottom.
                case ContentAlignment.BottomCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Near;
                    break;
            }

            return sr;
        }

        /// <summary>
        /// Resizeイベント(Resizeイベントが発生すると、Labelを再登録した後でOnPaintが発生する）
        /// ※このメソッドをoverrideするのは、Labelを再登録した後でOnPaintが発生させるため。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            // Resetting to the full Font lets the text grow again when the label gets larger.
            // Without it, the cached font, already shrunken, would only be reduced further.
            this.matchFont = this.Font;
            base.OnResize(e);
        }

        #endregion
    }
}


// ■■■ カスタムメソッド2 ■■■ //

namespace LorsaZo
{
    public partial class TextMatchLabel : System.Windows.Forms.Label
    {
        /// <summary>
        /// コンポーネント作成クラス
        /// </summary>
        /// <param name="container"></param>
        public TextMatchLabel(System.ComponentModel.IContainer container)
        {
            //
            // Windows.Forms クラス コンポジション デザイナ サポートに必要です
            //
            container.Add(this);

            // The label is added to the designer's container before its own components container
            // is created.
            InitializeComponent();
        }

        /// <summary>
        /// Labelの生成
        /// </summary>
        public TextMatchLabel()
        {
            InitializeComponent();

            this.GetStringFormat(this.TextAlign);
        }
    }
}
