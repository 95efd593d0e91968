/*
 * Tests the result screens and the HTML that CopypeAnalysie builds, all against one small judged
 * result made by CheckedResult. CheckedResult registers three reports and stores their fragments.
 * It then runs comparisons until no report is left to check and recomputes every rate. The tests
 * drive forms through reflection: Get reads non-public fields, Call runs non-public event
 * handlers, and Modal applies scripted steps to each dialog in the order it opens. Printing tests
 * replace the inner printer of the print controller with a PreviewPrintController, so every page
 * is kept as an image. CSV tests read the single file written to a fresh folder as Shift_JIS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace LorsaZo.Tests
{
    // 判定結果の画面と CopypeAnalysie の HTML の決まり
    public class ResultViewTests
    {
        // 判定済みの結果: a.txt, b.txt, c.txt を解析結果と同じ形で登録し、判定 (CopypeCheck と RateCheck の処理) を通す。
        // a の断片: 共通(b と完全一致) / 曖昧(c と完全一致、b と曖昧一致) / 独自(一致なし) / 引用(b と同文だが引用内)
        static string CheckedResult()
        {
            string db = DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf");
            SDFAccess sdf = new SDFAccess(db);
            try
            {
                // Registers three reports. Later asserts rely on these getting IDs 1, 2 and 3 and
                // file names a.txt, b.txt and c.txt in this order.
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/a.txt", "/r/b.txt", "/r/c.txt" }, false, "_"));
                // Fragments come in groups of five: FromPoint, ToPoint, OriginalString,
                // AmbiguousString, RefFlag. The \r\n at positions 5–7 is why the second fragment
                // starts at 7. Only the last fragment of report 1 has RefFlag 1, the one inside
                // quotes.
                Analysed(sdf, "1", "共通の文。\r\n曖昧の文。独自の文。『引用の文。』<&>", 0, 5, "共通の文", "共通", 0, 7, 12, "曖昧の文あ", "曖昧", 0, 12, 17, "独自の文", "独自", 0, 18, 23, "引用の文", "引用", 1);
                Analysed(sdf, "2", "共通の文。曖昧の文。引用の文。", 0, 5, "共通の文", "共通", 0, 5, 10, "曖昧の文い", "曖昧", 0, 10, 15, "引用の文", "引用", 0);
                // Report 3's only fragment has the same ambiguous string as report 1's second
                // fragment.
                Analysed(sdf, "3", "曖昧の文。", 0, 5, "曖昧の文あ", "曖昧", 0);
                object oLock = new object();
                // Repeats until ChangeCopypeStatus returns no rows, each time comparing the first
                // report it returns. The loop ends only because each InsertCompData changes what
                // the next status call returns.
                for (DataTable dt = sdf.ChangeCopypeStatus(); dt.Rows.Count > 0; dt = sdf.ChangeCopypeStatus())
                {
                    Assert.True(sdf.InsertCompData(dt.Rows[0]["ReportData_ID"].ToString(), "1", oLock));
                }
                // Rates are recomputed for every report only after all comparisons exist.
                foreach (string id in new[] { "1", "2", "3" })
                {
                    Assert.True(sdf.ReRateCheckReportData(id));
                }
            }
            finally { sdf.Close(); }
            return db;
        }

        static void Analysed(SDFAccess sdf, string id, string text, params object[] frags)
        {
            DataTable ambi = new DataTable();
            foreach (string c in new[] { "FromPoint", "ToPoint", "OriginalString", "AmbiguousString", "RefFlag" }) { ambi.Columns.Add(c); }
            // frags is read five values at a time, one row per fragment.
            for (int i = 0; i < frags.Length; i += 5) { ambi.Rows.Add(frags.Skip(i).Take(5).ToArray()); }
            Assert.True(sdf.UpdateAmbiguousData(id, text, ambi));
        }

        static DataTable Query(string db, string sql)
        {
            SDFAccess sdf = new SDFAccess(db);
            try { return sdf.GetTableDataTable(sql); }
            finally { sdf.Close(); }
        }

        // 断片の (class, 本文) と id
        static List<string[]> Anchors(string html)
        {
            // Captures class, id and inner text, then reorders them as class, text, id. The lazy
            // .*? stops each match at its own closing tag.
            return Regex.Matches(html, "<a class=\"(\\w+)\" id=\"([^\"]*)\">(.*?)</a>").Cast<Match>()
                .Select(m => new[] { m.Groups[1].Value, m.Groups[3].Value, m.Groups[2].Value }).ToList();
        }

        static string Kinds(string html)
        {
            return string.Join("|", Anchors(html).Select(a => a[0] + ":" + a[1]));
        }

        // 完全一致・曖昧一致・両方・なし、引用内の断片はなし、断片でない部分は id -1、改行は <br />、& と < はエスケープ
        [Fact]
        public void HtmlMarksEachFragmentByItsLinks()
        {
            string db = CheckedResult();
            CopypeAnalysie analysie = new CopypeAnalysie(db);
            string html = analysie.GetFromCopypeDataHTML("1");
            // Text outside fragments becomes None anchors with id -1. The line break becomes <br
            // />, and & and < are escaped while > is left as is. The quoted fragment is shown as
            // None.
            Assert.Equal("Exact:共通の文。|None:<br />|Both:曖昧の文。|None:独自の文。|None:『|None:引用の文。|None:』&lt;&amp;>", Kinds(html));
            foreach (string css in new[] { ".Exact{background-color:#", ".Fuzzy{background-color:#", ".Both{background-color:#", ".BothHover{", ".NoneSelected{" })
            {
                Assert.Contains(css, html);
            }
            DataTable frags = Query(db, "select AmbiguousData_ID from AmbiguousData where ReportData_ID = 1 order by FromPoint");
            // The ids follow FromPoint order, with -1 in the gaps. Rows[3] is the quoted fragment,
            // which keeps its own id although it is drawn as None.
            Assert.Equal(new[] { frags.Rows[0][0], "-1", frags.Rows[1][0], frags.Rows[2][0], "-1", frags.Rows[3][0], "-1" }, Anchors(html).Select(a => (object)a[2]).ToArray());

            // 組: a と c の間では曖昧の文だけが完全一致、b 側は a からのリンクで色分け
            Assert.Equal("None:共通の文。|None:<br />|Exact:曖昧の文。|None:独自の文。|None:『|None:引用の文。|None:』&lt;&amp;>", Kinds(analysie.GetFromCopypeDataHTML("1", "3")));
            // Report 2's text is coloured by its links from report 1. The quote in report 1 leaves
            // report 2's copy of that sentence as None.
            Assert.Equal("Exact:共通の文。|Fuzzy:曖昧の文。|None:引用の文。", Kinds(analysie.GetToCopypeDataHTML("1", "2")));
            // An unknown report id gives an empty string, not an error.
            Assert.Equal("", analysie.GetFromCopypeDataHTML("99"));
        }

        // レポート名のクリックで詳細画面が開き、比較先がコピペ率の高い順に並ぶ
        [Fact]
        public void DetailListsSourcesByRate()
        {
            string db = CheckedResult();
            using (CopypeDetail detail = new CopypeDetail(db, "1", "課題"))
            {
                detail.Show();
                // DoEvents lets the work queued by Show run before the form's fields are read.
                Application.DoEvents();
                DataGridView grid = (DataGridView)Get(detail, "CopypeListDataGridView");
                DataTable list = (DataTable)grid.DataSource;
                // The IDs come back as Int64, so they are compared as long values. b comes before
                // c in rate order.
                Assert.Equal(new object[] { 2L, 3L }, list.Rows.Cast<DataRow>().Select(r => r["ReportData_ID"]).ToArray());
                Assert.Equal("50.0", ((Control)Get(detail, "rateCtl1")).Text);
                // 比較先を選ぶと、その本文が右側に読み込まれる
                grid.Rows[1].Selected = true;
                // The label is checked right after selecting a row, so the selection must update
                // it at once.
                Assert.Equal("c.txt", ((Control)Get(detail, "ToLinkLabel")).Text);
                detail.Close();
            }
        }

        // 印刷... → サイトリスト、判定結果 (グラフ付き)、全レポートの詳細を印刷し、各ページが描かれる
        [Fact]
        public void PrintDrawsEveryChosenSection()
        {
            string db = CheckedResult();
            PreviewPrintController pages = new PreviewPrintController();
            Modal(() => Call(ResultPage(db), "ReportButton_Click"), f =>
            {
                foreach (string box in new[] { "SiteListCheckBox", "CopypeListCheckBox", "CopypeInfoCheckBox" }) { ((CheckBox)Get(f, box)).Checked = true; }
                Call(f, "AllSelectButton_Click");
                // プリンター (cups-pdf) へ送る代わりに、ページ画像をプレビューの画像として受ける
                PrintDocument doc = (PrintDocument)Get(f, "MyPrintDocument");
                // The document's PrintController is treated as a BitmapPrintController. Its
                // non-public m_Printer is replaced, so drawn pages go into preview images and
                // never reach a printer.
                doc.BeginPrint += delegate { typeof(BitmapPrintController).GetField("m_Printer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(doc.PrintController, pages); };
                Call(f, "Print_Button_Click");
                f.Close();
            }, Accept);
            // Each preview image is copied into a Bitmap so GetPixel can read it.
            Bitmap[] images = pages.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToArray();
            Assert.Equal(5, images.Length);
            // Checks every second pixel in each direction, a quarter of all pixels, for an exact
            // ARGB match.
            Func<Bitmap, Color, bool> has = (b, c) => Enumerable.Range(0, b.Width / 2).Any(x => Enumerable.Range(0, b.Height / 2).Any(y => b.GetPixel(x * 2, y * 2).ToArgb() == c.ToArgb()));
            Assert.All(images, b => Assert.True(has(b, Color.Black)));
            // 詳細の最初 (コピペ率の高い b) には完全一致の色が塗られる
            Assert.True(has(images[2], ColorTranslator.FromHtml("#ff9999")));
        }

        // コピペ詳細の一覧で列見出しをクリックしても画面は落ちず、どの行にも印が付かない。行のクリックは印を付ける
        [Fact]
        public void PrintFormHeaderClickTicksNoRow()
        {
            string db = CheckedResult();
            string[] ticks = null;
            Modal(() => Call(ResultPage(db), "ReportButton_Click"), f =>
            {
                ((CheckBox)Get(f, "CopypeInfoCheckBox")).Checked = true;
                DataGridView grid = (DataGridView)Get(f, "ReportDataGridView");
                // The handler is called directly: first with row -1, the column header, and then
                // with row 0, both on column 2.
                MethodInfo click = f.GetType().GetMethod("ReportDataGridView_CellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (int row in new[] { -1, 0 })
                {
                    click.Invoke(f, new object[] { grid, new DataGridViewCellMouseEventArgs(2, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                }
                // Adding "" turns a null cell value into an empty string, so unticked rows read as
                // "".
                ticks = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CheckColumn"].Value + "").ToArray();
                f.Close();
            });
            // Only the clicked data row is ticked; the header click ticks nothing.
            Assert.Equal(new[] { "True", "", "" }, ticks);
        }

        // 詳細画面で 2 回印刷すると、2 回目も Page 1 から始まり、1 ページ目が 1 回目と同じに描かれる
        [Fact]
        public void DetailPrintedTwiceStartsAtPageOne()
        {
            string db = CheckedResult();
            List<PreviewPrintController> jobs = new List<PreviewPrintController>();
            using (CopypeDetail detail = new CopypeDetail(db, "1", "課題"))
            {
                detail.Show();
                Application.DoEvents();
                PrintDocument doc = (PrintDocument)Get(detail, "MyPrintDocument");
                // Each print job gets its own preview controller, so the two runs' pages stay
                // apart.
                doc.BeginPrint += delegate
                {
                    jobs.Add(new PreviewPrintController());
                    typeof(BitmapPrintController).GetField("m_Printer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(doc.PrintController, jobs.Last());
                };
                // PrintButton opens a dialog, and Accept confirms it.
                Modal(() => Call(detail, "PrintButton_Click"), Accept);
                Modal(() => Call(detail, "PrintButton_Click"), Accept);
                detail.Close();
            }
            // Each first page is saved as PNG and base64-encoded, so equal strings mean identical
            // pixels.
            string[] firstPages = jobs.Select(j =>
            {
                using (MemoryStream png = new MemoryStream())
                {
                    j.GetPreviewPageInfo()[0].Image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    return Convert.ToBase64String(png.ToArray());
                }
            }).ToArray();
            Assert.Equal(2, firstPages.Length);
            Assert.Equal(firstPages[0], firstPages[1]);
        }

        // CSV出力... → 既定の項目で、コピペ率の高い順に書かれる
        [Fact]
        public void ResultListCsv()
        {
            string db = CheckedResult();
            string folder = TestEnvironment.NewFolder();
            Modal(() => Call(ResultPage(db), "CSVButton_Click"), CsvTo(folder), Accept);
            // b and c both have 100.0% and come before a's 50.0%. The name column is empty because
            // no names were set.
            Assert.Equal(new[] { "\"ファイル名\",\"名前\",\"コピペ率\",\"ステータス\"", "\"b.txt\",\"\",\"100.0%\",\"判定済み\"", "\"c.txt\",\"\",\"100.0%\",\"判定済み\"", "\"a.txt\",\"\",\"50.0%\",\"判定済み\"" }, CsvLines(folder));
        }

        // 相関図... → 関係の一覧、関係のダブルクリックで二画面比較、CSV出力
        [Fact]
        public void CorrelationDiagramComparisonAndCsv()
        {
            string db = CheckedResult();
            string folder = TestEnvironment.NewFolder();
            string[] relations = null;
            string compared = null;
            // The steps apply in opening order: the diagram form, then the comparison opened by
            // the double-click, then the CSV dialog, then a final Accept.
            Modal(() => Call(ResultPage(db), "SpiderButton_Click"), spider =>
            {
                ListBox list = (ListBox)Get(spider, "listBoxRelList");
                // Items whose text starts with "-1" followed by a line break are left out before
                // counting.
                relations = list.Items.Cast<string>().Where(item => !item.StartsWith("-1\n")).ToArray();
                list.SelectedItem = relations[0];
                Call(spider, "listBoxRelList_DoubleClick", list);
                Call(spider, "CsvButton_Click");
                spider.Close();
            }, compare =>
            {
                compared = ((Control)Get(compare, "FromLinkLabel")).Text + "-" + ((Control)Get(compare, "ToLinkLabel")).Text;
                compare.Close();
            }, CsvTo(folder), Accept);
            Assert.Equal(3, relations.Length);
            Assert.Equal("a.txt-b.txt", compared);
            string[] csv = CsvLines(folder);
            Assert.Equal("\"SpiderChartData_ID\",\"Group_ID\",\"FromReportData_ID\",\"ToReportData_ID\",\"FromCopypeRate\",\"FromFileName\",\"ToFileName\"", csv[0]);
            // Every SpiderChartData row gives one CSV line after the header.
            Assert.Equal(Query(db, "select * from SpiderChartData").Rows.Count, csv.Length - 1);
            // 組のコピペ率 1/3 は判定で 33.3 に切り捨て済み (float の 33.29999… を 33.2 にしない)
            Assert.Contains(csv, l => l.EndsWith("\"2\",\"3\",\"33.3\",\"b.txt\",\"c.txt\""));
        }

        // 名前編集... → 選んだ学生の名前が結果ファイルに保存される
        [Fact]
        public void RenamedStudentIsSaved()
        {
            string db = CheckedResult();
            ReportListCtl page = ResultPage(db);
            DataGridView grid = (DataGridView)Get(page, "ReportDataGridView");
            // The selection is cleared so that only a.txt is selected when the button runs.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["FileNameColumn"].Value.ToString() == "a.txt").Selected = true;
            Modal(() => Call(page, "ChangeUserNameButton_Click"), f => { ((TextBox)Get(f, "UserNameTextBox")).Text = "山田 花子"; Call(f, "UpdateButton_Click"); });
            Assert.Equal("山田 花子", Query(db, "select UserName from ReportData where FileName = 'a.txt'").Rows[0][0]);
        }

        // 選択ファイルを除外... → b を除くと、残る a と c のコピペ率と相関が計算し直される
        [Fact]
        public void ExcludedReportRecomputesRates()
        {
            string db = CheckedResult();
            ReportListCtl page = ResultPage(db);
            DataGridView grid = (DataGridView)Get(page, "ReportDataGridView");
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["FileNameColumn"].Value.ToString() == "b.txt").Selected = true;
            Modal(() =>
            {
                Call(page, "DelFileImageButton_Click");
                // Polls up to 400 times at 50 ms, about 20 seconds, while m_ProgressForm is set.
                // DoEvents keeps the UI messages flowing so the background work can finish.
                for (int i = 0; i < 400 && Get(page, "m_ProgressForm") != null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            }, Accept);
            // With b removed, a's rate drops to 25 and c stays at 100.
            Assert.Equal(new[] { "a.txt:25", "c.txt:100" }, Query(db, "select FileName, CopypeRate from ReportData order by ReportData_ID").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());
            Assert.Equal(0, Query(db, "select * from CompData where FromReport_ID = 2 or ToReport_ID = 2").Rows.Count);
            // Only the pair between reports 1 and 3 remains, once in each direction.
            Assert.Equal(new[] { "1-3", "3-1" }, Query(db, "select FromReportData_ID, ToReportData_ID from SpiderChartData order by FromReportData_ID").Rows.Cast<DataRow>().Select(r => r[0] + "-" + r[1]).ToArray());
            Assert.Equal(2, grid.Rows.Count);
        }

        // 保存された 33.3 は 33.3% と表示される (float の 33.29999… を 33.2 にしない)、-1 は空欄
        [Fact]
        public void GridShowsTheStoredRate()
        {
            string db = CheckedResult();
            SDFAccess sdf = new SDFAccess(db);
            // Both updates must succeed, since && stops at the first failure.
            try { Assert.True(sdf.DBExecute("update ReportData set CopypeRate = 33.3 where ReportData_ID = 1") && sdf.DBExecute("update ReportData set CopypeRate = -1 where ReportData_ID = 3")); }
            finally { sdf.Close(); }
            DataGridView grid = (DataGridView)Get(ResultPage(db), "ReportDataGridView");
            // Sorted by text, so the check does not depend on the grid's row order.
            Assert.Equal(new[] { "a.txt:33.3%", "b.txt:100.0%", "c.txt:" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FileNameColumn"].Value + ":" + r.Cells["RateColumn"].FormattedValue).OrderBy(x => x).ToArray());
        }

        // 判定結果のページ (ReportListCtl) を、表示したときと同じくグリッドとグラフに結果を読み込んで作る
        static ReportListCtl ResultPage(string db)
        {
            TestEnvironment.PostToThisThread();
            // Only the grid and the bar chart get data here, the same as when the page is
            // displayed.
            ReportListCtl page = new ReportListCtl(null, db, new SubjectSetting(db));
            AnalysieReport report = new AnalysieReport(db);
            // The page reads its report object from this non-public field, so it is set before any
            // handler runs.
            typeof(ReportListCtl).GetField("m_AnalysieReport", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, report);
            DataTable dt = report.GetReportDataReport();
            DataGridView grid = (DataGridView)Get(page, "ReportDataGridView");
            // The grid is moved onto a separate shown form so it creates its handle and rows.
            // Adding it there takes it out of the page's controls.
            Form host = new Form { ShowInTaskbar = false };
            host.Controls.Add(grid);
            host.Show();
            // Turning off generated columns keeps only the grid's own named columns, such as
            // FileNameColumn and RateColumn.
            grid.AutoGenerateColumns = false;
            grid.DataSource = dt;
            ((BarChartCtl)Get(page, "barChartCtl1")).ReportDataTable = dt;
            return page;
        }

        // 開くモーダル画面を開いた順に steps で操作する
        internal static void Modal(Action open, params Action<Form>[] steps)
        {
            // Forms that were already open are never stepped, and never closed on failure.
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> seen = new HashSet<Form>(before);
            int next = 0;
            Exception error = null;
            // A WinForms timer ticks on the UI thread, so it keeps firing inside the modal loop
            // that open() starts.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // 失敗したら開いている画面を閉じて戻る
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !before.Contains(x));
                    // After a step fails, the newest visible new form is closed on each tick, so
                    // the modal calls return and the test can fail.
                    if (error != null && top != null) { top.Close(); }
                    // Picks the most recently opened visible form that has no step yet. One step
                    // is given per form, in opening order.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !seen.Contains(x));
                    if (error == null && f != null && next < steps.Length)
                    {
                        seen.Add(f);
                        Action<Form> step = steps[next++];
                        // The step is posted with BeginInvoke, so it runs after the tick returns.
                        // Its exception is stored, not thrown on the message loop.
                        f.BeginInvoke((Action)(() => { try { step(f); } catch (Exception ex) { error = ex; } }));
                    }
                };
                timer.Start();
                // This blocks until every modal dialog it opened has closed; the timer is disposed
                // afterwards.
                open();
            }
            if (error != null) { throw error; }
            // Fails if fewer forms opened than there were steps.
            Assert.Equal(steps.Length, next);
        }

        /// <summary>
        /// The form must have an AcceptButton, which is clicked like a user would.
        /// </summary>
        static void Accept(Form f)
        {
            ((IButtonControl)f.AcceptButton).PerformClick();
        }

        internal static void Call(object o, string method, object sender = null)
        {
            // Walks up the base types because non-public methods declared on a base class are not
            // returned when looking them up on the derived type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
                // The handler gets the given sender and EventArgs.Empty.
                if (m != null) { m.Invoke(o, new object[] { sender, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(method);
        }

        // CSV出力の画面で出力先を選んで出力し、書かれたファイルの行を返す
        static Action<Form> CsvTo(string folder)
        {
            // Sets the output folder and presses the output button on the CSV dialog.
            return f => { ((TextBox)Get(f, "PathTextBox")).Text = folder; Call(f, "OutputButton_Click"); };
        }

        static string[] CsvLines(string folder)
        {
            // The folder must hold exactly one CSV file, which is read as Shift_JIS.
            return File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single(), Encoding.GetEncoding("Shift_JIS"));
        }

        static object Get(object o, string name)
        {
            // Walks up the base types, so fields declared on a base form are also found.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) { return f.GetValue(o); }
            }
            throw new MissingFieldException(name);
        }
    }
}
