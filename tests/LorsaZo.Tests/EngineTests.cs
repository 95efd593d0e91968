/*
 * Tests call the engine wrappers directly. AmbiguousAccess splits text into fragments with
 * normalised keys and extracts keywords, returning XML or newline-separated text. IFilterAccess
 * and HtmlText pull plain text out of raw file bytes. Fragments wraps the fragment call with fixed
 * citation markers and parses its XML output into a DataTable, so each test can inspect rows and
 * columns directly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using AmbiguousEngLib;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using FilterEngLib;
using Xunit;

namespace LorsaZo.Tests
{
    // 本文の取り出しと断片化の決まり
    public class EngineTests
    {
        /// <summary>
        /// Quotes are marked with 『』, reference numbers with "(*" … ")", and the source section
        /// starts at "■出典". Only the end-of-section title varies between callers.
        /// </summary>
        private static DataTable Fragments(string text, string endTitle)
        {
            string xml;
            new AmbiguousAccess().GetAmbiguousDataEx(text, "『", "』", "(*", ")", "■出典", endTitle, 10, out xml);
            DataSet ds = new DataSet();
            // The XML parses into a DataSet whose first table holds one row per fragment, with
            // FromPoint, ToPoint, OriginalString, RefFlag and AmbiguousString columns.
            ds.ReadXml(new StringReader(xml));
            return ds.Tables[0];
        }

        // 断片の位置は本文中の位置、引用符・参照番号・出典の節の中は RefFlag = 1、短い断片は取らない
        [Fact]
        public void FragmentsPointIntoTheTextAndFlagEachCitationKind()
        {
            string text = "　最初の文はここにあります。\n著作権法では『引用は公正な慣行に合致するもの』と定めている(*1)。短い。\n■出典\n文化庁の著作権テキストの説明。\n以上\n最後の文章を書いておきました。";
            DataTable dt = Fragments(text, "以上");
            foreach (DataRow r in dt.Rows)
            {
                int from = Convert.ToInt32(r["FromPoint"]), to = Convert.ToInt32(r["ToPoint"]);
                // The offsets are character positions in the input with an exclusive end. The text
                // starts with a full-width space that is not part of the first fragment, so that
                // fragment must start at offset 1.
                Assert.Equal(text.Substring(from, to - from), r["OriginalString"]);
            }
            // After the 以上 line closes the source section, the last sentence returns to RefFlag 0.
            // The 以上 line itself and the three-character 短い。 yield no fragment.
            Assert.Equal(new[] { "最初の文はここにあります。:0", "『引用は公正な慣行に合致するもの』:1", "文化庁の著作権テキストの説明。:1", "最後の文章を書いておきました。:0" },
                dt.Rows.Cast<DataRow>().Select(r => r["OriginalString"] + ":" + r["RefFlag"]).ToArray());
            // 出典の終わりが空なら文末まで
            Assert.Equal("1", Fragments(text, "").Rows.Cast<DataRow>().Last()["RefFlag"]);

            string xml;
            // Null input gives an empty string as the XML, not null.
            new AmbiguousAccess().GetAmbiguousDataEx(null, "『", "』", "", "", "", "", 10, out xml);
            Assert.Equal("", xml);
        }

        // 曖昧キーは全角半角・空白・句読点・送り仮名の違いでは変わらず、内容が違えば変わる
        [Fact]
        public void NormalisedKeySurvivesSmallRewrites()
        {
            string a = Fragments("ＰＤＦ形式の資料を使って調査を行いました。", "").Rows[0]["AmbiguousString"].ToString();
            Assert.Equal(a, Fragments("PDF 形式の資料を使い、調査を行なった！", "").Rows[0]["AmbiguousString"]);
            // Only 調査 changed to 実験, and that is enough to change the key.
            Assert.NotEqual(a, Fragments("PDF形式の資料を使って実験を行いました。", "").Rows[0]["AmbiguousString"]);
            // 平仮名ばかりの文は曖昧キーなし
            Assert.Equal("", Fragments("これはとてもながいひらがなのぶんです。", "").Rows[0]["AmbiguousString"]);
        }

        // 頻出語は多い順、同数は先に出た順
        [Fact]
        public void KeywordsComeMostFrequentFirst()
        {
            string keywords;
            new AmbiguousAccess().GetKeywordData("環境問題とエネルギー。エネルギー政策と環境問題。環境問題の解決。Ｗｅｂ", out keywords);
            // 環境問題 occurs three times and エネルギー twice; 政策 and 解決 occur once each and keep their
            // order of appearance. The full-width Ｗｅｂ comes back as half-width lower case "web".
            // The split leaves no trailing empty entry.
            Assert.Equal(new[] { "環境問題", "エネルギー", "政策", "解決", "web" }, keywords.Split('\n'));
        }

        private static string Read(byte[] data, string ext, out int status)
        {
            string text;
            // The buffer is passed by reference to its first element together with its length. An
            // empty array would therefore throw at data[0] before the filter runs.
            new IFilterAccess().ReadFilterData(ref data[0], data.Length, ext, out status, out text);
            return text;
        }

        // html は meta の文字コードで読み、スクリプトとスタイルを除く。既定は UTF-8
        [Fact]
        public void HtmlIsDecodedByItsCharset()
        {
            string title;
            // The bytes are Shift_JIS, and only the meta tag says so. The expected text shows
            // &amp; decoded, style and script contents dropped, and the two block elements joined
            // by a newline.
            byte[] sjis = Encoding.GetEncoding("shift_jis").GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=Shift_JIS\"><title>題名</title><style>p{}</style></head><body><p>本文&amp;です</p><script>var x;</script><div>次の行</div></body></html>");
            Assert.Equal("本文&です\n次の行", HtmlText.GetText(sjis, out title));
            Assert.Equal("題名", title);
            int status;
            // With no meta tag at all, the bytes are read as UTF-8.
            Assert.Equal("日本語", Read(Encoding.UTF8.GetBytes("<p>日本語</p>"), ".htm", out status));
        }

        // OpenXml 文書は読み、フィルターの無い形式は status 2 でテキストなし
        [Fact]
        public void OpenXmlIsReadAndOtherFormatsHaveNoFilter()
        {
            MemoryStream ms = new MemoryStream();
            using (SpreadsheetDocument s = SpreadsheetDocument.Create(ms, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = s.AddWorkbookPart();
                wb.Workbook = new Workbook();
                WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                // The first cell refers to shared string index 1 and the second holds the plain
                // number 42.
                ws.Worksheet = new Worksheet(new SheetData(new Row(new Cell { DataType = CellValues.SharedString, CellValue = new CellValue("1") }, new Cell { CellValue = new CellValue("42") })));
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("一")), new SharedStringItem(new Text("表の文")));
                wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "S" }));
            }
            int status;
            // Index 1 resolves to 表の文, not 一. Each cell is followed by a tab and each row ends
            // with a newline, hence the trailing tab before \n.
            Assert.Equal("表の文\t42\t\n", Read(ms.ToArray(), ".xlsx", out status));
            Assert.Equal(0, status);
            // A four-byte buffer with the .doc extension gets no text, only status 2.
            Assert.Null(Read(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, ".doc", out status));
            Assert.Equal(2, status);
        }
    }
}
