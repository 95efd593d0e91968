/*
 * Draws a fixed-look badge label: a dark gray filled rectangle, the control's Text with a percent
 * sign appended, an optional icon at the left, and a fixed white bold caption just right of that
 * icon. The constructor records once whether a font family with the matching name is installed.
 * OnPaint uses that flag together with the control's own font name to pick the text rendering
 * hint. GetDpiFont converts fonts from points to pixels at a fixed 96 dpi, and GetStringFormat
 * turns the Label's TextAlign into a StringFormat. Exceptions during painting are logged instead
 * of propagating.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace LorsaZo.Ctls
{
    /// <summary>
    /// 単位ボタンコンポーネント
    /// </summary>
    public class RateCtl : System.Windows.Forms.Label
    {
        /// <summary>
        /// 画像
        /// </summary>
        private Image m_IconImage;
        /// <summary>
        /// Set once in the constructor, so a font installed later is not noticed by an existing
        /// control.
        /// </summary>
        private bool m_IsMeirioFont;

        private System.ComponentModel.IContainer components;
        #region プロパティ
        /// <summary>
        /// 画像
        /// </summary>
        [DefaultValue(typeof(Image), null), Description("画像イメージ")]
        public System.Drawing.Image IconImage
        {
            get
            {
                return this.m_IconImage;
            }
            set
            {
                m_IconImage = value;
                // Setting the image triggers a repaint, so the caption shifts to match the new
                // icon width.
                Invalidate();// 再描画
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RateCtl()
        {
            //メイリオか判定
            m_IsMeirioFont = this.IsMeirioFont();

            // The icon is vertically centred on the client height, so the whole control must
            // repaint on every resize.
            this.ResizeRedraw = true; // コントロール・リサイズ時自動再描画
            this.SetStyle(ControlStyles.DoubleBuffer, true); // ダブルバッファリング
            this.SetStyle(ControlStyles.UserPaint, true); // OnPaint()でペイント
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); // 透過色サポート
            InitializeComponent();
        }

        /// <summary>
        /// Scans every installed family for an exact name match, so any difference in the family
        /// name string makes it return false.
        /// </summary>
        private bool IsMeirioFont()
        {
            bool rtn = false;

            //フォントコレクション取得
            FontFamily[] _fontFamilies = FontFamily.Families;
            if (_fontFamilies != null)
            {
                //フォントの中からメイリオを探す
                for (int i = _fontFamilies.Length - 1; i >= 0; i--)
                {
                    if (_fontFamilies[i].Name == "メイリオ")
                    {
                        rtn = true;
                        break;
                    }
                }
            }
            return rtn;
        }

        // GetDpiFont　フォントサイズを調整する
        private Font GetDpiFont(Font oldFont)
        {
            // default Font.
            if (oldFont == null)
            {
                // A null argument falls back to the control's own font.
                oldFont = this.Font;
            }
            // fonr size that adjust DPI.
            float _adjust = oldFont.SizeInPoints * 96.0f / 72.0f;
            // font of adjusted
            Font newFont = new Font(oldFont.FontFamily, _adjust,
                oldFont.Style, GraphicsUnit.Pixel);
            // The point size times 96/72 becomes a pixel size, so a 9 pt font becomes 12 px and
            // the drawn size stays the same whatever the display DPI. A new Font is created on
            // every call.
            return newFont;
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                //枠の色
                Pen pen = new Pen(Color.Transparent, 0);
                //枠（サイズ）
                Rectangle rect = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                //バックカラー
                LinearGradientBrush backColor = new LinearGradientBrush(rect, Color.FromArgb(255, 242, 100), Color.FromArgb(254, 192, 6), LinearGradientMode.Vertical);
                // Radius 0 makes every bezier control offset 0, so each corner collapses to a
                // point and the result is a plain rectangle. The fill uses the fixed dark gray
                // brush, and the border pen is transparent.
                FillRoundedRectangle(e.Graphics, pen, Brushes.DarkGray, rect, 0);

                pen.Dispose();

                //メイリオの場合はフォント設定を行いますが
                //Windows7の場合はインストールしていないと使わないので
                //それ以外はClintTypeで出力してボールドだけ太くします。
                if (this.Font.Name == "メイリオ")
                {
                    // ClearType grid fitting is used only when the control's font is that family
                    // and the family is installed; every other case uses anti-aliasing.
                    if (m_IsMeirioFont)
                    {
                        //文字をアンチエイリアス設定で描画する
                        //行のフォントのWindows\Fonts\Meiryo.ttf(メイリオ）の場合
                        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    }
                    else

                    {
                        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    }

                }
                else
                {
                    //文字をアンチエイリアス設定で描画する
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                }

                StringFormat _sf;

                // Null or empty Text draws neither a value nor a percent sign. Otherwise a Text of
                // "42" is drawn as "42%" at the TextAlign position, inside a rectangle inset 3 px
                // from the top and left.
                if (this.Text != null && this.Text.Length > 0)
                {
                    //文字を表示
                    _sf = GetStringFormat(this.TextAlign);
                    string _text = this.Text;
                    _text += "%";
                    e.Graphics.DrawString(_text, GetDpiFont(this.Font), new SolidBrush(this.ForeColor), new RectangleF(3, 3, this.Width - 3, this.Height - 3), _sf);
                }

                // 座標（アイコン・・・左上座標）
                int _x = 13;
                // Stays 0 when there is no icon, so the caption then starts at 13 + 0 + 3 = 16.
                int _iconWidth = 0;

                if (m_IconImage != null)
                {
                    // Uses integer division: a 16 px icon in the default 37 px height gets y = (37
                    // - 16) / 2 = 10.
                    int _y = (this.ClientRectangle.Height - m_IconImage.Height) / 2;
                    e.Graphics.DrawImage(m_IconImage, _x, _y);
                    _iconWidth = m_IconImage.Width;
                }

                //文字を表示
                string _text4 = "コピペ割合";
                StringFormat _sf4 = GetStringFormat(ContentAlignment.MiddleLeft);
                // The caption always uses 9 pt bold in the control's font family, whatever the
                // control's own size and style.
                Font _font4 = new System.Drawing.Font(this.Font.FontFamily, 9f, System.Drawing.FontStyle.Bold);
                // With a 16 px wide icon the caption starts at 13 + 16 + 3 = 32. It is left
                // aligned and vertically centred in the remaining width.
                var Pos4 = _x + _iconWidth + 3;
                e.Graphics.DrawString(_text4, GetDpiFont(_font4), new SolidBrush(Color.White), new RectangleF(Pos4, 3, this.Width - Pos4, this.Height - 3), _sf4);
            }
            catch (System.Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// ボタン描画，サイズ調整
        /// </summary>
        /// <param name="g">グラフィック</param>
        /// <param name="pen">枠</param>
        /// <param name="backBrush">背景</param>
        /// <param name="rect">長方形</param>
        /// <param name="r">半径</param>
        private void FillRoundedRectangle(System.Drawing.Graphics g, System.Drawing.Pen pen, System.Drawing.Brush backBrush, System.Drawing.RectangleF rect, float r)
        {
            // The caller's smoothing mode is restored at the end, so the Graphics is left as it
            // was found.
            SmoothingMode _smoothModeBackup = g.SmoothingMode;// バックアップ
            g.SmoothingMode = SmoothingMode.AntiAlias;  // スムージングON

            // 四角の4隅を「円の円周の1/4 = 円周×90/360 = 2πr×(1/4) = πr/2」の長さで描画するとき
            // 始点と終点から水平に伸ばすべきベクトルの長さを近似的に計算する
            // これがあまり正確でないので，終始点を少し延長しスキマを埋める
            float h = (float)(0.5522847466666668 * r);  // 正しくは◯に内接する□から概算する（目視）

            // オープンループ図形を作る
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // Each corner is a cubic bezier from one side's tangent point to the next. Consecutive
            // segments in the figure are joined by straight lines, and those lines form the four
            // edges.
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - h, rect.X + r - h, rect.Y, rect.X + r, rect.Y);  // 左上
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + h, rect.Y, rect.X + rect.Width, rect.Y + r - h, rect.X + rect.Width, rect.Y + r);   // →右上
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + h, rect.X + rect.Width - r + h, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);  // →右下
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - h, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + h, rect.X, rect.Y + rect.Height - r);   // →左下

            // 塗りつぶし
            g.FillPath(backBrush, path);

            // 図形を描画する（クローズループ図形の場合，始点と終点も線でつなぐ）
            path.CloseFigure();  // クローズしたときは線の角を延長してつじつまを合わせるので上記の線延長の必要なし
            // The outline is drawn after the fill, so it sits on top of it.
            g.DrawPath(pen, path);

            g.SmoothingMode = _smoothModeBackup;  // 戻す
        }

        /// <summary>
        /// ContentAlignmentからStringFormatを取得
        /// </summary>
        /// <param name="ca">ContentAlignment</param>
        /// <returns>StringFormat</returns>
        private StringFormat GetStringFormat(ContentAlignment ca)
        {
            // Any alignment not matched in the switch keeps the default of Near on both axes,
            // which means top-left.
            StringFormat sf = new StringFormat();
            try
            {
                // Horizontally, Left maps to Near, Center to Center and Right to Far; vertically,
                // Top maps to Near, Middle to Center and Bottom to Far.
                switch (ca)
                {
                    case ContentAlignment.BottomCenter:
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomLeft:
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomRight:
                        sf.Alignment = StringAlignment.Far;
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleLeft:
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        sf.Alignment = StringAlignment.Far;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopCenter:
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopLeft:
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        sf.Alignment = StringAlignment.Far;
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            return sf;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合 true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed if something has assigned it, because
            // InitializeComponent never does.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RateCtl
            // 
            this.Name = "RateCtl";
            this.Size = new System.Drawing.Size(213, 37);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
