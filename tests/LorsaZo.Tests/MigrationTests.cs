/*
 * Tests that old-format settings, result and library files are moved into the newer databases.
 * Each test first puts a fake mdb-export script at the front of PATH, which prints fixed CSV for
 * each table name. It then runs the migration, either through TransDataSetting.GoTransDataSetting
 * or through TransDataForm's non-public merge methods called by reflection. Finally it checks
 * which files remain and which rows reached the target database. The settings tests share the
 * folder given by AppEnvironment and reuse its .sdf once one exists. Every FakeMdbExport call adds
 * another folder to the front of PATH, so the newest script is the one found.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace LorsaZo.Tests
{
    public class MigrationTests
    {
        // 起動時に旧形式の設定ファイル CopypelnaSetting.cyls を mdbtools の代替で読み（Access ファイルはここでは作れないため、
        // PATH 上の偽の mdb-export が CSV を出す）、設定データベースに移して元のファイルを .bak にする
        [Fact]
        public void OldSettingsFileIsMergedAtStart()
        {
            // The UserData row has a quoted name with a comma, doubled quotes and an embedded line
            // break, and its last field is empty. The asserts below expect this to arrive as one
            // row, with the quotes undoubled and UserKana as DBNull. The catch-all branch prints
            // only a header, so every other table exports with no rows.
            FakeMdbExport("CPSetting) printf 'CPSetting_ID,CPUWeb,CPUAnalysie,CPUCopype\\n1,2,2,2\\n';;\n"
                + "LanguageData) printf 'LanguageData_ID,LangName\\n1,\"日本語\"\\n2,\"English\"\\n';;\n"
                + "UserData) printf 'UserData_ID,UserID,UserName,UserKana\\n7,\"s01\",\"山田, \"\"太郎\"\"\\n二行目\",\\n';;\n"
                + "*) printf 'ID\\n';;\n");
            // Backslashes are turned into forward slashes so the path works with the Unix-style
            // tools these tests use (/bin/sh, chmod, ':' in PATH).
            string settings = Path.Combine(AppEnvironment.GetCopypelnaSettingPath().Replace('\\', '/'), "CopypelnaSetting.cyls");
            // The template database next to the test binaries is copied only when no settings
            // database exists yet. A database left by an earlier test is reused as it is.
            if (!File.Exists(settings + ".sdf"))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CopypelnaSetting.cyls.sdf"), settings + ".sdf");
            }
            // The old .bak is deleted and an empty settings file is written, so the existence
            // asserts reflect only this run. The fake export never reads the file's contents.
            File.Delete(settings + ".bak");
            File.WriteAllText(settings, "");

            new TransDataSetting().GoTransDataSetting();

            // On success the old file is gone and only its .bak copy remains.
            Assert.False(File.Exists(settings));
            Assert.True(File.Exists(settings + ".bak"));
            // The migrated settings database is opened directly and closed in finally, whatever
            // the asserts do.
            SDFAccess sdf = new SDFAccess(settings + ".sdf");
            try
            {
                DataTable users = sdf.GetTableDataTable("select * from UserData");
                Assert.Single(users.Rows);
                Assert.Equal("山田, \"太郎\"\n二行目", users.Rows[0]["UserName"]);
                Assert.Equal(DBNull.Value, users.Rows[0]["UserKana"]);
                Assert.Equal(2, sdf.GetTableDataTable("select * from LanguageData").Rows.Count);
            }
            finally { sdf.Close(); }
        }

        // 旧形式の設定ファイルのテーブルが 1 つ読めないと、移行せずに元のファイルを残す（.bak にすると設定が失われる）
        [Fact]
        public void OldSettingsFileIsKeptWhenATableCannotBeRead()
        {
            // The UserData export exits with status 1, so exactly one table fails to read.
            FakeMdbExport("UserData) exit 1;;\n*) printf 'ID\\n';;\n");
            string settings = Path.Combine(AppEnvironment.GetCopypelnaSettingPath().Replace('\\', '/'), "CopypelnaSetting.cyls");
            if (!File.Exists(settings + ".sdf"))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CopypelnaSetting.cyls.sdf"), settings + ".sdf");
            }
            File.Delete(settings + ".bak");
            File.WriteAllText(settings, "");

            new TransDataSetting().GoTransDataSetting();

            // After the failure the original file must stay in place and no .bak may be made. The
            // file is then deleted so it does not remain in the shared settings folder.
            Assert.True(File.Exists(settings));
            Assert.False(File.Exists(settings + ".bak"));
            File.Delete(settings);
        }

        // ReportData の ID に欠番がある旧形式の結果と文献集を移すと、移行先で振り直された ID に断片・比較・チャートの行も付いてくる
        [Fact]
        public void GappedReportIdsKeepTheirRowsWhenMigrated()
        {
            // ReportData IDs 2 and 5 leave a gap. AmbiguousData, CompData and SpiderChartData rows
            // point at those old IDs.
            string dir = FakeMdbExport("ReportData) printf 'ReportData_ID,FileName\\n2,\"a.txt\"\\n5,\"b.txt\"\\n';;\n"
                + "AmbiguousData) printf 'AmbiguousData_ID,ReportData_ID\\nA1,2\\nA2,5\\nA3,5\\n';;\n"
                + "CompData) printf 'CompData_ID,FromReport_ID,ToReport_ID\\nC1,2,5\\n';;\n"
                + "SpiderChartData) printf 'SpiderChartData_ID,FromReportData_ID,ToReportData_ID\\nS1,2,5\\n';;\n"
                + "*) printf 'ID\\n';;\n");
            string old = Path.Combine(dir, "old.cylr");
            File.WriteAllText(old, "");
            string result = DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"), library = DatabaseTests.CopyTemplate("Base_LorsaZo.cyll.sdf");
            TransDataForm form = new TransDataForm();
            // GetReportDataSet reads the old file through the fake export. MargReportData then
            // writes the result into a fresh copy of the result template; the library follows the
            // same path.
            Invoke(form, "MargReportData", Invoke(form, "GetReportDataSet", old), result);
            Invoke(form, "MargLibraryData", Invoke(form, "GetLibraryDataSet", old), library);

            // Each child row is joined back to ReportData and reported by file name. The expected
            // text appears only if the child foreign keys were remapped together with the
            // renumbered ReportData IDs.
            Assert.Equal("a.txt:A1 b.txt:A2 b.txt:A3 a.txt>b.txt a.txt>b.txt", Query(result,
                "select r.FileName || ':' || a.AmbiguousData_ID from AmbiguousData a join ReportData r on r.ReportData_ID = a.ReportData_ID"
                + " union all select f.FileName || '>' || t.FileName from CompData c join ReportData f on f.ReportData_ID = c.FromReport_ID join ReportData t on t.ReportData_ID = c.ToReport_ID"
                + " union all select f.FileName || '>' || t.FileName from SpiderChartData s join ReportData f on f.ReportData_ID = s.FromReportData_ID join ReportData t on t.ReportData_ID = s.ToReportData_ID"));
            Assert.Equal("a.txt:A1 b.txt:A2 b.txt:A3", Query(library,
                "select r.FileName || ':' || a.AmbiguousData_ID from AmbiguousData a join ReportData r on r.ReportData_ID = a.ReportData_ID"));
        }

        // 旧形式の結果のテーブルが移行先へ書き込めない（移行先に無い列がある）と、移行は失敗を返し、元のファイルは .bak にされない
        [Fact]
        public void OldResultIsKeptWhenATableCannotBeCopied()
        {
            // The Keywords export carries an extra Weight column, which the header comment says
            // the target table lacks.
            string dir = FakeMdbExport("Keywords) printf 'ID,Keyword,Weight\\n1,\"温暖化\",3\\n';;\n*) printf 'ID\\n';;\n");
            string old = Path.Combine(dir, "old.cylr");
            File.WriteAllText(old, "");
            TransDataForm form = new TransDataForm();

            // MargReportData returns a bool, and the failed copy must make it false.
            Assert.False((bool)Invoke(form, "MargReportData", Invoke(form, "GetReportDataSet", old), DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf")));
        }

        // PATH の先頭に、テーブル名ごとに CSV を出す偽の mdb-export を置く（cases は case 文の枝）
        private static string FakeMdbExport(string cases)
        {
            string dir = TestEnvironment.NewFolder();
            string script = Path.Combine(dir, "mdb-export");
            // In the script, `for t; do :; done` leaves t set to the last argument, which is taken
            // as the table name. The case branches in cases must each end with ;; before esac.
            File.WriteAllText(script, "#!/bin/sh\nfor t; do :; done\ncase \"$t\" in\n" + cases + "esac\n");
            // The script needs the execute bit, or the PATH lookup for mdb-export would not run
            // it.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            // The folder is placed first with ':' as the separator, so it takes priority over any
            // real mdb-export.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            return dir;
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            // Only non-public instance methods declared on the runtime type are searched. An
            // exception thrown inside the target reaches the test wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static string Query(string path, string sql)
        {
            SDFAccess sdf = new SDFAccess(path);
            // Returns the first column of each row, joined by single spaces in the order the
            // database returns them.
            try { return string.Join(" ", sdf.GetTableDataTable(sql).Rows.Cast<DataRow>().Select(r => r[0].ToString())); }
            finally { sdf.Close(); }
        }
    }
}
