/*
 * An owner-drawn list box that shows one row per string in ExtLists, each with a 32x32 icon from
 * ExtractIcon.GetExtractToIcon cached in an ImageList keyed by that string. Setting ExtLists
 * rebuilds both the items and the image list. OnDrawItem then looks up each row's text in that
 * list to draw its icon and label. Selected rows get a rounded, bordered gradient built by
 * SelectFillRectangle, OrgFillRoundRectangle and FillRoundedRectangle in turn, while other rows
 * get a plain fill of BackColor.
 */
using System;
using System.Windows.Forms;

namespace LorsaZo {
    public class ExtListBox : ListBox {
        /// <summary>
        /// Images keyed by item string. It is null until the first ExtLists assignment, and each
        /// later assignment replaces it and disposes the old one.
        /// </summary>
        private ImageList m_IconImageList;
        private string[] m_ExtLists;
        private System.ComponentModel.IContainer components;

        public string[] ExtLists {
            get {
                return m_ExtLists;
            }
            set {
                m_ExtLists = value;
                // Everything is rebuilt from scratch, so a new array never mixes old items or
                // icons with new ones.
                Items.Clear();
                if (m_IconImageList != null) {
                    m_IconImageList.Dispose();
                    m_IconImageList = null;
                }
                m_IconImageList = new ImageList();
                m_IconImageList.ColorDepth = ColorDepth.Depth32Bit;
                m_IconImageList.ImageSize = new System.Drawing.Size(32, 32);
                m_IconImageList.TransparentColor = System.Drawing.Color.Transparent;
                // A null array leaves an empty list with a fresh, empty image list, and OnDrawItem
                // then falls back to base drawing because m_ExtLists is null.
                if (m_ExtLists != null) {
                    for (int i = 0; i < m_ExtLists.Length; i++) {
                        var icon = System.Drawing.SystemIcons.WinLogo;
                        // A repeated string reuses the cached icon but still adds its own row, so
                        // {"a", "a"} gives one image and two rows. When no icon comes back, the
                        // row is still added and drawn as text only.
                        if (!m_IconImageList.Images.ContainsKey(m_ExtLists[i])) {
                            icon = ExtractIcon.GetExtractToIcon(m_ExtLists[i]);
                            if (icon != null) {
                                m_IconImageList.Images.Add(m_ExtLists[i], icon);
                            }
                        }
                        Items.Add(m_ExtLists[i]);
                    }
                }
                // Forces a repaint so rows already on screen are redrawn with the new icons.
                Invalidate();
            }
        }

        /// <summary>
        /// Converts a font's point size to pixels at a fixed 96 DPI (points x 96 / 72), so 9 pt
        /// becomes a 12 px font. A null font falls back to the control's Font, and each call
        /// creates a new Font.
        /// </summary>
        private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont) {
            if (oldFont == null) {
                oldFont = this.Font;
            }
            float fontSize = oldFont.SizeInPoints * 96 / 72;
            var newFont = new System.Drawing.Font(oldFont.FontFamily, fontSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);
            return newFont;
        }

        public ExtListBox() {
            // OwnerDrawFixed gives every row the same ItemHeight and routes painting through
            // OnDrawItem. A height of 40 px leaves room for the 32 px icon drawn 2 px below the
            // row top.
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 40;
            InitializeComponent();
        }

        public ExtListBox(string[] strExtLists) {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 40;
            InitializeComponent();
            // Assigned after InitializeComponent, so the items and icons are built on a fully
            // constructed control.
            this.ExtLists = strExtLists;
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Until ExtLists is first assigned there is nothing custom to draw, so the default
            // drawing is used.
            if (m_IconImageList == null || m_ExtLists == null) {
                base.OnDrawItem(e);
                return;
            }
            string str = "";
            System.Drawing.Rectangle r = e.Bounds;
            System.Drawing.Size size = m_IconImageList.ImageSize;
            System.Drawing.StringFormat f = new System.Drawing.StringFormat();
            f.LineAlignment = System.Drawing.StringAlignment.Center;
            try {
                // Index is -1 when the control asks for a draw with no real row, and only real
                // rows are painted.
                if (e.Index >= 0) {
                    //select is gradient?
                    if (e.BackColor.ToArgb() != BackColor.ToArgb()) {
                        // A row background that differs from the control's BackColor is taken as
                        // the selected state and gets the gradient. Any other row is cleared with
                        // BackColor.
                        SelectFillRectangle(e.Graphics, e.Bounds);
                    } else {
                        System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush(BackColor);
                        e.Graphics.FillRectangle(drawBrush, e.Bounds);
                        drawBrush.Dispose();
                    }
                    str = (string)this.Items[e.Index];
                    if (m_IconImageList.Images.ContainsKey(str)) {
                        var image = m_IconImageList.Images[str];
                        e.Graphics.DrawImage(image, r.Left, r.Top + 2);
                        // The text box starts at the icon width plus 3 px from the left, and
                        // LineAlignment Center centres the text vertically in the row.
                        e.Graphics.DrawString(str, GetDpiFont(e.Font), System.Drawing.Brushes.Black, new System.Drawing.RectangleF(r.Left + size.Width + 3, r.Top, r.Width - size.Width, r.Height), f);
                    } else {
                        // The same offset is kept without an icon, so the labels of all rows line
                        // up in one column.
                        e.Graphics.DrawString(str, GetDpiFont(e.Font), System.Drawing.Brushes.Black, new System.Drawing.RectangleF(r.Left + size.Width + 3, r.Top, r.Width - size.Width, r.Height), f);
                    }
                }
            } catch (Exception ex) {
                // Any drawing error goes to the log instead of escaping the paint handler.
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        ///  When choose an item , need fill it with gradient
        /// </summary>
        /// <param name="g">Graphic object</param>
        /// <param name="rect">need draw area </param>
        private void SelectFillRectangle(System.Drawing.Graphics g, System.Drawing.Rectangle rect) {
            System.Drawing.Color beginColor = System.Drawing.Color.FromArgb(220, 235, 252);
            System.Drawing.Color endColor = System.Drawing.Color.FromArgb(193, 219, 252);
            // The gradient brush is built on the full row before the shrink below, so its colour
            // run spans the whole row height.
            System.Drawing.Brush GraBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, beginColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            // Shrinking by 1 px on each side keeps the anti-aliased 1 px border inside the row
            // bounds.
            rect.Inflate(-1, -1);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(125, 162, 206), 1.0f);
            System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(235, 244, 253));
            OrgFillRoundRectangle(g, (System.Drawing.RectangleF)rect, 2.0f, pen, backBrush, GraBrush);
            pen.Dispose();
            GraBrush.Dispose();
        }

