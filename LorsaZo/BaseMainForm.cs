/*
 * Serves as a base form that paints its own background: a gray band under the top 115 pixels and,
 * for one serial type, a rounded gradient badge with offset text. The constructor first runs
 * RegistryCheck, which stores the validated serial type in m_strNumberType. It then records
 * whether the メイリオ family is installed, enables double-buffered user painting and applies the
 * designer settings. OnPaint calls BKDrow before the base paint, so Paint event handlers draw over
 * the background. FillRoundedRectangle supplies the badge shape; the outline-text, ellipse and
 * alignment helpers are private drawing utilities.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
namespace LorsaZo
{
    /// <summary>
    /// 背景描画機能と汎用メソッドを提供する親ビューです
    /// </summary>
    public class BaseMainForm : Form
    {
        public BaseMainForm()
        {
            // RegistryCheck runs first so m_strNumberType is set before any paint; the field
            // initializer for m_strNumberType runs before this constructor body and therefore does
            // not overwrite it.
            this.RegistryCheck();

            // Computed once here and then read by BKDrow on every paint.
            this.m_IsMeirioFont = this.IsMeirioFont();
            // UserPaint with AllPaintingInWmPaint makes the form draw its background inside
            // OnPaint instead of in a separate erase step, and OptimizedDoubleBuffer renders to an
            // off-screen buffer. ResizeRedraw repaints the whole client area on resize, which the
            // bottom band needs because its size follows ClientRectangle.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();

        }
        /// <summary>
        /// Returns true when any installed font family is named メイリオ, scanning the list from the
        /// end and stopping at the first match; returns false if none matches or the list is null.
        /// </summary>
        private bool IsMeirioFont()
        {
            bool bFlg = false;
            System.Drawing.FontFamily[] ff = FontFamily.Families;
            if (ff != null)
            {
                for (int i = ff.Length - 1; i >= 0; i--)
                {
                    FontFamily f = ff[i];
                    if (f.Name == "メイリオ")
                    {
                        bFlg = true;
                        break;
                    }
                }
            }
            return bFlg;

        }
        /// <summary>
        /// Converts a point-sized font into a pixel-sized one at a fixed 96 DPI, so the drawn size
        /// does not follow the screen DPI; for example 9.75 pt gives 9.75 × 96 / 72 = 13 px. A null
        /// argument falls back to the form's own font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null) { oldFont = this.Font; }
            float iSize = oldFont.SizeInPoints * 96.0f / 72.0f;
            Font f = new Font(oldFont.FontFamily, iSize, oldFont.Style, GraphicsUnit.Pixel);
            return f;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is drawn before base.OnPaint raises the Paint event, so handlers
            // paint on top of it.
            BKDrow(e.Graphics);
            base.OnPaint(e);

        }
        /// <summary>
        /// 背景を描画します
        /// </summary>
        /// <param name="g"></param>
        private void BKDrow(Graphics g)
        {
            // ClearType grid fitting is used only when the form font is メイリオ and that family is
            // installed; every other case gets plain antialiasing.
            if (this.Font.Name == "メイリオ")
            {
                if (m_IsMeirioFont) { g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit; }
                else { g.TextRenderingHint = TextRenderingHint.AntiAlias; }

            }
            else
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
            }
            // Everything below y = 115 is filled gray while the top strip keeps the white
            // BackColor; with the designer size of 727 × 373 the band is 727 × 258.
            Rectangle rctBottom = new Rectangle(0, 115, this.ClientRectangle.Width, this.ClientRectangle.Height - 115);
            SolidBrush brush = new SolidBrush(Color.FromArgb(175, 175, 175));
            g.FillRectangle(brush, rctBottom);
            //角丸矩形描画

            if (m_strNumberType == "販促用")
            {
                // The badge is drawn only for the serial type 販促用. A transparent zero-width pen
                // leaves the rounded rectangle with no visible outline, and the fill is a vertical
                // gradient from pale yellow at the top to orange at the bottom.
                Pen Pen = new Pen(Color.Transparent, 0);
                Rectangle brBack = new Rectangle(255, 12, 58, 24);
                LinearGradientBrush br = new LinearGradientBrush(brBack, Color.FromArgb(255, 242, 100),
                    Color.FromArgb(254, 192, 6), LinearGradientMode.Vertical);
                this.FillRoundedRectangle(g, Pen, br, brBack, 5);
                Pen.Dispose();
                Font f = new Font("メイリオ", 9.75f, FontStyle.Bold);
                // Overrides the hint chosen above so the badge text always uses ClearType grid
                // fitting.
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The label is drawn twice: first in white, one pixel right of and below the
                // second copy in ForeColor, which gives the text a light offset edge. Both copies
                // are centered in the badge and inset by 3 or 4 pixels.
                g.DrawString(m_strNumberType, GetDpiFont(f), new SolidBrush(Color.White),
                    new RectangleF(brBack.X + 4, brBack.Y + 4, brBack.Width - 3, brBack.Height - 3), sf);
                g.DrawString(m_strNumberType, GetDpiFont(f), new SolidBrush(this.ForeColor),
                    new RectangleF(brBack.X +3, brBack.Y +3, brBack.Width - 3, brBack.Height - 3), sf);
            }
        }
        /// <summary>
		/// 楕円の内部をグラデーションで塗りつぶします
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rc">楕円の画面上の位置座標とサイズを指定</param>
		/// <param name="CenterColor">中央の色を指定</param>
		private void FillGradientEllipse(
			Graphics g, 
			Rectangle rc, 
			Color CenterColor)
		{
			// The path gradient runs from CenterColor at the ellipse center to fully transparent
			// at its edge, so the fill fades out toward the border.
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(rc);
			PathGradientBrush brush = new PathGradientBrush(path);
			brush.CenterColor = CenterColor;
			brush.SurroundColors = new Color[]{Color.Transparent};
			g.FillEllipse(brush, rc);
		}
		/// <summary>
		/// 角が丸い四角を描く
		/// </summary>
		/// <param name="g">Graphicsオブジェクトを指定する</param>
		/// <param name="pen">Penオブジェクトを指定する</param>
		/// <param name="rect">四角を描く座標を指定する</param>
		/// <param name="r">角の半径を指定する</param>
		private void	FillRoundedRectangle(Graphics g,Pen pen,Brush backBrush,RectangleF rect, float r)
		{
			// The caller's SmoothingMode is saved here and restored at the end, so antialiasing
			// stays local to this shape.
			SmoothingMode sm = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			// c is the standard factor, about 0.5523, that makes a cubic Bezier approximate a
			// quarter circle; with r = 5 the control points sit about 2.76 units from each curve's
			// end point.
			float c = (float)(0.5522847466666668 * r);
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			// The four Beziers trace the corners clockwise from the top-left. Within one figure
			// the path joins each curve's end to the next curve's start with a straight line, and
			// these lines form the top, right and bottom edges.
			path.AddBezier(rect.X, rect.Y + r,
				rect.X, rect.Y + r - c,
				rect.X + r - c, rect.Y,
				rect.X + r, rect.Y);
			path.AddBezier(rect.X + rect.Width - r, rect.Y,
				rect.X + rect.Width - r + c, rect.Y,
				rect.X + rect.Width, rect.Y + r - c,
				rect.X + rect.Width, rect.Y + r);
			path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r,
				rect.X + rect.Width, rect.Y + rect.Height - r + c,
				rect.X + rect.Width - r + c, rect.Y + rect.Height,
				rect.X + rect.Width - r, rect.Y + rect.Height);
			path.AddBezier(rect.X + r, rect.Y + rect.Height,
				rect.X + r - c, rect.Y + rect.Height,
				rect.X, rect.Y + rect.Height - r + c,
				rect.X, rect.Y + rect.Height - r);
			// Filling treats the open figure as closed. CloseFigure then adds the left edge, from
			// the last curve's end back to the first curve's start, before the outline is drawn.
			g.FillPath(backBrush,path);
			path.CloseFigure();
			g.DrawPath(pen, path);
			g.SmoothingMode = sm;
		}
        /// <summary>
        /// 文字列を縁取り文字で描画する
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text">描画する文字列</param>
        /// <param name="oFont">フォントオブジェクト</param>
        /// <param name="rc">描画する矩形座標</param>
        /// <param name="myTextBkColor">文字の色</param>
        /// <param name="myTextOutLineColor">縁取りの色</param>
        /// <param name="iOutLineSize">縁取りの線の太さ</param>
        private void DrawOutLineString(
             Graphics g,
             string text,
             Font oFont,
             Rectangle rc,
             Color myTextBkColor,
             Color myTextOutLineColor,
             int iOutLineSize,
             ContentAlignment ca)
        {
            // Both rendering settings are saved here and restored at the end, so the caller's
            // Graphics state is unchanged.
            TextRenderingHint trHintValue = g.TextRenderingHint;
            SmoothingMode smHintValue = g.SmoothingMode;

            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath gp = new GraphicsPath();
            StringFormat oStringFormat = GetStringFormat(ca);
            // The text becomes glyph outlines in the font's family, style and size, laid out in rc
            // according to the requested alignment, so it can be filled and stroked like a shape.
            gp.AddString(text,oFont.FontFamily,(int)oFont.Style,
                oFont.Size, rc,oStringFormat );

            // The fill comes first and the outline pen is stroked over it, centered on the glyph
            // edges, so half of iOutLineSize overlaps the letters.
            g.FillPath(new SolidBrush(myTextBkColor), gp);
            Pen pen = new Pen(myTextOutLineColor,iOutLineSize);
            g.DrawPath(pen, gp);
            gp.Dispose();
            g.TextRenderingHint = trHintValue;
            g.SmoothingMode = smHintValue;

        }
        /// <summary>
        /// Maps a ContentAlignment to a StringFormat. Alignment carries the horizontal part and
        /// LineAlignment the vertical one, with Near meaning left or top and Far meaning right or
        /// bottom. Any value outside the nine listed keeps the default Near/Near.
        /// </summary>
        private StringFormat GetStringFormat(ContentAlignment  ca)
        {

            StringFormat sf = new StringFormat();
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
            return sf;
        }

        /// <summary>
        /// Reads a serial number and its hex form for "Ver4" through RegistryClass, then validates
        /// them with SerialCheckClass. Only when both calls return true is the reported type stored
        /// in m_strNumberType; otherwise the field keeps its previous value.
        /// </summary>
        public void RegistryCheck()
        {
            string strSerialNumber;
            string strSerialHex;
            RegistryClass reg = new RegistryClass();

            if (reg.RegistryCheck(out strSerialNumber, out strSerialHex, "Ver4") == true)
            {
                string strNumberType;
                string strNumberQuantity;
                SerialCheckClass sc = new SerialCheckClass("Ver4");
                bool bFlg = sc.CheckSerialNumber(strSerialNumber, strSerialHex, out strNumberType, out strNumberQuantity);
                if (bFlg == true)
                {
                    m_strNumberType = strNumberType;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Meiriオの状態を保持する(CleartypeGridFit)
        /// </summary>
        private bool m_IsMeirioFont;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
     
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMainForm));
            this.SuspendLayout();
            // 
            // BaseMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(727, 373);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BaseMainForm";
            this.Text = "BaseMainForm";
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Holds the badge text. It keeps its initial value unless RegistryCheck succeeds, and
        /// BKDrow draws the badge only when it equals 販促用.
        /// </summary>
        private string m_strNumberType = "";
        
    }
}
