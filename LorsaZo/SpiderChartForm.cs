/*
 * Builds a relation chart of documents whose pairwise copy rate reaches a threshold, reading them
 * from the database file given to the constructor. Choosing a combo-box threshold clears
 * everything and runs makeData; Load does this once at start-up. makeData queries and groups the
 * rate rows, fills RelView's document and relation arrays, places documents with DecideDocPos and
 * appends newline-joined item strings to two owner-drawn list boxes. The draw, measure, selection
 * and double-click handlers split those strings again, and a leading "-1" marks a heading row.
 * Resize and splitter handlers keep the panel proportions through two shared ratios, and
 * updateRelViewZoom fits the chart to its panel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using LorsaZo.Ctls;

using Ionic.Zip;
using System.Drawing.Text;
using System.Diagnostics;

namespace LorsaZo
{
    public partial class SpiderChartForm : BaseSubjectForm
    {
        /// <summary>
        /// Read-only access to the database path passed to the constructor. An empty path makes the
        /// Load handler skip all setup.
        /// </summary>
        public String DBFilePath
        {
            get { return m_strDBFilePath; }
        }

        /// <summary>
        /// Set once in the constructor. makeData, the document double-click lookup and the CSV
        /// export each open their own connection from it.
        /// </summary>
        private String m_strDBFilePath = "";
        // ツールバーの表示領域のよこ線のY位置
        private int m_toolbar_area_y = 32;
        // ツールバーの表示領域のよこ線の高さ
        private int m_toolbar_area_height = 24;

        // 関連文書リスト＋関連文書グラフの左パネルと、関連文書リストと関連文書グラフの右パネルの境界線の比率
        private double m_dLeftPanelWidthRatio = 0.60;
        // 関連文書リストと関連文書ドキュメントリストの上パネルと、関連文書ドキュメントリストの下パネルの境界線の比率
        private double m_dUpPanelHeightRatio = 0.60;

        /// <summary>
        /// Ring radii that DecideDocPos writes to m_dRadius. m_dRadiusIn is for documents with two
        /// or more links and for both ends of an isolated pair. m_dRadiusOut is for single-link
        /// documents placed outside their partner. A radius of 0 marks a centered document.
        /// </summary>
        private double m_dRadiusIn = 1.0;
        private double m_dRadiusOut = 3.0;

        // リストボックスのタイトル行の高さ
        private int m_nListboxTitleHeight = 16;
        // リストボックスの関連文書行の高さ
        private int m_nListboxRelListHeight = 68;
        // リストボックスのドキュメント行の高さ
        private int m_nListboxDocListHeight = 36;

        // 区切り文字
        const String delm = "\n";

        #region コンストラクタ
        /// 
        /// コンストラクタ
        /// 
        public SpiderChartForm(String strDBFilePath)
        {
            this.m_strDBFilePath = strDBFilePath;
            InitializeComponent();

            // 12px相当になるようサイズを増やしておく
            comboFilter.Font = GetDpiFont(comboFilter.Font);

        }
        #endregion

        #region コピペ率フィルタコンボリストのデータセット用の配列
        // コピペ率フィルタコンボリストのデータセット用の配列
        private float[] m_fFilterRateList;
        #endregion

        /// <summary>
        /// Progress window shared by GetSpiderChartData and makeData. ShowProgressDlg creates it
        /// when none exists, and CloseProgressDlg disposes it and resets it to null.
        /// </summary>
        private ProgressForm m_ProgressForm = null;
        /// <summary>
        /// True only while the progress window is in use, which happens when the estimated step
        /// count exceeds 300. While it is false, IncrementProgressDlg and CloseProgressDlg do
        /// nothing.
        /// </summary>
        private bool m_blnShowProgressDlg = false;
        /// <summary>
        /// Set by the progress window's cancel event. The long loops poll it after each step and
        /// abandon their work once it turns true.
        /// </summary>
        private bool m_blnProgressStop = false;

        #region ロード時の処理
        /// 
        /// ロード時の処理を記述します
        /// 
        private void SpiderChartForm_Load(object sender, System.EventArgs e)
        {
            this.UnderPaint = false;

            // With an empty path nothing is set up: the combo box keeps no selection, and the
            // chart and both lists stay empty.
            if (m_strDBFilePath.Length > 0)
            {
                // コンボボックスに項目を追加
                // 「すべて」、「10%以上」、「20%以上」... 「90%以上」、「100%のみ」の0-10の11種類
                float[] rateList = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

                // m_fFilterRateList must be filled before SelectedIndex is set below, because the
                // combo handler reads its Length and indexes into it. Entry i is the threshold for
                // combo item i, so item 3 ("30%以上") maps to 30.
                m_fFilterRateList = new float[rateList.Length];
                for (int i = 0; i < rateList.Length; i++)
                {
                    m_fFilterRateList[i] = rateList[i];
                }

                // Index 1 selects the threshold 10 at start, so links below 10 stay hidden until
                // the user picks "すべて".
                int filter_init_index = 1;   // すべて:0 10%以上:1 ... 90%以上:9,  100%のみ:10、
                float filter_rate = m_fFilterRateList[filter_init_index];

                // Changing SelectedIndex from its initial -1 raises
                // comboFilter_SelectedIndexChanged, which builds the data for threshold 10. The
                // sizing steps after this line then refit the chart to the laid-out panels.
                comboFilter.SelectedIndex = filter_init_index;

                
                // The height leaves room for the title row, the toolbar band, the CSV button and a
                // 10 px gap. With a 491 px client area the result is 491 - 32 - 24 - 28 - 10 =
                // 397.
                this.panelBase.Width = this.ClientSize.Width;
                this.panelBase.Height = this.ClientSize.Height - this.m_toolbar_area_y - this.m_toolbar_area_height - CsvButton.Height - 10;

                // Applies the stored split ratios. A 600 px wide form gives a 360 px chart panel,
                // and a 399 px right column gives a 239 px relation list.
                this.panelRelView.Width = (int)(this.Width * this.m_dLeftPanelWidthRatio);
                this.panelRelList.Height = (int)(this.panelRelDocList.Height * this.m_dUpPanelHeightRatio);

                // Zoom is recomputed for the new panel width. RelView is then resized to the group
                // rectangle at that zoom and moved back to the panel origin.
                updateRelViewZoom();

                this.RelView.Size = this.RelView.CalcGroupRect();
                this.RelView.Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Re-entry guard for panelRelView_Resize. It is true only while that handler toggles
        /// AutoScroll, so any Resize raised by the toggle returns at once.
        /// </summary>
        private bool m_blnRelViewPanelUpdating = false;
        /// 
        /// RelViewを最大表示するズーム値を計算
        /// 
        private void updateRelViewZoom() {
            // This is the width RelView reports for zoom 100. A positive value takes the
            // zoom-fitting branch; otherwise the branch below fixes zoom at 1 and sets the panel
            // width instead.
            double width = this.RelView.GetRegularImageBodyWidth(100);
            if (width > 0)
            {
                // Starts from the panel width minus a vertical scroll bar, both image margins and
                // 3 px. Example: a 266 px panel, 17 px scroll bar, 10 px margin and 452 px body
                // width give pw = 226, so zoom = 100 * 226 / 452 = 50.
                int pw = this.panelRelView.Width - SystemInformation.VerticalScrollBarWidth - (this.RelView.m_imgmargin_x * 2) - 3;
                this.RelView.m_zoom = 100 * pw / width;
                Size size = this.RelView.CalcGroupRect();
                // Widens the fitted width by 1 px per pass while the group rectangle is still
                // shorter than the panel, and stops once the rectangle reaches the panel width.
                // Content that fits vertically is thus widened into the space kept free for the
                // scroll bar.
                while (size.Height < this.panelRelView.Height - 3)
                {
                    if (size.Width >= this.panelRelView.Width - 3)
                        break;

                    ++pw;
                    this.RelView.m_zoom = 100 * pw / width;
                    size = this.RelView.CalcGroupRect();
                }
            }
            else
            {
                // Fallback when no body width is available. The width is first set as if a
                // vertical scroll bar were present. If the result fits vertically, the bar's width
                // is added back, and it is removed again if that makes the rectangle as tall as
                // the panel. For a 266 px panel and a 17 px bar this gives 246, then 263.
                this.RelView.m_zoom = 1;
                int w = this.panelRelView.Width - SystemInformation.VerticalScrollBarWidth - 3;
                this.RelView.m_panel_width = w;
                if (this.RelView.CalcGroupRect().Height < this.panelRelView.Height)
                {
                    w += SystemInformation.VerticalScrollBarWidth;
                    this.RelView.m_panel_width = w;
                    if (this.RelView.CalcGroupRect().Height >= this.panelRelView.Height)
                    {
                        w -= SystemInformation.VerticalScrollBarWidth;
                        this.RelView.m_panel_width = w;    
                    }
                }
            }
        }

        #endregion

        #region ツールバー描画
        /// <summary>
        /// Paints the legend band under the title: a light gray strip, then four icon-and-caption
        /// pairs packed against the right edge.
        /// </summary>
        private void DrawToolBar(Graphics g)
        {
            // ツールバーの表示領域を描画
            Rectangle rectToolBarArea = new Rectangle(0, m_toolbar_area_y + 1, this.Width, m_toolbar_area_height - 3);
            g.FillRectangle(Brushes.LightGray, rectToolBarArea);
            // The strip is 21 px tall (24 - 3). Icons and captions use 20 px, and that 20 px also
            // becomes icon_width below.
            rectToolBarArea.Height -= 1;

            // ツールバー描画

            String[] captions = { "判定対象レポート", "Web文書", "文献", "過去レポート" };
            // Fixed caption widths in pixels, matched by index to captions. The same index i is
            // also the doc type passed to DrawPageIcon.
            int[] caption_widths = { 96, 60, 34, 92 };
            // アイコンとキャプションの間の隙間
            int between_width = 2;

            // Icons are square. The left edge works out to Width - 354 (282 caption pixels + 80
            // icon pixels - 8 overlap). Each pair advances icon_width - 2 + caption width, so
            // after the fourth pair X equals Width.
            int icon_width = rectToolBarArea.Height;
            // 右端に寄せて配置
            rectToolBarArea.X = this.Width - (caption_widths[0]
                                                                + caption_widths[1]
                                                                + caption_widths[2]
                                                                + caption_widths[3]
                                                                + icon_width * 4
                                                                - between_width * 4);

            // The font and StringFormat are created on every paint and disposed at the end.
            // GetDpiFont turns this 8 pt font into about 10.7 px.
            Font fontToobarSans = new System.Drawing.Font("メイリオ", 8);

            StringFormat strformat = new StringFormat();
            strformat.Alignment = StringAlignment.Near;
            strformat.LineAlignment = StringAlignment.Center;	// Center
            // ClearType grid fitting is used only when m_IsMeirioFont is set; otherwise plain
            // antialiasing is used.
            if (m_IsMeirioFont)
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            else
                g.TextRenderingHint = TextRenderingHint.AntiAlias;


            // アイコンとキャプションのペアをツールバーに描画
            for (int i = 0; i < 4; i++)
            {
                rectToolBarArea.Width = icon_width;
                DrawPageIcon(g, rectToolBarArea, "", i);

                // Subtracting between_width starts the caption 2 px inside the icon's right edge.
                rectToolBarArea.X = rectToolBarArea.X + rectToolBarArea.Width - between_width;

                rectToolBarArea.Width = caption_widths[i];
                g.DrawString(captions[i], GetDpiFont(fontToobarSans), Brushes.Black, rectToolBarArea, strformat);

                rectToolBarArea.X += rectToolBarArea.Width;
            }

            strformat.Dispose();

            fontToobarSans.Dispose();
        }
        #endregion // ツールバー描画

        #region 相関図の各ユニットの位置を決める
        /// 
        /// 相関図の各ユニットの位置を決める
        /// 
        private void DecideDocPos()
        {
            // Gives every document a polar position (m_dAngle, m_dRadius) for RelView, group by
            // group. Documents with two or more links go on an inner ring, single-link documents
            // go outside their partner or onto rings of their own, and unlinked ones go to the
            // center. The passes must run in this order, because the single-link pass reads the
            // angle and radius already given to its partner.
            int grpnum = this.RelView.m_grpnum;
            //
            //グループごとに、関連なし以外の機能素材をリング状に配置
            //
            for (int grp = 0; grp < grpnum; grp++)
            {
                //
                //表示する機能素材を数える
                //
                int num = 0;
                // Ring members are counted first so their angles divide the full circle evenly.
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    if (this.RelView.m_docinfo[i].m_nGroupId == grp && this.RelView.m_docinfo[i].m_relnum >= 2)
                        num++;
                }
                //
                //リング状に機能素材を配置
                //
                int no = 0;
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    if (this.RelView.m_docinfo[i].m_nGroupId == grp && this.RelView.m_docinfo[i].m_relnum >= 2)
                    {
                        // A lone multi-link document is centered with radius 0, which sends its
                        // single-link partners to the centered-hub branch further down. Otherwise,
                        // with num = 4, the members get angles 0, π/2, π and 3π/2 at m_dRadiusIn.
                        if (num == 1)
                        {
                            this.RelView.m_docinfo[i].m_dAngle = 0;
                            this.RelView.m_docinfo[i].m_dRadius = 0;
                        }
                        else
                        {
                            this.RelView.m_docinfo[i].m_dAngle = 2 * Math.PI * no / num;
                            this.RelView.m_docinfo[i].m_dRadius = this.m_dRadiusIn;
                            no++;
                        }
                    }
                }
                //
                //関連が一つだけの機能素材を、関連先の機能素材の外側に配置
                //
                num = 0;
                // num now counts the group's single-link documents and is the divisor for both
                // even-spread cases below. For example, three leaves around a centered hub with
                // num = 3 get angles 0, 2π/3 and 4π/3.
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    if (this.RelView.m_docinfo[i].m_nGroupId == grp && this.RelView.m_docinfo[i].m_relnum == 1)
                    {
                        num++;
                    }
                }
                int no1 = 0;
                int no2 = 0;
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    if (this.RelView.m_docinfo[i].m_nGroupId == grp && this.RelView.m_docinfo[i].m_relnum == 1)
                    {
                        // getFriendDoc returns the one partner, or -1; a -1 leaves this document's
                        // position as it was.
                        int no0 = getFriendDoc(this.RelView.m_docinfo, i);
                        if (no0 >= 0)
                        {
                            if (this.RelView.m_docinfo[no0].m_relnum >= 2)
                            {
                                if (this.RelView.m_docinfo[no0].m_dRadius > 0)
                                {
                                    // s counts all single-link neighbours of the partner. Passing
                                    // -1 never matches a document index, so the count covers every
                                    // such neighbour.
                                    int s = getSingleChildOrder(this.RelView.m_docinfo, no0, -1);
                                    if (s >= 2)
                                    {
                                        // n is this document's position among those neighbours in
                                        // relation order. ((n + 1) / 2) uses integer division, so
                                        // n = 0, 1, 2, 3 give offsets 0, -π/30, +π/30 and -2π/30
                                        // from the partner's angle, fanning the leaves out
                                        // alternately to either side.
                                        int n = getSingleChildOrder(this.RelView.m_docinfo, no0, i);
                                        this.RelView.m_docinfo[i].m_dAngle = this.RelView.m_docinfo[no0].m_dAngle + (n % 2 == 0 ? 1 : -1) * Math.PI * ((n + 1) / 2) / (28 + 2);
                                        this.RelView.m_docinfo[i].m_dRadius = this.m_dRadiusOut;
                                    }
                                    else
                                    {
                                        // A single leaf sits straight outward from its partner, at
                                        // the same angle.
                                        this.RelView.m_docinfo[i].m_dAngle = this.RelView.m_docinfo[no0].m_dAngle;
                                        this.RelView.m_docinfo[i].m_dRadius = this.m_dRadiusOut;
                                    }
                                }
                                else if (this.RelView.m_docinfo[no0].m_dRadius == 0)
                                {
                                    // Leaves of a centered hub are spread around the outer ring
                                    // using their own counter, no1.
                                    this.RelView.m_docinfo[i].m_dAngle = 2 * Math.PI * no1 / num;
                                    this.RelView.m_docinfo[i].m_dRadius = this.m_dRadiusOut;
                                    no1++;
                                }
                            }
                            else if (this.RelView.m_docinfo[no0].m_relnum == 1)
                            {
                                // Both ends of an isolated pair have one link each, so both are
                                // spread on the inner ring with counter no2. A lone pair in its
                                // group (num = 2) lands at angles 0 and π.
                                this.RelView.m_docinfo[i].m_dAngle = 2 * Math.PI * no2 / num;
                                this.RelView.m_docinfo[i].m_dRadius = this.m_dRadiusIn;
                                no2++;
                            }
                        }
                    }
                }
                //単独
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    // Documents with no links are placed at the group's center.
                    if (this.RelView.m_docinfo[i].m_nGroupId == grp && this.RelView.m_docinfo[i].m_relnum == 0)
                    {
                        this.RelView.m_docinfo[i].m_dAngle = 0;
                        this.RelView.m_docinfo[i].m_dRadius = 0;
                    }
                }
            }
        }
        #endregion

        //機能素材が関連している機能素材を探す
        #region 「相関図の各ユニットの位置を決める」関数の補助関数（関連機能素材を抽出）
        /// 
        /// 「相関図の各ユニットの位置を決める」関数の補助関数（関連機能素材を抽出）
        /// 
        private int getFriendDoc(DocInfo[] doc_info, int docid)
        {
            // Only a document with exactly one link has a partner. The first relation in m_relinfo
            // that names docid on either end supplies the other end; every other case yields -1.
            if (doc_info[docid].m_relnum == 1)
            {
                for (int i = 0; i < this.RelView.m_relnum; i++)
                {
                    if (this.RelView.m_relinfo[i].e1 == docid)
                    {
                        return this.RelView.m_relinfo[i].e2;
                    }
                    else if (this.RelView.m_relinfo[i].e2 == docid)
                    {
                        return this.RelView.m_relinfo[i].e1;
                    }
                }
            }
            return -1;
        }
        #endregion

        #region 「相関図の各ユニットの位置を決める」関数の補助関数（同じグループで一つしか関連のない機能素材を抽出（自身の前まで））
        /// 
        /// 「相関図の各ユニットの位置を決める」関数の補助関数（同じグループで一つしか関連のない機能素材を抽出（自身の前まで））
        /// 
        private int getSingleChildOrder(DocInfo[] docinfo, int docid, int mydocid = -1)
        {
            // Walks m_relinfo in order. For each relation touching docid it takes the other end,
            // and each such neighbour with exactly one link adds 1 to order until mydocid itself
            // is reached. With mydocid = -1 the result is the total count; for leaves a, b, c in
            // relation order, b yields 1.
            int order = 0;
            int childId = -1;

            for (int i = 0; i < this.RelView.m_relnum; i++)
            {
                if (this.RelView.m_relinfo[i].e1 == docid)
                    childId = this.RelView.m_relinfo[i].e2;
                else if (this.RelView.m_relinfo[i].e2 == docid)
                    childId = this.RelView.m_relinfo[i].e1;
                else
                    childId = -1;

                if (childId >= 0 && docinfo[childId].m_relnum == 1)
                {
                    if (childId == mydocid)
                        break;
                    else
                        order++;
                }
            }

            return order;
        }
        #endregion


        #region 相関データの作成

        /// <summary>
        /// Tables built by makeData and set to null by the combo handler. The first holds relations
        /// with reverse duplicates removed, the second distinct groups numbered by GrpNo, and the
        /// third documents tagged with Group_ID and DocNo. m_dtDocData also feeds the document
        /// double-click lookup and the progress estimate.
        /// </summary>
        private DataTable m_dtRelData = null;
        private DataTable m_dtGrpData = null;
        private DataTable m_dtDocData = null;

        /// 
        /// 相関データの作成
        /// 
        private void makeData(float filter_rate)
        {
            // Rebuilds all chart data for one threshold in two stages. The first try loads and
            // shapes the DataTables and returns early on error, cancel or a null result, before
            // RelView is filled. The second stage copies the tables into RelView's arrays, then
            // places the documents and fills both lists. Callers must clear the lists first,
            // because items are only appended.
            SDFAccess db_access = null;

            try
            {
                // Three reads share this connection. The first gets all undeleted documents
                // ordered by DataType then ID, and the second every SpiderChartData row unfiltered
                // (tmpSCData, used later for reverse-direction rates). The third gets the
                // filtered, grouped rows from GetSpiderChartData; m_dtDocData must already be
                // loaded for it, because ShowProgressDlg counts its rows.
                db_access = new SDFAccess(this.m_strDBFilePath);

                // ReportDataから、文書のデータを取得
                m_dtDocData = db_access.GetTableDataTable("SELECT ReportData_ID, FileName, FilePath, DataType, PageTitle FROM ReportData WHERE DeleteFlag = 0 ORDER BY DataType, ReportData_ID");

                //相関データを読み込む
                //相関図データ(SpiderChartData)を取得
                DataTable tmpSCData = db_access.GetTableDataTable("SELECT SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID, CopypeRate AS FromCopypeRate FROM SpiderChartData");

                //相関図データ(SpiderChartData)をフィルタしたリストを取得
                DataTable sc_data = GetSpiderChartData(db_access, filter_rate);

                // Closing and nulling the connection here keeps the finally block from closing it
                // a second time.
                db_access.Close();
                db_access = null;

                // A null table means GetSpiderChartData found no data or the user cancelled; the
                // method ends with RelView unfilled.
                if (sc_data == null)
                    return;

                //
                //相関データからグループテーブルを作成
                //
                DataView dataView1 = new DataView(sc_data);
                String[] distcol = { "Group_ID" };
                // ToTable with distinct = true keeps one row per Group_ID value, so group numbers
                // lost to merging leave no gaps once GrpNo is assigned below.
                m_dtGrpData = dataView1.ToTable(true, distcol);

                //
                //機能素材にグループIDを付与
                //
                DataColumn grpCol = new DataColumn("Group_ID", Type.GetType("System.String"));
                // The Group_ID column is a string column, matching the values GetSpiderChartData
                // writes.
                m_dtDocData.Columns.Add(grpCol);

                DataRow[] findRows;
                foreach (DataRow row in m_dtDocData.Rows)
                {
                    // A document takes the group of the first filtered row that names it on either
                    // end. A document with no qualifying link gets DBNull and is dealt with in the
                    // ungrouped pass of the second stage.
                    findRows = sc_data.Select("FromReportData_ID = " + row["ReportData_ID"].ToString() + " OR ToReportData_ID = " + row["ReportData_ID"].ToString());
                    if (findRows.Length > 0)
                    {
                        row["Group_ID"] = findRows[0]["Group_ID"].ToString();
                    }
                    else
                        row["Group_ID"] = DBNull.Value;
                    /////////////////////////////////
                    IncrementProgressDlg();
                    // A cancel check closes the progress window and returns before RelView is
                    // touched, so the chart data and the cleared lists stay empty.
                    if (this.m_blnProgressStop)
                    {
                        CloseProgressDlg();
                        return;
                    }
                    /////////////////////////////////
                }

                //
                //相関データ作成（逆方向を省く）
                //
                m_dtRelData = sc_data.Clone();
                // Clone copies only the schema. Row i is kept unless an earlier row j has the same
                // two IDs reversed, so of 5→7 and 7→5 only the one seen first survives. The nested
                // scan is quadratic in the row count.
                for (int i = 0; i < sc_data.Rows.Count; i++)
                {
                    int srcId = 0;
                    int destId = 0;
                    // 相関データを取得
                    int.TryParse(sc_data.Rows[i]["FromReportData_ID"].ToString(), out srcId);
                    int.TryParse(sc_data.Rows[i]["ToReportData_ID"].ToString(), out destId);
                    // すでにデータがあるかチェック
                    bool hitFlg = false;
                    for (int j = 0; j < i; j++)
                    {
                        int srcId2 = 0;
                        int destId2 = 0;
                        int.TryParse(sc_data.Rows[j]["FromReportData_ID"].ToString(), out srcId2);
                        int.TryParse(sc_data.Rows[j]["ToReportData_ID"].ToString(), out destId2);
                        if (srcId == destId2 && destId == srcId2)
                        {
                            hitFlg = true;
                            break;
                        }
                    }
                    if (!hitFlg)
                        m_dtRelData.ImportRow(sc_data.Rows[i]);
                    ////////////////////////////////////////////////////////////////
                    IncrementProgressDlg(i.ToString());
                    if (this.m_blnProgressStop)
                    {
                        CloseProgressDlg();
                        return;
                    }
                    ////////////////////////////////////////////////////////////////
                }
                // Both counted loops are finished, so the window closes here; the remaining steps
                // do not advance the bar.
                CloseProgressDlg();

                //
                //相関データを作成
                //
                DataColumn crCol = new DataColumn("ToCopypeRate", Type.GetType("System.Double"));
                // ToCopypeRate holds the rate in the opposite direction, looked up in the
                // unfiltered tmpSCData so it shows even when that direction is below the
                // threshold. With no reverse row it stays null and is later displayed as "-".
                m_dtRelData.Columns.Add(crCol);

                for (int i = 0; i < m_dtRelData.Rows.Count; i++)
                {
                    // 相関データを取得
                    int srcId = 0;
                    int destId = 0;
                    int.TryParse(m_dtRelData.Rows[i]["FromReportData_ID"].ToString(), out srcId);
                    int.TryParse(m_dtRelData.Rows[i]["ToReportData_ID"].ToString(), out destId);

                    DataRow[] findRow = tmpSCData.Select("FromReportData_ID=" + destId + " AND ToReportData_ID=" + srcId);
                    if (findRow.Length > 0)
                    {
                        m_dtRelData.Rows[i]["ToCopypeRate"] = findRow[0]["FromCopypeRate"];
                    }
                }

                //
                //グループ情報にグループ番号を付与
                //
                DataColumn grpNoCol = new DataColumn("GrpNo", Type.GetType("System.Int32"));
                m_dtGrpData.Columns.Add(grpNoCol);

                // GrpNo is the zero-based row position, the group index used by RelView and by the
                // list builders.
                for (int i = 0; i < m_dtGrpData.Rows.Count; i++)
                {
                    m_dtGrpData.Rows[i]["GrpNo"] = i;
                }


                //
                //文書データに文書番号を付与
                //
                DataColumn docNoCol = new DataColumn("DocNo", Type.GetType("System.Int32"));
                m_dtDocData.Columns.Add(docNoCol);

                // DocNo equals the row position, which is also the index into RelView.m_docinfo,
                // so e1 and e2 index documents directly.
                for (int i = 0; i < m_dtDocData.Rows.Count; i++)
                {
                    m_dtDocData.Rows[i]["DocNo"] = i;
                }

            }
            catch (Exception ex)
            {
                // Any failure in the table stage is logged and ends the method before RelView is
                // filled.
                OutputLog.WriteLogData(ex);
                CloseProgressDlg();
                return;
            }
            finally
            {
                // Reached with a non-null connection only if an exception occurred before the
                // early close above.
                if (db_access != null)
                {
                    db_access.Close();
                }
            }




            //
            //構造情報取得
            //
            int grpnum = 0;

            // グループ数を取得
            this.RelView.m_grpnum = m_dtGrpData.Rows.Count;
            // ドキュメント数を取得
            this.RelView.m_docnum = m_dtDocData.Rows.Count;
            // 相関情報数を取得
            this.RelView.m_relnum = m_dtRelData.Rows.Count;
            // Second stage: array sizes come from the table row counts, and every element is
            // allocated before any field is written. Exceptions here are only logged, so document
            // placement and list filling still run on whatever was set.
            try
            {
                // ドキュメント情報テーブルを作成
                this.RelView.m_docinfo = new DocInfo[this.RelView.m_docnum];
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    this.RelView.m_docinfo[i] = new DocInfo();
                }
                // 相関情報テーブルを作成
                this.RelView.m_relinfo = new RelInfo[this.RelView.m_relnum];
                for (int i = 0; i < this.RelView.m_relnum; i++)
                {
                    this.RelView.m_relinfo[i] = new RelInfo();
                }

                //
                //相関情報を取得
                //
                // 相関回数ループ
                for (int i = 0; i < m_dtRelData.Rows.Count; i++)
                {
                    // The IDs are cast straight to int here, which requires the ID columns to come
                    // back as Int32.
                    int srcId = (int)m_dtRelData.Rows[i]["FromReportData_ID"];
                    int destId = (int)m_dtRelData.Rows[i]["ToReportData_ID"];

                    // Both endpoints are looked up by ReportData_ID to get their DocNo. A relation
                    // whose document is not among the undeleted rows gets no e1 or e2 assigned
                    // here.
                    DataRow[] rows1 = m_dtDocData.Select("ReportData_ID = " + srcId);
                    DataRow[] rows2 = m_dtDocData.Select("ReportData_ID = " + destId);

                    if (rows1.Length != 0 && rows2.Length != 0)
                    {
                        // 文書番号を取得
                        int doc_no1 = 0;
                        int doc_no2 = 0;
                        int.TryParse(rows1[0]["DocNo"].ToString(), out doc_no1);
                        int.TryParse(rows2[0]["DocNo"].ToString(), out doc_no2);
                        // 相関情報に文書番号を設定
                        this.RelView.m_relinfo[i].e1 = doc_no1;
                        this.RelView.m_relinfo[i].e2 = doc_no2;

                        // コピペ率を取得
                        String str_rate1 = m_dtRelData.Rows[i]["FromCopypeRate"].ToString();
                        // Rates are formatted for display. Exactly 100 becomes "100" and anything
                        // else gets one decimal, so 7 becomes "7.0" and 42.5 stays "42.5". An
                        // empty value shows as "-".
                        if (str_rate1 != "")
                        {
                            float f_rate_num = 0;
                            float.TryParse(str_rate1, out f_rate_num);
                            // 100のときだけ小数点以下を表示しない
                            if (f_rate_num == 100f)
                                this.RelView.m_relinfo[i].r1 = "100";
                            else
                                this.RelView.m_relinfo[i].r1 = string.Format("{0:f1}", f_rate_num);
                        }
                        else
                        {
                            this.RelView.m_relinfo[i].r1 = "-";
                        }

                        // Same formatting for the reverse-direction rate, which is empty whenever
                        // no reverse row was found.
                        String str_rate2 = m_dtRelData.Rows[i]["ToCopypeRate"].ToString();
                        if (str_rate2 != "")
                        {
                            float f_rate_num = 0;
                            float.TryParse(str_rate2, out f_rate_num);
                            // 100のときだけ小数点以下を表示しない
                            if (f_rate_num == 100f)
                                this.RelView.m_relinfo[i].r2 = "100";
                            else
                                this.RelView.m_relinfo[i].r2 = string.Format("{0:f1}", f_rate_num);
                        }
                        else
                        {
                            this.RelView.m_relinfo[i].r2 = "-";
                        }
                    }
                }

                //
                //文書情報を取得
                //
                // 文書回数ループ
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    int doc_id = 0;
                    int doc_no = 0;
                    int doc_type = 0;

                    // TryParse leaves 0 in any value that fails to parse.
                    int.TryParse(m_dtDocData.Rows[i]["ReportData_ID"].ToString(), out doc_id);
                    int.TryParse(m_dtDocData.Rows[i]["DocNo"].ToString(), out doc_no);
                    int.TryParse(m_dtDocData.Rows[i]["DataType"].ToString(), out doc_type);

                    this.RelView.m_docinfo[i].m_nReportID = doc_id;
                    this.RelView.m_docinfo[i].m_nReportNo = doc_no;
                    this.RelView.m_docinfo[i].m_nDocType = doc_type;
                    if (doc_type == 1)
                    {
                        this.RelView.m_docinfo[i].m_sName = m_dtDocData.Rows[i]["FileName"].ToString();
                    }
                    else
                    {
                        this.RelView.m_docinfo[i].m_sName = m_dtDocData.Rows[i]["FileName"].ToString();
                    }

                    // 文書の相関数の初期化
                    this.RelView.m_docinfo[i].m_relnum = 0;

                    // 相関度回数ループ
                    for (int j = 0; j < this.RelView.m_relnum; j++)
                    {
                        // m_relnum counts the relations that have this document index on either
                        // end. It drives the ring, leaf and center cases in DecideDocPos and the
                        // link count shown in the document list.
                        if (this.RelView.m_relinfo[j].e1 == i || this.RelView.m_relinfo[j].e2 == i)
                        {
                            this.RelView.m_docinfo[i].m_relnum++;
                        }
                    }

                    // グループID
                    object groupStr = m_dtDocData.Rows[i]["Group_ID"];

                    if (groupStr != DBNull.Value)
                    {
                        string grp = (String)groupStr;
                        // The string Group_ID is mapped to its zero-based GrpNo; documents without
                        // a group are handled in the pass below.
                        DataRow[] findRows = m_dtGrpData.Select("Group_ID='" + grp + "'");
                        if (findRows.Length > 0)
                        {
                            this.RelView.m_docinfo[i].m_nGroupId = (int)findRows[0]["GrpNo"];
                        }
                    }
                }



                // 関連しない文書をグループとする
                grpnum = this.RelView.m_grpnum;

                // Each document with no Group_ID whose DataType is not 1, or that has links, gets
                // a new group index of its own after the existing ones. With 3 linked groups and
                // two such documents, they get groups 3 and 4 and m_grpnum becomes 5, while grpnum
                // keeps the original 3.
                for (int i = 0; i < this.RelView.m_docnum; i++)
                {
                    object grpObj = m_dtDocData.Rows[i]["Group_ID"];
                    if (grpObj == DBNull.Value)
                    {
                        if (this.RelView.m_docinfo[i].m_nDocType != 1 || this.RelView.m_docinfo[i].m_relnum != 0)
                        {
                            this.RelView.m_docinfo[i].m_nGroupId = this.RelView.m_grpnum;
                            // 関連しない文書グループ文だけ、数を加算する
                            this.RelView.m_grpnum++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in this stage are logged and processing continues.
                OutputLog.WriteLogData(ex);
            }

            //
            // 文書位置
            //
            DecideDocPos();

            //
            //データをリストビューにセット
            //
            int grpnum2 = this.RelView.m_grpnum;

            //関連セットリストにセット（グループ）
            int i2;
            // The relation list covers only the grpnum linked groups. Each gets a "-1" heading
            // followed by every relation whose first document (e1) belongs to it. grpnum2, used
            // below for the document list, also includes the single-document groups.
            for (i2 = 0; i2 < grpnum; i2++)
            {
                this.listBoxRelList.Items.Add("-1" + delm + "グループ" + (i2 + 1));

                //関連セットリストにセット（関連データ）
                for (int j = 0; j < this.RelView.m_relnum; j++)
                {
                    //文書メッセージ１（表示文書）
                    int k1 = this.RelView.m_relinfo[j].e1;
                    //文書メッセージ２（表示文書相手）
                    int k2 = this.RelView.m_relinfo[j].e2;

                    if ((k1 >= 0 && k2 >= 0))
                    {
                        int kgrp = this.RelView.m_docinfo[k1].m_nGroupId;
                        if (kgrp == i2)
                        {
                            int reportid1 = this.RelView.m_docinfo[k1].m_nReportID;
                            int reportid2 = this.RelView.m_docinfo[k2].m_nReportID;
                            int doctype1 = this.RelView.m_docinfo[k1].m_nDocType;
                            int doctype2 = this.RelView.m_docinfo[k2].m_nDocType;
                            String name1 = this.RelView.m_docinfo[k1].m_sName;
                            String name2 = this.RelView.m_docinfo[k2].m_sName;
                            String rate1 = this.RelView.m_relinfo[j].r1;
                            String rate2 = this.RelView.m_relinfo[j].r2;

                            // The item holds eleven newline-joined fields: the relation index,
                            // then e1 + 1 and the first document's report ID, doc type, name and
                            // rate, then the same five for the second document. The handlers read
                            // fields by position, so no field may contain a newline.
                            this.listBoxRelList.Items.Add(j + delm + (k1 + 1) + delm +
                                                            reportid1 + delm + doctype1 + delm + name1 + delm + rate1 + delm +
                                                            (k2 + 1) + delm +
                                                            reportid2 + delm + doctype2 + delm + name2 + delm + rate2);
                        }
                    }
                }
            }
            //文書リストにセット（グループ）
            int i1;
            // The document list walks every group. Linked groups get a "グループN" heading, and a
            // single "ユニーク" heading is placed only before the first single-document group, so all
            // such documents share it.
            for (i1 = 0; i1 < grpnum2; i1++)
            {
                if (i1 == grpnum)
                {
                    this.listBoxDocList.Items.Add("-1" + delm + "ユニーク");
                }
                else if (i1 < grpnum)
                {
                    this.listBoxDocList.Items.Add("-1" + delm + "グループ" + (i1 + 1));
                }
                //文書リストにセット（文書データ）
                for (int j = 0; j < this.RelView.m_docnum; j++)
                {
                    int kgrp = this.RelView.m_docinfo[j].m_nGroupId;
                    if (kgrp == i1)
                    {
                        int reportid = this.RelView.m_docinfo[j].m_nReportID;
                        int doctype = this.RelView.m_docinfo[j].m_nDocType;
                        String str = this.RelView.m_docinfo[j].m_sName;
                        int reln = this.RelView.m_docinfo[j].m_relnum;
                        // Five fields: document index + 1, report ID, doc type, name and link
                        // count. A heading has "-1" in field 0 instead.
                        this.listBoxDocList.Items.Add((j + 1) + delm + reportid + delm + doctype + delm + str + delm + reln);
                    }
                }
            }
        }
        #endregion

        /// 
        /// コピペ率がmin_rate以上の結果だけをフィルタし、グループ分けしたリストを返す
        /// 
        public DataTable GetSpiderChartData(SDFAccess mDBAccess, float min_rate)
        {
            // Loads the rows whose rate is at least min_rate, ordered by source ID, and labels
            // connected rows with a shared Group_ID string. Returns null when the query returns
            // null or the user cancels. After an exception the table is returned with whatever
            // labels it had by then.
            DataTable spiderChartTable = null;

            try
            {
                // Next unused group number. Numbers freed by merges are not reused, and makeData's
                // distinct-and-renumber step absorbs the gaps.
                int groupId = 1;

                //相関図データ(SpiderChartData)を取得
                string sql = "SELECT SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID, CopypeRate AS FromCopypeRate FROM SpiderChartData WHERE CopypeRate >=" + min_rate + " ORDER BY FromReportData_ID";
                // The threshold is appended as text, so 10 becomes "CopypeRate >=10".
                spiderChartTable = mDBAccess.GetTableDataTable(sql);

                // データがなかったら帰る
                if (spiderChartTable == null)
                    return null;


                // 事前の計算を行うので、様子を表示する
                this.ShowProgressDlg(spiderChartTable.Rows.Count);


                // 相関図データ情報(SpiderChartData)の所属グループを初期化する
                foreach (DataRow row in spiderChartTable.Rows)
                {
                    // Labels are reset to "" so that the Group_ID <> '' filter below sees only
                    // labels set in this pass.
                    row["Group_ID"] = "";
                }

                // 相関図データ情報(SpiderChartData)の所属グループを設定する
                foreach (DataRow row in spiderChartTable.Rows)
                {
                    // A row already labelled "1" only advances the progress bar. Every other row,
                    // labelled or not, is processed again.
                    if (row["Group_ID"].ToString() == "1")
                    {
                        /////////////////////////////////
                        IncrementProgressDlg();
                    }
                    else
                    {
                        string fromId = row["FromReportData_ID"].ToString();
                        string toId = row["ToReportData_ID"].ToString();
                        // 相手情報取得
                        string findOtherSql = "FromReportData_ID = " + fromId + " OR FromReportData_ID = " + toId + " OR ToReportData_ID = " + fromId + " OR ToReportData_ID = " + toId;
                        // findOtherRows holds every row that shares either endpoint with this one,
                        // including the row itself; all of them receive the chosen group below.
                        DataRow[] findOtherRows = spiderChartTable.Select(findOtherSql);
                        // 相手自分情報取得（自分達の番号が入っているものでグループが入っている奴を特定する）
                        string findMySql = "(FromReportData_ID = " + fromId + " OR FromReportData_ID = " + toId + " OR ToReportData_ID = " + fromId + " OR ToReportData_ID = " + toId + ") AND Group_ID <> ''";
                        // findMyRows is the same set restricted to rows already labelled, sorted
                        // by Group_ID as strings, so "10" sorts before "2".
                        DataRow[] findMyRows = spiderChartTable.Select(findMySql, "Group_ID");
                        // 共通グループId
                        string mygroupId = "";
                        // 自分グループが存在していない場合
                        if (findMyRows.Length == 0)
                        {
                            // No neighbour has a label yet, so a fresh number starts a new group.
                            mygroupId = groupId.ToString();

                            // グループ番号更新
                            groupId++;
                        }
                        // 自分グループが存在している場合
                        else
                        {
                            // The first sorted label wins, and every other distinct label among
                            // the neighbours is merged into it by relabelling all rows that carry
                            // it. Example: neighbours labelled "1", "1" and "3" turn every "3" row
                            // in the table into "1".
                            mygroupId = findMyRows[0]["Group_ID"].ToString();
                            // みつかった行をすべてグループにする
                            int myGroupIdLength = findMyRows.Length;
                            if (myGroupIdLength > 1)
                            {
                                string lastGroupId = mygroupId;
                                // Sorting keeps equal labels adjacent, so comparing each label
                                // with the previous one visits each distinct label once.
                                for (int i = 1; i < myGroupIdLength; i++)
                                {
                                    string tmpGroupId = findMyRows[i]["Group_ID"].ToString();
                                    // 前回と違うグループであるなら統合する
                                    if (lastGroupId != tmpGroupId)
                                    {
                                        DataRow[] id1Rows = spiderChartTable.Select("Group_ID = '" + tmpGroupId + "'");
                                        if (id1Rows.Length > 0)
                                        {
                                            foreach (DataRow id1Row in id1Rows)
                                            {
                                                id1Row["Group_ID"] = mygroupId.ToString();
                                            }
                                        }
                                        lastGroupId = tmpGroupId;
                                    }
                                }
                            }
                        }
                        foreach (DataRow findRow in findOtherRows)
                        {
                            findRow["Group_ID"] = mygroupId;
                        }
                        /////////////////////////////////
                        IncrementProgressDlg();
                        // Cancel is checked after each processed row; returning null tells
                        // makeData to stop.
                        if (this.m_blnProgressStop)
                        {
                            CloseProgressDlg();
                            return null;
                        }
                        /////////////////////////////////
                    }
                }
            }
            catch (Exception ex)
            {
                // The progress window is closed, the error is logged, and the partly labelled
                // table is still returned.
                this.CloseProgressDlg();
                OutputLog.WriteLogData(ex);
            }

            return spiderChartTable;
        }

        #region プログレスバーを表示・非表示

        /// <summary>
        /// The estimate adds one step per row for the labelling loop, one per row for makeData's
        /// de-duplication loop and one per document for its grouping loop. Example: 120 rows and 80
        /// documents give 320 steps, which exceeds 300 and shows the window. m_dtDocData must
        /// already be loaded.
        /// </summary>
        private void ShowProgressDlg(int maxvalue)
        {
            maxvalue = maxvalue * 2 + m_dtDocData.Rows.Count;

            //件数が多い場合のみ表示する
            this.m_blnShowProgressDlg = (maxvalue > 300);
            this.m_blnProgressStop = false;
            if (this.m_blnShowProgressDlg)
            {
                if (this.m_ProgressForm == null)
                    this.m_ProgressForm = new ProgressForm("図を作成しています...");

                // Disabling the form blocks input to the chart and lists while the progress
                // window, shown as owned by this form, stays available for cancelling.
                this.Enabled = false;
                this.m_ProgressForm.Minimum = 0;
                this.m_ProgressForm.Maximum = maxvalue;
                this.m_ProgressForm.Value = 0; ;
                this.m_ProgressForm.VisibleCancelButton = true;
                this.m_ProgressForm.Show(this);
                // CloseProgressDlg disposes the window and clears the field, so a later run
                // creates a new window and attaches the cancel handler to it.
                this.m_ProgressForm.CancelEvent += new System.EventHandler(this.ProgressForm_CancelEvent);
            }
        }

        /// 
        /// プログレスバーをインクリメントする
        /// 
        private void IncrementProgressDlg(String s = "")
        {
            // Value stops at Maximum, so an estimate that is too low cannot push it out of range.
            if (this.m_blnShowProgressDlg && this.m_ProgressForm != null)
            {
                if (this.m_ProgressForm.Value < this.m_ProgressForm.Maximum)
                    this.m_ProgressForm.Value++;

                // DoEvents pumps pending messages while the loops run on the UI thread, so the
                // window repaints and a cancel click can set m_blnProgressStop.
                Application.DoEvents();
            }
        }

        private void CloseProgressDlg()
        {
            // Re-enables the form and releases the window. When no window was shown the call does
            // nothing, so makeData can call it on every exit path.
            if (this.m_blnShowProgressDlg)
            {
                this.Enabled = true;

                if (this.m_ProgressForm != null)
                {
                    this.m_ProgressForm.Close();
                    this.m_ProgressForm.Dispose();
                    this.m_ProgressForm = null;
                }
            }
        }

        private void ProgressForm_CancelEvent(object sender, EventArgs e)
        {
            this.m_blnProgressStop = true;
        }

        #endregion

        #region リストボックス描画

        /// <summary>
        /// ClearType grid fitting is chosen only for the メイリオ family when m_IsMeirioFont is set;
        /// every other case uses antialiasing.
        /// </summary>
        private void SetFontRendering(DrawItemEventArgs e)
        {
            if (e.Font.Name == "メイリオ")
            {
                if (m_IsMeirioFont)
                    e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                else
                    e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            }
            else
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            }
        }

        #region タイトル行
        /// <summary>
        /// Heading rows get a control-colored background, the heading text in the list font
        /// converted to pixels, and the shared bottom separator.
        /// </summary>
        private void DrawItemTitle(ListBox listbox, DrawItemEventArgs e, String title)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);

            SetFontRendering(e);

            e.Graphics.DrawString(title, GetDpiFont(e.Font), System.Drawing.Brushes.Black, e.Bounds);

            DrawItemBottomLine(listbox, e);
        }
        #endregion

        /// <summary>
        /// Draws one relation as two stacked lines, one for each document. Each line has the rate
        /// in a bold centered column, a page icon and the file name trimmed with a path ellipsis. A
        /// bracket icon on the left joins the two lines.
        /// </summary>
        private void DrawRelItem(ListBox listbox, DrawItemEventArgs e, String[] docid, int[] doctype, String[] filename, String[] rate)
        {

            // Selected rows get the rounded gradient highlight, 1 px narrower and 2 px shorter
            // than the row so the bottom separator stays visible. Other rows use the default
            // background.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                Rectangle rect_select = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 2);
                SelectFillRectangle(e.Graphics, rect_select);
            }
            else
            {
                e.DrawBackground();
            }

            // At the 68 px row height set in MeasureItem, iconHeight = (68 - 3 - 4 - 2) / 2 = 29,
            // so the two lines start at Y + 3 and Y + 34.
            int paddingTop = 3;
            int paddingMiddle = 2;
            int paddingBottom = 4;
            // paddingTop + iconHeight * 2 + paddingMiddle + paddingBottom = Bounds.Height
            int iconHeight = (e.Bounds.Height - paddingTop - paddingBottom - paddingMiddle) / 2;
            // Column edges: rate text runs from 12 to 46 px, the 29 px square icon starts at 46
            // px, and the name runs from 72 px to the right edge.
            int leftBorder = 12;
            int rateBorder = 46;
            int icoBorder = 72;

            StringFormat strformatRelPart = new StringFormat();
            strformatRelPart.LineAlignment = StringAlignment.Center;
            strformatRelPart.Trimming = StringTrimming.EllipsisPath;
            StringFormat strformatRelRate = new StringFormat();
            strformatRelRate.LineAlignment = StringAlignment.Center;
            strformatRelRate.Alignment = StringAlignment.Center;


            SetFontRendering(e);
            //
            //関連対（２つ）が対象
            //

            int ypos = e.Bounds.Y + paddingTop;
            for (int i = 0; i < 2; i++)
            {
                // A bold copy of the list font is made for each line and disposed once the rate is
                // drawn.
                Font f = new Font(e.Font, FontStyle.Bold);
                Rectangle rectRate = new Rectangle();
                rectRate.X = e.Bounds.X + leftBorder;
                rectRate.Y = ypos;
                rectRate.Width = rateBorder - leftBorder;
                rectRate.Height = iconHeight;
                e.Graphics.DrawString(rate[i], GetDpiFont(f), Brushes.LightCoral, rectRate, strformatRelRate);
                f.Dispose();

                Rectangle rectIcon = new Rectangle();
                rectIcon.X = e.Bounds.X + rateBorder;
                rectIcon.Y = ypos;
                rectIcon.Width = iconHeight;
                rectIcon.Height = iconHeight;
                // docid is the display index string (document index + 1), passed on to RelView as
                // the icon text.
                DrawPageIcon(e.Graphics, rectIcon, docid[i], doctype[i]);

                Rectangle rectFilename = new Rectangle();
                rectFilename.X = e.Bounds.X + icoBorder;
                rectFilename.Y = ypos;
                rectFilename.Width = e.Bounds.Width - rectFilename.X;
                rectFilename.Height = iconHeight;
                e.Graphics.DrawString(filename[i], GetDpiFont(e.Font), Brushes.Black, rectFilename, strformatRelPart);

                // iconHeightの後に、paddingMiddleだけ下がる
                ypos += iconHeight;
                ypos += paddingMiddle;
            }


            // The bracket spans both lines. At a 68 px row it starts at Y + 9 and is 48 px tall
            // (68 - 3 - 4 - 13), 8 px wide with a 3 px stroke.
            Rectangle rectChainIcon = new Rectangle();
            rectChainIcon.X = e.Bounds.X + 4;
            rectChainIcon.Y = e.Bounds.Y + paddingTop + 6;	// 表示バランス調整のた少し高さを減らす
            rectChainIcon.Width = 8;
            rectChainIcon.Height = e.Bounds.Height - paddingTop - paddingBottom - 13; // 表示バランス調整のた少し高さを減らす
            DrawChainIcon(e.Graphics, rectChainIcon, 3);

            DrawItemBottomLine(listbox, e);
        }

        // 「Web文書、レポート、参照文献」一覧を描画する
        private void DrawDocItem(ListBox listbox, DrawItemEventArgs e, String docid, int doctype, String filename, String links)
        {
            // Selection highlighting works the same way as on relation rows.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                Rectangle rect_select = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 2);
                SelectFillRectangle(e.Graphics, rect_select);
            }
            else
            {
                e.DrawBackground();
            }

            // At the 36 px row height, iconHeight = 36 - 3 - 4 = 29. The link count is centered in
            // the first 28 px, the icon starts at 32 px and 1 px below the top (3 / 2 = 1 in
            // integer division), and the name starts at 60 px.
            int paddingTop = 3;
            int paddingX = 4;
            int iconHeight = e.Bounds.Height - paddingTop - paddingX; // bottom paddingも同じにしている
            int paddingY = 2;
            // 左枠
            int leftBorder = 32;
            // 右枠
            int rightBorder = 60;



            StringFormat strformat2 = new StringFormat();
            strformat2.LineAlignment = StringAlignment.Center;
            strformat2.Trimming = StringTrimming.EllipsisPath;
            StringFormat strformat1 = new StringFormat();
            strformat1.LineAlignment = StringAlignment.Center;		// Center
            strformat1.Alignment = StringAlignment.Center;	// Center
            SetFontRendering(e);

            // 被リンク数
            Font font = new Font(e.Font, FontStyle.Bold);
            RectangleF rectLinks = new RectangleF();
            rectLinks.X = e.Bounds.X + paddingY;
            rectLinks.Y = e.Bounds.Y + paddingTop;
            rectLinks.Width = leftBorder - paddingY - 2;
            rectLinks.Height = iconHeight;
            e.Graphics.DrawString(links, GetDpiFont(font), Brushes.Orange, rectLinks, strformat1);
            // ローカルなResourceを動的に破棄
            font.Dispose();


            Rectangle rectPageIcon = new Rectangle();
            rectPageIcon.X = e.Bounds.X + leftBorder;
            rectPageIcon.Y = e.Bounds.Y + paddingTop / 2;
            rectPageIcon.Width = iconHeight;
            rectPageIcon.Height = iconHeight;
            DrawPageIcon(e.Graphics, rectPageIcon, docid, doctype);

            RectangleF rectTxt = new RectangleF();
            rectTxt.X = e.Bounds.X + rightBorder;
            rectTxt.Y = e.Bounds.Y + paddingTop;
            rectTxt.Width = e.Bounds.Width - rectTxt.X;
            rectTxt.Height = iconHeight;
            e.Graphics.DrawString(filename, GetDpiFont(e.Font), Brushes.Black, rectTxt, strformat2);

            DrawItemBottomLine(listbox, e);
        }

        #region リストボックスアイテム下線描画
        /// <summary>
        /// The separator lies on the last pixel row inside the bounds and ends at the last column,
        /// so it belongs to this item and is repainted with it.
        /// </summary>
        private void DrawItemBottomLine(ListBox listbox, DrawItemEventArgs e)
        {
            float left = e.Bounds.X;
            float right = e.Bounds.X + e.Bounds.Width - 1;
            float bottom = e.Bounds.Y + e.Bounds.Height - 1;
            e.Graphics.DrawLine(Pens.LightGray, left, bottom, right, bottom);
        }
        #endregion

        #endregion

        /// 
        /// 結び目アイコンを描画
        /// 
        private void DrawChainIcon(Graphics g, Rectangle rect, int thickness)
        {
            // Builds the closed outline of a left bracket: a vertical bar thick pixels wide, with
            // arms thick pixels high running to the right edge at top and bottom. Outer corners
            // are cut by half and inner corners by third, which for thickness 3 are 3 and 2 (round
            // of 2.1). The shape is filled silver and edged dark gray.
            int x = rect.X;
            int y = rect.Y;
            int w = rect.Width;
            int h = rect.Height;
            int thick = thickness;
            int half = (int)Math.Round(thick * 1.0f);
            int third = (int)Math.Round(thick * 0.7f);

            Point[] polygon =
			{
				new Point(x+w, y        ), new Point(x+half, y        ), new Point(x,      y+half), new Point(x,      y+h-half), 
				new Point(x+half, y+h   ), new Point(x+w, y+h   ), new Point(x+w,    y+h-thick), new Point(x+thick+third, y+h-thick), 
				new Point(x+thick, y+h-thick-third), new Point(x+thick, y+thick+third), new Point(x+thick+third, y+thick), new Point(x+w, y+thick), 
				new Point(x+w, y)
			};

            g.FillPolygon(Brushes.Silver, polygon);
            g.DrawPolygon(Pens.DarkGray, polygon);
        }

        /// 
        /// ドキュメントアイコンを描画
        /// 
        private void DrawPageIcon(Graphics g, Rectangle rect, String text = "", int doctype = -1)
        {
            // Delegates to RelView so list icons match the chart; the last argument is always 0
            // here.
            this.RelView.DrawPageIcon(g, rect, text, doctype, 0);
        }

        /// <summary>
        /// The gradient brush is sized on the full rectangle before the rectangle shrinks by 1 px.
        /// In OrgFillRoundRectangle the solid pale brush fills the rounded shape and the pen
        /// outlines it, then the gradient fills a shape inset one more pixel. Drawing failures are
        /// swallowed.
        /// </summary>
        private void SelectFillRectangle(Graphics g, Rectangle rect)
        {
            try
            {
                Color backColor1 = Color.FromArgb(220, 235, 252);
                Color backColor2 = Color.FromArgb(193, 219, 252);
                Brush backBrush = new LinearGradientBrush(rect, backColor1, backColor2, LinearGradientMode.Vertical);

                rect.Inflate(-1, -1);

                Pen borderPen = new Pen(Color.FromArgb(125, 162, 206), 1f);
                Brush GraBrush = new SolidBrush(Color.FromArgb(235, 244, 253));

                OrgFillRoundRectangle(g, rect, 2, borderPen, GraBrush, backBrush);

                borderPen.Dispose();
                backBrush.Dispose();
            }
            catch
            {
            }
        }

        private void OrgFillRoundRectangle(Graphics g, RectangleF rect, float r, Pen pen, Brush bkBrush, Brush GraBrush)
        {
            SmoothingMode smod = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // ro is the Bezier control-point distance from each corner's end points, a fixed
            // fraction of r. Each AddBezier draws one corner, and the path joins consecutive
            // corners with straight edges.
            float ro = (float)(0.5522847466666668 * r);
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - ro,
                            rect.X + r - ro, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + ro, rect.Y,
                            rect.X + rect.Width, rect.Y + r - ro, rect.X + rect.Width, rect.Y + r);
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + ro,
                             rect.X + rect.Width - r + ro, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - ro, rect.Y + rect.Height,
                            rect.X, rect.Y + rect.Height - r + ro, rect.X, rect.Y + rect.Height - r);

            // The path is filled before CloseFigure; FillPath closes the shape on its own, while
            // closing the figure afterwards adds the left edge to the outline drawn next.
            g.FillPath(bkBrush, path);

            path.CloseFigure();

            g.DrawPath(pen, path);

            // The caller's smoothing mode is restored before the inner fill, which sets and
            // restores it again by itself.
            g.SmoothingMode = smod;



            // The inner shape is inset 1 px on every side and drawn with a transparent pen, so
            // only its brush shows.
            RectangleF rect2 = new RectangleF(rect.Location, rect.Size);
            rect2.Inflate(new SizeF(-1 * 1, -1 * 1));
            Pen gradaPen = new Pen(Color.Transparent, 1);
            FillRoundedRectangle(g, gradaPen, GraBrush, rect2, r);
        }

        /// <summary>
        /// Builds the same rounded path as above with one brush and one pen, and restores the
        /// caller's smoothing mode afterwards.
        /// </summary>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            SmoothingMode smod = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            float ro = (float)(0.5522847466666668 * r);
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            path.AddBezier(rect.X, rect.Y + r, rect.X, rect.Y + r - ro,
                            rect.X + r - ro, rect.Y, rect.X + r, rect.Y);
            path.AddBezier(rect.X + rect.Width - r, rect.Y, rect.X + rect.Width - r + ro, rect.Y,
                            rect.X + rect.Width, rect.Y + r - ro, rect.X + rect.Width, rect.Y + r);
            path.AddBezier(rect.X + rect.Width, rect.Y + rect.Height - r, rect.X + rect.Width, rect.Y + rect.Height - r + ro,
                             rect.X + rect.Width - r + ro, rect.Y + rect.Height, rect.X + rect.Width - r, rect.Y + rect.Height);
            path.AddBezier(rect.X + r, rect.Y + rect.Height, rect.X + r - ro, rect.Y + rect.Height,
                            rect.X, rect.Y + rect.Height - r + ro, rect.X, rect.Y + rect.Height - r);

            g.FillPath(backBrush, path);

            path.CloseFigure();

            g.DrawPath(pen, path);

            g.SmoothingMode = smod;
        }

        /// <summary>
        /// When true, text in the メイリオ family is drawn with ClearType grid fitting in the toolbar
        /// and the lists; otherwise antialiasing is used.
        /// </summary>
        private bool m_IsMeirioFont = false;

        /// <summary>
        /// Searches the installed families from the end for one named "メイリオ"; returns false when
        /// none matches.
        /// </summary>
        private bool IsMeirioFont()
        {
            bool ret = false;

            FontFamily[] fontFamily = FontFamily.Families;
            if (fontFamily != null)
            {
                for (int i = fontFamily.Length - 1; i >= 0; --i)
                {
                    if (fontFamily[i].Name == "メイリオ")
                    {
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns a new Font of the same family and style sized in pixels, converting points at 96
        /// px per inch. So 9 pt becomes 12 px and 8.25 pt becomes 11 px whatever the display DPI. A
        /// null argument falls back to the form's font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
                oldFont = this.Font;

            // ポイントを96dpi相当のピクセルに換算
            float meiryoSize = oldFont.SizeInPoints * 96 / 72;
            Font tmpFont = new Font(oldFont.FontFamily, meiryoSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);

            return tmpFont;
        }

        #region リサイズ
        /// <summary>
        /// Keeps panelBase filling the client width and the height down to the CSV button plus a 10
        /// px gap; panelBase's own Resize handler then reapplies the split ratios. The toolbar band
        /// is invalidated because its contents are right-aligned to the form width.
        /// </summary>
        private void SpiderChartForm_Resize(object sender, System.EventArgs e)
        {
            this.panelBase.Width = this.ClientSize.Width;
            this.panelBase.Height = this.ClientSize.Height - this.panelBase.Top - CsvButton.Height - 10;

            //ツールバーの表示領域を再描画
            this.Invalidate(new Rectangle(0, this.m_toolbar_area_y, this.Width, this.m_toolbar_area_height));
        }

        private void panelBase_Resize(object sender, System.EventArgs e)
        {
            // Example: a 580 px wide base with ratio 0.6 gives a 348 px chart panel, and the
            // relation list takes 0.6 of the base height.
            this.panelRelView.Width = (int)(this.panelBase.Width * this.m_dLeftPanelWidthRatio);
            this.panelRelList.Height = (int)(this.panelBase.Height * this.m_dUpPanelHeightRatio);
        }

        private void panelRelView_Resize(object sender, EventArgs e)
        {
            // Skips the nested call raised while the block below toggles AutoScroll.
            if (this.m_blnRelViewPanelUpdating)
                return;

            updateRelViewZoom();

            this.RelView.Size = this.RelView.CalcGroupRect();

            // When scroll bars are visible, AutoScroll is switched off and on under the guard
            // flag. Without scroll bars a plain Refresh redraws RelView at its new size.
            bool isScroll = this.panelRelView.VerticalScroll.Visible || this.panelRelView.HorizontalScroll.Visible;
            // スクロールしないと更新されない不具合のために実施
            if (isScroll)
            {
                this.m_blnRelViewPanelUpdating = true;
                this.panelRelView.AutoScroll = false;
                this.panelRelView.AutoScroll = true;
                this.m_blnRelViewPanelUpdating = false;
            }
            else
            {
                this.RelView.Refresh();
            }
        }

        private void splitterRelViewList_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Stores the new chart-panel width as a fraction of the form's width; panelBase_Resize
            // multiplies it by the base panel's width on the next resize.
            m_dLeftPanelWidthRatio = (double)panelRelView.Width / this.Width;
        }

        private void splitterRelDoc_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Stores the new relation-list height as a fraction of the form's height, which
            // panelBase_Resize reapplies against the base panel's height.
            m_dUpPanelHeightRatio = (double)panelRelList.Height / this.Height;
        }
        #endregion

        #region リストボックスの再描画
        /// <summary>
        /// Parses the eleven-field string written by makeData. A leading -1 draws a heading;
        /// otherwise fields 1 and 6 (display indexes), 3 and 8 (doc types), 4 and 9 (names) and 5
        /// and 10 (rates) go to DrawRelItem. e.Index is -1 when there is nothing to draw, and parse
        /// errors are logged.
        /// </summary>
        private void listBoxRelList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                try
                {
                    ListBox listbox = ((ListBox)sender);

                    String s1 = listbox.Items[e.Index].ToString();
                    String[] ss1 = s1.Split(delm[0]);
                    int h1 = -1;
                    int.TryParse(ss1[0], out h1);

                    if (h1 == -1)
                    {
                        DrawItemTitle(listbox, e, ss1[1]);
                    }
                    else
                    {
                        String[] ds = { ss1[1], ss1[6] };

                        int[] rt = { 0, 0 };
                        int.TryParse(ss1[3], out rt[0]);//文書タイプ
                        int.TryParse(ss1[8], out rt[1]);//文書タイプ
                        String[] fs = { ss1[4], ss1[9] };
                        String[] rs = { ss1[5], ss1[10] };

                        DrawRelItem(listbox, e, ds, rt, fs, rs);
                    }
                }
                catch (Exception ex)
                {
                    OutputLog.WriteLogData(ex);
                }
            }
        }

        /// <summary>
        /// Same scheme for the five-field document strings: fields 0 (display index), 2 (doc type),
        /// 3 (name) and 4 (link count) go to DrawDocItem.
        /// </summary>
        private void listBoxDocList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                try
                {
                    ListBox listbox = ((ListBox)sender);

                    String s1 = listbox.Items[e.Index].ToString();
                    String[] ss1 = s1.Split(delm[0]);
                    int h1 = 0;
                    int.TryParse(ss1[0], out h1);

                    if (h1 == -1)
                    {
                        DrawItemTitle(listbox, e, ss1[1]);
                    }
                    else
                    {
                        String s = ss1[0];
                        int t = 0;
                        int.TryParse(ss1[2], out t);
                        String s3 = ss1[3];
                        String l = ss1[4];

                        DrawDocItem(listbox, e, s, t, s3, l);
                    }
                }
                catch (Exception ex)
                {
                    OutputLog.WriteLogData(ex);
                }
            }
        }


        /// <summary>
        /// Headings get m_nListboxTitleHeight (16 px) and relation rows 68 px. The list is
        /// OwnerDrawVariable, so heights are requested per item, and DrawRelItem's layout assumes
        /// these values.
        /// </summary>
        private void listBoxRelList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            try
            {
                ListBox listbox = ((ListBox)sender);

                String s = listbox.Items[e.Index].ToString();
                String[] ss = s.Split(delm[0]);
                int h = 0;
                int.TryParse(ss[0], out h);

                if (h == -1)
                {
                    e.ItemHeight = this.m_nListboxTitleHeight;
                }
                else
                {
                    e.ItemHeight = this.m_nListboxRelListHeight;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// Headings get 16 px and document rows 36 px, the height DrawDocItem's layout math is
        /// built on.
        /// </summary>
        private void listBoxDocList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            try
            {
                ListBox listbox = ((ListBox)sender);

                String s = listbox.Items[e.Index].ToString();
                String[] ss = s.Split(delm[0]);
                int h = 0;
                int.TryParse(ss[0], out h);

                if (h == -1)
                {
                    e.ItemHeight = this.m_nListboxTitleHeight;
                }
                else
                {
                    e.ItemHeight = this.m_nListboxDocListHeight;
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// Field 0 is the relation index, or -1 for a heading, and is handed to RelView as the
        /// highlighted relation. For a real relation the chart panel scrolls to the top of the
        /// group that holds its first document, when that Y lies within the scroll range.
        /// </summary>
        private void listBoxRelList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListBox obj = ((ListBox)sender);
            if (obj.SelectedIndex >= 0)
            {
                String s = (String)obj.SelectedItem;
                String[] ss = s.Split(delm[0]);
                int h = 0;
                int.TryParse(ss[0], out h);

                {
                    // 選択した相関を設定
                    this.RelView.m_currelid = h;
                    this.RelView.Refresh();

                    if (h >= 0)
                    {
                        // 選択した相関のグループ位置までスクロール
                        int doc1 = this.RelView.m_relinfo[h].e1;
                        int grp = this.RelView.m_docinfo[doc1].m_nGroupId;
                        int pos = this.RelView.m_grouprect[grp].Y;

                        if (panelRelView.VerticalScroll.Minimum <= pos && pos <= panelRelView.VerticalScroll.Maximum)
                        {
                            panelRelView.VerticalScroll.Value = pos;
                            panelRelView.VerticalScroll.Value = pos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Field 0 is the document index + 1, so h - 1 is the m_docinfo index given to RelView. h
        /// &gt;= 1 rules out headings (-1) before the group rectangle is looked up for scrolling.
        /// </summary>
        private void listBoxDocList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListBox obj = ((ListBox)sender);
            if (obj.SelectedIndex >= 0)
            {
                String s = (String)obj.SelectedItem;
                String[] ss = s.Split(delm[0]);
                int h = 0;
                int.TryParse(ss[0], out h);

                {
                    // 選択した文書を設定
                    this.RelView.m_curdocid = h - 1;
                    this.RelView.Refresh();

                    if (h >= 1)
                    {
                        // Docからどのグループか参照したのちに、そのグループ位置までスクロール
                        int grp = this.RelView.m_docinfo[h - 1].m_nGroupId;
                        int pos = this.RelView.m_grouprect[grp].Y;

                        if (panelRelView.VerticalScroll.Minimum <= pos && pos <= panelRelView.VerticalScroll.Maximum)
                        {
                            panelRelView.VerticalScroll.Value = pos;
                            panelRelView.VerticalScroll.Value = pos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Headings are ignored. For a relation, fields 2 and 7 carry the two ReportData IDs passed
        /// to the modal comparison dialog, which is disposed once it closes.
        /// </summary>
        private void listBoxRelList_DoubleClick(object sender, System.EventArgs e)
        {
            ListBox obj = ((ListBox)sender);
            if (obj.SelectedIndex >= 0)
            {
                String s = (String)obj.SelectedItem;
                String[] ss = s.Split(delm[0]);
                if (ss[0] == "-1") return;
                String no1 = ss[2];
                String no2 = ss[7];
                LorsaZo.Ctls.DocCompareForm frm = new LorsaZo.Ctls.DocCompareForm(this.m_strDBFilePath, no1, no2);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Field 1 is the ReportData ID; on a heading it is the heading text instead. DataType 1
        /// rows start FileName; other rows start FilePath only if that file exists, else an error
        /// box appears. Any exception from the lookup or the launch is swallowed.
        /// </summary>
        private void listBoxDocList_DoubleClick(object sender, System.EventArgs e)
        {
            ListBox obj = ((ListBox)sender);
            if (obj.SelectedIndex >= 0)
            {
                try
                {
                    String s = (String)obj.SelectedItem;
                    String[] ss = s.Split(delm[0]);

                    String no1 = ss[1];

                    DataRow[] findDocRows = this.m_dtDocData.Select("ReportData_ID=" + no1);
                    if (findDocRows.Length > 0)
                    {
                        String filepath = findDocRows[0]["FilePath"].ToString();
                        String filename = findDocRows[0]["FileName"].ToString();
                        String dataType = findDocRows[0]["DataType"].ToString();

                        if (dataType == "1")
                        {
                            //既定のアプリケーションで開く
                            Process process = new Process();
                            process.StartInfo.FileName = filename;
                            process.Start();
                        }
                        else if (!File.Exists(filepath))
                        {
                            MessageBox.Show("指定されたファイルが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = filepath;
                            process.Start();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region コピペ率フィルタ変更
        /// <summary>
        /// Rebuilds everything for the selected threshold. The lists are cleared before makeData
        /// because it only appends, and the scroll position is reset so the refitted RelView starts
        /// at the origin. Indexes outside m_fFilterRateList are ignored.
        /// </summary>
        private void comboFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox obj = ((ComboBox)sender);

            if ((obj.SelectedIndex >= 0) && (obj.SelectedIndex < m_fFilterRateList.Length))
            {
                this.RelView.InitData();

                m_dtRelData = null;
                m_dtGrpData = null;
                m_dtDocData = null;

                // 表示全て消してから描画する
                this.listBoxDocList.Items.Clear();
                this.listBoxRelList.Items.Clear();
                // スクロール位置を先頭に戻す
                this.panelRelView.VerticalScroll.Value = 0;

                // Example: index 4 ("40%以上") yields 40, which keeps rows with CopypeRate >= 40.
                float filter_rate = m_fFilterRateList[obj.SelectedIndex];

                makeData(filter_rate);

                updateRelViewZoom();
                this.RelView.Size = this.RelView.CalcGroupRect();
                this.RelView.Location = new Point(0, 0);

                this.RelView.Refresh();
            }
        }

        private void SpiderChartForm_Paint(object sender, PaintEventArgs e)
        {
            // The legend band is painted on every form paint, and SpiderChartForm_Resize
            // invalidates just that band.
            DrawToolBar(e.Graphics);
        }
        #endregion

        #region 右クリックで列の選択をなしに
        /// <summary>
        /// A right click clears the selection and RelView's highlighted relation, then redraws the
        /// chart.
        /// </summary>
        private void listBoxRelList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.listBoxRelList.SelectedIndex = -1;
                this.RelView.m_currelid = -1;
                this.RelView.Refresh();
            }
        }

        /// <summary>
        /// A right click clears the selection and RelView's highlighted document, then redraws the
        /// chart.
        /// </summary>
        private void listBoxDocList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.listBoxDocList.SelectedIndex = -1;
                this.RelView.m_curdocid = -1;
                this.RelView.Refresh();
            }
        }
        #endregion

        /// 
        /// 相関図の説明ボタン押下時イベントハンドラ
        /// 
        private void ManualButton_Click(object sender, EventArgs e)
        {
            // モーダルとして開く
            ManualForm subForm = new ManualForm();
            subForm.ShowDialog();
        }

        /// 
        /// CSV出力ボタン押下時イベントハンドラ
        /// 
        private void CsvButton_Click(object sender, EventArgs e)
        {
            // Exports every SpiderChartData row regardless of the threshold, with both file names
            // joined in from ReportData. The LEFT OUTER JOIN keeps rows whose document is missing,
            // with a null name. Errors are ignored, and finally closes the connection only if the
            // early close was not reached.
            SDFAccess db_access = null;

            try
            {
                db_access = new SDFAccess(this.m_strDBFilePath);

                string sql = "SELECT SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID, SpiderChartData.CopypeRate AS FromCopypeRate, ReportData1.FileName AS FromFileName, ReportData2.FileName AS ToFileName FROM SpiderChartData "
                                     + " LEFT OUTER JOIN ReportData AS ReportData1 ON SpiderChartData.FromReportData_ID = ReportData1.ReportData_ID"
                                     + " LEFT OUTER JOIN ReportData AS ReportData2 ON SpiderChartData.ToReportData_ID = ReportData2.ReportData_ID";

                DataTable scTable = db_access.GetTableDataTable(sql);
                db_access.Close();
                db_access = null;

                // The dialog receives the joined table and is disposed once it closes.
                SpiderChartCSV dialog = new SpiderChartCSV(scTable);
                dialog.ShowDialog();
                dialog.Dispose();
            }
            catch
            {
            }
            finally
            {
                if (db_access != null)
                {
                    db_access.Close();
                }
            }
        }
    }
}