        /// <summary>
        /// Fills a rounded shape with bkBrush and outlines it with pen. It then fills the gradient
        /// in a second rounded shape 1 px smaller on each side, so a thin strip of the background
        /// fill shows between the border and the gradient. Anti-aliasing is on only while the
        /// outline is drawn, and the caller's mode is restored afterwards.
        /// </summary>
        private void OrgFillRoundRectangle(System.Drawing.Graphics g, System.Drawing.RectangleF rect, float r, System.Drawing.Pen pen, System.Drawing.Brush bkBrush, System.Drawing.Brush GraBrush) {
            System.Drawing.Drawing2D.SmoothingMode SmoothingMode2 = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // b is the usual cubic Bezier handle length for a quarter circle of radius r, about
            // 0.5523 x r, so with r = 2 it is about 1.10.
            float b = (float)(0.5522847466666668 * r);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();             //create new path
            path.StartFigure();
            // Each AddBezier draws one corner. The path joins consecutive corners with straight
            // lines, and these lines form the sides.
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - b, rect.X + r - b, rect.Y, rect.X + r, rect.Y);//Left-Topline
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + b, rect.Y, rect.X + rect.Width, rect.Y + r - b, rect.X + rect.Width, rect.Y + r);///Right-topline
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + b, rect.X + rect.Width - r + b, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);   ///Right-Bottonline
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - b, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + b, rect.X, rect.Y + rect.Height - r);    ///Left-Bottomline
            g.FillPath(bkBrush, path);
            // Closing the figure after the fill adds the closing left side to the outline drawn
            // next. FillPath already treats the open path as closed.
            path.CloseFigure();
            g.DrawPath(pen, path);
            g.SmoothingMode = SmoothingMode2;
            System.Drawing.RectangleF graRect = new System.Drawing.RectangleF(rect.Location, rect.Size);
            graRect.Inflate(new System.Drawing.SizeF(-1, -1));
            // A transparent pen makes the outline invisible, so only the gradient fill shows.
            FillRoundedRectangle(g, new System.Drawing.Pen(System.Drawing.Color.Transparent, 1), GraBrush, graRect, r);
        }

        /// <summary>
        /// Builds the same rounded path as OrgFillRoundRectangle, fills it with backBrush, outlines
        /// it with pen and then restores the caller's smoothing mode.
        /// </summary>
        private void FillRoundedRectangle(System.Drawing.Graphics g, System.Drawing.Pen pen, System.Drawing.Brush backBrush, System.Drawing.RectangleF rect, float r) {
            System.Drawing.Drawing2D.SmoothingMode SmoothingMode2 = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float b = (float)(0.5522847466666668 * r);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();             //create new path
            path.StartFigure();
            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - b, rect.X + r - b, rect.Y, rect.X + r, rect.Y);//Left-Topline
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + b, rect.Y, rect.X + rect.Width, rect.Y + r - b, rect.X + rect.Width, rect.Y + r);///Right-topline
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + b, rect.X + rect.Width - r + b, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);   ///Right-Bottonline
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - b, rect.Y + rect.Height, rect.X, rect.Y + rect.Height - r + b, rect.X, rect.Y + rect.Height - r);    ///Left-Bottomline
            g.FillPath(backBrush, path);
            path.CloseFigure();
            g.DrawPath(pen, path);
            g.SmoothingMode = SmoothingMode2;
        }

        /// <summary>
        /// Releases the designer components container before the base list box cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
    }
}
