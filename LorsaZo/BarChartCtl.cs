/*
 * Draws a histogram of a DataTable's rows, grouped by their CopypeRate value into ten 10-point
 * bands from 0% to 100%. It draws either onto the control's own surface during painting or onto a
 * new bitmap of a requested size. Setting ReportDataTable stores the table and invalidates the
 * control; OnPaint then calls DrawBarChart, while GetImageData repeats the same steps on a
 * bitmap's Graphics. Both paths place a plot rectangle inside fixed margins, get grid positions
 * from GetPoints, derive label and column boxes from them, count rows per band with GetMaxLen,
 * pick a rounded y-axis ceiling with GetChartYMax and scale each bar against it. Text uses a
 * pixel-sized font from GetDpiFont, and exceptions during drawing are logged through
 * OutputLog.WriteLogData rather than propagated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Data;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// The chart is rebuilt from m_dtReportData on every render, so the only state kept between
    /// paints is the table and the background color.
    /// </summary>
    public class BarChartCtl : UserControl
    {
        /// <summary>
        /// Designer container, disposed in Dispose only when it has been set.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Used both to clear the bitmap in GetImageData and to fill the plot area in each render.
        /// </summary>
        private Color m_BackChartColor = Color.White;
        /// <summary>
        /// May be null; then only the frame, grid and axis labels are drawn, with a default y
        /// ceiling of 5.
        /// </summary>
        private DataTable m_dtReportData;

        public BarChartCtl()
        {
            // With all painting done in WM_PAINT and optimized double buffering, the fill, grid,
            // labels and bars are composed off-screen and shown at once. ResizeRedraw repaints on
            // every resize because the layout is computed from ClientRectangle.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: no automatic scaling and a default size of 513 by 286.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BarChartCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BarChartCtl";
            this.Size = new System.Drawing.Size(513, 286);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The chart is drawn before base.OnPaint, so handlers of the Paint event draw on top of
        /// it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBarChart(e.Graphics);

            base.OnPaint(e);
        }

        /// <summary>
        /// Assigning a table triggers Invalidate so the next paint regroups its rows. GetMaxLen
        /// filters on a column named CopypeRate, so the table needs one that compares numerically.
        /// </summary>
        public DataTable ReportDataTable
        {
            set
            {
                m_dtReportData = value;
                this.Invalidate();
            }
            get
            {
                return m_dtReportData;
            }
        }

        /// <summary>
        /// Renders the chart onto a new icx by icy bitmap, including an outer border that
        /// DrawBarChart leaves out. It returns null when the table is null or empty, when the
        /// column layout is too short for ten bands, or after logging an exception. In the no-data
        /// cases the frame and grid are drawn, but no image is returned.
        /// </summary>
        public Image GetImageData(int icx,int icy)
        {
            Rectangle rectBack = new Rectangle( 0,0,icx,icy);
            Bitmap imgRet = new Bitmap(icx, icy);
            Graphics g = Graphics.FromImage(imgRet);
            // Clearing first gives the margins outside the plot the same color as the plot fill.
            g.Clear(m_BackChartColor);
            Pen pen = null;
            Brush brushBk = null;
            Pen gridPen = null;
            try
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;

                pen = new Pen(Color.Black, 1);

                // Space between the outer border and the plot: the left margin holds the y labels,
                // whose boxes end 2 pixels before the plot, and the bottom margin holds the
                // percent labels.
                int iRangeLeft = 30;
                int iRangeTop = 10;
                int iRangeRight = 30;
                int iRangeBottom = 20;

                // Below 320 by 100 pixels the layout keeps this minimum size instead of shrinking,
                // and whatever falls beyond the surface is cut off.
                int iLeastWidth = 320;
                int iLeastHeight = 100;


                // One pixel is taken off each size because DrawRectangle paints its right and
                // bottom edges at x + width and y + height.
                Rectangle rectOuter = new Rectangle(0, 0, rectBack.Width - 1, rectBack.Height - 1);

                if (rectBack.Width < iLeastWidth)
                {
                    rectOuter = new Rectangle(0, 0, iLeastWidth, rectOuter.Height);
                }

                if (rectBack.Height < iLeastHeight)
                {
                    rectOuter = new Rectangle(0, 0, rectOuter.Width, iLeastHeight);
                }

                g.DrawRectangle(pen, rectOuter);

                // For a 513 by 286 surface the outer box is 512 by 285, and the plot starts at
                // (30,10) with size 452 by 255.
                Rectangle rectInner = new Rectangle(iRangeLeft, iRangeTop, rectOuter.Width - iRangeRight - iRangeLeft,
                                                    rectOuter.Height - iRangeBottom - iRangeTop);

                brushBk = new SolidBrush(m_BackChartColor);
                g.FillRectangle(brushBk, rectInner);
                g.DrawRectangle(pen, rectInner);


                gridPen = new Pen(Color.Gray, 1);


                // Ten points on the bottom edge at 1/10 to 10/10 of the width; with a 452-pixel
                // plot starting at x = 30 they fall at 75.2, 120.4, and so on up to 482.
                PointF[] points = GetPoints(rectInner, 10, 0);

                // The tenth point sits on the right border that is already drawn, so only nine
                // vertical grid lines run from the bottom edge to the top.
                for (int i = 0; i < (points.Length - 1); i++)
                {
                    PointF point2 = new PointF(points[i].X, points[i].Y - rectInner.Height);
                    g.DrawLine(gridPen, points[i], point2);
                  
                }


                // Five points down the left edge at 0, 1/5, up to 4/5 of the height from the top;
                // the bottom edge is not among them.
                PointF[] points2 = GetPoints(rectInner, 0, 5);

                gridPen.DashStyle = DashStyle.Dash;

                for (int i = 0; i < points2.Length; i++)
                {
                    // Point 0 lies on the top border, so dashed lines start at the second point
                    // and span the full plot width.
                    if (i > 0)
                    {
                        PointF point2 = new PointF(points2[i].X + rectInner.Width, points2[i].Y);
                        g.DrawLine(gridPen, points2[i], point2);
                    }
                }

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;

                // Eleven boxes for ten points: the first is centered on the plot's left edge and
                // the rest on each grid line, so the loop writes 0%, 10%, up to 100%.
                RectangleF[] rects = GetBottomTextRectanglesF(rectInner, points);

                for (int i = 0; i < rects.Length; i++)
                {
                    int iv = i * 10;


                    g.DrawString(iv.ToString() + "%", GetDpiFont(this.Font), Brushes.Black, rects[i], format); 
                }

                int[] iChartLen = GetMaxLen(m_dtReportData);

                // The ceiling is always a multiple of 5, so the division by 5 below is exact.
                int ichartymax = GetChartYMax(iChartLen);

                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;

                RectangleF[] rectsY = GetLeftTextRectanglesF(rectInner, points2);

                // Step between the five y labels. With a ceiling of 15 they read 15, 12, 9, 6, 3
                // from top to bottom, and zero at the bottom edge gets no label.
                int ichartysave = ichartymax / 5;

                for (int i = 0; i < rectsY.Length; i++)
                {
                    int iv = ichartymax - i * ichartysave;


                    g.DrawString(iv.ToString(), GetDpiFont(this.Font), Brushes.Black, rectsY[i], format);
                }

                if (iChartLen == null)
                {
                    return null;
                }

                if (iChartLen.Length == 0)
                {
                    return null;
                }

                // One column box more than there are grid points. Only the first ten are used, one
                // per band, which the length check below confirms.
                RectangleF[] rectsChart = GetChartRectangleF(rectInner, points);
                if (rectsChart == null)
                {
                    return null;
                }

                if (rectsChart.Length < iChartLen.Length)
                {
                    return null;
                }

                for (int i = 0; i < iChartLen.Length; i++)
                {
                    if (iChartLen[i] > 0)
                    {
                        // Each bar is inset by one eighth of its column width on both sides, so it
                        // covers the middle three quarters.
                        float fx = rectsChart[i].Left + rectsChart[i].Width / 8f;

                        // Linear scale: with a 255-pixel plot, a ceiling of 15 and a count of 12,
                        // the top lies 255 / 15 * 12 = 204 pixels above the bottom edge.
                        float fy = rectInner.Bottom - ((float)rectInner.Height / (float)ichartymax) * iChartLen[i];

                        float fw = rectsChart[i].Right - rectsChart[i].Width / 8f - fx;
                        // This reduces to rectInner.Bottom - fy, so every bar reaches down to the
                        // bottom edge.
                        float fh = rectInner.Height - (fy - rectInner.Top);


                        RectangleF rf = new RectangleF(fx, fy, fw, fh);

                        LinearGradientBrush fillBrush = new LinearGradientBrush(rf, Color.FromArgb(255,214,95), Color.FromArgb(254,191,5),
                                                                        LinearGradientMode.Horizontal);


                        g.FillRectangle(fillBrush, rf);

                        float fontHeight = this.Font.GetHeight();

                        // The count goes inside the bar when the bar is taller than one text line
                        // plus 4 pixels. Otherwise it goes in a box of that height resting on top
                        // of the bar, with the text aligned to the box's bottom.
                        if (fh > (fontHeight + 4))
                        {
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;

                            g.DrawString(iChartLen[i].ToString(), GetDpiFont(this.Font), Brushes.Black, rf, format );
                        }
                        else
                        {
                            RectangleF rfText = new RectangleF(fx, fy - (fontHeight + 4), fw, fontHeight + 4);

                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Far;

                            g.DrawString(iChartLen[i].ToString(), GetDpiFont(this.Font), Brushes.Black, rfText, format);
                        }
                        
                    }
                }

            }
            catch (Exception ems)
            {
                // Failures, such as a table without the CopypeRate column making Select throw, are
                // logged and reported to the caller as a null image.
                OutputLog.WriteLogData(ems);

                imgRet = null;
                
            }
            finally
            {
                // The Graphics made from the bitmap is disposed here; the bitmap itself is not,
                // and when returned the caller owns it.
                if (pen != null)
                {
                    pen.Dispose();
                }

                if (brushBk != null)
                {
                    brushBk.Dispose();
                }

                if (gridPen != null)
                {
                    gridPen.Dispose();
                }
                if (g != null)
                {
                    g.Dispose();
                }

            }

            return imgRet;
        }

        /// <summary>
        /// Paints the chart into the Graphics supplied by OnPaint using GetImageData's layout,
        /// grid, label and bar steps, but draws neither a background clear nor an outer border. It
        /// creates one pixel-sized font, used for all text and disposed at the end. The Graphics
        /// belongs to the paint event and is not disposed here. Exceptions are logged and
        /// swallowed, so a bad table leaves a partly drawn chart rather than breaking painting.
        /// </summary>
        private void DrawBarChart(Graphics g)
        {
            // ResizeRedraw keeps this current by repainting on every resize.
            Rectangle rectBack = this.ClientRectangle;

            Pen pen = null;
            Brush brushBk = null;
            Pen gridPen = null;
            Font dpiFont = null;
            try
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias ;
                dpiFont = GetDpiFont(this.Font);

                pen = new Pen(Color.Black, 1);

                int iRangeLeft=30;
                int iRangeTop = 10;
                int iRangeRight = 30;
                int iRangeBottom = 20;

                int iLeastWidth = 320;
                int iLeastHeight = 100;

                
                Rectangle rectOuter = new Rectangle(0, 0, rectBack.Width - 1, rectBack.Height - 1);

                if (rectBack.Width < iLeastWidth)
                {
                    rectOuter = new Rectangle(0, 0, iLeastWidth, rectOuter.Height );
                }

                if (rectBack.Height < iLeastHeight)
                {
                    rectOuter = new Rectangle(0, 0, rectOuter.Width, iLeastHeight);
                }

                Rectangle rectInner = new Rectangle(iRangeLeft, iRangeTop, rectOuter.Width - iRangeRight - iRangeLeft,
                                                    rectOuter.Height  - iRangeBottom - iRangeTop);


                brushBk = new SolidBrush(m_BackChartColor);
                g.FillRectangle(brushBk, rectInner);

                g.DrawRectangle(pen, rectInner);

                gridPen = new Pen(Color.Gray, 1);


                PointF[] points = GetPoints(rectInner, 10, 0);

                // As in GetImageData, the last point is on the right border, so nine vertical
                // lines are drawn.
                for (int i = 0; i < (points.Length - 1); i++)
                {
                    PointF point2 = new PointF(points[i].X , points[i].Y - rectInner.Height);
                    g.DrawLine(gridPen, points[i], point2);   
                }


                PointF[] points2 = GetPoints(rectInner, 0, 5);

                gridPen.DashStyle = DashStyle.Dash;

                for (int i = 0; i < points2.Length; i++)
                {
                    if (i > 0)
                    {
                        PointF point2 = new PointF(points2[i].X + rectInner.Width, points2[i].Y);
                        g.DrawLine(gridPen, points2[i], point2);
                    }
                }

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;

                RectangleF[] rects = GetBottomTextRectanglesF(rectInner, points);

                for (int i = 0; i < rects.Length; i++)
                {
                    int iV = i * 10;

                    g.DrawString(iV.ToString() + "%", dpiFont, Brushes.Black, rects[i], format);
                }

                int[] iChartLen = GetMaxLen(m_dtReportData);

                int ichartymax = GetChartYMax(iChartLen);

                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;

                RectangleF[] rectsY = GetLeftTextRectanglesF(rectInner, points2);

                int ichartysave = ichartymax / 5;

                for (int i = 0; i < rectsY.Length; i++)
                {
                    int iV = ichartymax - i * ichartysave;

                    g.DrawString(iV.ToString(), dpiFont, Brushes.Black, rectsY[i], format);
                }

                if (iChartLen == null)
                {
                    return;
                }

                if (iChartLen.Length == 0)
                {
                    return;
                }

                RectangleF[] rectsChart = GetChartRectangleF(rectInner, points);
                if (rectsChart == null)
                {
                    return ;
                }

                if (rectsChart.Length < iChartLen.Length)
                {
                    return ;
                }

                for (int i = 0; i < iChartLen.Length; i++)
                {
                    if (iChartLen[i] > 0)
                    {
                        float fx = rectsChart[i].Left + rectsChart[i].Width / 8f;

                        float fy = rectInner.Bottom - ((float)rectInner.Height / (float)ichartymax) * iChartLen[i];

                        float fw = rectsChart[i].Right - rectsChart[i].Width / 8f - fx;
                        float fh = rectInner.Height - (fy - rectInner.Top);


                        RectangleF rf = new RectangleF(fx, fy, fw, fh);

                        LinearGradientBrush fillBrush = new LinearGradientBrush(rf, Color.FromArgb(255, 214, 95), Color.FromArgb(254, 191, 5),
                                                                        LinearGradientMode.Horizontal);


                        g.FillRectangle(fillBrush, rf);
                        // The gradient is fitted to each bar's rectangle, so a brush is made per
                        // bar and released right after filling.
                        fillBrush.Dispose();

                        // Placement is measured with the control's Font height, while the text
                        // itself is drawn with dpiFont.
                        float fontHeight = this.Font.GetHeight();

                        if (fh > (fontHeight + 4))
                        {
                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Center;

                            g.DrawString(iChartLen[i].ToString(), dpiFont, Brushes.Black, rf, format);
                        }
                        else
                        {
                            RectangleF rfText = new RectangleF(fx, fy - (fontHeight + 4), fw, fontHeight + 4);

                            format.Alignment = StringAlignment.Center;
                            format.LineAlignment = StringAlignment.Far;

                            g.DrawString(iChartLen[i].ToString(), dpiFont, Brushes.Black, rfText, format);
                        }

                    }
                }
            }
            catch (Exception ems)
            {
                OutputLog.WriteLogData(ems);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }

                if (brushBk != null)
                {
                    brushBk.Dispose();
                }

                if (gridPen != null)
                {
                    gridPen.Dispose();
                }

                if (dpiFont != null)
                {
                    dpiFont.Dispose();
                }
            }
        }

        /// <summary>
        /// Splits rows into ten bands with DataTable.Select. Band 0 is closed at both ends, [0,10],
        /// and band i for i of 1 or more is (10i, 10i+10], so a rate of exactly 10 falls in band 0
        /// and 20 in band 1. Rows below 0, above 100 or without a value match no filter and are not
        /// counted. A null or empty table gives null.
        /// </summary>
        private int[] GetMaxLen(DataTable dtReportData)
        {
            int[] iRetLen = null;

            if (dtReportData == null)
            {
                return iRetLen;
            }

            if (dtReportData.Rows.Count == 0)
            {
                return iRetLen;
            }

            iRetLen = new int[10];

            for (int i = 0; i < 10; i++)
            {
                DataRow[] drs;
                if (i == 0)
                {
                    drs = dtReportData.Select("CopypeRate >= 0 AND CopypeRate <= 10");
                }
                else
                {
                    int iMin = i * 10;
                    int iMax = iMin + 10;

                    string strSql = string.Format("CopypeRate > {0} AND CopypeRate <= {1}", iMin, iMax);
                    drs = dtReportData.Select(strSql);
                }

                iRetLen[i] = drs.Length;
            }

            return iRetLen;
        }

        /// <summary>
        /// Returns the next multiple of 5 strictly above the largest count, with 5 as the floor for
        /// null, empty or small input. A largest count of 12 gives (12 / 5 + 1) * 5 = 15, and an
        /// exact multiple such as 10 also gives 15, so the tallest bar never touches the top edge.
        /// </summary>
        private int GetChartYMax(int[] iChartLen)
        {
            
            int iRet = 5;

            if (iChartLen == null)
            {
                return iRet;
            }

            if (iChartLen.Length == 0)
            {
                return iRet;
            }

            int iMaxLen = 0;

            int iLen = iChartLen.Length;
            for (int i = 0; i < iLen; i++)
            {
                if (iMaxLen < iChartLen[i])
                {
                   iMaxLen = iChartLen[i];
                }
            }

            if (iMaxLen < 5)
            {
                return iRet;
            }

            iRet = (iMaxLen / 5 + 1) *5;

            return iRet;
        }


        /// <summary>
        /// One label box per left-edge point, spanning from x = 0 to 2 pixels short of the plot and
        /// one font line tall. Each box is centered on its point's height and moved down 2 pixels.
        /// Returns null for null input or for two points or fewer.
        /// </summary>
        private RectangleF[] GetLeftTextRectanglesF(RectangleF rect, PointF[] points)
        {
            RectangleF[] ret  = null;

            if (points == null)
            {
                return ret;
            }

            if (points.Length <= 2)
            {
                return ret;
            }

            int iLen = points.Length;

            float fHeight = this.Font.GetHeight();

            ret = new RectangleF[iLen];
            for (int i = 0; i < iLen; i++)
            {
                ret[i] = new RectangleF(0, points[i].Y - fHeight / 2 + 2, rect.X - 2 , fHeight);
            }

            return ret;
        }

        /// <summary>
        /// Returns one more box than there are points, each the full plot height and as wide as the
        /// first grid spacing. Box 0 starts at the plot's left edge and box i at point i - 1. With
        /// ten points, boxes 0 to 9 cover the bands and box 10 lies past the right border. Returns
        /// null for null input or for two points or fewer.
        /// </summary>
        private RectangleF[] GetChartRectangleF(RectangleF rect, PointF[] points)
        {
            RectangleF[] ret = null;

            if (points == null)
            {
                return ret;
            }

            if (points.Length <= 2)
            {
                return ret;
            }

            int iLen = points.Length;

            float fMinX = points[1].X - points[0].X;

            ret = new RectangleF[iLen + 1 ];
            for (int i = 0; i <= iLen; i++)
            {
                if (i == 0)
                {
                    ret[i] = new RectangleF(rect.X, rect.Top, fMinX, rect.Height);
                }
                else
                {
                    ret[i] = new RectangleF(points[i-1].X, rect.Top, fMinX, rect.Height);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns one more label box than there are points, each 25 pixels tall, 3 pixels below
        /// the bottom edge and one grid spacing wide. Box 0 is centered on the plot's left edge and
        /// box i on point i - 1. The last box extends 10 pixels further right. Returns null for
        /// null input or for two points or fewer.
        /// </summary>
        private RectangleF[] GetBottomTextRectanglesF(RectangleF rect, PointF[] points)
        {
            RectangleF[] ret = null;

            if (points == null)
            {
                return ret;
            }

            if (points.Length <= 2)
            {
                return ret;
            }

            int iLen = points.Length;

            float fMinX = points[1].X - points[0].X;

            ret = new RectangleF[iLen + 1];
            for (int i = 0; i <= iLen; i++)
            {
                if (i == 0)
                {
                    ret[i] = new RectangleF(rect.X - fMinX / 2, points[0].Y + 3, fMinX, 25);
                }
                else if (i == iLen)
                {
                    ret[i] = new RectangleF(points[i - 1].X - fMinX / 2, points[i - 1].Y + 3, fMinX + 10, 25);
                }
                else
                {
                    ret[i] = new RectangleF(points[i - 1].X - fMinX / 2, points[i - 1].Y + 3, fMinX, 25);
                }
            }

            return ret;
        }
        

        /// <summary>
        /// Produces evenly spaced float points in one of two modes. With iW &gt; 0 and iH == 0, it
        /// places iW points on the bottom edge at X + Width / iW * (i + 1), ending at the right
        /// edge. With iW == 0 and iH &gt; 0, it places iH points on the left edge at Y + Height /
        /// iH * i, starting at the top. Any other pair returns null.
        /// </summary>
        private PointF[] GetPoints(RectangleF rect,int iW,int iH)
        {
            PointF[] ret = null;

            if (iW > 0 && iH == 0)
            {
                ret = new PointF[iW];

                for (int i = 0; i < iW; i++)
                {
                    ret[i] = new PointF( rect.X + rect.Width / iW * (i + 1), rect.Height + rect.Y);
                }
            }
            else if (iW == 0 && iH > 0)
            {
                ret = new PointF[iH];

                for (int i = 0; i < iH; i++)
                {
                    ret[i] = new PointF(rect.X, rect.Y + rect.Height / iH * i );
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a new pixel-unit font with the point size converted at 96 dpi, so 9 points become
        /// 9 * 96 / 72 = 12 pixels whatever the resolution of the target Graphics. A null argument
        /// falls back to the control's Font. Each call returns a new font, and DrawBarChart
        /// disposes the one it makes.
        /// </summary>
        Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // 调整为96 dpi的字体  
            float newSize = oldFont.SizeInPoints * 96 / 72;
            Font newFont = new Font(oldFont.FontFamily, newSize,
                oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
    }
}
