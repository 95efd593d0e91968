/*
 * Paints a panel as a filled rounded rectangle, with an optional vertical gradient band across its
 * top. Each public property stores its value and calls Invalidate, so OnPaint redraws with the new
 * setting. OnPaint first fills and outlines the body with FillRoundedRectangle. If the gradient is
 * on, it then fills a second path from DrawGradationRectangle that is rounded only at the top. The
 * gradient fades from GradationColorTop into the body's fill color, so it blends into the body at
 * its lower edge.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;

namespace LorsaZo 
{
    public class PanelCtl : Panel 
    {
        private IContainer components;            // Required designer variable.
        private Color m_BorderColor = Color.Black;    // バックの境界線の色
        private int m_BorderWidth = 1;            // バックの境界線の太さ
        private Color m_BackColor = Color.FromArgb(218,222,229);    // バック基本色
        private Color m_GraColorTop = Color.White;    // グラテーションの色(Top)
        private Size m_GraSize = new Size(200, 30);
        private bool m_GraFlag = true;
        private int m_Curvature = 10;

        /// <summary>
        /// The constructor replaces three field defaults: the border becomes transparent with width
        /// 0 and the corner radius drops from 10 to 5, so a new panel shows no visible outline.
        /// </summary>
        public PanelCtl() 
        {
            this.m_BorderColor = Color.Transparent;
            this.m_BorderWidth = 0;
            this.m_Curvature = 5;            
            SetStyle(ControlStyles.UserPaint, true);                                // OnPaint関数を有効にする
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);                        // 余分なイベントドリブンを抑止する
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);        // ダブルバッファ
            // コンポーネントの初期化
            InitializeComponent();
        }

        public Color BorderColor 
        {
            set {
                this.m_BorderColor = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_BorderColor;
            }
        }

        public int BorderWidth 
        {
            set {
                this.m_BorderWidth = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_BorderWidth;
            }
        }

        public Color OrgBackColor 
        {
            set 
            {
                this.m_BackColor = value;
                this.Invalidate();
            }
            get 
            {
                // When the stored color is Color.Empty, the getter falls back first to the
                // parent's BackColor and then to Control.DefaultBackColor. OnPaint fills with the
                // field directly, so this fallback does not change what is painted.
                if (this.m_BackColor != Color.Empty)
                {
                    return this.m_BackColor;
                }
                if (this.Parent != null)
                {
                    return this.Parent.BackColor;
                }
                return Control.DefaultBackColor;
            }
        }

        public Color GradationColorTop 
        {
            set {
                this.m_GraColorTop = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_GraColorTop;
            }
        }

        /// <summary>
        /// OnPaint reads only the Height of this size; it sets how tall the gradient band is.
        /// </summary>
        public Size GradationSize 
        {
            set {
                this.m_GraSize = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_GraSize;
            }
        }

        public bool GradationFlag 
        {
            set {
                this.m_GraFlag = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_GraFlag;
            }
        }
        /// <summary>
        /// 曲率   0の時は切り取りなし（矩形）
        /// </summary>
        public int Curvature 
        {
            // With 0 the Bézier corners collapse to single points, so the path becomes a plain
            // rectangle; OnPaintBackground then also skips base painting.
            set 
            {
                this.m_Curvature = value;
                this.Invalidate();
            }
            get 
            {
                return this.m_Curvature;
            }
        }

        #region ResetBackColor
        public override void ResetBackColor() 
        {
            this.BackColor = Color.Empty;
        }

        /// <summary>
        /// Tells the designer to save BackColor whenever the panel's own fill-color field is not
        /// Empty.
        /// </summary>
        private bool ShouldSerializeBackColor() 
        {
            return (this.m_BackColor != Color.Empty);
        }
        #endregion

        #region OnPaintBackground
        /// <summary>
        /// With rounded corners, the base background must be painted so the area outside the curves
        /// shows the control's BackColor. With a radius of 0 that step is skipped and the filled
        /// rectangle stands in for it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (this.m_Curvature > 0) 
            {
                base.OnPaintBackground(pevent);
            }
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(m_BorderColor, (float)m_BorderWidth);                                                        // 境界線
            // The rectangle is one pixel smaller than the client area so a border along its right
            // and bottom edges stays visible; a 200×100 panel gives (0,0) to (199,99).
            Rectangle rect = new Rectangle(0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);         // 大きさ
            FillRoundedRectangle(e.Graphics, pen, new SolidBrush(m_BackColor), rect, (float)this.m_Curvature);                // フレームの描画

            if (this.m_GraFlag)                                                                                            // グラテーション？
            {
                // The band is inset one pixel and is two pixels narrower than the body, so it sits
                // inside the border; its default height is 30.
                Rectangle drawGradation = new Rectangle(1, 1, rect.Width - 2, this.m_GraSize.Height);
                Brush b = new LinearGradientBrush(drawGradation, m_GraColorTop, m_BackColor, LinearGradientMode.Vertical);
                DrawGradationRectangle(e.Graphics, new Pen(Color.Transparent, 0), b, drawGradation, (float)this.m_Curvature);
            }
        }

        /// <summary>
        /// 角の丸い矩形を作成 
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="pen">境界線</param>
        /// <param name="backBrush">背景色</param>
        /// <param name="rect">矩形</param>
        /// <param name="r">曲率</param>
        private void FillRoundedRectangle(Graphics g, Pen pen,Brush backBrush, RectangleF rect, float r)        
        {
            // The caller's smoothing mode is saved and restored at the end, so the anti-aliasing
            // switched on here does not leak into later drawing.
            SmoothingMode tmpSMode = g.SmoothingMode;
            // 輪郭を滑らかに 
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // d is how far each control point sits from a corner's end point along the edge; r = 5
            // gives about 2.76.
            float d = (float)(0.5522847466666668 * r);        // SortOrder平等矩形を作る時の円周（どういう式かは判らない？）
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // The curves run clockwise from the top-left corner, and GraphicsPath joins each curve
            // to the next with a straight line that forms an edge. With r = 5 on (0,0,199,99), the
            // first curve runs from (0,5) to (5,0).
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - d, rect.X + r - d, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + d, rect.Y, rect.X + rect.Width, rect.Y + r - d, rect.X + rect.Width, rect.Y + r);
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + d, rect.X + rect.Width - r + d, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - d, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + d, rect.X, rect.Y + rect.Height - r);
            // FillPath treats the open figure as closed. Closing it afterwards makes DrawPath also
            // stroke the left edge back to the first curve.
            g.FillPath(backBrush, path);  
            path.CloseFigure();
            g.DrawPath(pen, path);
            g.SmoothingMode = tmpSMode;
        }

        /// <summary>
        /// グラテーション用 
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="pen">境界線</param>
        /// <param name="backBrush">背景色</param>
        /// <param name="rect">矩形</param>
        /// <param name="r">曲率</param>
        private void DrawGradationRectangle(Graphics g, Pen pen,Brush backBrush, RectangleF rect, float r)        
        {
            float d = (float)(0.5522847466666668 * r);        // SortOrder平等矩形を作る時の円周（どういう式かは判らない？）
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - d, rect.X + r - d, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + d, rect.Y, rect.X + rect.Width, rect.Y + r - d, rect.X + rect.Width, rect.Y + r);
            // With r set to 0 the remaining segments are straight lines, so only the band's top
            // corners are rounded and its bottom edge is square.
            r = 0;
            path.AddLine(rect.X + rect.Width, rect.Y + rect.Height - r, rect.Width, rect.Height);
            path.AddLine(rect.Width, rect.Height, rect.X, rect.Y + rect.Height);
            g.FillPath(backBrush, path);  
            path.CloseFigure();
        }
        #endregion


        #region Dispose
        /// <summary>
        /// Disposes the container created in InitializeComponent before the base panel releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && (this.components != null)) 
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
