/*
 * Tests drive the library path end to end. Files of several formats are written to a temporary
 * folder and registered in a copied library template with InsertLibraryDataTable, then
 * AnalysieLibrary analyses them in the background. Each test polls IsActiveThread for at most
 * about thirty seconds, then reopens the database to check the stored text, status and fragments.
 * The SDFAccess is closed before analysis starts and reopened afterwards, so the test holds no
 * connection while the analyser runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace LorsaZo.Tests
{
    public class LibraryTests
    {
        // 文献追加 → 解析 (LibraryListForm と同じく InsertLibraryDataTable と AnalysieLibrary) で
        // 各形式の本文と断片が文献集に入り、引用部分に印が付き、空のファイルは本文なしで解析済みになる
        [Fact]
        public void AddedDocumentsAreAnalysedIntoTheLibrary()
        {
            string dir = TestEnvironment.NewFolder();
            string sjis = Path.Combine(dir, "a.txt"), html = Path.Combine(dir, "b.html"), docx = Path.Combine(dir, "c.docx"), empty = Path.Combine(dir, "d.txt");
            // The Shift_JIS text has CRLF line ends and no marker of its encoding, so the reader
            // has to detect it.
            File.WriteAllBytes(sjis, Encoding.GetEncoding("shift_jis").GetBytes("シフトJISで書いた最初の文章です。\r\n著者は『引用された部分の文章である』と述べた。"));
            File.WriteAllBytes(html, Encoding.UTF8.GetBytes("<html><head><title>t</title></head><body><p>ウェブページに書かれた文章です。</p></body></html>"));
            using (WordprocessingDocument d = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                d.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("ワード文書に書かれた段落です。")))));
            }
            // A zero-byte file must still finish analysed, with empty text and no fragments.
            File.WriteAllBytes(empty, new byte[0]);
            string lib = DatabaseTests.CopyTemplate("Base_LorsaZo.cyll.sdf");
            SDFAccess sdf = new SDFAccess(lib);
            Assert.True(sdf.InsertLibraryDataTable(new[] { sjis, html, docx, empty }));
            sdf.Close();

            AnalysieLibrary analysie = new AnalysieLibrary(lib);
            analysie.StartAnalysieReport(2);
            // The poll makes 300 rounds of 100 ms. It stops early once no analysis thread is
            // active. A timeout is not asserted, so a slow run shows up as failed content checks
            // below.
            for (int i = 0; i < 300 && analysie.IsActiveThread(); i++) Thread.Sleep(100);

            sdf = new SDFAccess(lib);
            try
            {
                DataTable reports = sdf.GetTableDataTable("select FileName, Status, DataType, TextData from ReportData order by ReportData_ID");
                // Every row, including the empty file, must end with Status 2 and DataType 2.
                Assert.All(reports.Rows.Cast<DataRow>(), r => Assert.Equal("2/2", r["Status"] + "/" + r["DataType"]));
                Assert.StartsWith("シフトJISで書いた", reports.Rows[0]["TextData"].ToString());
                Assert.Equal("ウェブページに書かれた文章です。", reports.Rows[1]["TextData"].ToString());
                // Rows come back in insertion order, so index 3 is the empty d.txt.
                Assert.Equal("", reports.Rows[3]["TextData"].ToString());
                DataTable frags = sdf.GetTableDataTable("select r.FileName, a.OriginalString, a.RefFlag from AmbiguousData a join ReportData r on r.ReportData_ID = a.ReportData_ID");
                // The join order is not fixed, so the strings are sorted ordinally. Within a.txt
                // the quote sorts first because 『 (U+300E) is below シ (U+30B7). The HTML title "t"
                // produces no fragment.
                Assert.Equal(new[] { "a.txt:『引用された部分の文章である』:1", "a.txt:シフトJISで書いた最初の文章です。:0", "b.html:ウェブページに書かれた文章です。:0", "c.docx:ワード文書に書かれた段落です。:0" },
                    frags.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).OrderBy(s => s, StringComparer.Ordinal).ToArray());
            }
            finally { sdf.Close(); }
        }

        // BOM のない UTF-16 のテキストは、英字で始まっても UTF-16 として読まれる
        [Fact]
        public void Utf16TextStartingWithLatinLettersIsStoredAsWritten()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "u.txt");
            // Encoding.Unicode.GetBytes writes little-endian UTF-16 without a byte order mark. The
            // Latin letters therefore come out as bytes paired with zeros, which a single-byte
            // reading would turn into NUL characters.
            File.WriteAllBytes(path, Encoding.Unicode.GetBytes("Report 1 UTF-16で書いた文章です。"));
            string lib = DatabaseTests.CopyTemplate("Base_LorsaZo.cyll.sdf");
            SDFAccess sdf = new SDFAccess(lib);
            Assert.True(sdf.InsertLibraryDataTable(new[] { path }));
            sdf.Close();

            AnalysieLibrary analysie = new AnalysieLibrary(lib);
            analysie.StartAnalysieReport(1);
            for (int i = 0; i < 300 && analysie.IsActiveThread(); i++) Thread.Sleep(100);

            sdf = new SDFAccess(lib);
            try { Assert.Equal("Report 1 UTF-16で書いた文章です。", sdf.GetTableDataTable("select TextData from ReportData").Rows[0][0].ToString()); }
            finally { sdf.Close(); }
        }
    }
}
