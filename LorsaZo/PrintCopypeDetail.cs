/*
 * Prints a copy-and-paste check report across pages of a PrintDocument: a header, on page one a
 * rate box, then a paged table of matching files, then the report body. The constructor splits the
 * body HTML into HTMLDrawData items, each a text run with a background colour taken from the
 * page's CSS, and works out the printable rectangle. PrintHtmlData is meant to be called once per
 * page, in order, on one instance, and returns true while more pages are needed. Between calls it
 * keeps the current page count, whether the table has been laid out, and where the body text
 * stopped (item, line and character).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections;

namespace LorsaZo
{
    /// <summary>
    /// 詳細印刷クラス
    /// </summary>
    public class PrintCopypeDetail
    {

        #region メンバ
        /// <summary>
        /// HTMLDrawData items in document order, built once in the constructor and walked by
        /// PrintHtmlData.
        /// </summary>
        private ArrayList m_HTMLArray;

        private PrintDocument m_PrintDocument;

        /// <summary>
        /// Page size in hundredths of an inch, already swapped for landscape, so width is always
        /// the horizontal extent as printed.
        /// </summary>
        private int m_iPageWidth;
        private int m_iPageHeight;

        /// <summary>
        /// The left and top margins have the hard margin subtracted in the constructor; the right
        /// and bottom margins do not.
        /// </summary>
        private int m_iLeftMargin;
        private int m_iTopMargin;
        private int m_iRightMargin;
        private int m_iBottomMargin;

        /// <summary>
        /// Source HTML with each "&lt;br /&gt;" replaced by "\n", so the layout code can break
        /// lines by splitting on '\n'.
        /// </summary>
        private string m_strHTML = "";

        //ページ印刷サイズ
        private Rectangle m_PageRectangle;

        private string m_strSubjectName = "";
        private string m_strTitle = "";
        private string m_strRate = "";

        /// <summary>
        /// The three arrays and m_fGridWidths are matched by index, so a column's data name, header
        /// text and width must sit at the same position in each.
        /// </summary>
        private string[] m_strColumnsName = new string[] { "SubjectName", "FileName", "CopypeRate" };
        private string[] m_strHeadersText = new string[] { "レポート名", "ファイル名", "コピペ率" };

        /// <summary>
        /// Rows need SubjectName, FileName and CopypeRate columns, which DrawGridInfo reads by
        /// name.
        /// </summary>
        private DataTable m_dtCopypeList;

        /// <summary>
        /// Set after the first page so that InitDrawGrid lays out the table pagination only once.
        /// </summary>
        private bool bInitFlag = false;
        /// <summary>
        /// Page counter kept by this class, raised once per PrintHtmlData call. It decides whether
        /// the rate box is drawn and which table slice goes on the page.
        /// </summary>
        private uint m_CurrentPageNum = 0;
        private Font m_GridHeaderFont;
        private List<float> m_fGridWidths;
        /// <summary>
        /// Table row height. It starts at 0 and is set in InitDrawGrid from the tallest header text
        /// plus 5.
        /// </summary>
        private float m_fRowHeight;
        private Color m_HeaderBKColor = SystemColors.Control;
        private Color m_HeaderForeColor = SystemColors.WindowText;
        private StringFormat m_GridStringFormat;
        /// <summary>
        /// Number of table rows on each page; entry n-1 is for page n. The count of entries is the
        /// number of pages the table spans.
        /// </summary>
        private List<int> m_iGridPageRowNum;
        /// <summary>
        /// Resume position of the body text: an index into m_HTMLArray, then into that item's '\n'
        /// segments, then into a character of the segment. A later page picks up exactly where the
        /// previous one stopped.
        /// </summary>
        private int m_iCurrentHTMLLine = 0;
        private int m_iCurrentHTMLLine2 = 0;
        private int m_iCurrentHTMLChar = 0;

        /// <summary>
        /// Height returned by PrintHeader. InitDrawGrid uses it to size table pages after the
        /// first, where no rate box is drawn.
        /// </summary>
        private float m_fHeaderHight = 0;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strHTML">印刷するHTML</param>
        /// <param name="MyPrintDocument">プリントドキュメントオブジェクト</param>
        /// <param name="strSubjectName">レポート名</param>
        /// <param name="strTitle">タイトル</param>
        /// <param name="strRate">コピペ率</param>
        /// <param name="dtCopypeList">コピペ一覧</param>
        public PrintCopypeDetail(string strHTML, PrintDocument MyPrintDocument, string strSubjectName, string strTitle, string strRate,DataTable dtCopypeList)
        {
            // Any exception here is only logged, so a failed constructor leaves the object half
            // set up; PrintHtmlData then returns false if m_HTMLArray is null.
            try
            {
                //印刷ドキュメント
                this.m_PrintDocument = MyPrintDocument;

                m_strSubjectName = strSubjectName;
                m_strTitle = strTitle;
                m_strRate = strRate;
                m_dtCopypeList = dtCopypeList;
                m_CurrentPageNum = 0;

                // Must run before GetHTMLArrayList, which reads m_strHTML.
                this.m_strHTML = strHTML.Replace("<br />", "\n");

                m_HTMLArray = GetHTMLArrayList();

                // PaperSize always reports portrait dimensions, so landscape swaps width and
                // height here.
                if (!m_PrintDocument.DefaultPageSettings.Landscape)
                {
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
                }
                else
                {
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                }

                // In a PrintPage handler the Graphics origin sits at the hard margin, so it is
                // subtracted to place drawing at the requested margin. Example: Letter portrait
                // (850 x 1100), margins 100 and hard margins 25 give left 75, top 75, width 850 -
                // 75 - 100 = 675 and height 1100 - 75 - 100 = 925.
                this.m_iLeftMargin = m_PrintDocument.DefaultPageSettings.Margins.Left - (int)m_PrintDocument.DefaultPageSettings.HardMarginX;
                this.m_iTopMargin = m_PrintDocument.DefaultPageSettings.Margins.Top - (int)m_PrintDocument.DefaultPageSettings.HardMarginY;
                this.m_iRightMargin = m_PrintDocument.DefaultPageSettings.Margins.Right;
                this.m_iBottomMargin = m_PrintDocument.DefaultPageSettings.Margins.Bottom;

                this.m_PageRectangle = new Rectangle(m_iLeftMargin, m_iTopMargin, m_iPageWidth - m_iLeftMargin - m_iRightMargin, m_iPageHeight - m_iTopMargin - m_iBottomMargin);

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }
        #endregion

        #region Scaling
        /// <summary>
        /// ズーム率適用関数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        Point ScalePoint(Graphics g, Point p)
        {
            // Converts hundredths of an inch to device pixels and rounds up. Example: 100 at 96
            // DPI becomes 96.
            return new Point(
                (int)Math.Ceiling(p.X / 100.0f * g.DpiX),
                (int)Math.Ceiling(p.Y / 100.0f * g.DpiY));
        }

        /// <summary>
        /// ズーム率適用関数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        Rectangle ScaleRectangle(Graphics g, Rectangle rect)
        {
            // Scales each edge from hundredths of an inch to pixels and rounds up, the same way
            // ScalePoint does.
            return new Rectangle(
                (int)Math.Ceiling(rect.Left / 100.0f * g.DpiX),
                (int)Math.Ceiling(rect.Top / 100.0f * g.DpiY),
                (int)Math.Ceiling(rect.Width / 100.0f * g.DpiX),
                (int)Math.Ceiling(rect.Height / 100.0f * g.DpiX)
                );
        }

        /// <summary>
        /// ズーム率適用関数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private Font ScaleFont(Graphics g, Font font)
        {
            // Rebuilds the font in pixel units: points / 72 * DpiY. Example: 9 pt at 96 DPI
            // becomes 12 px.
            return new Font(font.FontFamily,
                font.SizeInPoints / 72.0f * g.DpiY,
                font.Style, GraphicsUnit.Pixel,
                font.GdiCharSet, font.GdiVerticalFont);
        }
        #endregion

        #region Print HeaderArea
        /// <summary>
        /// ヘッダ描画
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="oDispFont">表示フォント</param>
        /// <param name="iPageNum">ページ番号</param>
        private int PrintHeader(Graphics g, Font oDispFont, uint iPageNum)
        {
            // Running total of the height used by the lines drawn so far. Each line is placed
            // directly below the previous one.
            int iHeight = 0;

            try
            {
                // A page number of 0 turns off the right-aligned "Page n" line.
                if (iPageNum > 0)
                {
                    string strText = "Page " + iPageNum.ToString();
                    StringFormat oTextFormat = new StringFormat();
                    oTextFormat.Trimming = StringTrimming.Word;
                    oTextFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit |
                                              StringFormatFlags.NoClip;
                    oTextFormat.Alignment = StringAlignment.Far;
                    oTextFormat.LineAlignment = StringAlignment.Center;
                    Font PageFont = new Font("MS UI Gothic",
                                                    8 /*size*/,
                                                    FontStyle.Regular,
                                                    GraphicsUnit.Point);
                    RectangleF oTextRect =
                       new RectangleF(m_iLeftMargin, m_PageRectangle.Y
                                                                        , m_iPageWidth - m_iRightMargin - m_iLeftMargin
                                                                        , g.MeasureString(strText, PageFont).Height + 5);
                    g.DrawString(strText,
                                  PageFont,
                                  new System.Drawing.SolidBrush(Color.Black), oTextRect, oTextFormat);
                    // Each line takes its measured height, truncated to an int, plus 5 of spacing.
                    iHeight += (int)g.MeasureString(strText, PageFont).Height + 5;
                }

                // The report name is centred and the title below it is left-aligned. An empty
                // string skips its line without leaving a gap.
                if (m_strSubjectName.Length > 0)
                {
                    StringFormat oTextFormat = new StringFormat();
                    oTextFormat.Trimming = StringTrimming.Word;
                    oTextFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit |
                                              StringFormatFlags.NoClip;
                    oTextFormat.Alignment = StringAlignment.Center;
                    oTextFormat.LineAlignment = StringAlignment.Center;
     
                    float fHeight = (int)g.MeasureString(m_strSubjectName, oDispFont).Height + 5;

                    RectangleF oTextRect =
                       new RectangleF(m_iLeftMargin, m_PageRectangle.Y + iHeight
                                                                        , m_iPageWidth - m_iRightMargin - m_iLeftMargin
                                                                        , fHeight);
                    g.DrawString(m_strSubjectName,
                                  oDispFont,
                                  new System.Drawing.SolidBrush(Color.Black), oTextRect, oTextFormat);
                    iHeight += (int)fHeight;
                }


                if (m_strTitle.Length > 0)
                {
                    StringFormat oTextFormat = new StringFormat();
                    oTextFormat.Trimming = StringTrimming.Word;
                    oTextFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit |
                                              StringFormatFlags.NoClip;
                    oTextFormat.Alignment = StringAlignment.Near;
                    oTextFormat.LineAlignment = StringAlignment.Center;
                    float fHeight = (int)g.MeasureString(m_strTitle, oDispFont).Height + 5;
                    RectangleF oTextRect =
                       new RectangleF(m_iLeftMargin, m_PageRectangle.Y + iHeight
                                                                        , m_iPageWidth - m_iRightMargin - m_iLeftMargin
                                                                        , fHeight);
                    g.DrawString(m_strTitle,
                                  oDispFont,
                                  new System.Drawing.SolidBrush(Color.Black)
                                  , oTextRect, oTextFormat);
                    iHeight += (int)fHeight;
                }
                
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // Adds 10 below the header. Example: line heights 14.x, 20.x and 20.x give 19 + 25 +
            // 25 + 10 = 79.
            return iHeight + 10;
        }
        #endregion

        /// <summary>
        /// Draws the rate box only on page one and returns the next y offset. On later pages it
        /// returns the start unchanged, so the box takes no space.
        /// </summary>
        private float PrintRate(Graphics g, uint iPageNum, float iStart_Y)
        {
            float iHeight = iStart_Y;
            // Fixed height of the rate box, in page units.
            int iTotalHeight = 30;

            try
            {
                if (iPageNum > 1)
                {
                    return iHeight;
                }

                Font RateFont = new Font("MS UI Gothic",
                                               16 /*size*/,
                                               FontStyle.Bold,
                                               GraphicsUnit.Point);

                // A transparent pen, so FillRoundedRectangle's outline is not visible and only the
                // gradient shows.
                Pen oPen = new Pen(Color.Transparent, 0);

                RectangleF oDispRect = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, iTotalHeight);
                // The gradient runs from light yellow at the top to orange at the bottom, over the
                // box's own rectangle.
                Brush oBackBrush = new LinearGradientBrush(oDispRect,
                                                           Color.FromArgb(255, 242, 100),
                                                           Color.FromArgb(254, 192, 6),
                                                           LinearGradientMode.Vertical);

                FillRoundedRectangle(g, oPen, oBackBrush, oDispRect, 5);

                oPen.Dispose();

                //割合を表示する。
                if (m_strRate != null && m_strRate.Length > 0)
                {
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;
                    string strRate = m_strRate;
                    strRate += "%";
                    g.DrawString(strRate, RateFont,
                                  new SolidBrush(Color.Black),
                                  oDispRect, strFormat);
                }

                //アイコンとラベルを表示する。
                Image img = global::LorsaZo.Properties.Resources.ico_total;
                // The icon sits 13 in from the box's left edge and is centred vertically in the
                // box.
                float fImageLeft = oDispRect.X + 13;
                float fTop;
                if (img != null)
                {
                    fTop = (oDispRect.Height - img.Height) / 2 + oDispRect.Y;
                    g.DrawImage(img, fImageLeft, fTop);
                }

                string strText = "コピペ割合";
                StringFormat cStringFormat = new StringFormat();
                cStringFormat.Alignment = StringAlignment.Near;
                cStringFormat.LineAlignment = StringAlignment.Center;

                // The label starts 3 to the right of the icon.
                float fLeft = fImageLeft + img.Width + 3;

                Font BigFont = new Font("MS UI Gothic",
                                                   10 /*size*/,
                                                   FontStyle.Bold,
                                                   GraphicsUnit.Point);

                g.DrawString(strText, BigFont,
                            new SolidBrush(Color.Black),
                            new RectangleF(fLeft, oDispRect.Y, oDispRect.Width - fLeft, oDispRect.Height), cStringFormat);
                                                                    
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // Returns the start plus the box height plus 25 of spacing. Example: a start of 79
            // gives 134.
            return iHeight + iTotalHeight + 25;
        }

        /// <summary>
        /// Fills and outlines a rectangle with rounded corners of radius r. The smoothing mode of g
        /// is saved and restored.
        /// </summary>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            try
            {
                SmoothingMode sm = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Cubic Bezier control-point offset for a quarter circle, 4(√2 - 1)/3 ≈ 0.5523
                // times the radius. Example: r = 5 gives d ≈ 2.76.
                float d = (float)(4.0 * (1.41421356 - 1.0) / 3.0 * r);
                GraphicsPath gp = new GraphicsPath();

                // Each AddBezier draws one corner, clockwise from the top-left. The path joins the
                // end of one corner to the start of the next with straight lines, which form the
                // four edges.
                gp.StartFigure();
                gp.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - d,
                    rect.X + r - d, rect.Y, rect.X + r, rect.Y);
                gp.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + d, rect.Y,
                    rect.X + rect.Width, rect.Y + r - d, rect.X + rect.Width, rect.Y + r);
                gp.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r,
                    rect.X + rect.Width, rect.Y + rect.Height - r + d,
                    rect.X + rect.Width - r + d, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
                gp.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - d, rect.Y + rect.Height,
                    rect.X, rect.Y + rect.Height - r + d, rect.X, rect.Y + rect.Height - r);


                // FillPath closes the open figure implicitly, so filling before CloseFigure still
                // gives a closed shape.
                g.FillPath(backBrush, gp);
                gp.CloseFigure();
                g.DrawPath(pen, gp);


                g.SmoothingMode = sm;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// Lays out the table once: sets the font, the column widths and the row height, and splits
        /// the rows into per-page counts. iEnd is the y offset where the table starts on page one.
        /// Does nothing when there is no table or it has no rows, so m_iGridPageRowNum stays null.
        /// </summary>
        private void InitDrawGrid(Graphics g, float iEnd)
        {
            if (m_dtCopypeList == null)
            {
                return;
            }
            if (m_dtCopypeList.Rows.Count == 0)
            {
                return;
            }

            try
            {
                //テキスト
                m_GridHeaderFont = new System.Drawing.Font
                    ("メイリオ", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));
                m_GridStringFormat = new StringFormat();
                m_GridStringFormat.Alignment = StringAlignment.Near;
                m_GridStringFormat.LineAlignment = StringAlignment.Center;

                //幅高さ
                float fLeft = m_PageRectangle.Width / 10.0f * 2;
                float fRight = m_PageRectangle.Width / 10.0f;
                float HeaderWidth = m_PageRectangle.Width - fLeft - fRight;

                m_fGridWidths = new List<float>();
                m_fGridWidths.Add(fLeft);
                m_fGridWidths.Add(HeaderWidth);
                m_fGridWidths.Add(fRight);

                SizeF cSize = new SizeF();

                // The row height becomes the tallest header text plus 5, because a header taller
                // than the current value replaces it.
                foreach (string strHeader in m_strHeadersText)
                {
                    cSize = g.MeasureString(strHeader, m_GridHeaderFont);
                    if (m_fRowHeight < cSize.Height)
                    {
                        m_fRowHeight = cSize.Height + 5;
                    }
                }

                m_iGridPageRowNum = new List<int>();
                
                float iPageHeight = m_PageRectangle.Height - iEnd;
                int iRowNum = m_dtCopypeList.Rows.Count;
                //上から
                int iRowNumFirstPage = (int)((iPageHeight - m_fRowHeight) / m_fRowHeight);
                //2ページ目以降
                int iRowNumOtherPage = (int)((m_PageRectangle.Height - m_fRowHeight - m_fHeaderHight) / m_fRowHeight);

                #region 次のページへ
                // Continuing the example with 100 rows: page one holds 30 and 70 are left. 70 / 32
                // + 1 = 3 more pages are added, holding 32, 32 and 70 % 32 = 6 rows.
                if (iRowNumFirstPage >= iRowNum)
                {
                    m_iGridPageRowNum.Add(iRowNum);
                }
                else
                {
                    m_iGridPageRowNum.Add(iRowNumFirstPage);

                    int iRowNumLeft = iRowNum - iRowNumFirstPage;
                    int iPageNum = iRowNumLeft / iRowNumOtherPage + 1;

                    for (int i = 0; i < iPageNum; i++)
                    {
                        if (i == (iPageNum - 1))
                        {
                            m_iGridPageRowNum.Add(iRowNumLeft % iRowNumOtherPage);
                        }
                        else
                        {
                            m_iGridPageRowNum.Add(iRowNumOtherPage);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// Draws the header row at offset iStart_Y and returns the offset just below it. Cell x
        /// positions are the running sum of m_fGridWidths.
        /// </summary>
        private float DrawGridHeader(Graphics g, float iStart_Y)
        {
            float iHeight = iStart_Y;

            // Same empty-table guard as InitDrawGrid, so m_fGridWidths is never read before it is
            // set.
            if (m_dtCopypeList == null)
            {
                return iHeight;
            }
            if (m_dtCopypeList.Rows.Count == 0)
            {
                return iHeight;
            }

            try
            {
                Font HeaderFont = new System.Drawing.Font
                    ("メイリオ", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));
                RectangleF oHeaderRect =
                    new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);

                Pen oPen = new Pen(SystemColors.ControlDark, 1);
                SolidBrush oSolidBrush = new SolidBrush(m_HeaderBKColor);
                g.FillRectangle(oSolidBrush, oHeaderRect);
                SolidBrush oForeSolidBrush = new SolidBrush(m_HeaderForeColor);

                float fLeft = 0;
                for (int i = 0; i < m_strHeadersText.Length; i++)
                {
                    float iWidth = m_fGridWidths[i];
                    RectangleF oDispRect = new RectangleF(oHeaderRect.X + fLeft, oHeaderRect.Y, iWidth, oHeaderRect.Height);
                    g.DrawString(m_strHeadersText[i], m_GridHeaderFont, oForeSolidBrush, oDispRect, m_GridStringFormat);
                    g.DrawRectangle(oPen, oHeaderRect.X + fLeft, oHeaderRect.Y, iWidth, oHeaderRect.Height);
                    fLeft += iWidth;
                }

                iHeight += oHeaderRect.Height;

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
          
            return iHeight;
        }

        /// <summary>
        /// Draws this page's slice of table rows, each cell with a border, and returns the offset
        /// below them plus 25 of spacing.
        /// </summary>
        private float DrawGridInfo(Graphics g, float iStart_Y, uint iPageNum)
        {
            float iHeight = iStart_Y;
            if (m_dtCopypeList == null)
            {
                return iHeight;
            }
            if (m_dtCopypeList.Rows.Count == 0)
            {
                return iHeight;
            }

            try
            {
                Font oGridBodyFont = new System.Drawing.Font
                    ("メイリオ", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));
                RectangleF oHeaderRect =
                    new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);

                Pen oPen = new Pen(SystemColors.ControlDark, 1);

                SolidBrush oForeSolidBrush = new SolidBrush(m_HeaderForeColor);

                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;


                //行数
                int iRowCount = m_iGridPageRowNum[(int)iPageNum - 1];

                //提出データの何行目かを変更するもの
                int iStartRow = 0;
                // The first row on this page is the total of all earlier pages' counts. Example:
                // counts [30, 32, 32, 6] on page 3 give start row 62 and rows 62 to 93.
                if (iPageNum > 1)
                {
                    for (int iPageCount = 0; iPageCount < iPageNum - 1; iPageCount++)
                    {
                        iStartRow += m_iGridPageRowNum[iPageCount];
                    }
                }

                for (int i = 0; i < iRowCount; i++)
                {
                    float fLeft = 0;

                    for (int j = 0; j < this.m_strColumnsName.Length; j++)
                    {
                        strFormat.Alignment = StringAlignment.Near;
                        float iWidth = m_fGridWidths[j];
                        string strName = m_strColumnsName[j];
                        string strText = m_dtCopypeList.Rows[i + iStartRow][strName].ToString();

                        // Cells start from the shared grid font. Text columns may get a smaller
                        // copy from GetMatchFont so that long names fit the cell width.
                        Font oDispFont = m_GridHeaderFont;

                        RectangleF oDispRect = new RectangleF(oHeaderRect.X + fLeft, oHeaderRect.Y + oHeaderRect.Height * i,
                            iWidth, oHeaderRect.Height);


                        if (strName == "CopypeRate")
                        {
                            float fRate = 0;
                            if (!float.TryParse(strText, out fRate))
                            {
                                fRate = 0;
                            }

                            // Rounds to one decimal, and shows whole numbers as
                            // "x.0". Example: "12.94" gives "12.9%" and "5" gives "5.0%".
                            // Unparsable text prints as "0.0%".
                            fRate = (float)(Math.Round(fRate * 10.0)) / 10;

                            strText = fRate.ToString();
                            if (fRate % 1 == 0)
                            {
                                strText += ".0"; 
                            }

                            strText += "%";

                            // Rates are right-aligned. The format is reset to Near at the top of
                            // each cell.
                            strFormat.Alignment = StringAlignment.Far;
                        }
                        else if (strName == "SubjectName")
                        {
                            // An empty report-name cell falls back to the report name passed to
                            // the constructor.
                            if (strText.Length == 0)
                            {
                                strText = m_strSubjectName;
                            }
                            oDispFont = GetMatchFont(g, strText, oDispFont, oDispRect, strFormat);
                        }
                        else
                        {
                            oDispFont = GetMatchFont(g, strText, oDispFont, oDispRect, strFormat);
                        }

                        g.DrawString(strText, oDispFont, oForeSolidBrush, oDispRect, strFormat);
                        g.DrawRectangle(oPen, oHeaderRect.X + fLeft, oHeaderRect.Y + oHeaderRect.Height * i, iWidth, oHeaderRect.Height);
                        fLeft += iWidth;
                    }
                }

                iHeight += iRowCount * m_fRowHeight + 25;

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }

        /// <summary>
        /// Returns a copy of the font, shrunk in 0.2 steps while the text is at least as wide as
        /// rect, so the caller's font is never changed. Null or empty text gets an unchanged copy.
        /// </summary>
        private Font GetMatchFont(Graphics g, string strText, Font font, RectangleF rect, StringFormat stringFormat)
        {
            Font oRetFont = (Font)font.Clone(); ;

            if (strText == null)
            {
                return oRetFont;
            }

            if (strText == "")
            {
                return oRetFont;
            }

            try
            {
                float fSize = oRetFont.Size;
                // Sizes of 4 or less are treated as 6, so the loop below still runs a few steps.
                if (fSize <= 4)
                {
                    fSize = 6;
                }

                // The number of steps is fixed at about (size - 4) / 0.2. Example: 9 pt allows 25
                // steps, so the font can shrink to about 4 pt but no further. Once the text fits,
                // the remaining steps change nothing.
                for (float fFontSize = 0; fFontSize < (fSize - 4); fFontSize += 0.2f)
                {
                    SizeF size = GetSizeOfString(g, strText, oRetFont, stringFormat);
                    if (rect.Width <= size.Width && oRetFont.Size > 3)
                    {
                        oRetFont = new Font(oRetFont.Name, oRetFont.Size - 0.2f, oRetFont.Style);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oRetFont;
        }

        //昔の関数をちょっと変更して使用するもの
        private SizeF GetSizeOfString(Graphics g, string value, Font font, StringFormat stringFormat)
        {
            SizeF size = new SizeF(0, 0);
            // This changes the rendering hint on g itself, and the change lasts after the call.
            // PrintHtmlData sets its own hint again at the start of each page.
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            try
            {
                // get size
                size.Width = g.MeasureString(value, font, 3000, stringFormat).Width;
                size.Height = font.Height;
            }
            catch
            {
                // ignore
            }
            return size;
        }

        /// <summary>
        /// 文字列の幅を取得する
        /// </summary>
        /// <param name="g"></param>
        /// <param name="strText"></param>
        /// <param name="oFont"></param>
        /// <returns></returns>
        private float GetSringWidth(Graphics g, string strText, Font oFont)
        {
            float fLen = 0f;
            if (!string.IsNullOrEmpty(strText))
            {
                StringFormat oFormat = new StringFormat();
                oFormat.Alignment = StringAlignment.Near;
                oFormat.LineAlignment = StringAlignment.Near;
                oFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                CharacterRange[] oRange = { new CharacterRange(0, strText.Length) };

                oFormat.SetMeasurableCharacterRanges(oRange);

                // The layout rectangle is the whole page, and NoWrap keeps the text on one line,
                // so the region covers the full string.
                Rectangle oRect = new Rectangle(0, 0, m_iPageWidth, m_iPageHeight);

                Region[] oRegionArray = g.MeasureCharacterRanges(strText, oFont, oRect, oFormat);

                if ((oRegionArray != null) && (oRegionArray.Length > 0))
                {
                    RectangleF oRefRect = oRegionArray[0].GetBounds(g);
                    fLen = oRefRect.Width;
                }
            }
            return fLen;
        }

        /// <summary>
        /// HTMLを描画する
        /// </summary>
        /// <returns></returns>
        public bool PrintHtmlData(Graphics g, Font oDispFont, uint iPageNum)
        {
            bool bRet = false;

            if (m_PrintDocument == null)
            {
                return bRet;
            }
            if (m_HTMLArray == null)
            {
                return bRet;
            }
            if (g == null)
            {
                return bRet;
            }
            if (oDispFont == null)
            {
                return bRet;
            }

            try
            {
                m_CurrentPageNum++;

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                float fStart = PrintHeader(g, oDispFont, iPageNum);

                // Saved before PrintRate adds the rate box, so it holds only the page header
                // height that later table pages reserve.
                m_fHeaderHight = fStart;

                fStart = PrintRate(g, m_CurrentPageNum, fStart);

                // The table is laid out on the first call, when fStart is the offset below the
                // header and rate box on page one.
                if (!bInitFlag)
                {
                    InitDrawGrid(g, fStart);
                    bInitFlag = true;
                }

                // The table is drawn while this page is within its page count. If table pages
                // remain after this one, the page ends without body text; the body text starts
                // below the table's last slice.
                if (m_iGridPageRowNum != null && m_iGridPageRowNum.Count > 0 && m_iGridPageRowNum.Count >= m_CurrentPageNum)
                {
                    fStart = DrawGridHeader(g, fStart);
                    fStart = DrawGridInfo(g, fStart, m_CurrentPageNum);
                    if (m_iGridPageRowNum.Count > m_CurrentPageNum)
                    {
                        return true;
                    }
                }   

                Font sampleFont = new System.Drawing.Font
                    ("MS UI Gothic", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(128));

                // Right edge of the printable area. A word or character reaching it moves to the
                // next line.
                int iRight_x = m_PageRectangle.Left + m_PageRectangle.Width ; //右マージン

                // Body text always starts at the left edge below whatever was drawn above. When
                // resuming on a new page, the line does not continue the previous page's x
                // position.
                PointF pointF = m_PageRectangle.Location;

                PointF pointHeader = new PointF(0, fStart);
                pointF.Y += pointHeader.Y;

                string strDelim = "\n";

                StringFormat oTextFormat = new StringFormat();
                oTextFormat.Alignment = StringAlignment.Near;
                oTextFormat.LineAlignment = StringAlignment.Near;
                oTextFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                // The height of one full-width character in the body font serves as the line
                // height for every body line.
                SizeF szF = g.MeasureString("あ", sampleFont, m_PageRectangle.Width, oTextFormat);
                // Items are laid out inline: x is not reset between items, so consecutive runs
                // continue on the same line. Only a '\n' segment break starts a new line.
                for (int j = m_iCurrentHTMLLine; j < m_HTMLArray.Count; j++)
                {
                    float fWidth = 0f;
                    m_iCurrentHTMLLine = j;
                    HTMLDrawData cData = (HTMLDrawData)m_HTMLArray[j];
                    string strText = cData.Text;

                    // Example: "a\n\nb" splits into "a", "" and "b", and prints "a", a blank line,
                    // then "b".
                    string[] sarray = strText.Split(strDelim.ToCharArray());

                    for (int i = m_iCurrentHTMLLine2; i < sarray.Length; i++)
                    {
                        m_iCurrentHTMLLine2 = i;
                        string strLine = sarray[i];


                        // An empty segment draws nothing but moves down one line, unless it is the
                        // last segment. A trailing "\n" therefore does not add an extra line. If
                        // this runs past the bottom, the page ends here without advancing the
                        // segment index.
                        if (String.IsNullOrEmpty(strLine))
                        {
                            if (sarray.Length > 1)
                            {
                                if (i < sarray.Length - 1)
                                {
                                    pointF = new PointF(m_PageRectangle.X, pointF.Y + szF.Height);
                                }
                            }
                            if (pointF.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                            {
                                return true;
                            }
                            continue;
                        }

                        Color oBKColor = cData.BKColor;
                        SolidBrush sbBKColor = new SolidBrush(oBKColor);


                        // Measured at twice the page width so the line does not wrap in
                        // measurement. Its padded width is used only to centre the background
                        // fill.
                        SizeF szF2 = g.MeasureString(strLine, sampleFont, m_PageRectangle.Width * 2, oTextFormat);
                        fWidth = GetSringWidth(g, strLine, sampleFont);

                        // The whole line is drawn at once if it fits. Otherwise, or when resuming
                        // part-way through a line from the previous page, it is laid out one
                        // character at a time.
                        if (fWidth + pointF.X >= iRight_x || m_iCurrentHTMLChar > 0)
                        {
                            for (int iChar = m_iCurrentHTMLChar; iChar < strLine.Length; iChar++)
                            {
                                m_iCurrentHTMLChar = iChar;
                                char cChar = strLine[iChar];
                                string strWord = cChar.ToString();

                                szF2 = g.MeasureString(strWord, sampleFont, m_PageRectangle.Width, oTextFormat);
                                // A lone space gets its padded MeasureString width, because
                                // character-range measurement drops trailing spaces without
                                // MeasureTrailingSpaces and would give it no width.
                                if (strWord == " " || strWord == "　")
                                {
                                    fWidth = szF2.Width;
                                }
                                else
                                {
                                    fWidth = GetSringWidth(g, strWord, sampleFont);
                                }

                                // The character would reach the right edge, so it is drawn at the
                                // start of the next line instead.
                                if (fWidth + pointF.X >= iRight_x)
                                {
                                    PointF nextPoint = new PointF(m_PageRectangle.X, pointF.Y + szF.Height);

                                    // If that next line is below the printable area, the page
                                    // ends. m_iCurrentHTMLChar still points at this character, so
                                    // the next page starts with it.
                                    if (nextPoint.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                                    {
                                        return true;
                                    }

                                    if (oBKColor != Color.White)
                                    {
                                        // MeasureString's padded width is wider than the glyph
                                        // width, so the fill is shifted by half the difference to
                                        // sit under the glyph. A white background is treated as no
                                        // highlight and is not filled.
                                        float TempX = (szF2.Width - fWidth) / 2;
                                        g.FillRectangle(sbBKColor, nextPoint.X + TempX, nextPoint.Y, fWidth, szF.Height);
                                    }

                                    g.DrawString(strWord, sampleFont, Brushes.Black, nextPoint, oTextFormat);

                                    pointF = nextPoint;
                                    pointF.X += fWidth;
                                }
                                else
                                {
                                    if (oBKColor != Color.White)
                                    {
                                        float TempX = (szF2.Width - fWidth) / 2;
                                        g.FillRectangle(sbBKColor, pointF.X + TempX, pointF.Y, fWidth, szF.Height);
                                    }

                                    g.DrawString(strWord, sampleFont, Brushes.Black, pointF, oTextFormat);

                                    pointF.X += fWidth;
                                }
                            }
                            // The line is finished, so the next line starts in whole-line mode
                            // unless it overflows.
                            m_iCurrentHTMLChar = 0;
                        }
                        else
                        {
                            if (oBKColor != Color.White)
                            {
                                float TempX = (szF2.Width - fWidth) / 2;
                                g.FillRectangle(sbBKColor, pointF.X + TempX, pointF.Y, fWidth, szF.Height);
                            }

                            g.DrawString(strLine, sampleFont, Brushes.Black, pointF, oTextFormat);

                            pointF.X += fWidth;
                        }

                        if (sbBKColor != null)
                        {
                            sbBKColor.Dispose();
                        }

                        // After every segment except the last, move down one line. The line break
                        // between segments comes from the split on '\n'.
                        if (sarray.Length > 1)
                        {
                            if (i < sarray.Length - 1)
                            {
                                pointF = new PointF(m_PageRectangle.X, pointF.Y + szF.Height);
                                if (pointF.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                                {
                                    // This segment is fully drawn but the next line is off the
                                    // page, so the index moves past it and the next page begins
                                    // with the following segment.
                                    m_iCurrentHTMLLine2++;
                                    return true;
                                }
                            }
                        }
                    }
                    // Move on to the next item, starting at its first segment.
                    m_iCurrentHTMLLine2 = 0;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // Reaching here means all body text has been printed (or an exception was logged), so
            // false tells the caller there are no more pages.
            return bRet;
        }

        /// <summary>
        /// 印刷文字列と、背景とを連携させる
        /// </summary>
        /// <returns></returns>
        public ArrayList GetHTMLArrayList()
        {
            Hashtable oBkColorTable = GetBKColors(m_strHTML);
            ArrayList oArrayList = new ArrayList();

            try
            {
                System.Text.RegularExpressions.MatchCollection mc;

                // The class value may be in single or double quotes or unquoted. The lazy text
                // group stops at the first "</a>", and Singleline lets a run cross line breaks.
                // The captured text keeps any nested markup as written; nothing is unescaped.
                mc = System.Text.RegularExpressions.Regex.Matches(m_strHTML,
                                    @"<a\s+[^>]*class\s*=\s*(?:(?<quot>[""'])(?<class>.*?)\k<quot>|(?<class>[^\s>]+))[^>]*>(?<text>.*?)</a>",
                                    System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                                    System.Text.RegularExpressions.RegexOptions.Singleline);
                if (mc.Count > 0)
                {
                    foreach (System.Text.RegularExpressions.Match m in mc)
                    {
                        // Only the classes Exact, Fuzzy, Both and None have colours. Any other
                        // class looks up null and the cast throws, which is logged and returns the
                        // runs collected up to that point.
                        oArrayList.Add(new HTMLDrawData((Color)oBkColorTable[m.Groups["class"].Value], m.Groups["text"].Value));
                    }
                }
                else
                {

                    mc = System.Text.RegularExpressions.Regex.Matches(m_strHTML,
                                       @"<div\b[^>]*>(?<text>.*?)</div>",
                                       System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                                       System.Text.RegularExpressions.RegexOptions.Singleline);

                    if (mc.Count > 0)
                    {
                        foreach (System.Text.RegularExpressions.Match m in mc)
                        {
                            oArrayList.Add(new HTMLDrawData((Color)oBkColorTable["None"], m.Groups["text"].Value));
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oArrayList;
        }

        /// <summary>
        /// CSSの背景色を取得する
        /// </summary>
        /// <param name="strHTML">元HTML</param>
        /// <returns>背景色群</returns>
        private Hashtable GetBKColors(string strHTML)
        {
            Hashtable oHTable = new Hashtable();

            try
            {
                oHTable.Add("Exact", GetBKColor(m_strHTML, ".Exact{background-color:"));
                oHTable.Add("Fuzzy", GetBKColor(m_strHTML, ".Fuzzy{background-color:"));
                oHTable.Add("Both", GetBKColor(m_strHTML, ".Both{background-color:"));
                oHTable.Add("None", Color.White);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oHTable;
        }

        /// <summary>
        /// 背景色の指定HTMLから背景色抽出
        /// </summary>
        /// <param name="strHTML">抽出元HTML</param>
        /// <param name="strCss">背景部分文字列（".Exact{background-color:"など）</param>
        /// <returns>背景色</returns>
        private Color GetBKColor(string strHTML, string strCss)
        {
            //着色なし
            Color oRetColor = Color.White;

            try
            {
                int index = strHTML.IndexOf(strCss, 0);

                string strColor = strHTML.Substring(index + strCss.Length, 7);

                oRetColor = ColorTranslator.FromHtml(strColor);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oRetColor;
        }
    }

    /// <summary>
    /// HTML用印刷データ
    /// </summary>
    public class HTMLDrawData
    {

        #region メンバ

        private Color m_BkColor = Color.White;
        private string m_strText = "";

        #endregion

        #region プロパティ

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BKColor
        {
            get
            {
                return m_BkColor;
            }
            set
            {
                m_BkColor = value;
            }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        public string Text
        {
            get
            {
                return m_strText;
            }
            set
            {
                m_strText = value;
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// HTML用印刷データクラス
        /// </summary>
        /// <param name="cBKColor">背景色</param>
        /// <param name="strText">テキスト</param>
        public HTMLDrawData(Color cBKColor, string strText)
        {
            this.m_BkColor = cBKColor;
            this.m_strText = strText;
        }

        #endregion
    }

}
