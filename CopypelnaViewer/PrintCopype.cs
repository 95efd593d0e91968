/*
 * Lays out a copy-paste report on printer pages: a header, a rate banner on the first page, a
 * three-column table built from a DataTable and split across pages, and then HTML text whose
 * marked spans keep their CSS background colors. The constructor turns the HTML into an ArrayList
 * of HTMLDrawData items, each a text with a background color, and works out the content rectangle.
 * PrintHtmlData is then called once per page and returns true while content remains. Table
 * pagination is worked out once, on the first call, and element, line and character cursors kept
 * in fields let the HTML text resume where the previous page stopped, so calls must come in page
 * order. Most methods hand exceptions to OutputLog.WriteLogData and carry on with a default
 * result.
 */
namespace LorsaZo
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Text;
    using System.Collections;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;

    /// <summary>
    /// コピペ詳細を印刷するためのクラス
    /// </summary>
    public class PrintCopypeDetail
    {
        /// <summary>
        /// HTMLのデータのテーブル
        /// </summary>
        private ArrayList m_HTMLArray;

        /// <summary>
        /// 印刷用PrintDocument
        /// </summary>
        private PrintDocument m_PrintDocument;

        /// <summary>
        /// HTML
        /// </summary>
        private string m_strHTML = "";

        /// <summary>
        /// 科目名
        /// </summary>
        private string m_strSubjectName = "";

        /// <summary>
        /// タイトル
        /// </summary>
        private string m_strTitle = "";

        /// <summary>
        /// REPORTS判定率
        /// </summary>
        private string m_strRate = "";

        /// <summary>
        /// Paper size in hundredths of an inch, as PrintDocument reports it. The constructor swaps
        /// width and height for landscape, so these always describe the page as printed.
        /// </summary>
        private int m_iPageWidth;
        private int m_iPageHeight;
        /// <summary>
        /// Left and top margins have the hard margins subtracted, so they are measured from the
        /// hard-margin corner of the page. Right and bottom keep the plain margin values.
        /// </summary>
        private int m_iLeftMargin;
        private int m_iTopMargin;
        private int m_iRightMargin;
        private int m_iBottomMargin;

        /// <summary>
        /// Content area used by every drawing routine. The y offsets that the routines pass to each
        /// other and return are measured below its Y.
        /// </summary>
        private Rectangle m_PageRectangle;
        
        /// <summary>
        /// コピペ情報のデータテーブル
        /// </summary>
        private DataTable m_dtCopypeList;

        /// <summary>
        /// 初期化のフラグ
        /// </summary>
        private bool bInitFlag;

        /// <summary>
        /// 1ページにグリッドの行数一覧
        /// </summary>
        private List<int> m_iGridPageRowNum;

        /// <summary>
        /// 現在のHTMLの要素番号
        /// </summary>
        private int m_iCurrentHTMLLine = 0;

        /// <summary>
        /// 現在のHTML要素内の行番号
        /// </summary>
        private int m_iCurrentHTMLLine2 = 0;

        /// <summary>
        /// 現在の行内の文字位置
        /// </summary>
        private int m_iCurrentHTMLChar = 0;

        /// <summary>
        /// 現在のページ数
        /// </summary>
        private uint m_CurrentPageNum;

        /// <summary>
        /// 列名
        /// </summary>
        private string[] m_strColumnsName = new string[] { "SubjectName", "FileName", "CopypeRate" };

        /// <summary>
        /// 列のテキスト
        /// </summary>
        private string[] m_strHeadersText = new string[] { "レポート名", "ファイル名", "コピペ率" };

        /// <summary>
        /// 各列の幅
        /// </summary>
        private List<float> m_fGridWidths;

        /// <summary>
        /// 各行の高さ
        /// </summary>
        private float m_fRowHeight;

        /// <summary>
        /// グリッドのセルのフォーント
        /// </summary>
        private Font m_GridHeaderFont;

        /// <summary>
        /// 文字列の描画オプション
        /// </summary>
        private StringFormat m_GridStringFormat;

        /// <summary>
        /// グリッドの行のBK色
        /// </summary>
        private Color m_HeaderBKColor = System.Drawing.SystemColors.Control;
 
        /// <summary>
        /// グリッドの行の文字色
        /// </summary>
        private Color m_HeaderForeColor = System.Drawing.SystemColors.WindowText;

        /// <summary>
        /// ヘッダーの高さ
        /// </summary>
        private float m_fHeaderHight;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintCopypeDetail(string strHTML, PrintDocument MyPrintDocument, string strSubjectName, string strTitle, string strRate, DataTable dtCopypeList)
        {
            // Everything sits in one try block. If strHTML is null, for example, Replace throws,
            // the exception is handed to the log, and every field assigned after that point keeps
            // its default, including an empty m_PageRectangle.
            try
            {
                //初期化
                m_PrintDocument = MyPrintDocument;
                m_strSubjectName = strSubjectName;
                m_strTitle = strTitle;
                m_strRate = strRate;

                m_dtCopypeList = dtCopypeList;

                // Counts the pages printed so far. PrintHtmlData increments it before drawing, so
                // the first page is 1.
                m_CurrentPageNum = 0;

                //HTMLの設定
                m_strHTML = strHTML.Replace("<br />", "\n");
                // GetHTMLArrayList reads m_strHTML, so it must run after the line above, which
                // stores the HTML with each "<br />" turned into '\n'. PrintHtmlData later splits
                // element text on that character to start new printed lines.
                m_HTMLArray = GetHTMLArrayList();

                //PrintDocumentの設定
                if (!m_PrintDocument.DefaultPageSettings.Landscape)
                {
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
                }
                else
                {
                    // A landscape page is printed sideways on the same paper, so its printed width
                    // is the paper's height.
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Height;
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Width;
                }

                // Margins and HardMarginX/Y are both in hundredths of an inch. For example, a left
                // margin of 100 with a hard margin of 25 gives 75.
                m_iLeftMargin = m_PrintDocument.DefaultPageSettings.Margins.Left - (int)m_PrintDocument.DefaultPageSettings.HardMarginX;
                m_iTopMargin = m_PrintDocument.DefaultPageSettings.Margins.Top - (int)m_PrintDocument.DefaultPageSettings.HardMarginY;
                m_iRightMargin = m_PrintDocument.DefaultPageSettings.Margins.Right;
                m_iBottomMargin = m_PrintDocument.DefaultPageSettings.Margins.Bottom;
                
                // With Letter paper (850 by 1100), 100 margins and hard margins of 25, the
                // rectangle is X 75, Y 75, width 850 - 75 - 100 = 675 and height 1100 - 75 - 100 =
                // 925.
                m_PageRectangle = new Rectangle(m_iLeftMargin, m_iTopMargin, m_iPageWidth - m_iLeftMargin - m_iRightMargin, m_iPageHeight - m_iTopMargin - m_iBottomMargin);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// ディスプレイとプリンターの解像度を考慮して、pointを調整する
        /// </summary>
        /// <returns></returns>
        private Point ScalePoint(Graphics g, Point p)
        {
            // Converts hundredths of an inch to device pixels at the Graphics resolution and
            // rounds up. For example, X 850 at 600 DPI becomes 5100.
            return new Point(
                (int)Math.Ceiling(p.X / 100f * g.DpiX),
               (int)Math.Ceiling(p.Y / 100f * g.DpiY)
                );
        }
        
        /// <summary>
        /// ディスプレイとプリンターの解像度を考慮して、Rectangleを調整する
        /// </summary>
        private Rectangle ScaleRectangle(Graphics g, Rectangle rect)
        {
            // Converts each component separately and rounds each one up. For example, Left 75 at
            // 300 DPI gives 225.
            return new Rectangle(
                (int)Math.Ceiling(rect.Left / 100f * g.DpiX),
                (int)Math.Ceiling(rect.Top / 100f * g.DpiY),
                (int)Math.Ceiling(rect.Width / 100f * g.DpiX),
                (int)Math.Ceiling(rect.Height / 100f * g.DpiX)
                );
        }

        /// <summary>
        /// ディスプレイとプリンターの解像度を考慮して、Fontを調整する
        /// </summary>
        private Font ScaleFont(Graphics g, Font font)
        {
            // Builds a pixel-sized copy of the font. Points are 1/72 inch, so a 9 point font at 96
            // DPI becomes 12 pixels; family, style and GDI character set carry over.
            return new Font(font.FontFamily, font.SizeInPoints / 72f * g.DpiY, font.Style, GraphicsUnit.Pixel, font.GdiCharSet, font.GdiVerticalFont);
        }

        /// <summary>
        /// ヘッダーを出力する
        /// </summary>
        /// <returns></returns>
        private int PrintHeader(Graphics g, Font oDispFont, uint iPageNum)
        {
            // Running height of the header lines drawn so far. Each block below adds its own
            // height, so the next block starts just under it.
            int iHeaderHeight = 0;
            try
            {
                // Page 0 suppresses the page number. Any other value prints "Page n" right-aligned
                // on the first header line, in 8 point MS UI Gothic.
                if (iPageNum > 0)
                {
                    //ページ番号を出力
                    string strPageNum = "Page " + iPageNum;
                    StringFormat oGraphicsStringFormat = new StringFormat();
                    oGraphicsStringFormat.Trimming = System.Drawing.StringTrimming.Word;
                    oGraphicsStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                    oGraphicsStringFormat.Alignment = StringAlignment.Far;
                    oGraphicsStringFormat.LineAlignment = StringAlignment.Center;

                    Font oStringFont = new Font("MS UI Gothic", 8, FontStyle.Regular, GraphicsUnit.Point);
                    System.Drawing.RectangleF rect = new RectangleF(
                            m_iLeftMargin,
                            m_PageRectangle.Y,
                            m_iPageWidth - m_iRightMargin - m_iLeftMargin,
                            g.MeasureString(strPageNum, oStringFont).Height + 5
                    );

                    g.DrawString(strPageNum, oStringFont, new SolidBrush(Color.Black), rect, oGraphicsStringFormat);

                    // The string is measured again with the same font, so the height added equals
                    // the height of the rectangle just drawn into.
                    iHeaderHeight += (int)(g.MeasureString(strPageNum, oStringFont).Height + 5);
                }

                //科目名を出力
                if (m_strSubjectName.Length > 0)
                {
                    StringFormat oGraphicsStringFormat = new StringFormat();
                    oGraphicsStringFormat.Trimming = System.Drawing.StringTrimming.Word;
                    oGraphicsStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                    oGraphicsStringFormat.Alignment = StringAlignment.Center;
                    oGraphicsStringFormat.LineAlignment = StringAlignment.Center;

                    // The measured height is truncated to a whole number before the 5 units of
                    // padding are added. The subject name is centred across the full content
                    // width.
                    float iHeaderLinesHeight = (int)g.MeasureString(m_strSubjectName, oDispFont).Height + 5;
                    System.Drawing.RectangleF rect = new RectangleF(
                            m_iLeftMargin,
                            m_PageRectangle.Y + iHeaderHeight,
                            m_iPageWidth - m_iRightMargin - m_iLeftMargin,
                            iHeaderLinesHeight
                    );

                    g.DrawString(m_strSubjectName, oDispFont, new SolidBrush(Color.Black), rect, oGraphicsStringFormat);

                    iHeaderHeight += (int)iHeaderLinesHeight;
                }

                //タイトルを出力
                if (m_strTitle.Length > 0)
                {
                    StringFormat oGraphicsStringFormat = new StringFormat();
                    oGraphicsStringFormat.Trimming = System.Drawing.StringTrimming.Word;
                    oGraphicsStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                    // Near alignment places the title at the left edge, below the page number and
                    // subject name.
                    oGraphicsStringFormat.Alignment = StringAlignment.Near;
                    oGraphicsStringFormat.LineAlignment = StringAlignment.Center;

                    float iHeaderLinesHeight = (int)g.MeasureString(m_strTitle, oDispFont).Height + 5;
                    System.Drawing.RectangleF rect = new RectangleF(
                             m_iLeftMargin,
                             m_PageRectangle.Y + iHeaderHeight,
                             m_iPageWidth - m_iRightMargin - m_iLeftMargin,
                             iHeaderLinesHeight
                    );

                    g.DrawString(m_strTitle, oDispFont, new SolidBrush(Color.Black), rect, oGraphicsStringFormat);

                    iHeaderHeight += (int)iHeaderLinesHeight;
                }

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // The extra 10 leaves a gap before the next content, so a page with no page number,
            // subject or title still returns 10. PrintHtmlData also keeps this offset as
            // m_fHeaderHight for table pagination.
            return iHeaderHeight + 10;
        }

        /// <summary>
        /// 判定結果比率を出力する
        /// </summary>
        /// <returns>出力した後の位置</returns>
        private float PrintRate(Graphics g, uint iPageNum, float iStart_Y)
        {
            // iStart_Y and the returned value are offsets below m_PageRectangle.Y, not absolute
            // coordinates.
            float f_Y = iStart_Y;

            int iRowHeight = 30;

            try
            {
                // The banner is drawn only when the page counter is 0 or 1. Later pages get the
                // start position back unchanged, so no space is reserved for it.
                if (iPageNum > 1)
                {
                    return f_Y;
                }

                //フォーント初期化
                Font font = new Font("MS UI Gothic", 16, FontStyle.Bold, GraphicsUnit.Point);

                //描画指オプション初期化
                Pen fRectanglePen = new Pen(Color.Transparent, 0);

                //矩形の設定
                RectangleF fRectangle = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, iRowHeight);

                //描画ブラシ初期化
                Brush backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(fRectangle,
                    Color.FromArgb(255, 242, 100), Color.FromArgb(254, 192, 6), System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                //矩形に塗りつぶしました。
                FillRoundedRectangle(g, fRectanglePen, backBrush, fRectangle, 5);

                // The pen is transparent, so the outline drawn around the path is invisible and
                // the banner shows only the vertical yellow-to-orange gradient.
                fRectanglePen.Dispose();

                //判定結果比を出力
                if (m_strRate != null && m_strRate.Length > 0)
                {
                    StringFormat oGraphicsStringFormat = new StringFormat();
                    oGraphicsStringFormat.Alignment = StringAlignment.Center;
                    oGraphicsStringFormat.LineAlignment = StringAlignment.Center;

                    // The rate is printed as given with a percent sign appended, so "35.2" becomes
                    // "35.2%", centred in the 30 unit tall banner. A null or empty rate leaves the
                    // banner without a number.
                    string strRate = m_strRate;
                    strRate += "%";
                    g.DrawString(strRate, font, new SolidBrush(Color.Black), fRectangle, oGraphicsStringFormat);
                }

                //画像を出力
                Image Ico_Judge = global::CopypelnaViewer.Properties.Resources.ico_total;

                //画像のx座標
                float f_Ico_X = fRectangle.X + 13;

                //画像のy座標
                float f_Ico_Y;

                //判定結果比の左側に画像を出力
                if (Ico_Judge != null)
                {
                    // Centres the icon vertically in the banner. A 30 unit banner and a 16 unit
                    // tall image give an offset of (30 - 16) / 2 = 7 from the banner top.
                    f_Ico_Y = (fRectangle.Height - Ico_Judge.Height) / 2 + fRectangle.Y;
                    g.DrawImage(Ico_Judge, f_Ico_X, f_Ico_Y);
                }

                // The label starts 3 units right of the icon, and the icon sits 13 units in from
                // the banner's left edge.
                string strText = "コピペ割合";
                StringFormat f_GraphicsStringFormat = new StringFormat();
                f_GraphicsStringFormat.Alignment = StringAlignment.Near;
                f_GraphicsStringFormat.LineAlignment = StringAlignment.Center;

                //テキストを出力するx座標
                float f_Text_X = f_Ico_X + Ico_Judge.Width + 3;

                Font S_Font = new Font("MS UI Gothic", 10, FontStyle.Bold, GraphicsUnit.Point);

                g.DrawString(strText, S_Font, new SolidBrush(Color.Black),
                    new RectangleF(f_Text_X, fRectangle.Y, fRectangle.Width - f_Text_X, fRectangle.Height), f_GraphicsStringFormat);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // Reserves the 30 unit banner plus a 25 unit gap, so a start offset of 60 returns 115.
            // The same sum is returned if drawing the banner throws.
            return f_Y + iRowHeight + 25;
        }

        /// <summary>
        /// 角が丸みを帯びた矩形を描きます。
        /// </summary>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            try
            {
                // Antialiasing is switched on only for this shape. The caller's smoothing mode is
                // saved here and put back after drawing.
                System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = g.SmoothingMode; //アンチエイリアスモード

               g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; //アンチエイリアスモード

                // 0.5522847 is the usual control-point factor for approximating a quarter circle
                // with one cubic Bezier. With r = 5 the control points sit about 2.76 units from
                // each corner's end points.
                float arc = 0.5522847466666668f * r;

                System.Drawing.Drawing2D.GraphicsPath pass = new System.Drawing.Drawing2D.GraphicsPath();
                pass.StartFigure();
                // The four corners are added clockwise, starting top-left. Consecutive Beziers in
                // one figure are joined by straight lines, and those lines form the straight
                // sides.
                pass.AddBezier(rect.X, (rect.Y + r), rect.X, (rect.Y + r - arc), (rect.X + r - arc), rect.Y, (rect.X + r), rect.Y);
                pass.AddBezier((rect.X + rect.Width - r), rect.Y, (rect.X + rect.Width - r + arc), rect.Y, (rect.X + rect.Width), (rect.Y + r - arc), (rect.X + rect.Width), (rect.Y + r));
                pass.AddBezier((rect.X + rect.Width), (rect.Y + rect.Height - r), (rect.X + rect.Width), (rect.Y + rect.Height - r + arc), (rect.X + rect.Width - r + arc), (rect.Y + rect.Height), (rect.X + rect.Width - r), (rect.Y + rect.Height));
                pass.AddBezier((rect.X + r), (rect.Y + rect.Height), (rect.X + r - arc), (rect.Y + rect.Height), rect.X, (rect.Y + rect.Height - r + arc), rect.X, (rect.Y + rect.Height - r));
                // FillPath closes the figure implicitly, so filling before CloseFigure still
                // paints the whole shape. CloseFigure then adds the last side for the outline
                // drawn with the pen.
                g.FillPath(backBrush, pass);
                pass.CloseFigure();
                g.DrawPath(pen, pass);

                g.SmoothingMode = oldSmoothingMode; //アンチエイリアスモード
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// グリッド関する変数の初期化
        /// </summary>
        private void InitDrawGrid(Graphics g, float iEnd)
        {
            // With no DataTable, or one without rows, m_iGridPageRowNum stays null, and
            // PrintHtmlData then draws no table.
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
                //設定
                m_GridHeaderFont = new Font("メイリオ", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                m_GridStringFormat = new StringFormat();
                m_GridStringFormat.Alignment = StringAlignment.Near;
                m_GridStringFormat.LineAlignment = StringAlignment.Center;

                // The columns take 20%, 70% and 10% of the content width, in the order of
                // m_strColumnsName and m_strHeadersText; the middle column takes what is left. A
                // width of 675 gives 135, 472.5 and 67.5.
                float iWidth1 = (float)(m_PageRectangle.Width / 10f * 2);
                float iWidth3 = (float)(m_PageRectangle.Width / 10f);
                float iWidth2 = m_PageRectangle.Width - iWidth1 - iWidth3;

                m_fGridWidths = new List<float>();
                m_fGridWidths.Add(iWidth1);
                m_fGridWidths.Add(iWidth2);
                m_fGridWidths.Add(iWidth3);

                SizeF sizeFloat = new SizeF();
                // m_fRowHeight starts at 0 on the first run. It becomes a measured header height
                // plus 5 whenever that height is larger than the current value, and every table
                // row, the header row included, uses this one height.
                foreach (string s in m_strHeadersText)
                {
                    sizeFloat = g.MeasureString(s, m_GridHeaderFont);
                    if (m_fRowHeight < sizeFloat.Height)
                    {
                        m_fRowHeight = sizeFloat.Height + 5;
                    }
                }

                // Each entry is the number of data rows printed on one page, starting with the
                // first page. DrawGridInfo sums the earlier entries to find the row where a page
                // starts.
                m_iGridPageRowNum = new List<int>();

                //残りの縦幅
                float fHight = m_PageRectangle.Height - iEnd;

                //全部の行数
                int iRowNum = m_dtCopypeList.Rows.Count;

                //１ページの行数
                int iPageRowNum1 = (int)((fHight - m_fRowHeight) / (float)m_fRowHeight);

                //１ページの行数
                int iPageRowNum2 = (int)((m_PageRectangle.Height - m_fRowHeight - m_fHeaderHight) / (float)m_fRowHeight);

                // The first page has the space below iEnd, less one row for the column header.
                // Later pages have the whole content height less the header row and
                // m_fHeaderHight. With height 925, iEnd 115 and row height 25, the first page gets
                // (810 - 25) / 25 = 31 rows; with a header offset of 60, each later page gets (925
                // - 25 - 60) / 25 = 33 rows.
                if (iPageRowNum1 >= iRowNum)
                {
                    m_iGridPageRowNum.Add(iRowNum);
                }
                else
                {
                    m_iGridPageRowNum.Add(iPageRowNum1);

                    // Continuing the example with 100 rows: 69 remain, (69 + 32) / 33 = 3 more
                    // pages are needed, and the last page gets 69 % 33 = 3 rows. The list is 31,
                    // 33, 33, 3. A remainder of zero leaves a full page at the end.
                    int iNextRowNum = iRowNum - iPageRowNum1;
                    int iPageCount = (iNextRowNum + iPageRowNum2 - 1) / iPageRowNum2;
                    for (int i = 0; i < iPageCount; i++)
                    {
                        if (i == iPageCount - 1 && iNextRowNum % iPageRowNum2 != 0)
                        {
                            m_iGridPageRowNum.Add(iNextRowNum % iPageRowNum2);
                        }
                        else
                        {
                            m_iGridPageRowNum.Add(iPageRowNum2);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// グリッドのヘッダーを出力
        /// </summary>
        private float DrawGridHeader(Graphics g, float iStart_Y)
        {
            // Returns iStart_Y plus one row height, or iStart_Y unchanged when there is no table.
            float f_Y = iStart_Y;

            if (m_dtCopypeList == null)
            {
                return f_Y;
            }

            if (m_dtCopypeList.Rows.Count == 0)
            {
                return f_Y;
            }

            try
            {
                //設定
                RectangleF fRectangle = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);

                System.Drawing.Pen borderPen = new Pen(SystemColors.ControlDark, 1);
                System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(m_HeaderBKColor);
                // The header row is filled across the full content width, then each column cell
                // gets its caption and a border. iX_Offset accumulates the column widths so the
                // cells sit side by side.
                g.FillRectangle(backBrush, fRectangle);

                System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(m_HeaderForeColor);

                //横のoffset
                float iX_Offset = 0;

                for (int iCol = 0; iCol < m_strHeadersText.Length; iCol++)
                {
                    // m_fGridWidths is filled only by InitDrawGrid. PrintHtmlData calls this
                    // method only once m_iGridPageRowNum has been set, which ensures that.
                    float iRowWidth = (float)m_fGridWidths[iCol];
                    System.Drawing.RectangleF myRectangle = new System.Drawing.RectangleF(fRectangle.X + iX_Offset, fRectangle.Y, iRowWidth, fRectangle.Height);
                    g.DrawString(m_strHeadersText[iCol], m_GridHeaderFont, foreBrush, myRectangle, m_GridStringFormat);
                    g.DrawRectangle(borderPen, (float)(fRectangle.X + iX_Offset), fRectangle.Y, iRowWidth, fRectangle.Height);

                    iX_Offset += iRowWidth;
                }

                f_Y += fRectangle.Height;
            }

            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return f_Y;
        }

        /// <summary>
        /// グリッドのテキストを出力
        /// </summary>
        private float DrawGridInfo(Graphics g, float iStart_Y, uint iPageNum)
        {
            // Works, like DrawGridHeader, with offsets below m_PageRectangle.Y. It returns the
            // offset below the last row drawn.
            float f_Y = iStart_Y;

            if (m_dtCopypeList == null)
            {
                return f_Y;
            }

            if (m_dtCopypeList.Rows.Count == 0)
            {
                return f_Y;
            }

            try
            {
                //設定
                RectangleF fRectangle = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);

                System.Drawing.Pen borderPen = new Pen(SystemColors.ControlDark, 1);

                System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(m_HeaderForeColor);

                StringFormat oGraphicsStringFormat = new StringFormat();
                oGraphicsStringFormat.Alignment = StringAlignment.Near;
                oGraphicsStringFormat.LineAlignment = StringAlignment.Center;

                //現在のページに出力する行
                int iRowCount = m_iGridPageRowNum[(int)iPageNum - 1];

                //出力する開始の行
                int iPageStartRow = 0;
                // iPageNum is 1-based: page 1 uses entry 0 and starts at row 0. With the list 31,
                // 33, 33, 3, page 3 starts at data row 31 + 33 = 64 and prints 33 rows.
                if (iPageNum > 1)
                {
                    for (int i = 0; i < iPageNum - 1; i++)
                    {
                        iPageStartRow += m_iGridPageRowNum[i];
                    }
                }

                // Every cell in a row shares the row's top, fRectangle.Y plus iRow row heights.
                // Font and alignment are reset for each cell, so one column's settings do not
                // carry into the next.
                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    //横のoffset
                    float iX_Offset = 0;

                    for (int iCol = 0; iCol < m_strColumnsName.Length; iCol++)
                    {
                        //デフォルトはNear
                        oGraphicsStringFormat.Alignment = StringAlignment.Near;

                        //行の幅
                        float iRowWidth = (float)m_fGridWidths[iCol];

                        //行の列名
                        string strColumnName = m_strColumnsName[iCol];

                        //データの値
                        string cellValue = m_dtCopypeList.Rows[iRow + iPageStartRow][strColumnName].ToString();

                        //デフォルトのフォント
                        Font tmpFont = m_GridHeaderFont;

                        //選択した行を出力するための矩形エリア
                        System.Drawing.RectangleF myRectangle = new System.Drawing.RectangleF(fRectangle.X + iX_Offset, fRectangle.Y + fRectangle.Height * iRow, iRowWidth, fRectangle.Height);

                        //コピペ率
                        if (strColumnName == "CopypeRate")
                        {
                            // float.TryParse without a format provider reads the value using the
                            // current culture's number format.
                            float iCopypeRate = 0;
                            if (!float.TryParse(cellValue, out iCopypeRate))
                            {
                                iCopypeRate = 0;
                            }
                            // Rounds to one decimal. For example, 12.37
                            // prints as "12.4%". Text that is not a number prints as "0.0%".
                            iCopypeRate = (float)Math.Round(iCopypeRate * 10d) / 10;
                            cellValue = iCopypeRate.ToString();
                            // ToString gives a whole number no decimal part, so ".0" is appended
                            // to keep one decimal place. A rate of 12 prints as "12.0%".
                            if (iCopypeRate % 1 == 0)
                            {
                                cellValue += ".0";
                            }
                            cellValue += "%";

                            // 数値は右側
                            oGraphicsStringFormat.Alignment = StringAlignment.Far;
                        }
                        //レポート名
                        else if (strColumnName == "SubjectName")
                        {
                            // An empty report name cell falls back to the subject name passed to
                            // the constructor.
                            if (cellValue.Length == 0)
                            {
                                cellValue = m_strSubjectName;
                            }
                            // The name and file name columns shrink their font to fit the cell
                            // width. The rate column keeps the grid font and is right-aligned
                            // instead.
                            tmpFont = GetMatchFont(g, cellValue, tmpFont, myRectangle, oGraphicsStringFormat);
                        }
                        else
                        {
                            tmpFont = GetMatchFont(g, cellValue, tmpFont, myRectangle, oGraphicsStringFormat);
                        }
                        g.DrawString(cellValue, tmpFont, foreBrush, myRectangle, oGraphicsStringFormat);
                        g.DrawRectangle(borderPen, (float)(fRectangle.X + iX_Offset), (float)(fRectangle.Y + fRectangle.Height * iRow), iRowWidth, fRectangle.Height);

                        iX_Offset += iRowWidth;
                    }
                }

                // Adds the height of the rows printed on this page plus 25 units of space before
                // any HTML text that follows on the same page.
                f_Y += (iRowCount * m_fRowHeight) + 25;
            }

            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return f_Y;
        }

        /// <summary>
        /// 指定したフォントのサイズを指定した矩形領域にあわせるように調整する
        /// </summary>
        /// <param name="g">出力するグラフィックキャンバス</param>
        /// <param name="strText">出力する文字列</param>
        /// <param name="font">元のフォント</param>
        /// <param name="rect">矩形領域</param>
        /// <param name="stringFormat">表示オプション</param>
        /// <returns>調整した後のフォント</returns>
        private Font GetMatchFont(Graphics g, string strText, Font font, RectangleF rect, StringFormat stringFormat)
        {
            // Works on a clone, so the caller's font is never changed. Null or empty text returns
            // the clone at its original size.
            Font tmpFont = (Font)font.Clone();
            if (strText == null)
            {
                return tmpFont;
            }
            if (strText == "")
            {
                return tmpFont;
            }
            try
            {
                //調整可能の最大フォントサイズ
                float fFontSize = tmpFont.Size;

                // A size of 4 or less is raised to 6 only to set the number of loop passes; the
                // font itself keeps its size.
                if (fFontSize <= 4)
                {
                    fFontSize = 6;
                }
                

                // The loop makes about (size - 4) / 0.2 passes. Each pass that still finds the
                // text at least as wide as the rectangle drops the size by 0.2, and shrinking
                // stops once the size is 3 or less. A 9 point font gets about 25 passes, so it can
                // shrink to about 4 points. The replacement font uses only name, size and style,
                // so it takes the Font constructor's default unit and character set.
                for (float i = 0; i < fFontSize - 4; i += 0.2f)
                {
                    // フォントサイズが指定したエリアを上回っているか
                    SizeF size = GetSizeOfString(g, strText, tmpFont, stringFormat);
                    if (rect.Width <= size.Width && tmpFont.Size > 3)
                    {
                        // フォントサイズが指定したエリアを上回っていたらフォントサイズを小さく
                        tmpFont = new Font(tmpFont.Name, tmpFont.Size - 0.2f, tmpFont.Style);
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return tmpFont;
        }

        /// <summary>
        /// 指定した文字列の幅、高さを返す
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="value">文字列</param>
        /// <param name="font">フォント</param>
        /// <param name="stringFormat">StringFormatオブジェクト</param>
        /// <returns>サイズ</returns>
        private SizeF GetSizeOfString(Graphics g, string value, Font font, StringFormat stringFormat)
        {
            SizeF tmpSize = new SizeF(0, 0);
            // Setting the hint here changes it on g for everything drawn afterwards with that
            // Graphics, including any HTML text printed after the table on the same page.
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            try
            {
                //幅が0に近づくと，値がおかしくなるため，
                //3000で計測して幅のみ返すことにしました。
                tmpSize.Width = g.MeasureString(value, font, 3000, stringFormat).Width;
                // The height is the font's line spacing rather than a measured text height.
                // GetMatchFont compares only the width.
                tmpSize.Height = (float)font.Height;
            }
            catch
            {
                //そのまま空のサイズを返す
            }
            // If measuring throws, the zero size is returned, and GetMatchFont reads that as text
            // that fits.
            return tmpSize;
        }

        /// <summary>
        /// テキストの長さのピクセル数を返す
        /// </summary>
        /// <param name="g">
        /// 印刷のグラフィックキャンバス
        /// </param>
        /// <param name="strText">
        /// 文字列
        /// </param>
        /// <param name="oFont">
        /// フォーント
        /// </param>
        /// <returns>
        /// ピクセル数
        /// </returns>
        private float GetSringWidth(Graphics g, string strText, Font oFont)
        {
            // MeasureString adds padding on both sides of the text, while MeasureCharacterRanges
            // returns the bounds of the characters themselves. The result is therefore the tight
            // glyph width, which PrintHtmlData uses to advance its cursor. Null or empty text
            // gives 0.
            float iTextWidth = 0;

            if (!string.IsNullOrEmpty(strText))
            {
                StringFormat oStringFormat = new StringFormat();
                oStringFormat.Alignment = StringAlignment.Near;
                oStringFormat.LineAlignment = StringAlignment.Near;
                oStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                // A single range covers the whole string. NoWrap keeps the string on one line
                // inside the page-sized layout rectangle, so the bounds give its full width.
                CharacterRange[] oCharacterRanges = { new CharacterRange(0, strText.Length) };

                oStringFormat.SetMeasurableCharacterRanges(oCharacterRanges);

                Rectangle oLayoutRectangle = new Rectangle(0, 0, m_iPageWidth, m_iPageHeight);

                Region[] oRegions = g.MeasureCharacterRanges(strText, oFont, oLayoutRectangle, oStringFormat);

                if (oRegions != null && oRegions.Length > 0)
                {
                    RectangleF oBoundsRectangleF = oRegions[0].GetBounds(g);
                    iTextWidth = oBoundsRectangleF.Width;
                }
            }

            return iTextWidth;
        }

        /// <summary>
        /// HTMLを印刷
        /// </summary>
        /// <param name="g">印刷のグラフィックキャンバス</param>
        /// <param name="oDispFont">印刷フォント</param>
        /// <param name="iPageNum">印刷するページ番号</param>
        public bool PrintHtmlData(Graphics g, Font oDispFont, uint iPageNum)
        {
            // The result is true when the page is full and another call is needed. It is false
            // when everything has been printed, an argument is missing, or an exception was handed
            // to the log.
            bool IsLongPage = false;

            if (m_PrintDocument == null)
            {
                return IsLongPage;
            }

            if (m_HTMLArray == null)
            {
                return IsLongPage;
            }

            if (g == null)
            {
                return IsLongPage;
            }

            if (oDispFont == null)
            {
                return IsLongPage;
            }

            try
            {
                // The internal counter, not iPageNum, drives the rate banner and the table pages.
                // iPageNum only supplies the page number text.
                m_CurrentPageNum++;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                //ヘッダーを出力
                float iStart_Y = (float)PrintHeader(g, oDispFont, iPageNum);

                // The header offset is saved for InitDrawGrid, which on the first call uses it to
                // size the later table pages.
                m_fHeaderHight = iStart_Y;

                //判定結果比を出力
                iStart_Y = (float)PrintRate(g, m_CurrentPageNum, iStart_Y);

                // Pagination is worked out once, starting from the position just below the first
                // page's rate banner.
                if (!bInitFlag)
                {
                    InitDrawGrid(g, iStart_Y);
                    bInitFlag = true;
                }

                // A table page is drawn while the counter does not exceed the number of table
                // pages. If more table pages follow, the page ends here with no HTML text; on the
                // last table page the HTML starts below the table.
                if (m_iGridPageRowNum != null && m_iGridPageRowNum.Count > 0 && m_iGridPageRowNum.Count >= m_CurrentPageNum)
                {
                    iStart_Y = (float)DrawGridHeader(g, iStart_Y);
                    iStart_Y = (float)DrawGridInfo(g, iStart_Y, m_CurrentPageNum);

                    if (m_iGridPageRowNum.Count > m_CurrentPageNum)
                    {
                        return true;
                    }  
                }

                // Text is drawn in a fixed 10 point font. iRightMargin is the right edge of the
                // content area in page coordinates, not a margin width.
                Font HTMLFont = new Font("MS UI Gothic", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                int iRightMargin = m_PageRectangle.Left + m_PageRectangle.Width;
                
                // The cursor a starts at the content area's left edge, iStart_Y below its top.
                // That is below the header alone on plain pages, and below the banner or table on
                // pages that have them.
                PointF a = m_PageRectangle.Location;
                PointF b = new PointF(0, iStart_Y);
                a.Y += b.Y;

                string strSplit = "\n";
                var drawingTextFormat = new StringFormat();
                drawingTextFormat.Alignment = StringAlignment.Near;
                drawingTextFormat.LineAlignment = StringAlignment.Near;
                drawingTextFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                // Height of one line, taken from a single full-width character. Every line advance
                // below adds this amount.
                SizeF sizeFloat = g.MeasureString("あ", HTMLFont, m_PageRectangle.Width, drawingTextFormat);

                //印刷開始のHTML要素番号
                int iStartLine = m_iCurrentHTMLLine;
                // Printing resumes at the element, segment and character where the previous page
                // stopped. Elements are laid out one after another on the same line, so a new
                // printed line starts only at a '\n' inside an element's text or where a line
                // wraps.
                for (int i = iStartLine; i < m_HTMLArray.Count; i++)
                {
                    m_iCurrentHTMLLine = i;

                    //描画データ                   
                    HTMLDrawData drawData = (HTMLDrawData)m_HTMLArray[i];
                    string strText = drawData.Text;
                    // Text without '\n' gives one segment, and "ab\n\ncd" gives "ab", "" and "cd".
                    string[] strTextLines = strText.Split(strSplit.ToCharArray());
                    int iStartLine2 = m_iCurrentHTMLLine2;
                    for (int k = iStartLine2; k < strTextLines.Length; k++)
                    {
                        m_iCurrentHTMLLine2 = k;

                        string SplitLine = strTextLines[k];
                        // An empty segment draws nothing but still ends a line unless it is the
                        // last segment, so consecutive '\n' characters produce blank lines.
                        if (string.IsNullOrEmpty(SplitLine))
                        {
                            if (strTextLines.Length > 1)
                            {
                                if (k < (strTextLines.Length - 1))
                                {
                                    a = new PointF(m_PageRectangle.X, a.Y + sizeFloat.Height);
                                }
                            }
                            // If the blank line pushed the cursor past the bottom of the content
                            // area, the page ends and m_iCurrentHTMLLine2 still points at this
                            // segment.
                            if (a.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                            {
                                return true;
                            }
                            continue;
                        }

                        //描画の背景色
                        Color cArkColor = drawData.BKColor;
                        System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(cArkColor);

                        // Padded width of the whole segment, measured with room for twice the
                        // content width. It is used only to centre the background under the
                        // glyphs.
                        SizeF textSize = g.MeasureString(SplitLine, HTMLFont, m_PageRectangle.Width * 2, drawingTextFormat);

                        float iTextWidth = GetSringWidth(g, SplitLine, HTMLFont);
                        // A segment that would cross the right edge, or one left half-printed on
                        // the previous page, is drawn one character at a time so it can wrap
                        // anywhere. Any other segment is drawn in one call.
                        if ((iTextWidth + a.X) >= iRightMargin || m_iCurrentHTMLChar > 0)
                        {
                            int iStartChar = m_iCurrentHTMLChar;

                            for (int j = iStartChar; j < SplitLine.Length; j++)
                            {
                                // The character index is stored before drawing, so when the page
                                // fills the next page resumes with this same character.
                                m_iCurrentHTMLChar = j;

                                char c = SplitLine[j];
                                string h = c.ToString();

                                textSize = g.MeasureString(h, HTMLFont, m_PageRectangle.Width, drawingTextFormat);

                                //幅を取得
                                if (h == " " || h == "　")
                                {
                                    iTextWidth = textSize.Width;
                                }
                                else
                                {
                                    iTextWidth = GetSringWidth(g, h, HTMLFont);
                                }

                                // A character that would cross the right edge first moves to the
                                // start of the next line. If that line lies past the bottom, the
                                // method returns true before drawing the character.
                                if ((iTextWidth + a.X) >= iRightMargin)
                                {
                                    a = new PointF(m_PageRectangle.X, a.Y + sizeFloat.Height);
                                    if (a.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                                    {
                                        return true;
                                    }

                                    // 白以外だったら背景を描写する
                                    if (cArkColor != System.Drawing.Color.White)
                                    {
                                        // offsetwidth is half of the padding MeasureString adds,
                                        // which lines the rectangle up with where DrawString puts
                                        // the glyphs. A padded width of 14 and a glyph width of 10
                                        // shift it by 2.
                                        float offsetwidth = (textSize.Width - iTextWidth) / 2;
                                        g.FillRectangle(backBrush, a.X + offsetwidth, a.Y, iTextWidth, sizeFloat.Height);
                                    }

                                    g.DrawString(h, HTMLFont, System.Drawing.Brushes.Black, a, drawingTextFormat);
                                    a = new PointF(a.X + iTextWidth, a.Y);
                                }
                                else
                                {
                                    // 白以外だったら背景を描写する
                                    if (cArkColor != System.Drawing.Color.White)
                                    {
                                        float offsetwidth = (textSize.Width - iTextWidth) / 2;
                                        g.FillRectangle(backBrush, a.X + offsetwidth, a.Y, iTextWidth, sizeFloat.Height);
                                    }

                                    g.DrawString(h, HTMLFont, System.Drawing.Brushes.Black, a, drawingTextFormat);
                                    a = new PointF(a.X + iTextWidth, a.Y);
                                }
                            }
                            // Reset once the segment is finished, so the next segment starts from
                            // its first character.
                            m_iCurrentHTMLChar = 0;
                        }
                        else
                        {
                            //  白以外だったら背景を描写する
                            if (cArkColor != System.Drawing.Color.White)
                            {
                                float offsetwidth = (textSize.Width - iTextWidth) / 2;
                                g.FillRectangle(backBrush, a.X + offsetwidth, a.Y, iTextWidth, sizeFloat.Height);
                            }

                            // All text is drawn in black whatever the span's background. White
                            // backgrounds are never painted.
                            g.DrawString(SplitLine, HTMLFont, System.Drawing.Brushes.Black, a, drawingTextFormat);
                            a = new PointF(a.X + iTextWidth, a.Y);
                        }

                        if (backBrush != null)
                        {
                            backBrush.Dispose();
                        }

                        // After each segment except the last, the cursor moves to the start of a
                        // new line.
                        if (strTextLines.Length > 1)
                        {
                            if (k < (strTextLines.Length - 1))
                            {
                                a = new PointF(m_PageRectangle.X, a.Y + sizeFloat.Height);
                                if (a.Y >= (m_PageRectangle.Height + m_PageRectangle.Top))
                                {
                                    // The segment is complete, so the counter moves past it before
                                    // returning, and the next page begins with the following
                                    // segment of the same element.
                                    m_iCurrentHTMLLine2++;
                                    return true;
                                }
                            }
                        }
                    }
                    // The next element starts again at segment 0. Once every element has been
                    // printed the loop ends and false is returned.
                    m_iCurrentHTMLLine2 = 0;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return IsLongPage;
        }

        /// <summary>
        /// HTML文から色情報と文章のテーブルを返す
        /// </summary>
        public ArrayList GetHTMLArrayList()
        {
            //背景色
            Hashtable oBKColors = GetBKColors(m_strHTML);

            //データテーブル
            ArrayList oHTMLDataArrayList = new ArrayList();

            try
            {
                //"<a" から"</a>"までのテキストの色
                string classPattern = @"<a\s+[^>]*class\s*=\s*(?:(?<quot>[""'])(?<class>.*?)\k<quot>|(?<class>[^\s>]+))[^>]*>(?<text>.*?)</a>";

                // Each match is an anchor with a class value in double quotes, in single quotes
                // (the same quote must close it) or unquoted, and text up to the first "</a>".
                // Singleline lets the text span the '\n' characters made from "<br />". Tags or
                // entities inside the captured text are kept as they are.
                MatchCollection classMatches = Regex.Matches(m_strHTML, classPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (classMatches.Count > 0)
                {
                    //パターンマッチしたすべてのデータテーブルに入れる
                    foreach (Match match in classMatches)
                    {
                        // The class name is looked up case-sensitively among the keys Exact,
                        // Fuzzy, Both and None. Any other class finds no entry and the cast
                        // throws; the list built so far is then returned after the exception is
                        // handed to the log.
                        oHTMLDataArrayList.Add(new HTMLDrawData((Color)oBKColors[match.Groups["class"].Value], match.Groups["text"].Value));
                    }
                    // When any anchor matches, only anchor texts are kept; text between the
                    // anchors is not added.
                    return oHTMLDataArrayList;
                }

                //"<div" から"</div>"までのテキスト
                string divPattern = @"<div\b[^>]*>(?<text>.*?)</div>";

                // Used only when no anchor with a class is found, and each div's text gets the
                // white "None" background. If neither pattern matches, the list is empty and no
                // body text is printed.
                MatchCollection divMatches = Regex.Matches(m_strHTML, divPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (divMatches.Count > 0)
                {
                    //パターンマッチしたすべて、背景色の白でデータテーブルに入れる
                    foreach (Match match in divMatches)
                    {
                        oHTMLDataArrayList.Add(new HTMLDrawData((Color)oBKColors["None"], match.Groups["text"].Value));
                    }
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oHTMLDataArrayList;
        }

        /// <summary>
        /// HTML文から背景色を取得する
        /// </summary>
        private Hashtable GetBKColors(string strHTML)
        {
            // Colors are read from m_strHTML. A lookup that throws leaves that key white, and
            // "None" is always white.
            Hashtable oBKColors = new Hashtable();
            try
            {
                oBKColors.Add("Exact", GetBKColor(m_strHTML, ".Exact{background-color:"));
                oBKColors.Add("Fuzzy", GetBKColor(m_strHTML, ".Fuzzy{background-color:"));
                oBKColors.Add("Both", GetBKColor(m_strHTML, ".Both{background-color:"));
                oBKColors.Add("None", System.Drawing.Color.White);
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oBKColors;
        }

        /// <summary>
        /// HTML文から色情報を取得
        /// </summary>
        private Color GetBKColor(string strHTML, string strCss)
        {
            Color cBKColor = Color.White;
            try
            {
                // Expects the rule written exactly as given, with no spaces, such as
                // ".Exact{background-color:#ffcc00". The seven characters after the colon, a '#'
                // and six hex digits, are converted.
                int iCheckClass = strHTML.IndexOf(strCss, 0);
                string strBKColor = strHTML.Substring((iCheckClass + strCss.Length), 7);

                // HTML形式の色コードをSystem.Drawing.Colorに変換
                cBKColor = ColorTranslator.FromHtml(strBKColor);
            }

            catch (Exception ex)
            {
                // On any exception, such as the text ending before seven characters can be read,
                // white is returned.
                OutputLog.WriteLogData(ex);
            }

            return cBKColor;
        }
    }

    /// <summary>
    /// HTML情報の描写エンティティ
    /// </summary>
    public class HTMLDrawData
    {
        /// <summary>
        /// 描画の背景色
        /// </summary>
        private Color m_BkColor = Color.White;

        /// <summary>
        /// 内容
        /// </summary>
        private string m_strText = "";

        /// <summary>
        /// コンストラクター
        /// </summary>
        public HTMLDrawData(Color cBKColor, string strText)
        {
            // One element of the parsed HTML: its text, which may contain '\n' line breaks, and
            // the background color drawn behind it when that color is not white.
            m_BkColor = cBKColor;
            m_strText = strText;
        }

        /// <summary>
        /// 描画の背景色プロパティ
        /// </summary>
        public Color BKColor
        {
            set { m_BkColor = value; }
            get { return m_BkColor; }
        }

        /// <summary>
        /// 内容プロパティ
        /// </summary>
        public string Text
        {
            set { m_strText = value; }
            get { return m_strText; }
        }
    }
}
