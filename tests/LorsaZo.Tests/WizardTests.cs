/*
 * Exercises the new copy-paste check end to end: unattended command-line runs, the three-page
 * wizard, reanalysis of a saved result, and the parts below it (library path list, UTF-16 report
 * reading, keyword candidates, rate calculation). The helpers write sample reports, start a local
 * search server that serves one page, and drive NewCopypeForm through reflection by invoking its
 * private Next handler and filling private controls. A WinForms timer closes message boxes so the
 * run can finish, and the tests then read ReportData, AmbiguousData and CompData back through
 * SDFAccess. The tests share the "SearchServer" xUnit collection, so xUnit runs them one after
 * another rather than in parallel.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LorsaZo.Tests
{
    // 新規コピペ判定と、その判定の決まり
    [Collection("SearchServer")]
    public class WizardTests
    {
        /// <summary>
        /// Takes the arguments in triples (original text, ambiguous text, RefFlag), so the count
        /// must be a multiple of three or the i + 1 and i + 2 reads go out of range. FromPoint and
        /// ToPoint come from the argument index, so the second fragment gets 3 and 4.
        /// </summary>
        static DataTable Fragments(params string[] originalAmbiguousRef)
        {
            DataTable dt = new DataTable();
            // Columns are added without a type, so they are string columns and the int positions
            // are stored as text.
            foreach (string c in new[] { "FromPoint", "ToPoint", "OriginalString", "AmbiguousString", "RefFlag" }) dt.Columns.Add(c);
            for (int i = 0; i < originalAmbiguousRef.Length; i += 3)
            {
                dt.Rows.Add(i, i + 1, originalAmbiguousRef[i], originalAmbiguousRef[i + 1], originalAmbiguousRef[i + 2]);
            }
            return dt;
        }

        /// <summary>
        /// Appears in a.txt, b.txt and the later f.txt, which is why those reports are expected to
        /// score above zero against each other.
        /// </summary>
        const string Shared = "私たちの大学では毎年春に新入生歓迎のための大規模な交流会が開かれている。この交流会では先輩が後輩に履修登録の方法を丁寧に説明する。";
        /// <summary>
        /// Appears both in c.txt and on the served page, giving c.txt its only match, which comes
        /// from the Web.
        /// </summary>
        const string WebText = "地球温暖化とは、大気中の二酸化炭素などの温室効果ガスが増えることで、地表の平均気温が長期的に上昇する現象である。";

        // a と b は段落を共有し、c は Web ページを写し、e は無関係
        static string[] WriteReports(string folder)
        {
            File.WriteAllText(Path.Combine(folder, "a.txt"), "新しい生活について考えた。\n" + Shared + "\n授業が始まるのが楽しみである。\n");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "入学して一か月がたった。\n" + Shared + "\nサークル活動に参加したい。\n");
            File.WriteAllText(Path.Combine(folder, "c.txt"), "環境問題のレポート。\n" + WebText + "\n私は節電を心がけたい。\n");
            File.WriteAllText(Path.Combine(folder, "e.txt"), "昨日は友人と映画を見に行った。\n主人公の成長する姿に感動した。\n");
            // The paths come back in the same a, b, c, e order that Reports returns them by
            // FileName, which the index-based assertions rely on.
            return new[] { "a.txt", "b.txt", "c.txt", "e.txt" }.Select(n => Path.Combine(folder, n)).ToArray();
        }

        static SearchServer StartServer()
        {
            string pages = TestEnvironment.NewFolder();
            // The page text begins with WebText and continues with a sentence that no report
            // contains.
            SearchServer.WritePage(Path.Combine(pages, "ondanka.html"), "地球温暖化のしくみ", WebText + "</p><p>化石燃料の大量消費が主な原因と考えられている。", Encoding.UTF8);
            return new SearchServer(pages);
        }

        static DataTable Reports(string db)
        {
            SDFAccess sdf = new SDFAccess(db);
            // DataType 0 selects report rows only; Web pages are stored with DataType 1. The
            // finally block closes the database even when the query throws.
            try { return sdf.GetTableDataTable("select ReportData_ID, FileName, DataType, Status, CopypeRate from ReportData where DataType = 0 order by FileName"); }
            finally { sdf.Close(); }
        }

        static object Member(object o, string name)
        {
            // Finds public or non-public instance fields. An unknown name makes GetField return
            // null, so GetValue then throws NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        // 次へ / 解析開始 / 閉じる
        static void Next(NewCopypeForm form)
        {
            // Calls the private click handler directly with a null sender, as if the button had
            // been pressed.
            typeof(NewCopypeForm).GetMethod("NextButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            // A fixed pause after each click before the test moves to the next page.
            Thread.Sleep(1100);
        }

        // 判定完了などのメッセージを閉じて onMessage を呼ぶ
        static System.Windows.Forms.Timer CloseDialogs(Action onMessage)
        {
            // Tick runs on the UI thread only while messages are pumped, which WaitFor and
            // ShowDialog do.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The array is a snapshot, because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Matched by type name, and onMessage runs once for each box closed.
                    if (f.GetType().Name == "MessageBoxForm") { f.Close(); onMessage(); }
                }
            };
            timer.Start();
            return timer;
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Waits at most 1200 × 50 ms, about 60 seconds, pumping messages so that timers and UI
            // callbacks can run. The condition is checked once more so the result reflects the
            // state after the last wait.
            for (int i = 0; i < 1200 && !condition(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            return condition();
        }

        static MainForm NewMainForm(params string[] args)
        {
            // Gives the test thread a WinForms synchronization context so that work posted back to
            // the UI lands on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            TestEnvironment.PostToThisThread();
            MainForm main = new MainForm();
            // Shaped like a real command line, with the executable name first.
            main.m_strCmdLineParams = args;
            return main;
        }

        // LorsaZo.exe "a.txt;b.txt" /K "キーワード" は無人で判定し、Subjects に yyyyMMdd_HHmmss.sdf を保存する
        static string RunCommandLine(string[] reports, string keyword)
        {
            // Reports are joined with ";" into a single argument and followed by the /K switch and
            // its keyword.
            MainForm main = NewMainForm("LorsaZo.exe", string.Join(";", reports), "/K", keyword);
            main.m_strCmdLineKeywords = keyword;
            string subjects = new CPSetting().SubjectsPath;
            // Existing files are recorded so that the newly saved result can be found later by set
            // difference.
            string[] before = Directory.GetFiles(subjects, "*.sdf");
            // 解析は一度だけ始まる (二度始まると「レポート解析中...」が 2 つ開く)
            int analyses = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            // Keeps the peak number of analysis progress windows open at the same moment; Max
            // stops a later lower count from hiding an earlier second window.
            timer.Tick += delegate { analyses = Math.Max(analyses, Application.OpenForms.OfType<ProgressForm>().Count(f => f.Title == "レポート解析中...")); };
            timer.Start();
            // 判定用DBはテンプレートの写し (テストホストの起動フォルダーにはテンプレートが無い)
            new NewCopypeForm(main, DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"), false).ShowDialog();
            // ShowDialog pumps messages and returns only once the form closes, so the timer has
            // sampled the whole run.
            timer.Stop();
            // The unattended run is expected to dispose the main form when it finishes.
            Assert.True(main.IsDisposed);
            Assert.Equal(1, analyses);
            // Single throws if the run saved no file or more than one.
            return Directory.GetFiles(subjects, "*.sdf").Except(before).Single();
        }

        [Fact]
        public void CommandLineChecksAndSavesUnattended()
        {
            string[] reports = WriteReports(TestEnvironment.NewFolder());
            string saved;
            // The server is disposed before the database is read; only the check itself needs it.
            using (StartServer()) { saved = RunCommandLine(reports, "温暖化"); }
            // A name of eight digits, an underscore and six digits.
            Assert.Matches(@"^\d{8}_\d{6}\.sdf$", Path.GetFileName(saved));
            DataTable dt = Reports(saved);
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "e.txt" }, dt.Rows.Cast<DataRow>().Select(r => r["FileName"].ToString()).ToArray());
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("4", r["Status"].ToString()));
            // a and b share a paragraph and c matches the Web page, so only e.txt scores zero.
            Assert.Equal(new[] { true, true, true, false }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["CopypeRate"]) > 0).ToArray());
            // どの断片も一度だけ保存される
            SDFAccess sdf = new SDFAccess(saved);
            // Any group with a count above one is a fragment stored twice for the same report and
            // start point, so no rows may come back.
            Assert.Equal(0, sdf.GetTableDataTable("select count(*) from AmbiguousData group by ReportData_ID, FromPoint having count(*) > 1").Rows.Count);
            sdf.Close();
            // The file sits in the shared Subjects folder, so the test removes it.
            File.Delete(saved);
        }

        // 1 ページ目でレポートを選び、2 ページ目でキーワードを入れ、3 ページ目でレポート同士と Web ページとを判定する
        [Fact]
        public void WizardPagesCheckReportsAgainstEachOtherAndTheWeb()
        {
            string[] reports = WriteReports(TestEnvironment.NewFolder());
            // The third argument is false here, as in the command-line run; the reanalysis test
            // passes true.
            NewCopypeForm form = new NewCopypeForm(NewMainForm("LorsaZo.exe"), DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"), false);
            bool done = false;
            System.Windows.Forms.Timer closer = CloseDialogs(() => done = true);
            using (StartServer())
            {
                form.Show();
                // Fills the selection list through its FileLists property, standing in for picking
                // files in a dialog.
                Member(Member(form, "selectFileCtl1"), "SelectFilesListBox").GetType().GetProperty("FileLists")
                    .SetValue(Member(Member(form, "selectFileCtl1"), "SelectFilesListBox"), reports.Select(p => new FileInfo(p)).ToArray(), null);
                Next(form);
                ((MultiSelectCtlEx)Member(form.webSearchCtl1, "KeywordCtl")).SelectedItems = new[] { "温暖化" };
                Next(form);
                Assert.True(WaitFor(() => done));
            }
            DataTable dt = Reports(form.TempFilePath);
            Assert.Equal(new[] { true, true, true, false }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["CopypeRate"]) > 0).ToArray());
            SDFAccess sdf = new SDFAccess(form.TempFilePath);
            // Row 2 is c.txt in FileName order. The query counts its CompData links to DataType 1
            // rows, which are Web pages.
            DataTable web = sdf.GetTableDataTable("select count(*) from CompData inner join ReportData on ToReport_ID = ReportData_ID where DataType = 1 and FromReport_ID = " + dt.Rows[2]["ReportData_ID"]);
            sdf.Close();
            Assert.NotEqual("0", web.Rows[0][0].ToString());

            form.Close();
            closer.Stop();
        }

        // 保存した結果を再解析で開き、レポートを 1 件足すと、新しい行と中断した行だけが解析・判定される
        [Fact]
        public void ReanalysisChecksOnlyNewAndUnfinishedReports()
        {
            string folder = TestEnvironment.NewFolder();
            string[] reports = WriteReports(folder);
            string saved;
            // Only a, b and c are checked and saved, so e.txt never enters this result.
            using (StartServer()) { saved = RunCommandLine(reports.Take(3).ToArray(), "温暖化"); }
            SDFAccess sdf = new SDFAccess(saved);
            // Lowering b.txt's Status marks it as unfinished, so the reanalysis has to handle it
            // again.
            sdf.DBExecute("update ReportData set Status = 1 where FileName = 'b.txt'");
            // The fragment IDs of a.txt and c.txt serve as a fingerprint: if the reanalysis
            // rewrote those reports, the list would change.
            string untouched = "select AmbiguousData_ID from AmbiguousData where ReportData_ID in (select ReportData_ID from ReportData where FileName in ('a.txt', 'c.txt')) order by AmbiguousData_ID";
            string[] before = sdf.GetTableDataTable(untouched).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            sdf.Close();
            // f.txt carries the shared paragraph, so it should match a.txt and b.txt.
            File.WriteAllText(Path.Combine(folder, "f.txt"), "感想。\n" + Shared + "\n");

            NewCopypeForm form = new NewCopypeForm(NewMainForm("LorsaZo.exe"), saved, true);
            bool done = false;
            System.Windows.Forms.Timer closer = CloseDialogs(() => done = true);
            form.Show();
            Member(Member(form, "selectFileCtl1"), "SelectFilesListBox").GetType().GetProperty("FileLists")
                .SetValue(Member(Member(form, "selectFileCtl1"), "SelectFilesListBox"), new[] { new FileInfo(Path.Combine(folder, "f.txt")) }, null);
            Next(form);
            Next(form);
            Assert.True(WaitFor(() => done));
            form.Close();
            closer.Stop();

            DataTable dt = Reports(saved);
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "f.txt" }, dt.Rows.Cast<DataRow>().Select(r => r["FileName"].ToString()).ToArray());
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("4", r["Status"].ToString()));
            // Row 3 is f.txt, and its score comes from the shared paragraph.
            Assert.True(Convert.ToDouble(dt.Rows[3]["CopypeRate"]) > 0);
            sdf = new SDFAccess(saved);
            // The same IDs in the same order show that a.txt and c.txt were left untouched.
            Assert.Equal(before, sdf.GetTableDataTable(untouched).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            sdf.Close();
            File.Delete(saved);
        }

        // 2 ページ目の文献集の欄：' を含むパスはそのまま返り、同じファイルを 2 度選んでも 1 行
        [Fact]
        public void LibraryPathWithQuoteIsKeptAsSelected()
        {
            LOSelectCtl ctl = new LOSelectCtl(LOSelectCtl.Type.Library);
            ctl.SelectFilePath = new[] { "/tmp/o'neil.sdf" };
            // The same path is assigned twice, so the list must still hold a single entry.
            ctl.SelectFilePath = new[] { "/tmp/o'neil.sdf" };
            Assert.Equal(new[] { "/tmp/o'neil.sdf" }, ctl.SelectFilePath);
        }

        // レポート解析：BOM のない UTF-16 のレポートは、英字で始まっても UTF-16 として読まれる
        [Fact]
        public void Utf16ReportStartingWithLatinLettersIsAnalysedAsWritten()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "u.txt");
            // Encoding.GetBytes writes no byte-order mark, so the file is bare little-endian
            // UTF-16 that begins with Latin letters.
            File.WriteAllBytes(path, Encoding.Unicode.GetBytes("Report 1 UTF-16で書いたレポートです。"));
            string db = DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf");
            SDFAccess sdf = new SDFAccess(db);
            Assert.True(sdf.InsertReportDataTable(new[] { path }, false, "_"));
            sdf.Close();

            AnalysieReport analysie = new AnalysieReport(db);
            analysie.StartAnalysieReport(1);
            // Polls for up to 300 × 100 ms, 30 seconds, while the analysis thread is active.
            for (int i = 0; i < 300 && analysie.IsActiveThread(); i++) Thread.Sleep(100);

            sdf = new SDFAccess(db);
            // Expects Status 2 and the text decoded exactly as written.
            try { Assert.Equal("2:Report 1 UTF-16で書いたレポートです。", sdf.GetTableDataTable("select Status, TextData from ReportData").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).Single()); }
            finally { sdf.Close(); }
        }

        // キーワード候補：ひらがなだけの語、1 文字の語、2 文字以下のカタカナ語は除かれ、多く出る語が先に来る
        [Fact]
        public void KeywordCandidatesDropShortAndKanaOnlyTerms()
        {
            string folder = TestEnvironment.NewFolder();
            // Each line holds 温暖化 three times and ガス, こと and エネルギー twice each, so over five lines
            // 温暖化 appears 15 times and the others 10 times each.
            File.WriteAllText(Path.Combine(folder, "r.txt"), string.Concat(Enumerable.Repeat("温暖化の原因はガスである。温暖化はこと。エネルギーの問題。ガスとこととエネルギーと温暖化。\n", 5)));
            string[] keywords = new PickKeywordCheck("", null).GetPickKeywords(DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"), new[] { Path.Combine(folder, "r.txt") });
            // 温暖化 must come first because it is the most frequent term.
            Assert.Equal("温暖化", keywords[0]);
            Assert.Contains("エネルギー", keywords);
            // ガス is dropped as a katakana word of two letters, while the five-letter エネルギー is
            // kept.
            Assert.DoesNotContain("ガス", keywords);
            // こと is dropped because it is hiragana only.
            Assert.DoesNotContain("こと", keywords);
            Assert.All(keywords, k => Assert.True(k.Length > 1));
        }

        // 完全一致 (Type 0) と曖昧一致 (Type 1) がリンクになり、引用内の断片は数えず、率 = リンクした断片 ÷ 全断片
        [Fact]
        public void ExactAndFuzzyMatchesMakeTheRate()
        {
            SDFAccess sdf = new SDFAccess(DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"));
            try
            {
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/a.txt", "/r/b.txt" }, false, "_"));
                // The Web page row is inserted as a third ReportData row with DataType 1, after
                // a.txt and b.txt.
                Assert.True(sdf.DBExecute("insert into ReportData (FileName, DataType, Status, CopypeRate, DeleteFlag) values ('http://127.0.0.1/w.html', 1, 2, -1, 0)"));
                // Report 1 has four fragments; the third has RefFlag 1, which marks it as a
                // quotation.
                Assert.True(sdf.InsertAmbiguousData("1", Fragments("海は青い。", "海青", "0", "空は広い、", "空広", "0", "引用文。", "引用", "1", "独自の文。", "独自", "0")));
                Assert.True(sdf.InsertAmbiguousData("2", Fragments("別の話。", "別話", "0")));
                // The page repeats 海は青い。 word for word, repeats 空は広い with a different final mark
                // but the same ambiguous text 空広, and repeats the quoted 引用文。.
                Assert.True(sdf.InsertAmbiguousData("3", Fragments("海は青い。", "海青", "0", "空は広い。", "空広", "0", "引用文。", "引用", "0")));
                object oLock = new object();
                Assert.True(sdf.InsertCompData("1", "1", oLock));
                Assert.True(sdf.InsertCompData("2", "1", oLock));
                Assert.True(sdf.ReRateCheckReportData("1"));
                Assert.True(sdf.ReRateCheckReportData("2"));
                DataTable links = sdf.GetTableDataTable("select Type from CompData where FromReport_ID = 1 order by Type");
                // One exact link (Type 0) and one fuzzy link (Type 1); the quoted fragment makes
                // no link even though its text matches.
                Assert.Equal(new[] { "0", "1" }, links.Rows.Cast<DataRow>().Select(r => r["Type"].ToString()).ToArray());
                DataTable rates = sdf.GetTableDataTable("select CopypeRate from ReportData where DataType = 0 order by ReportData_ID");
                // Two linked fragments out of four, because the quotation still counts among all
                // fragments: 2 ÷ 4 × 100 = 50.
                Assert.Equal(50.0, Convert.ToDouble(rates.Rows[0]["CopypeRate"]));
                // 別の話。 matches nothing on the page, so report 2 scores zero.
                Assert.Equal(0.0, Convert.ToDouble(rates.Rows[1]["CopypeRate"]));
            }
            finally { sdf.Close(); }
        }
    }
}
