/*
 * Draws documents and their relations as a spider chart. Each document has an angle and radius in
 * its group's own polar frame, and convpos scales these to pixels. CalcGroupRect stacks groups
 * that have extent vertically and packs zero-extent groups into wrapping rows of small cells. On
 * every paint, DrawRelations paints group labels, gradient relation lines coloured by score, and
 * page icons. Callers fill m_docinfo, m_relinfo and the three counts, pick the selection through
 * m_currelid and m_curdocid, then repaint; InitData empties all of it. Layout is recomputed on
 * each paint, so nothing cached needs resetting after data changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    public class SpiderChartCtl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Loops run up to m_docnum and m_relnum, so those counts must not exceed the array
        /// lengths; relation endpoints e1 and e2 index into m_docinfo.
        /// </summary>
        public DocInfo[] m_docinfo;
        public RelInfo[] m_relinfo;
        /// <summary>
        /// -1 means nothing is selected; a selected relation or document is drawn after everything
        /// else, with highlighting.
        /// </summary>
        public int m_currelid = -1;
        public int m_curdocid = -1;

        /// <summary>
        /// Documents are matched to groups 0..m_grpnum-1 by m_nGroupId; any other id leaves a
        /// document out of the layout, and a negative id also keeps it out of drawing.
        /// </summary>
        public int m_grpnum;
        public int m_docnum;
        public int m_relnum;

        /// <summary>
        /// The horizontal margin is added on both sides of the content width, and the vertical one
        /// twice to the height, in CalcGroupRect.
        /// </summary>
        public int m_imgmargin_x = 50;
        public int m_imgmargin_y = 0;

        /// <summary>
        /// Used only when no group has any extent: unique cells then wrap at this width minus both
        /// horizontal margins.
        /// </summary>
        public int m_panel_width = 0;
        /// <summary>
        /// Pixels per radius unit in convpos. The circle ratio scales only the vertical axis, and
        /// 1.0 keeps circles round.
        /// </summary>
        public double m_zoom = 40.0;
        private double m_circleratio = 1.0;
        /// <summary>
        /// m_grouprect holds each group's placed rectangle in the stacked layout, and m_boundbox
        /// holds its extent in convpos coordinates around the group's origin. Drawing moves a point
        /// into place by adding grouprect minus boundbox.
        /// </summary>
        public System.Drawing.Rectangle[] m_grouprect;
        Rectangle[] m_boundbox;
        bool m_IsMeirioFont = false;

        /// 使用中のリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SpiderChartCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "SpiderChartCtl";
            this.Size = new System.Drawing.Size(459, 295);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Clears the references to the old entries before replacing the arrays with empty ones. In
        /// the constructor the counts are still 0, so these loops never touch the arrays before
        /// they exist.
        /// </summary>
        public void InitData()
        {
            int i;
            for (i = 0; i < m_docnum; i++)
            {
                m_docinfo[i] = null;
            }
            for (i = 0; i < m_relnum; i++)
            {
                m_relinfo[i] = null;
            }
            m_docinfo = new DocInfo[0];
            m_relinfo = new RelInfo[0];
            m_grpnum = 0;
            m_docnum = 0;
            m_relnum = 0;
            m_grouprect = new Rectangle[0];
            m_boundbox = new Rectangle[0];
            m_currelid = -1;
            m_curdocid = -1;
            this.Width = 0;

        }
        public SpiderChartCtl()
        {
            // User paint, double buffering and painting only in WM_PAINT keep the full redraw done
            // in OnPaint from flickering.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitData();
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The chart is drawn first and base.OnPaint raises the Paint event afterwards, so any
            // Paint handlers draw on top of it.
            DrawRelations(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Polar to pixel: x = cos(angle) × radius × zoom, and y is negated because screen y grows
        /// downward. With zoom 40, angle 0 and radius 1 give (40, 0); angle π/2 and radius 1 give
        /// (0, -40). The int casts truncate toward zero.
        /// </summary>
        Point convpos(double dAngle, double dRadius)
        {
            Point pt = new Point();
            pt.X = (int)(Math.Cos(dAngle) * dRadius * m_zoom);
            pt.Y = -(int)(Math.Sin(dAngle) * dRadius * m_zoom * m_circleratio);
            return pt;
        }

        /// <summary>
        /// Measures the widest horizontal span across all groups at the given zoom, ignoring
        /// m_zoom. Left and right start at 0, so the origin is always inside and the result is
        /// never negative: x values of -30 and 50 give 80. Groups share an origin in their own
        /// frames, so the result is the union of their spans, not their sum.
        /// </summary>
        public double GetRegularImageBodyWidth(int basezoom)
        {
            int dc, gc;
            double grpleft = 0, grpright = 0;

            for (gc = 0; gc < m_grpnum; gc++)
            {
                double left = 0, right = 0;
                for (dc = 0; dc < m_docnum; dc++)
                {
                    if (m_docinfo[dc].m_nGroupId == gc)
                    {
                        double x = Math.Cos(m_docinfo[dc].m_dAngle) * m_docinfo[dc].m_dRadius * basezoom;
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                    }
                }
                grpleft = Math.Min(grpleft, left);
                grpright = Math.Max(grpright, right);
            }
            return grpright - grpleft;
        }

        public System.Drawing.Size CalcGroupRect()
        {
            // Fresh zeroed arrays on each call, so every bounding box starts empty at the origin
            // and only grows from there.
            m_grouprect = new Rectangle[m_grpnum];
            m_boundbox = new Rectangle[m_grpnum];
            int dc, gc;
            const int grouphspace = 60;
            const int boundbox_width = 32;
            const int boundbox_height = 32;

            for (gc = 0; gc < m_grpnum; gc++)
            {
                for (dc = 0; dc < m_docnum; dc++)
                {
                    // Because boxes always include (0,0), a group with no documents, or whose
                    // documents all map to the origin (such as a lone one at radius 0), ends with
                    // zero width and height. Such a group is placed later as a unique cell.
                    if (m_docinfo[dc].m_nGroupId == gc)
                    {
                        Point pt = convpos(m_docinfo[dc].m_dAngle, m_docinfo[dc].m_dRadius);
                        int min_x = Math.Min(m_boundbox[gc].Left, pt.X);
                        int min_y = Math.Min(m_boundbox[gc].Top, pt.Y);
                        int max_x = Math.Max(m_boundbox[gc].Right, pt.X);
                        int max_y = Math.Max(m_boundbox[gc].Bottom, pt.Y);
                        m_boundbox[gc].X = min_x;
                        m_boundbox[gc].Y = min_y;
                        m_boundbox[gc].Width = max_x - min_x;
                        m_boundbox[gc].Height = max_y - min_y;
                    }
                }
            }

            // Starting at 0 keeps the origin in range. minboundleft is never above 0, so
            // -minboundleft shifts every group right until the leftmost box edge sits at x 0.
            int minboundleft = 0, maxboundright = 0;
            for (gc = 0; gc < m_grpnum; gc++)
            {
                minboundleft = Math.Min(minboundleft, m_boundbox[gc].Left);
                maxboundright = Math.Max(maxboundright, m_boundbox[gc].Right);
            }

            Point ptpos = new Point(-minboundleft, 0);
            for (gc = 0; gc < m_grpnum; gc++)
            {
                // Groups with extent stack top to bottom. Shifting by -Top puts the box top at the
                // current y, then y advances past Bottom plus 60 px of spacing. Example: a box
                // with Top -40 and Bottom 40 starting at y 0 gets Y 0, and the next group starts
                // at 140.
                if ((m_boundbox[gc].Width != 0) ||
                    (m_boundbox[gc].Height != 0))
                {
                    ptpos.Y += -m_boundbox[gc].Top;
                    m_grouprect[gc].X = ptpos.X + m_boundbox[gc].X;
                    m_grouprect[gc].Y = ptpos.Y + m_boundbox[gc].Y;
                    m_grouprect[gc].Width = m_boundbox[gc].Width;
                    m_grouprect[gc].Height = m_boundbox[gc].Height;

                    ptpos.Y += m_boundbox[gc].Bottom;
                    ptpos.Y += grouphspace;
                }
            }
            // No group has extent, so only unique cells remain, and they wrap at the panel width
            // minus both margins.
            if ((maxboundright == 0) && (minboundleft == 0))
            {
                maxboundright = m_panel_width - m_imgmargin_x * 2;
            }

            // Zero-extent groups fill rows of 32 px cells from x 0, below the stacked groups.
            // bFirstLine records that x has passed the content width, so the next cell starts a
            // row 32 px lower. With a width of 100, a row holds cells at 0, 32, 64 and 96.
            ptpos.X = 0;
            bool bFirstLine = false;
            for (gc = 0; gc < m_grpnum; gc++)
            {
                if ((m_boundbox[gc].Width == 0) &&
                    (m_boundbox[gc].Height == 0))
                {
                    if (bFirstLine)
                    {
                        ptpos.X = 0;
                        ptpos.Y += boundbox_height;
                        bFirstLine = false;
                    }
                    m_grouprect[gc].X = ptpos.X + m_boundbox[gc].X;
                    m_grouprect[gc].Y = ptpos.Y + m_boundbox[gc].Y;
                    m_grouprect[gc].Width = 0;
                    m_grouprect[gc].Height = 0;
                    ptpos.X += boundbox_width;
                    bFirstLine = (ptpos.X > (maxboundright - minboundleft));
                }
            }
            // The margins and one more 60 px spacing are added to give the drawing size returned
            // to DrawRelations.
            int rectwidth = maxboundright - minboundleft + m_imgmargin_x * 2;
            int rectheight = ptpos.Y + m_imgmargin_y * 2 + grouphspace;

            return (new Size(rectwidth, rectheight));
        }
        private void DrawRelations(Graphics g)
        {
            // Labels sit 36 px above each group's placed top. Because ptoffset.Y is also 36, the
            // first group's label starts at y 0. ptoffset shifts every group and point by the same
            // amount.
            int labelyoffset = -36;
            int labelheight = 18;
            Point ptoffset = new Point(50, 36);

            // Layout is rebuilt from the current data on every paint; only its width is used here,
            // to stretch labels across the chart.
            Size rectsize = CalcGroupRect();

            if (m_IsMeirioFont == true)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }
            else
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            int ee, dc, gc;
            Font font = new Font("メイリオ", 9);
            StringFormat sfmt = new StringFormat();
            sfmt.Alignment = StringAlignment.Center;
            sfmt.LineAlignment = StringAlignment.Center;
            bool bdrawuniquelabel = false;
            // Each group with extent gets a label numbered from 1. Zero-extent groups share a
            // single label, drawn once above the first of them.
            for (gc = 0; gc < m_grpnum; gc++)
            {
                Rectangle labelrect = new Rectangle(
                    0,
                    ptoffset.Y + m_grouprect[gc].Y + labelyoffset, rectsize.Width + 1, labelheight + 1);

                if ((m_grouprect[gc].Width != 0) ||
                    (m_grouprect[gc].Height != 0))
                {
                    g.FillRectangle(SystemBrushes.Control, labelrect);
                    g.DrawLine(Pens.LightGray, labelrect.Left, labelrect.Top, labelrect.Right, labelrect.Top);
                    string strlabeltext = string.Format("グループ {0}", gc + 1);
                    // A pixel-unit copy is made for each label and disposed at once; the base font
                    // is disposed at the end of the method.
                    Font dpiFont = GetDpiFont(font);
                    g.DrawString(strlabeltext, dpiFont, Brushes.Black, labelrect, sfmt);
                    dpiFont.Dispose();
                }
                else if (!bdrawuniquelabel)
                {
                    g.FillRectangle(SystemBrushes.Control, labelrect);
                    g.DrawLine(Pens.LightGray, labelrect.Left, labelrect.Top, labelrect.Right, labelrect.Top);
                    string strlabeltext = "ユニーク";
                    Font dpiFont = GetDpiFont(font);
                    g.DrawString(strlabeltext, dpiFont, Brushes.Black, labelrect, sfmt);
                    dpiFont.Dispose();
                    bdrawuniquelabel = true;
                }
            }

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Color curareafillcolor1 = Color.Transparent;
            Color curareafillcolor2 = Color.Transparent;
            Point curpos = new Point(0, 0);
            Point curlinept = new Point(0, 0);

            // Endpoints of the selected relation. They stay -1 when no relation matches
            // m_currelid, which skips all of the later selected-relation drawing.
            int selRelDoc1 = -1, selRelDoc2 = -1;
            for (ee = 0; ee < m_relnum; ee++)
            {
                int dc1 = m_relinfo[ee].e1;
                int dc2 = m_relinfo[ee].e2;
                // Relations with a negative endpoint, or whose first document has a negative
                // group, are skipped.
                if ((dc1 < 0) || (dc2 < 0)) { continue; }

                int gc1 = m_docinfo[dc1].m_nGroupId;
                if (gc1 < 0) { continue; }

                Point pt1 = convpos(m_docinfo[dc1].m_dAngle, m_docinfo[dc1].m_dRadius);
                Point pt2 = convpos(m_docinfo[dc2].m_dAngle, m_docinfo[dc2].m_dRadius);
                // Both endpoints are translated using the first document's group, so both
                // documents are placed in that group's frame.
                pt1.Offset(ptoffset.X + m_grouprect[gc1].X - m_boundbox[gc1].X,
                        ptoffset.Y + m_grouprect[gc1].Y - m_boundbox[gc1].Y);
                pt2.Offset(ptoffset.X + m_grouprect[gc1].X - m_boundbox[gc1].X,
                        ptoffset.Y + m_grouprect[gc1].Y - m_boundbox[gc1].Y);

                // Four score bands per palette: unselected lines use the first palette and the
                // selected line the second.
                Color[] regularcolors = { 
                    Color.FromArgb(0xff, 0xcc, 0xdd), 
                    Color.FromArgb(0xf2, 0x91, 0xa1), 
                    Color.FromArgb(0xcc, 0x3d, 0x3d), 
                    Color.FromArgb(0x80, 0x15, 0x00) };

                Color[] lightcolors = { 
                    Color.FromArgb(0xcc, 0xe1, 0xff), 
                    Color.FromArgb(0xa1, 0xbe, 0xf7), 
                    Color.FromArgb(0x67, 0x7c, 0xe5), 
                    Color.FromArgb(0x36, 0x36, 0xb3) };

                float r1 = 0.0f, r2 = 0.0f;
                Color color1 = Color.Gray, color2 = Color.Gray;
                int nRelScoreIndex1 = 0, nRelScoreIndex2 = 0;
                // Band = (score - 0.5) / 25, truncated and clamped to 0..3. So 25 gives 0, 25.5
                // gives 1, 80 gives 3, and every score from 75.5 up gives 3. A score that does not
                // parse keeps band 0.
                if (float.TryParse(m_relinfo[ee].r1, out r1))
                {
                    nRelScoreIndex1 = Math.Max(Math.Min((int)((r1 - 0.5f) / 25), 3), 0);
                }
                if (float.TryParse(m_relinfo[ee].r2, out r2))
                {
                    nRelScoreIndex2 = (int)Math.Max(Math.Min(((int)((r2 - 0.5f) / 25)), 3), 0);
                }
                color1 = (m_currelid != ee) ? regularcolors[nRelScoreIndex1] : lightcolors[nRelScoreIndex1];
                color2 = (m_currelid != ee) ? regularcolors[nRelScoreIndex2] : lightcolors[nRelScoreIndex2];

                //For Unique Documents
                if (pt1 == pt2)
                {
                    // A linear gradient brush cannot be built from two equal points, so one end is
                    // moved a pixel before the brush is created.
                    pt1.X += 1;
                }

                // The selected relation is skipped here. Its colours and ends are kept so it can
                // be drawn 4 px wide after every icon, on top of them.
                if (m_currelid != ee)
                {
                    System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(
                        pt1, pt2, color1, color2);
                    Pen pen = new Pen(br, 2.0f);
                    g.DrawLine(pen, pt1, pt2);
                    pen.Dispose();
                    br.Dispose();
                }
                else
                {
                    curareafillcolor1 = color1;
                    curareafillcolor2 = color2;
                    curpos = pt1;
                    curlinept = pt2;

                    selRelDoc1 = dc1;
                    selRelDoc2 = dc2;
                }
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

            Rectangle posrelationdoc = new Rectangle(0, 0, 1, 1);
            Rectangle posrelationdoc1 = new Rectangle(0, 0, 1, 1);
            Rectangle posrelationdoc2 = new Rectangle(0, 0, 1, 1);
            // Each placed document gets a 30 px icon centred on its point and numbered from 1. The
            // current document is only recorded here and drawn last.
            for (dc = 0; dc < m_docnum; dc++)
            {
                int docgc = m_docinfo[dc].m_nGroupId;
                if (docgc < 0) { continue; }
                Point pt = convpos(m_docinfo[dc].m_dAngle, m_docinfo[dc].m_dRadius);
                pt.Offset(ptoffset.X + m_grouprect[docgc].X - m_boundbox[docgc].X,
                        ptoffset.Y + m_grouprect[docgc].Y - m_boundbox[docgc].Y);

                int docZoom = 30;
                Rectangle posdoc = new Rectangle(pt.X - docZoom / 2, pt.Y - docZoom / 2, docZoom, docZoom);

                if (m_curdocid == dc)
                {
                    posrelationdoc = posdoc;
                }
                else
                {
                    string strlabeltext = string.Format("{0}", dc + 1);
                    DrawPageIcon(g, posdoc, strlabeltext, m_docinfo[dc].m_nDocType);
                }
                // Endpoints of the selected relation are drawn once normally here and again later
                // with highlight 2. When both endpoints are the same document, both positions are
                // set to it.
                if (dc == selRelDoc1)
                {
                    posrelationdoc1 = posdoc;
                }
                if (dc == selRelDoc2)
                {
                    posrelationdoc2 = posdoc;
                }
            }

            // Drawing order: the selected line goes over the normal icons, its two endpoint icons
            // go over the line with highlight 2, and the current document comes last with
            // highlight 1.
            if (selRelDoc1 >= 0)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                System.Drawing.Drawing2D.LinearGradientBrush brcur = new System.Drawing.Drawing2D.LinearGradientBrush(
                    curpos, curlinept, curareafillcolor1, curareafillcolor2);
                Pen pencur = new Pen(brcur, 4.0f);
                g.DrawLine(pencur, curpos, curlinept);
                pencur.Dispose();
                brcur.Dispose();
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }

            if (selRelDoc1 >= 0)
            {
                dc = selRelDoc1;
                string strtext = string.Format("{0}", dc + 1);
                DrawPageIcon(g, posrelationdoc1, strtext, m_docinfo[dc].m_nDocType, 2);
            }
            if (selRelDoc2 >= 0)
            {
                dc = selRelDoc2;
                string strtext = string.Format("{0}", dc + 1);
                DrawPageIcon(g, posrelationdoc2, strtext, m_docinfo[dc].m_nDocType, 2);
            }
            if (m_curdocid >= 0)
            {
                dc = m_curdocid;
                string strtext = string.Format("{0}", dc + 1);
                DrawPageIcon(g, posrelationdoc, strtext, m_docinfo[dc].m_nDocType, 1);
            }
            font.Dispose();
        }

        /// <summary>
        /// Draws a page with a folded top-right corner inside rect, inset by 10%, 70% wide and 80%
        /// high. For a 30 px rect: offset 3, width 21, height 24, a fold of 4 by 4, and a solid
        /// band from 21 to 24 px below the top. doctype 0..3 picks a gradient and block colour; any
        /// other value gives white and dark gray.
        /// </summary>
        public void DrawPageIcon(Graphics g, Rectangle rect, string text = "", int doctype = -1, int hilight = 0)
        {
            uint[] startcolors = { 0xFFD9F1FD, 0xFFF1D9FD, 0xFFFFE4BF, 0xFFB8FFCF };
            uint[] endcolors = { 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF };
            uint[] blockcolors = { 0xFF5C8AE5, 0xFF994CBF, 0xFFD97E00, 0xFF36B35F };

            Color startcolor = Color.White;
            Color endcolor = Color.White;
            Color blockcolor = Color.DarkGray;
            // ARGB values above int's range are cast unchecked so that Color.FromArgb accepts
            // them.
            Color hilightcolor1 = Color.FromArgb(unchecked((int)0xFFFFEA00));
            Color hilightcolor2 = Color.FromArgb(unchecked((int)0xFFAAFF00));

            if ((0 <= doctype) && (doctype < startcolors.Length))
            {
                startcolor = Color.FromArgb(unchecked((int)startcolors[doctype]));
                endcolor = Color.FromArgb(unchecked((int)endcolors[doctype]));
                blockcolor = Color.FromArgb(unchecked((int)blockcolors[doctype]));
            }
            int posx = Convert.ToInt32(rect.X + rect.Width * 0.1f);
            int posy = Convert.ToInt32(rect.Y + rect.Height * 0.1f);
            int width = Convert.ToInt32(rect.Width * 0.7f);
            int height = Convert.ToInt32(rect.Height * 0.8f);
            int blockhorzpos = Convert.ToInt32(rect.Height * 0.7f);
            int cuttingboundw = Convert.ToInt32(width / 6.0f) ;
            int cuttingboundh = Convert.ToInt32(height / 6.0f) ;

            Point[] points1 = {
			    new System.Drawing.Point(posx+ width-cuttingboundw, posy),//width, 0
			    new System.Drawing.Point(posx + width, posy + cuttingboundh), //width, cuttingboundh
			    new System.Drawing.Point(posx + width, posy + blockhorzpos), //width, blockvertpos
			    new System.Drawing.Point(posx, posy + blockhorzpos),//0, blockhorzpos
			    new System.Drawing.Point(posx, posy), //0, 0
                new System.Drawing.Point(posx+ width-cuttingboundw, posy), //width, 0
			};

            Point[] points2 = {
			    new System.Drawing.Point(posx + width, posy + blockhorzpos), //width, blockvertpos
			    new System.Drawing.Point(posx + width, posy + height), //width, height
			    new System.Drawing.Point(posx, posy + height),//0, height
			    new System.Drawing.Point(posx, posy + blockhorzpos), //0, blockhorzpos
                new System.Drawing.Point(posx + width, posy + blockhorzpos), //width, blockvertpos
			};

            Point[] framepoints =  {
			    new System.Drawing.Point(posx+ width-cuttingboundw, posy),//width, 0
			    new System.Drawing.Point(posx + width, posy + cuttingboundh), //width, cuttingboundh
			    new System.Drawing.Point(posx + width, posy + height),
			    new System.Drawing.Point(posx, posy + height),
			    new System.Drawing.Point(posx, posy), //0, 0
                new System.Drawing.Point(posx+ width-cuttingboundw, posy), //width, 0
                new System.Drawing.Point(posx+ width-cuttingboundw, posy+cuttingboundh),
			    new System.Drawing.Point(posx + width, posy + cuttingboundh), //width, cuttingboundh
			};

            // An outline one to two pixels outside the page frame. It is drawn before the page
            // fills, so only the part outside the page stays visible as the highlight.
            Point[] framepoints2 = {
			    new System.Drawing.Point(posx+ width-cuttingboundw+1, posy-1),//width, 0
			    new System.Drawing.Point(posx+ width+2, posy+cuttingboundh),//width, cuttingboundh
			    new System.Drawing.Point(posx+ width+2, posy+height+2),
			    new System.Drawing.Point(posx-1, posy+height+2),
			    new System.Drawing.Point(posx-1, posy-1), //0, 0
                new System.Drawing.Point(posx+ width-cuttingboundw+1, posy-1) //width, 0
			};
            // The gradient runs from the bottom-right of the upper area to its top-left corner, so
            // endcolor lands at the top-left.
            System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(points1[2], points1[4], startcolor, endcolor);
            Pen framepen1 = new Pen(blockcolor);
            SolidBrush borderbrush = new SolidBrush(blockcolor);

            // hilight 0 draws no outline; 1 and 2 choose between two outline colours.
            if (hilight == 1)
            {
                Pen hilightpen1 = new Pen(hilightcolor1, 2.0f);
                g.DrawPolygon(hilightpen1, framepoints2);
                hilightpen1.Dispose();
            }
            else if (hilight == 2)
            {
                Pen hilightpen2 = new Pen(hilightcolor2, 2.0f);
                g.DrawPolygon(hilightpen2, framepoints2);
                hilightpen2.Dispose();
            }

            g.FillPolygon(br, points1);
            g.FillPolygon(borderbrush, points2);
            g.DrawPolygon(framepen1, framepoints);
            br.Dispose();
            framepen1.Dispose();
            borderbrush.Dispose();

            StringFormat sfmt = new StringFormat();
            sfmt.Alignment = StringAlignment.Center;
            sfmt.LineAlignment = StringAlignment.Center;

            // The number size follows the page width using integer division: width 21 gives 8 pt,
            // which GetDpiFont turns into about 10.7 px.
            Font font = new Font("Arial", Convert.ToInt32(width * 4 / 10));
            Rectangle rectstr = new Rectangle(posx - 1, posy, width + 2, height);
            Font dpiFont = GetDpiFont(font);
            g.DrawString(text, dpiFont, Brushes.Black, rectstr, sfmt);
            dpiFont.Dispose();

            font.Dispose();
        }

        /// <summary>
        /// Searches the installed font families, last to first, for the family name used by the
        /// label font. Returns false when it is absent or the list is null.
        /// </summary>
        private bool IsMeirioFont()
        {
            FontFamily[] allfontfamilies = FontFamily.Families;
            bool isset = false;
            if (allfontfamilies != null)
            {
                for (int i = allfontfamilies.Length - 1; i >= 0; i--)
                {
                    if (allfontfamilies[i].Name == "メイリオ")
                    {
                        isset = true;
                        break;
                    }
                }
            }
            return isset;
        }
        //拡大率を考慮したフォントを返す
        private Font GetDpiFont(Font oldFont)
        {
            // A null argument falls back to the control font. The point size becomes pixels at 96
            // per 72, so 9 pt gives 12 px regardless of screen scaling, and the caller disposes
            // the new font.
            if (oldFont == null) oldFont = this.Font;
            float dpiFontSize = oldFont.SizeInPoints * 96f / 72f;
            Font newFont = new Font(oldFont.FontFamily,
                    dpiFontSize, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
    }
}
