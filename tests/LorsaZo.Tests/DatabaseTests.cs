/*
 * Tests copy the shipped empty database templates into fresh temporary folders and exercise
 * SDFAccess against them: inserting reports, claiming them for analysis, importing library
 * fragments, and matching IDs cut from file names against the user register. CopyTemplate and
 * PlaceSettingsTemplate are also called by the other test classes. The settings database sits in
 * one shared folder rather than a per-test copy, so a test that writes to it deletes its own rows
 * in finally. Every test closes its SDFAccess in finally so the copied file is released even when
 * an assertion fails.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace LorsaZo.Tests
{
    // 各ジョブが頼るデータベースの決まり (テンプレート、SQL の書き換え、文字列比較)
    public class DatabaseTests
    {
        // プログラムの横にあるテンプレートをコピーして開く
        internal static string CopyTemplate(string name)
        {
            // Each call gets a brand-new folder, so two copies of the same template never collide
            // and no test sees another test's rows.
            string path = Path.Combine(TestEnvironment.NewFolder(), name);
            // The template must sit in the test output directory. File.Copy does not overwrite,
            // but the target folder is new, so the copy cannot clash with an existing file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), path);
            return path;
        }

        // 設定データベースのテンプレートを設定フォルダーに置く（プログラムは起動フォルダーから写すが、テストホストの起動フォルダーは別の場所）
        internal static void PlaceSettingsTemplate()
        {
            string path = Path.Combine(AppEnvironment.GetCopypelnaSettingPath(), "CopypelnaSetting.cyls.sdf");
            // The copy happens only when the file is absent. Rows written earlier in the run
            // therefore survive, and File.Copy without overwrite would throw if the file already
            // existed.
            if (!File.Exists(path))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CopypelnaSetting.cyls.sdf"), path);
            }
        }

        // DeleteFlag の既定値 0 と、top (1) で 1 件ずつ解析中にする取り出し
        [Fact]
        public void ReportsGetDefaultsAndAreClaimedOneAtATime()
        {
            SDFAccess sdf = new SDFAccess(CopyTemplate("Base_LorsaZo.cylr.sdf"));
            try
            {
                // The second argument turns ID extraction off. The next line then finds both rows
                // with DeleteFlag 0, although the insert never set that column.
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/a.txt", "/r/b.txt" }, false, "_"));
                Assert.Equal(2, sdf.GetTableDataTable("select * from ReportData where DeleteFlag = 0").Rows.Count);
                // Each call hands back at most one unclaimed row, in insertion order. The third
                // call finds none left and returns an empty table rather than null.
                Assert.Equal("a.txt", sdf.ChangeAnalysieStatus().Rows[0]["FileName"]);
                Assert.Equal("b.txt", sdf.ChangeAnalysieStatus().Rows[0]["FileName"]);
                Assert.Equal(0, sdf.ChangeAnalysieStatus().Rows.Count);
                // Both claimed rows now have Status 1, which is why a claimed row is not offered a
                // second time.
                Assert.Equal(2, sdf.GetTableDataTable("select * from ReportData where Status = 1").Rows.Count);
            }
            finally { sdf.Close(); }
        }

        // @@IDENTITY で読んだ新しいレポートの ID が断片に付く
        [Fact]
        public void ImportedFragmentsPointAtTheNewReport()
        {
            SDFAccess sdf = new SDFAccess(CopyTemplate("Base_LorsaZo.cylr.sdf"));
            try
            {
                // A report is inserted first so it takes ID 1 and the imported library report must
                // take the next identity.
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/a.txt" }, false, "_"));
                DataTable lib = new DataTable();
                // All columns are untyped strings. The library row carries its own ReportData_ID
                // of "7", which must not survive the import.
                foreach (string c in new[] { "FileName", "FilePath", "TextData", "ReportData_ID" }) { lib.Columns.Add(c); }
                lib.Rows.Add("x.txt", "/l/x.txt", "本文", "7");
                DataTable ambi = new DataTable();
                foreach (string c in new[] { "AmbiguousData_ID", "FromPoint", "ToPoint", "OriginalString", "AmbiguousString" }) { ambi.Columns.Add(c); }
                ambi.Rows.Add(Guid.NewGuid().ToString("B"), "0", "2", "本文", "本文");
                Assert.True(sdf.ImportLibraryData("/l/lib.sdf", lib, ambi));
                DataTable report = sdf.GetTableDataTable("select ReportData_ID from ReportData where DataType = 2");
                DataTable frag = sdf.GetTableDataTable("select ReportData_ID from AmbiguousData");
                // Trace: the existing report has ID 1, the imported library row gets 2, and its
                // fragment points at 2, not at the 7 from the source row. The identity value comes
                // back as a long (2L), while the fragment's column compares as an int.
                Assert.Equal(2L, report.Rows[0]["ReportData_ID"]);
                Assert.Equal(2, frag.Rows[0]["ReportData_ID"]);
            }
            finally { sdf.Close(); }
        }

        // ファイル名から切り出した ID は、SQL Server Compact と同じく全角を含めて大文字小文字を区別せずに名簿と一致する
        [Fact]
        public void FileIdMatchesRegisterIgnoringCase()
        {
            // The settings file has to exist before SDFAccess opens it.
            PlaceSettingsTemplate();
            SDFAccess settings = new SDFAccess(AppEnvironment.GetCopypelnaSettingcylsFilePath());
            SDFAccess sdf = new SDFAccess(CopyTemplate("Base_LorsaZo.cylr.sdf"));
            try
            {
                // The registered ID and the name prefix in the file below differ only in letter
                // case, both in full-width (ＡＢ against ａｂ) and in half-width (x against X).
                Assert.True(settings.DBExecute("insert into UserData (UserID, UserName) values ('ＡＢ１x', '山田')"));
                // This confirms the settings file is the real template with its language rows, not
                // an empty database.
                Assert.Equal(1, settings.GetTableDataTable("SELECT * FROM LanguageData where LangName = '日本語'").Rows.Count);
                // With extraction on and "-" as the separator, the part before the first "-",
                // ａｂ１X, is looked up in the register.
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/ａｂ１X-report.txt" }, true, "-"));
                Assert.Equal("山田", sdf.GetTableDataTable("select UserName from ReportData").Rows[0]["UserName"]);
            }
            finally
            {
                // The settings database persists across tests, so the row added above is removed
                // even when an assertion failed.
                settings.DBExecute("delete from UserData where UserName = '山田'");
                settings.Close();
                sdf.Close();
            }
        }
    }
}
