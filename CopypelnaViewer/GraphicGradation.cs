/*
 * Paints rounded, gradient-filled backgrounds with GDI+. GraphicGradation offers two static
 * helpers that fill a rectangle with a two-color linear gradient, either vertical or horizontal,
 * and send any exception to the log instead of throwing. PanelCtl is a panel that draws itself.
 * Every appearance setter stores its value and calls Invalidate, and OnPaint then fills a rounded
 * rectangle in the back color and strokes its border. When the gradation flag is set, it also lays
 * a strip on top that fades from the top color down to the back color, rounded only at its upper
 * corners. Both rounded shapes build their corners from cubic Bezier quarter-arcs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// グラデーション
    /// </summary>
    public class GraphicGradation
    {
        /// <summary>
        /// GraphicGradation クラスのインスタンスを初期化します。
        /// </summary>
        public GraphicGradation()
        {
        }

        /// <summary>
        /// 四角形にグラデーションをかけます
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="color1">グラデーション開始色</param>
        /// <param name="color2">グラデーション終了色</param>
        /// <param name="rc">四角形</param>
        internal static void DrawGradationRectangle(Graphics g, Color color1, Color color2, Rectangle rc)
        {
            // A rectangle with zero width or height makes the LinearGradientBrush constructor
            // throw; the catch below logs that and the area is left unpainted.
            try
            {
                var tBrush = new LinearGradientBrush(rc, color1, color2, LinearGradientMode.Vertical);

                g.FillRectangle(tBrush, rc);
                tBrush.Dispose();
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// 四角形にグラデーションをかけます(水平)
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="color1">グラデーション開始色</param>
        /// <param name="color2">グラデーション終了色</param>
        /// <param name="rc">四角形</param>
        internal static void DrawGradationRectangleHorizontal(Graphics g, Color color1, Color color2, Rectangle rc)
        {
            try
            {
                // Works like the vertical helper, except that color1 sits at the left edge and
                // color2 at the right edge.
                var tBrush = new LinearGradientBrush(rc, color1, color2, LinearGradientMode.Horizontal);
                g.FillRectangle(tBrush, rc);
                tBrush.Dispose();
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }
    }
    /// <summary>
    /// 角丸パネル
    /// </summary>
    public class PanelCtl : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Designer container, created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Drawing.Color m_BorderColor = System.Drawing.Color.Black;
        /// <summary>枠線の色</summary>
        public Color BorderColor
        {
            get
            {
                return this.m_BorderColor;
            }
            set
            {
                this.m_BorderColor = value;
                // Invalidate queues a repaint so the new value shows at once; every other
                // appearance setter below does the same.
                this.Invalidate();
            }
        }

        private int m_BorderWidth = 1;
        /// <summary>枠線の幅</summary>
        public int BorderWidth
        {
            get
            {
                return this.m_BorderWidth;
            }
            set
            {
                this.m_BorderWidth = value;
                this.Invalidate();
            }
        }
        //BackColorを初期値からを変更する場合、この色に設定する
        private System.Drawing.Color m_BackColor = System.Drawing.Color.FromArgb(218, 222, 229);
        /// <summary>背景色</summary>
        public Color OrgBackColor
        {
            get
            {
                // The fallbacks to the parent's BackColor and then the default control color apply
                // only while the field holds Color.Empty. OnPaint reads the field directly, so
                // these fallbacks reach only callers of this getter.
                if (m_BackColor != Color.Empty)
                {
                    return this.m_BackColor;
                }
                else if ((Parent != null))
                {
                    return Parent.BackColor;
                }
                else
                {
                    return Control.DefaultBackColor;
                }
            }
            set
            {
                this.m_BackColor = value;
                this.Invalidate();
            }
        }

        private System.Drawing.Color m_GraColorTop = System.Drawing.Color.White;
        /// <summary>角丸の色</summary>
        public Color GradationColorTop
        {
            get
            {
                return m_GraColorTop;
            }
            set
            {
                m_GraColorTop = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// OnPaint reads only the Height, as the strip height; the strip width always follows the
        /// panel width.
        /// </summary>
        private System.Drawing.Size m_GraSize = new System.Drawing.Size(200, 30);
        /// <summary>角丸の幅</summary>
        public Size GradationSize
        {
            get
            {
                return m_GraSize;
            }
            set
            {
                m_GraSize = value;
                this.Invalidate();
            }
        }

        private bool m_GraFlag = true;
        /// <summary>グラデーション描画フラグ</summary>
        public bool GradationFlag
        {
            get
            {
                return m_GraFlag;
            }
            set
            {
                m_GraFlag = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used as the corner radius in pixels, and the constructor lowers it to 5. A value of zero
        /// or less also stops the base background from being painted.
        /// </summary>
        private int m_Curvature = 10;
        /// <summary>角丸Curvature</summary>
        public int Curvature
        {
            get
            {
                return m_Curvature;
            }
            set
            {
                m_Curvature = value;
                this.Invalidate();
            }
        }

        public PanelCtl()
        {
            // These override the field initializers: the default border is invisible and zero
            // wide, and the radius is 5.
            m_BorderColor = Color.Transparent;
            m_BorderWidth = 0;
            m_Curvature = 5;

            //描画のスタイルを設定する
            SetStyle(ControlStyles.UserPaint, true);
            // UserPaint together with AllPaintingInWmPaint keeps background and foreground
            // painting in the WM_PAINT pass. With OptimizedDoubleBuffer the panel is drawn off
            // screen first, which avoids flicker when the setters call Invalidate often.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        /// <summary>
        /// BackColorプロパティを初期値にして、継承して使用している場合にデザイナに
        /// このプロパティのシリアル化を行わせます。
        /// </summary>
        public override void ResetBackColor()
        {
            // Color.Empty makes BackColor fall back to the ambient color taken from the parent.
            this.BackColor = Color.Empty;
        }
        //Panel.BackColorのシリアル化が必要かどうかを返す
        //m_BackColorが空でない時はシリアル化が必要と返す
        private bool ShouldSerializeBackColor()
        {
            // The designer finds this serialization hook through the ShouldSerialize naming
            // convention. It tests the private field, not the BackColor value being serialized.
            return this.m_BackColor != Color.Empty;
        }
        //角丸の場合のみ背景を描画する
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            // For a square panel (radius zero or less) the base background is skipped, so only
            // OnPaint's fill covers the client area.
            if (m_Curvature > 0)
            {
                //背景を描画する
                base.OnPaintBackground(pevent);
            }
        }
        //描画処理
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            //ペン、ブラシを作成

            var _pen = new Pen(this.m_BorderColor, this.m_BorderWidth);
            // One pixel is taken off the width and height so the right and bottom border strokes
            // fall inside the client area; a 200 x 100 panel gives a shape from (0,0) to (199,99).
            System.Drawing.Rectangle rectBase = new System.Drawing.Rectangle(0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            FillRoundedRectangle(e.Graphics, _pen, new SolidBrush(this.m_BackColor), rectBase, m_Curvature);
            if (m_GraFlag)
            {
                // The strip starts one pixel in from the border. For that 200 x 100 panel with the
                // default GradationSize it is 197 wide and 30 high.
                System.Drawing.Rectangle GraDrawSize = new System.Drawing.Rectangle(1, 1, rectBase.Width - 2, m_GraSize.Height);
                // Ending on the back color lets the bottom of the strip blend into the panel fill
                // below it.
                var _bursh = new LinearGradientBrush(GraDrawSize, m_GraColorTop, m_BackColor, LinearGradientMode.Vertical);
                DrawGradationRectangle(e.Graphics, new Pen(Color.Transparent, 0.0f), _bursh, GraDrawSize, m_Curvature);
            }
        }

        /// <summary>
        /// 角丸の四角形を描画する
        /// </summary>
        /// <param name="g">描画に使用するサーフェス</param>
        /// <param name="pen">枠線を描くのに使用するペン</param>
        /// <param name="backBrush">背景を描くのに使用するブラシ</param>
        /// <param name="rect">描かれる四角形の位置と大きさを表す座標と幅と高さ</param>
        /// <param name="r">丸みを付ける半径</param>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            //アンチエイリアスモードにする
            SmoothingMode oldmode = g.SmoothingMode;
            // Antialiasing smooths the curved corners, and the previous mode is restored at the
            // end so the caller's Graphics keeps its setting.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // This is the known Bezier circle constant 4/3·(√2−1). Control points placed this
            // fraction of the radius from each arc end make a cubic curve that closely follows a
            // quarter circle; with r = 5, cd is about 2.76.
            const double a = 0.55228474666666666666666666666666;

            //a = 0.5522847466 (定数)
            float cd = (float)(a * r);

            var path = new GraphicsPath();
            //開始と終了が一致しても線がつながるように、StartFigureメソッドを呼び出す
            path.StartFigure();
            // Corners are added clockwise from the top-left. GraphicsPath joins the end of each
            // curve to the start of the next with a straight line, which forms the top, right and
            // bottom edges.
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - cd, rect.X + r - cd, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + cd, rect.Y, rect.X + rect.Width, rect.Y + r - cd, rect.X + rect.Width, rect.Y + r);
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + cd, rect.X + rect.Width - r + cd, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - cd, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + cd, rect.X, rect.Y + rect.Height - r);

            //背景色を描く
            g.FillPath(backBrush, path);

            //枠線を描く
            //"path"の始点と終点を直線で結び、パスを終了する
            path.CloseFigure();
            // FillPath closes the shape on its own, but DrawPath strokes only the segments
            // present, so CloseFigure adds the left edge before the border is drawn.
            g.DrawPath(pen, path);

            //モードを戻す
            g.SmoothingMode = oldmode;
        }

        /// <summary>
        /// 角丸の四角形を描画する
        /// </summary>
        /// <param name="g">描画に使用するサーフェス</param>
        /// <param name="pen">枠線を描くのに使用するペン</param>
        /// <param name="backBrush">背景を描くのに使用するブラシ</param>
        /// <param name="rect">描かれる四角形の位置と大きさを表す座標と幅と高さ</param>
        /// <param name="r">丸みを付ける半径</param>
        private void DrawGradationRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            // Same corner construction as FillRoundedRectangle, but applied only to the top two
            // corners.
            double a = 0.55228474666666666666666666666666;
            float cd = (float)(a * r);

            var path = new GraphicsPath();
            path.StartFigure();
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - cd, rect.X + r - cd, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + cd, rect.Y, rect.X + rect.Width, rect.Y + r - cd, rect.X + rect.Width, rect.Y + r);
            // With r set to zero, the remaining points give square lower corners, so the strip's
            // flat bottom meets the panel fill below it.
            r = 0;
            path.AddLine(rect.X + rect.Width, rect.Y + rect.Height - r, rect.Width, rect.Height);
            path.AddLine(rect.Width, rect.Height, rect.X, rect.Y + rect.Height);

            // FillPath closes the figure implicitly, so the left side is filled even though
            // CloseFigure runs afterwards.
            g.FillPath(backBrush, path);
            path.CloseFigure();
        }

        /// <summary>
        /// ベースクラスのインスタンスを破棄する前にオーバーライドします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are freed only on explicit disposal; on finalization only the base
            // class cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナをサポートするために必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
