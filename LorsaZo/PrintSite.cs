/*
 * Lays out and prints, page by page, a report of a subject's search settings followed by a
 * two-column table of URLs and titles read from the database. The caller calls PrintSiteData once
 * per page with a 1-based page number. Each call prints a header band. The first call measures a
 * row height and splits the settings list into per-page row counts. The page where that list ends
 * does the same for the table, and both sets of counts are kept in lists. Each page skips the rows
 * already printed on earlier pages by summing those counts. PrintSiteData returns true while more
 * pages remain, and exceptions are caught inside each method and mostly written to the log rather
 * than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Linq;


namespace LorsaZo
{
    /// <summary>
    /// Holds layout state across calls for one print run: the two layout flags are set once and
    /// never cleared in this class, so printing again needs a new instance.
    /// </summary>
    class PrintSite
    {
        private string m_strDBFilePath = "";
        /// <summary>
        /// Supplies paper size, orientation and margins; PrintSiteData returns false without
        /// drawing when it is null.
        /// </summary>
        private PrintDocument m_PrintDocument;
        /// <summary>
        /// Page size and margins are in the hundredths of an inch used by PaperSize and Margins;
        /// the constructor has already swapped width and height for landscape.
        /// </summary>
        private int m_iPageWidth;
        private int m_iPageHeight;
        private int m_iLeftMargin;
        private int m_iTopMargin;
        private int m_iRightMargin;
        private int m_iBottomMargin;
        /// <summary>
        /// Printable area; every Y value passed between the draw methods is an offset from its top,
        /// not an absolute coordinate.
        /// </summary>
        private Rectangle m_PageRectangle;

        private string m_strSubjectName = "";
        /// <summary>
        /// Source of the language, file type, keyword, domain and site rows of the settings list.
        /// </summary>
        private SubjectSetting m_SubjectSetting;

        /// <summary>
        /// Set after the first layout, so the row counts computed on page 1 are reused for every
        /// later page.
        /// </summary>
        private bool bInitFlag = false;
        /// <summary>
        /// Set on the page where the settings list ends, after the table's per-page counts are
        /// computed.
        /// </summary>
        private bool bInitGridFlag = false;

        Font m_GridHeaderFont;
        Color m_HeaderBKColor = SystemColors.Control;
        Color m_HeaderForeColor = SystemColors.WindowText;
        /// <summary>
        /// Shared height of every grid row, set once from the grid font in InitSiteInfo; it is zero
        /// until then.
        /// </summary>
        float m_fRowHeight;
        StringFormat m_GridStringFormat;
        Pen m_GridLinePen;
        SolidBrush m_HeaderBackBrush;
        SolidBrush m_HeaderForeBrush;

        /// <summary>
        /// Rows of the settings list printed on each page, in page order; for example [10, 10, 5]
        /// means 25 rows over three pages.
        /// </summary>
        List<int> m_iSiteInfoRowNum;

        /// <summary>
        /// Result rows of the URL query, loaded once by InitGridSite and indexed by DrawGridSite.
        /// </summary>
        DataTable m_dtReportDataUrls;
        /// <summary>
        /// Data rows of the URL table on each table page; the first entry shares its page with the
        /// end of the settings list.
        /// </summary>
        List<int> m_iGridSiteRowNum;

        /// <summary>
        /// Height of the header band of the page being printed, relative to the top of the
        /// printable area; InitGridSite uses it to size later table pages.
        /// </summary>
        float m_fHeaderHight;

        /*---------------------------------------------------------------------
        　機能 ：コンストラクタ
        　引数 ：strDBFilePath        DBファイルパス
        　　　　　MyPrintDocument       プリンタドキュメント
        　　　　　strSubjectName        調査名
        　　　　　subjectSetting        調査設定
        　戻値 ：無
        -----------------------------------------------------------------------*/
        public PrintSite(string strDBFilePath,
                         PrintDocument MyPrintDocument,
                         string strSubjectName,
                         SubjectSetting subjectSetting)
        {
            try
            {
                m_strDBFilePath = strDBFilePath;
                m_PrintDocument = MyPrintDocument;
                m_strSubjectName = strSubjectName;
                m_SubjectSetting = subjectSetting;

                // PaperSize is given in portrait orientation, so landscape swaps width and height
                // to get the printed page's size.
                if (m_PrintDocument.DefaultPageSettings.Landscape == false)
                {
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Width;       // 印刷ページ幅
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Height;      // 印刷ページ 高さ
                }
                else
                {
                    m_iPageWidth = m_PrintDocument.DefaultPageSettings.PaperSize.Height;       // 印刷ページ幅
                    m_iPageHeight = m_PrintDocument.DefaultPageSettings.PaperSize.Width;      // 印刷ページ 高さ
                }

                // Left and top subtract the hard margins because the printer Graphics origin sits
                // at the corner of the printable area rather than at the paper's edge; right and
                // bottom margins are used as given.
                m_iLeftMargin = m_PrintDocument.DefaultPageSettings.Margins.Left - (int)m_PrintDocument.DefaultPageSettings.HardMarginX;  // 印刷ページ 左マージン
                m_iTopMargin = m_PrintDocument.DefaultPageSettings.Margins.Top - (int)m_PrintDocument.DefaultPageSettings.HardMarginY;  // 印刷ページ 上マージン
                m_iRightMargin = m_PrintDocument.DefaultPageSettings.Margins.Right;     // 印刷ページ 右マージン
                m_iBottomMargin = m_PrintDocument.DefaultPageSettings.Margins.Bottom;    // 印刷ページ 下マージン

                // Example: an 827 by 1169 portrait page with margins of 100 and hard margins of 20
                // gives a rectangle at (80, 80) sized 647 by 989.
                m_PageRectangle = new Rectangle(
                    m_iLeftMargin,
                    m_iTopMargin,
                    m_iPageWidth - m_iLeftMargin - m_iRightMargin,
                    m_iPageHeight - m_iTopMargin - m_iBottomMargin);

            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }
        }

        /*---------------------------------------------------------------------
        　機能 ：見出し印刷
        　引数 ：g              描画対象
        　　　　　oDispFont     表示フォント
        　　　　　iPageNum      ページ番号
        　戻値 ：見出しの高さ
        -----------------------------------------------------------------------*/
        private int PrintHeader(Graphics g, Font oDispFont, uint iPageNum )
        {
            // Accumulates the height used by the page number band and the subject name, relative
            // to the top of the printable area.
            int iHeight = 0;

            try
            {
                // ページ番号
                if (iPageNum > 0)
                {
                    // The page number goes right-aligned in a band as tall as the text plus 5, so
                    // a text height of 12 makes a 17-unit band.
                    String sPageInfo = "Page " + iPageNum;       // ページ番号
                    StringFormat oSF = new StringFormat();
                    oSF.Trimming = StringTrimming.Word;
                    oSF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                    oSF.Alignment = StringAlignment.Far;
                    oSF.LineAlignment = StringAlignment.Center;

                    // The page number uses its own small font rather than oDispFont.
                    Font uiFont = new Font("MS UI Gothic", 8, FontStyle.Regular, GraphicsUnit.Point);
                    RectangleF oRect = new RectangleF(m_iLeftMargin, m_PageRectangle.Y,
                        m_iPageWidth - m_iRightMargin - m_iLeftMargin, g.MeasureString(sPageInfo, uiFont).Height + 5);
                    g.DrawString(sPageInfo, uiFont, new SolidBrush(Color.Black), oRect, oSF);

                    // The text is measured again here for the returned height, which adds the same
                    // 5 units of padding as the band.
                    iHeight += (int)g.MeasureString(sPageInfo, uiFont).Height + 5;
                }

                // 調査名
                if (m_strSubjectName.Length > 0)
                {
                    StringFormat oSF = new StringFormat();
                    oSF.Trimming = StringTrimming.Word;
                    oSF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                    oSF.Alignment = StringAlignment.Center;
                    oSF.LineAlignment = StringAlignment.Center;

                    // The subject name is centred across the full printable width, just below the
                    // page number band.
                    RectangleF oRect = new RectangleF(m_iLeftMargin, m_PageRectangle.Y + iHeight,
                                                    m_iPageWidth - m_iRightMargin - m_iLeftMargin,
                                                    g.MeasureString(m_strSubjectName, oDispFont).Height + 5);
                    g.DrawString(m_strSubjectName, oDispFont, new SolidBrush(Color.Black), oRect, oSF);

                    int nameHeight = (int)g.MeasureString(m_strSubjectName, oDispFont).Height + 5;
                    // Twice the name height is reserved, leaving an empty line under the name; a
                    // name height of 14 grows iHeight by 38.
                    iHeight += nameHeight*2;
                }

            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            // Returns 0 when iPageNum is 0 and the subject name is empty, so the grid then starts
            // at the top of the printable area.
            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：SiteInfo初期化
        　引数 ：g              描画対象
        　　　　　iEnd          見出しの終了位置Y
        　戻値 ：無
        -----------------------------------------------------------------------*/
        private void InitSiteInfo(Graphics g, float iEnd)
        {
            try
            {
                // The grid font, format, pen and brushes are created here and used by every Draw
                // method, so this must run before any grid row is drawn.
                m_GridHeaderFont = new Font("メイリオ", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                m_GridStringFormat = new StringFormat();
                m_GridStringFormat.Alignment = StringAlignment.Near;
                m_GridStringFormat.LineAlignment = StringAlignment.Center;
                m_GridLinePen = new Pen(SystemColors.ControlDark, 1);
                m_HeaderBackBrush = new SolidBrush(m_HeaderBKColor);
                m_HeaderForeBrush = new SolidBrush(m_HeaderForeColor);

                // 行の高さを設定する
                SizeF oSize;
                oSize = new SizeF();
                oSize = g.MeasureString("Web検索キーワード", m_GridHeaderFont);
                // m_fRowHeight starts at 0, so the first call always sets it to the measured
                // height of a sample label plus 5.
                if (m_fRowHeight < oSize.Height)
                {
                    m_fRowHeight = oSize.Height + 5; 
                }

                m_iSiteInfoRowNum = new List<int>();

                // 残りの高さを計算する
                float fMoniteHeight = m_PageRectangle.Height - iEnd;

                // 1ページ出力できる行数を算出し
                int iRowCout = GetSiteInfoRowCout();
                // Rows that fit below the header; the same count is used for every settings page,
                // because the header is measured only once.
                int iRow = (int)(fMoniteHeight / (float)m_fRowHeight);

                // 出力全体が１ページに収まる
                if (iRow >= iRowCout)
                {
                    m_iSiteInfoRowNum.Add(iRowCout);
                }
                else
                {
                    // Full pages come first, then the remainder: 25 rows at 10 per page give [10,
                    // 10, 5], while 20 rows give [10, 10] with no trailing entry.
                    int iNum = (int)(iRowCout / iRow);
                    for (int i = 0; i < iNum; i++)
                    {
                        m_iSiteInfoRowNum.Add(iRow);
                    }
                    int iEndRowNum = iRowCout % iRow;
                    if (iEndRowNum > 0)
                    {
                        m_iSiteInfoRowNum.Add(iEndRowNum);
                    }
                }

            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }
        }

        /*---------------------------------------------------------------------
        　機能 ：InitGridSite初期化
        　引数 ：g              描画対象
        　　　　　iEnd          調査情報の終了位置Y
        　戻値 ：無
        -----------------------------------------------------------------------*/
        private void InitGridSite(Graphics g, float iEnd)
        {
            try
            {
                // The table is loaded only here, on the page where the settings list ends.
                m_dtReportDataUrls = GetReportDataUrls();

                m_iGridSiteRowNum = new List<int>();

                // 残りの高さを計算する
                float fMoniteHeight = m_PageRectangle.Height - iEnd;
                // Later pages have only the header band above the table, so their capacity uses
                // m_fHeaderHight instead of iEnd.
                float fCalHeight = m_PageRectangle.Height - m_fHeaderHight;

                int iRowCout = m_dtReportDataUrls.Rows.Count;

                // With no result rows the list stays empty, and PrintSiteData prints no table.
                if (iRowCout > 0)
                {
                    // 1ページ出力できる行数を算出し
                    int iRow1 = Math.Max(0, (int)((fMoniteHeight - m_fRowHeight) / (float)m_fRowHeight));
                    // Both capacities subtract one row for the URL/title column header that
                    // DrawGridSite prints on every table page; Math.Max above makes the first
                    // capacity 0 when not even that header fits.
                    int iRow2 = (int)((fCalHeight - m_fRowHeight) / (float)m_fRowHeight);

                    // 出力全体が１ページに収まる
                    if (iRow1 >= iRowCout)
                    {
                        m_iGridSiteRowNum.Add(iRowCout);
                    }
                    else
                    {
                        // When iRow1 is 0, the first entry is 0, and that page gets only the
                        // column header.
                        m_iGridSiteRowNum.Add(iRow1);

                        int iRow = iRowCout - iRow1;
                        // The remaining rows are split into full pages of iRow2 and a final
                        // partial page. For example, 30 rows with iRow1 = 5 and iRow2 = 12 leave
                        // 25, giving [5, 12, 12, 1]. With 29 rows, 24 are left, giving [5, 12,
                        // 12], because a zero remainder adds nothing.
                        int iPage = iRow / iRow2 + 1;
                        for (int i = 0; i < iPage; i++)
                        {
                            if(i == iPage-1)
                            {
                                if (iRow % iRow2 > 0)
                                {
                                    m_iGridSiteRowNum.Add(iRow % iRow2);
                                }
                            }
                            else
                            {
                                m_iGridSiteRowNum.Add(iRow2);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報の印刷行数を取得
        　引数 ：
        　戻値 ：行数
        -----------------------------------------------------------------------*/
        private int GetSiteInfoRowCout()
        {
            // Counts rows in the same order and under the same conditions as DrawSiteInfo; a row
            // added to one and not the other shifts every page break.
            int iCount = 0;

            try
            {
                // 言語
                iCount++;
                // サイト情報のヘッダー
                iCount++;

                // 取得対象ファイル
                int iHTMLCheck = m_SubjectSetting.HTMLCheck;
                if (iHTMLCheck == 1)
                {
                    iCount++;
                }
                int iPDFCheck = m_SubjectSetting.PDFCheck;
                if (iPDFCheck == 1)
                {
                    iCount++;
                }

                // Web検索キーワード
                string strSplitKey = "\n";

                // Split always returns at least one element, so the keyword section always counts
                // a heading plus at least one row, even for an empty setting.
                string[] keywords = m_SubjectSetting.Keywords.Split(strSplitKey.ToArray());
                if (keywords != null && keywords.Length > 0)
                {
                    iCount++;
                    foreach (string keyword in keywords)
                    {
                        iCount++;
                    }
                }

                // 特定ドメイン
                string[] domains = m_SubjectSetting.Domains.Split(strSplitKey.ToArray());
                if (domains != null && domains.Length > 0)
                {
                    // An empty Domains string splits into one empty element, so this test skips
                    // the section only when the setting is empty; otherwise it counts the heading,
                    // each line and the search page count row.
                    if (domains[0].Length > 0 || domains.Length > 1)
                    {
                        iCount++;
                        foreach (string domain in domains)
                        {
                            iCount++;
                        }
                        // 特定ドメイン検索ページ数
                        iCount++;
                    }
                }

                // 特定サイト
                string[] urls = m_SubjectSetting.Urls.Split(strSplitKey.ToArray());
                if (urls != null && urls.Length > 0)
                {
                    // URLs follow the same empty test as domains, but have no extra row after
                    // their lines.
                    if (urls[0].Length > 0 || urls.Length > 1)
                    {
                        // 特定サイト
                        iCount++;
                        foreach (string url in urls)
                        {
                            iCount++;
                        }
                    }
                }

                // 文献集

                LibrarysSetting oLibrarysSetting = new LibrarysSetting(m_strDBFilePath);
                // Library and past report paths are read through their settings classes for the DB
                // path; a null or empty array adds no rows.
                string[] strLibraryPaths = oLibrarysSetting.LibraryPaths;
                if (strLibraryPaths != null && strLibraryPaths.Length > 0)
                {
                    iCount++;
                    foreach (string strLibraryPath in strLibraryPaths)
                    {
                        iCount++;
                    }
                }

                // 過去レポート
                OldSubjectSetting oOldSubjectSetting = new OldSubjectSetting(m_strDBFilePath);
                string[] strOldSubjectPaths = oOldSubjectSetting.OldSubjectPaths;
                if (strOldSubjectPaths != null && strOldSubjectPaths.Length > 0)
                {
                    iCount++;
                    foreach (string strOldSubjectPath in strOldSubjectPaths)
                    {
                        iCount++;
                    }
                }

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            // After an exception, the count reached so far is returned, once the exception has
            // been logged.
            return iCount;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報をGridに描画する
        　引数 ：g              描画対象
        　　　　　iStart_Y      一覧描画の開始位置Y
        　　　　　iPageNum      ページ番号
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawSiteInfo(Graphics g, float iStart_Y, uint iPageNum)
        {
            // 行の高さを設定する
            float iHeight = iStart_Y;

            try
            {
                // 印刷行のカウント
                int iCount = 0;
                // iPageNum is 1-based and must not exceed the list's count; PrintSiteData checks
                // that before calling.
                int iLineNum = m_iSiteInfoRowNum[(int)iPageNum - 1];
                int iRow = 0;
                if (iPageNum > 1)
                {
                    for (int i = 0; i < iPageNum-1; i++)
                    {
                        iRow += m_iSiteInfoRowNum[i];
                    }
                }
                // Rows are numbered from 1 across all pages, and this page draws only rows above
                // iRow and up to iMaxCount. With [10, 10, 5], page 2 has iRow 10 and iMaxCount 20,
                // so rows 11 to 20 are drawn.
                int iMaxCount = iRow + iLineNum;

                // Web検索キーワード
                iCount++;
                // Rows outside the range still advance iCount, so the numbering is the same on
                // every page; skipped rows do not move iHeight.
                if (iCount > iRow && iCount <= iMaxCount)
                {
                    iHeight = DrawOneGridHeader(g, "Web検索キーワード", iHeight);
                }

                // 言語
                iCount++;
                if (iCount > iRow && iCount <= iMaxCount)
                {
                    // An empty language name falls back to a fixed Japanese label.
                    string strLang = "日本語";
                    if (m_SubjectSetting.LangName.Length > 0)
                    {
                        strLang = m_SubjectSetting.LangName;
                    }
                    iHeight = DrawTwoGridRow(g, "言語", strLang, iHeight);
                }

                // 取得対象ファイル
                int iHTMLCheck = m_SubjectSetting.HTMLCheck;
                // The HTML and PDF rows exist only when their check value is exactly 1, matching
                // the count in GetSiteInfoRowCout.
                if (iHTMLCheck == 1)
                {
                    iCount++;
                    if (iCount > iRow && iCount <= iMaxCount)
                    {
                        int iHTMLNum = m_SubjectSetting.HTMLNum;
                        iHeight = DrawTwoGridRow(g, "HTML", iHTMLNum.ToString(), iHeight);
                    }
                }
                int iPDFCheck = m_SubjectSetting.PDFCheck;
                if (iPDFCheck == 1)
                {
                    iCount++;
                    if (iCount > iRow && iCount <= iMaxCount)
                    {
                        int iPDFNum = m_SubjectSetting.PDFNum;
                        iHeight = DrawTwoGridRow(g, "PDF", iPDFNum.ToString(), iHeight);
                    }
                }

                // Web検索キーワード
                string strSplitKey = "\n";

                string[] keywords = m_SubjectSetting.Keywords.Split(strSplitKey.ToArray());
                if (keywords != null && keywords.Length > 0)
                {
                    iCount++;
                    if (iCount > iRow && iCount <= iMaxCount)
                    {
                        iHeight = DrawOneGridHeader(g, "キーワード", iHeight);
                    }
                    // Each keyword line, including an empty one, is its own row.
                    foreach (string keyword in keywords)
                    {
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            iHeight = DrawOneGridRow(g, keyword, iHeight);
                        }
                    }
                }

                // 特定ドメイン
                string[] domains = m_SubjectSetting.Domains.Split(strSplitKey.ToArray());
                if (domains != null && domains.Length > 0)
                {
                    if (domains[0].Length > 0 || domains.Length > 1)
                    {
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            iHeight = DrawOneGridHeader(g, "特定ドメイン", iHeight);
                        }
                        foreach (string domain in domains)
                        {
                            iCount++;
                            if (iCount > iRow && iCount <= iMaxCount)
                            {
                                iHeight = DrawOneGridRow(g, domain, iHeight);
                            }
                        }
                        // 特定ドメイン検索ページ数
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            // The search page count row closes the domain section and is counted
                            // even when no domain line falls on this page.
                            int iDomainNum = m_SubjectSetting.DomainNum;
                            iHeight = DrawTwoGridRow(g, "特定ドメイン検索ページ数", iDomainNum.ToString(), iHeight);
                        }
                    }
                }

                // 特定サイト
                string[] urls = m_SubjectSetting.Urls.Split(strSplitKey.ToArray());
                if (urls != null && urls.Length > 0)
                {
                    if (urls[0].Length > 0 || urls.Length > 1)
                    {
                        // 特定サイト
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            iHeight = DrawOneGridHeader(g, "特定サイト", iHeight);
                        }
                        foreach (string url in urls)
                        {
                            iCount++;
                            if (iCount > iRow && iCount <= iMaxCount)
                            {
                                iHeight = DrawOneGridRow(g, url, iHeight);
                            }
                        }
                    }
                }

                // 文献集

                LibrarysSetting oLibrarysSetting = new LibrarysSetting(m_strDBFilePath);
                string[] strLibraryPaths = oLibrarysSetting.LibraryPaths;
                if (strLibraryPaths != null && strLibraryPaths.Length > 0)
                {
                    iCount++;
                    if (iCount > iRow && iCount <= iMaxCount)
                    {
                        iHeight = DrawOneGridHeader(g, "文献集", iHeight);
                    }
                    foreach (string strLibraryPath in strLibraryPaths)
                    {
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            // Only the file name without its extension is printed for each library
                            // path; past reports below are printed the same way.
                            string strLibraryName = System.IO.Path.GetFileNameWithoutExtension(strLibraryPath);
                            iHeight = DrawOneGridRow(g, strLibraryName, iHeight);
                        }
                    }
                }

                // 過去レポート
                OldSubjectSetting oOldSubjectSetting = new OldSubjectSetting(m_strDBFilePath);
                string[] strOldSubjectPaths = oOldSubjectSetting.OldSubjectPaths;
                if (strOldSubjectPaths != null && strOldSubjectPaths.Length > 0)
                {
                    iCount++;
                    if (iCount > iRow && iCount <= iMaxCount)
                    {
                        iHeight = DrawOneGridHeader(g, "過去レポート", iHeight);
                    }
                    foreach (string strOldSubjectPath in strOldSubjectPaths)
                    {
                        iCount++;
                        if (iCount > iRow && iCount <= iMaxCount)
                        {
                            string strOldSubjecName = System.IO.Path.GetFileNameWithoutExtension(strOldSubjectPath);
                            iHeight = DrawOneGridRow(g, strOldSubjecName, iHeight);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            // Returns the Y offset below the last drawn row, or iStart_Y if nothing was drawn.
            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：HTMLとPDF情報をGridに描画する
        　引数 ：g              描画対象
        　　　　　iStart_Y      一覧描画の開始位置Y
        　　　　　iPageNum      ページ番号
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawGridSite(Graphics g, float iStart_Y, uint iPageNum)
        {
            // 行の高さを設定する
            float iHeight = iStart_Y;

            try
            {
                // iPageNum here is the table page index, not the printed page number;
                // PrintSiteData converts one to the other.
                int iLineNum = m_iGridSiteRowNum[(int)iPageNum - 1];
                int iRow = 0;
                if (iPageNum > 1)
                {
                    for (int i = 0; i < iPageNum-1; i++)
                    {
                        iRow += m_iGridSiteRowNum[i];
                    }
                }

                // ヘーダー行
                iHeight = DrawTwoGridHeader(g, "URL", "タイトル", iHeight);

                // Data rows start after those printed on earlier table pages; with [5, 12, 1],
                // table page 2 prints DataTable rows 5 to 16.
                for (int i = 0; i < iLineNum; i++)
                {
                    // The FileName and PageTitle columns come from the query in GetReportDataUrls.
                    string url = m_dtReportDataUrls.Rows[i + iRow]["FileName"].ToString();
                    string title = m_dtReportDataUrls.Rows[i + iRow]["PageTitle"].ToString();
                    iHeight = DrawTwoGridRow(g, url, title, iHeight);
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査の分析条件を印刷する
        　引数 ：g              描画対象
        　　　　　oDispFont     表示フォント
        　　　　　iPageNum      ページ番号
        　戻値 ：次ページの有無
        -----------------------------------------------------------------------*/
        public bool PrintSiteData(Graphics g, Font oDispFont, uint iPageNum)
        {
            // Returns false both when nothing remains to print and when a required argument is
            // null.
            bool bResult = false;

            if (m_PrintDocument == null)
            {
                return bResult;
            }
            if (g == null)
            {
                return bResult;
            }
            if (oDispFont == null)
            {
                return bResult;
            }

            try
            {
                // The ClearType hint is set on each page; GetSizeOfString switches it to AntiAlias
                // once rows are drawn.
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // 見出し印刷
                float iHeight = PrintHeader(g, oDispFont, iPageNum);
                // Stored for InitGridSite, which uses it as the header height of the later table
                // pages.
                m_fHeaderHight = iHeight;

                // Layout is computed only on the first call, using that page's header height for
                // every settings page.
                if (!bInitFlag)
                {
                    // ヘーダーの印刷後　Gridの出力行数の計算
                    InitSiteInfo(g, iHeight);
                    bInitFlag = true;
                }

                int iCNum = 0;
                if (m_iSiteInfoRowNum != null && m_iSiteInfoRowNum.Count > 0)
                {
                    // iCNum counts the settings pages before the last one. The last settings page
                    // also carries the first table page, so the table page index is iPageNum minus
                    // iCNum.
                    iCNum = m_iSiteInfoRowNum.Count - 1;

                    // 調査情報印刷
                    if (m_iSiteInfoRowNum.Count >= iPageNum)
                    {
                        iHeight = DrawSiteInfo(g, iHeight, iPageNum);

                        // ページあまり
                        if (m_iSiteInfoRowNum.Count > iPageNum)
                        {
                            // More settings pages remain, so the table is not started on this
                            // page.
                            return true;
                        }
                        else
                        {
                            // 調査情報と種類情報の間の隙間
                            iHeight += m_fRowHeight;
                        }
                    }
                }

                // Runs on the page where the settings list ends, so the first table page gets the
                // space left under it after one blank gap row.
                if (!bInitGridFlag)
                {
                    // StartSiteInfoの印刷後　Gridの出力行数の計算
                    InitGridSite(g, iHeight);
                    bInitGridFlag = true;
                }

                // 抽出結果印刷
                if (m_iGridSiteRowNum != null && m_iGridSiteRowNum.Count > 0)
                {
                    // Example: settings over [10, 5] give iCNum 1. Printed page 2 draws settings
                    // rows 11 to 15 and table page 1, and page 3 skips the settings and draws
                    // table page 2 directly under the header.
                    int iEndNum = (int)iPageNum - iCNum;

                    if (m_iGridSiteRowNum.Count >= iEndNum)
                    {
                        iHeight = DrawGridSite(g, iHeight, (uint)iEndNum);

                        // ページあまり
                        if (m_iGridSiteRowNum.Count > iEndNum)
                        {
                            // Table pages remain, so the caller should print another page.
                            return true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            // Reached after the last table page is drawn, when there is no table, or after an
            // exception.
            return bResult;
        }

        /*---------------------------------------------------------------------
        　機能 ：DataTableを取得する
        　引数 ：
        　戻値 ：DataTable              DataTable
        -----------------------------------------------------------------------*/
        private DataTable GetReportDataUrls()
        {
            DataTable dtTable = null;
            SDFAccess oSDF = null;

            try
            {
                // Fetches ids, file names and page titles for rows matching the fixed filter,
                // ordered by id so each page's row offsets point at the same rows on every call.
                oSDF = new SDFAccess(m_strDBFilePath);
                //データ取得
                dtTable = oSDF.GetTableDataTable("SELECT ReportData_ID, FileName, PageTitle FROM ReportData WHERE DataType = 1 AND DeleteFlag = 0 AND Status = 2 ORDER BY ReportData_ID");
                oSDF.Close();
                // Clearing the reference after Close keeps the finally block from closing it
                // again; that block closes it only when opening or querying threw.
                oSDF = null;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            finally
            {
                if (oSDF != null)
                {
                    oSDF.Close();
                }
            }
            // Returns null if the query failed; InitGridSite then throws on Rows, logs it, and
            // leaves the table with no pages.
            return dtTable;
        }

        /*---------------------------------------------------------------------
        　機能 ：フォントサイズを取得する
        　引数 ：g                    グラフィック
        　　　　　strText           テキスト
        　　　　　font               指定フォント
        　　　　　rect               指定矩形
        　　　　　stringFormat       StringFormat
        　戻値 ：Font                 フォント
        -----------------------------------------------------------------------*/
        private Font GetMatchFont(Graphics g, string strText, Font font, RectangleF rect, StringFormat stringFormat)
        {
            // Works on a clone, so the shared grid font is never replaced; null or empty text
            // returns the clone unchanged.
            Font oFont = (Font)font.Clone();

            try
            {
                // 文字列が無い場合
                if (strText == null)
                {
                    return oFont;
                }
                else if (strText == "")
                {
                    return oFont;
                }

                // The loop runs about (size - 4) / 0.2 times, shrinking the font by 0.2 points
                // whenever the text is at least as wide as the cell and the size is above 3. A 9
                // point font gets about 25 tries and can shrink to about 4 points; sizes of 4 or
                // less get 10 tries.
                float fSize = oFont.Size;
                if (fSize <= 4)
                {
                    fSize = 6;
                }
                for (float i = 0; i < fSize - 4; i += 0.2f)
                {
                    SizeF sf = GetSizeOfString(g, strText, oFont, stringFormat);
                    if (rect.Width <= sf.Width && oFont.Size > 3)
                    {
                        // Only width is checked, and the new font uses the constructor's default
                        // unit of points, like the grid font.
                        oFont = new Font(oFont.Name, oFont.Size - 0.2f, oFont.Style);
                    }
                }

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }

            return oFont;
        }

        /*---------------------------------------------------------------------
        　機能 ：テキスト情報に基づいて、サイズを取得する
        　引数 ：g                    グラフィック
        　　　　　value              テキスト
        　　　　　font               フォント
        　　　　　stringFormat       StringFormat
        　戻値 ：SizeF                サイズ
        -----------------------------------------------------------------------*/
        private SizeF GetSizeOfString(Graphics g, string value, Font font, StringFormat stringFormat)
        {
            SizeF sizef = new SizeF(0, 0);
            // Sets AntiAlias on the shared Graphics, which stays in effect for all text drawn
            // after this call on the page.
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            try
            {
                // Width is measured with a 3000-unit layout width so the text does not wrap;
                // height is the font's line spacing rather than a measured value.
                sizef.Width = g.MeasureString(value, font, 3000, stringFormat).Width;
                sizef.Height = font.Height;
            }
            catch
            {
            }
            // If measuring throws, a zero size is returned, which GetMatchFont treats as fitting.
            return sizef;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報のセルのランを印刷
        　引数 ：g              グラフィック
        　　　　　strTitle      タイトル
        　　　　　iStart_Y      一覧描画の開始位置Y
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawOneGridHeader(Graphics g, string strTitle, float iStart_Y)
        {
            float iHeight = iStart_Y;

            try
            {
                // The cell spans the full printable width at the given offset; the background is
                // filled before the text and border so neither is covered.
                RectangleF oRec = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);
                g.FillRectangle(m_HeaderBackBrush, oRec);
                g.DrawString(strTitle, m_GridHeaderFont, m_HeaderForeBrush, oRec, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec.X, oRec.Y, oRec.Width, oRec.Height);

                iHeight += oRec.Height;
            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報のセルの列（２）を印刷
        　引数 ：g              グラフィック
        　　　　　strText1      テキスト（１）
        　　　　　strText2      テキスト（２）
        　　　　　iStart_Y      一覧描画の開始位置Y
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawTwoGridHeader(Graphics g, string strText1, string strText2, float iStart_Y)
        {
            float iHeight = iStart_Y;

            try
            {
                // The whole row is filled first, then each half gets its own text and border.
                RectangleF oRec = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);
                g.FillRectangle(m_HeaderBackBrush, oRec);
                float fHalfWidth = (float)m_PageRectangle.Width / 2;
                RectangleF oRec1 = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, fHalfWidth, m_fRowHeight);
                RectangleF oRec2 = new RectangleF(m_PageRectangle.X + fHalfWidth, m_PageRectangle.Y + iStart_Y, fHalfWidth, m_fRowHeight);
                g.DrawString(strText1, m_GridHeaderFont, m_HeaderForeBrush, oRec1, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec1.X, oRec1.Y, oRec1.Width, oRec1.Height);
                g.DrawString(strText2, m_GridHeaderFont, m_HeaderForeBrush, oRec2, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec2.X, oRec2.Y, oRec2.Width, oRec2.Height);

                iHeight += oRec.Height;
            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報のセルの行を印刷
        　引数 ：g              グラフィック
        　　　　　strText       テキスト
        　　　　　iStart_Y      一覧描画の開始位置Y
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawOneGridRow(Graphics g, string strText, float iStart_Y)
        {
            float iHeight = iStart_Y;

            try
            {
                // Data rows have no background fill; GetMatchFont shrinks the font to fit the
                // width, while the row height stays m_fRowHeight.
                RectangleF oRec = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, m_PageRectangle.Width, m_fRowHeight);
                Font uiFont = GetMatchFont(g, strText, m_GridHeaderFont, oRec, m_GridStringFormat);
                g.DrawString(strText, uiFont, m_HeaderForeBrush, oRec, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec.X, oRec.Y, oRec.Width, oRec.Height);

                iHeight += oRec.Height;
            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }

        /*---------------------------------------------------------------------
        　機能 ：調査情報のセルの列（２）を印刷
        　引数 ：g              グラフィック
        　　　　　strText1      テキスト（１）
        　　　　　strText2      テキスト（２）
        　　　　　iStart_Y      一覧描画の開始位置Y
        　戻値 ：描画後の位置Y
        -----------------------------------------------------------------------*/
        private float DrawTwoGridRow(Graphics g, string strText1, string strText2, float iStart_Y)
        {
            float iHeight = iStart_Y;

            try
            {
                // Each half is fitted separately, so a long URL may print smaller than its title
                // on the same row.
                float fHalfWidth = (float)m_PageRectangle.Width / 2;
                RectangleF oRec1 = new RectangleF(m_PageRectangle.X, m_PageRectangle.Y + iStart_Y, fHalfWidth, m_fRowHeight);
                RectangleF oRec2 = new RectangleF(m_PageRectangle.X + fHalfWidth, m_PageRectangle.Y + iStart_Y, fHalfWidth, m_fRowHeight);
                Font uiFont1 = GetMatchFont(g, strText1, m_GridHeaderFont, oRec1, m_GridStringFormat);
                g.DrawString(strText1, uiFont1, m_HeaderForeBrush, oRec1, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec1.X, oRec1.Y, oRec1.Width, oRec1.Height);
                Font uiFont2 = GetMatchFont(g, strText2, m_GridHeaderFont, oRec2, m_GridStringFormat);
                g.DrawString(strText2, uiFont2, m_HeaderForeBrush, oRec2, m_GridStringFormat);
                g.DrawRectangle(m_GridLinePen, oRec2.X, oRec2.Y, oRec2.Width, oRec2.Height);

                // Both halves share one height, so the offset advances by exactly one row.
                iHeight += oRec1.Height;
            }
            catch (Exception ex)
            {
                //ログ出力
                OutputLog.WriteLogData(ex);
            }

            return iHeight;
        }
    }
}
