/*
 * Tests run web search and download against a local Python stub server. SearchServer picks a free
 * port and starts the script with the page folder and this process's ID. It then points
 * YSearchClass.ServiceUrl at the server and waits until the port accepts connections; Dispose
 * kills the process. ServiceUrl is static, and tests in the same named xUnit collection never run
 * in parallel with one another.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace LorsaZo.Tests
{
    // stubs/searchserver を空いているポートで起動し、検索サービスの設定をそこへ向ける
    sealed class SearchServer : IDisposable
    {
        /// <summary>
        /// The base URL ends with a slash, and pages are served below it.
        /// </summary>
        public readonly string Url;
        private readonly Process m_Process;

        public SearchServer(string pagesFolder)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port. The listener is stopped so the script can
            // bind that port.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string script = Path.Combine(RepoRoot(), "stubs", "searchserver", "server.py");
            // python3 must be on the PATH. The script path and page folder are quoted so that
            // spaces survive.
            m_Process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + pagesFolder + "\" " + Process.GetCurrentProcess().Id) { UseShellExecute = false });
            Url = "http://127.0.0.1:" + port + "/";
            SetSearchService(Url + "search");
            // The wait allows up to 100 tries at 100 ms each and returns on the first successful
            // connection. If none succeeds, the constructor returns anyway and the test fails
            // later.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) { return; } }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public static void SetSearchService(string url)
        {
            SearchEngine.YSearchClass.ServiceUrl = url;
        }

        public static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "searchserver", "server.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static void WritePage(string path, string title, string body, Encoding enc)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The meta charset is taken from enc.WebName, for example shift_jis, so readers must
            // honour the declared encoding.
            File.WriteAllBytes(path, enc.GetBytes("<html><head><meta charset=\"" + enc.WebName + "\"><title>" + title + "</title></head><body><p>" + body + "</p></body></html>"));
        }

        public void Dispose()
        {
            m_Process.Kill();
            // Waiting for exit frees the port before the next test starts a server.
            m_Process.WaitForExit();
        }
    }

    [Collection("SearchServer")]
    // Web検索の決まり：ページ送り、URLの重複、PDF・特定ドメインの検索、接続失敗
    public class WebSearchTests
    {
        internal static WebSearchDownloadData NewData(string db, params string[] keywords)
        {
            WebSearchDownloadData data = new WebSearchDownloadData();
            data.DbFilePath = db;
            data.Keywords = keywords;
            // Both result counts start at 0, and each test sets only the counts it needs.
            data.ResultsLength = 0;
            data.PDFLength = 0;
            return data;
        }

        // 20 件ヒットの語を 15 件（2 ページ）、12 件ヒットの語（結果が重なる）を続けて検索しても、URL は一度ずつ入る
        [Fact]
        public void SearchResultsArePagedIntoReportDataOnce()
        {
            string pages = TestEnvironment.NewFolder();
            for (int i = 0; i < 20; i++)
            {
                // All 20 pages contain 温暖化. Only p00 to p11 also contain 海面.
                SearchServer.WritePage(Path.Combine(pages, "p" + i.ToString("00") + ".html"), "p" + i, "地球温暖化" + (i < 12 ? "と海面上昇" : ""), Encoding.UTF8);
            }
            string db = DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf");
            using (SearchServer server = new SearchServer(pages))
            {
                WebSearchDownloadData data = NewData(db, "温暖化", "海面");
                // With 15 results the first keyword's hits come back over two result pages.
                data.ResultsLength = 15;
                // Only initialisation runs; nothing is downloaded, so the rows are checked as
                // registered.
                Assert.True(new WebSearchDownload(data, 1).InitWebSearchDownload());
            }
            SDFAccess sdf = new SDFAccess(db);
            DataTable dt = sdf.GetTableDataTable("select FileName, Keyword, Status from ReportData where DataType = 1");
            sdf.Close();
            string[] urls = dt.Rows.Cast<DataRow>().Select(r => r["FileName"].ToString()).ToArray();
            Assert.Equal(15, urls.Length);
            Assert.Equal(15, urls.Distinct().Count());
            // The second keyword adds no rows: the count stays 15 and every row keeps 温暖化.
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("温暖化", r["Keyword"].ToString()));
        }

        // PDF 検索は PDF だけ、特定ドメイン検索はそのドメインのページだけを登録し、取得すると解析済みになる（Shift_JIS のページは本文とタイトルが入る）
        [Fact]
        public void PdfAndDomainSearchesCollectTheirPages()
        {
            string pages = TestEnvironment.NewFolder();
            SearchServer.WritePage(Path.Combine(pages, "site-a", "mori.html"), "森林の役割", "森林は二酸化炭素を吸収する。", Encoding.GetEncoding("shift_jis"));
            // This page matches 森林 but lies outside site-a.
            SearchServer.WritePage(Path.Combine(pages, "other", "mori.html"), "森林", "森林は二酸化炭素を吸収する。", Encoding.UTF8);
            SearchServer.WritePage(Path.Combine(pages, "forest.html"), "forest", "forest carbon", Encoding.UTF8);
            File.Copy(Path.Combine(SearchServer.RepoRoot(), "stubs", "searchserver", "pages", "sea-level.pdf"), Path.Combine(pages, "sea-level.pdf"));
            string db = DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf");
            using (SearchServer server = new SearchServer(pages))
            {
                // The plain result count stays 0, so only the PDF search and the site-a domain
                // search may register pages.
                WebSearchDownloadData data = NewData(db, "森林", "coastal");
                data.PDFLength = 5;
                data.Domains = new[] { "site-a" };
                data.DomainLangth = 5;
                WebSearchDownload download = new WebSearchDownload(data, 1);
                Assert.True(download.InitWebSearchDownload());
                download.StartWebSearchDownlod();
                // The database is read right after Dispose, so the downloads must be finished by
                // then.
                download.Dispose();
            }
            SDFAccess sdf = new SDFAccess(db);
            // Sorted by file name, ".../sea-level.pdf" comes before ".../site-a/mori.html" because
            // "sea" sorts before "sit".
            DataTable dt = sdf.GetTableDataTable("select FileName, PageTitle, MimeType, Status, TextData from ReportData where DataType = 1 order by FileName");
            sdf.Close();
            Assert.Equal(2, dt.Rows.Count);
            Assert.EndsWith("/sea-level.pdf", dt.Rows[0]["FileName"].ToString());
            Assert.Equal("application/pdf", dt.Rows[0]["MimeType"].ToString());
            Assert.EndsWith("/site-a/mori.html", dt.Rows[1]["FileName"].ToString());
            Assert.Equal("森林の役割", dt.Rows[1]["PageTitle"].ToString());
            Assert.Contains("森林は二酸化炭素を吸収する。", dt.Rows[1]["TextData"].ToString());
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("2", r["Status"].ToString()));
        }

        // サーバーに届かない検索は、呼び出し側が「検索サーバーへの接続に失敗しました」と表示する状態で失敗する
        [Fact]
        public void SearchWithoutServerReportsConnectionFailure()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The port is released again, so nothing listens there when the search runs.
            listener.Stop();
            SearchServer.SetSearchService("http://127.0.0.1:" + port + "/search");
            // Assert.Throws requires exactly WebException, not a subclass, and only the
            // exception's status is checked.
            WebException ex = Assert.Throws<WebException>(() => new SearchEngine.YSearchClass().GetSearchDataTable("温暖化", 10, "", null, "ja", "", ""));
            Assert.Equal(WebExceptionStatus.NameResolutionFailure, ex.Status);
        }
    }
}
