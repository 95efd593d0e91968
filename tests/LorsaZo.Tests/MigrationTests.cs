using System;
using System.Data;
using System.IO;
using Xunit;

namespace LorsaZo.Tests
{
    public class MigrationTests
    {
        // J16: 起動時に旧形式の設定ファイル CopypelnaSetting.cyls を mdbtools の代替で読み（Access ファイルはここでは作れないため、
        // PATH 上の偽の mdb-export が CSV を出す）、設定データベースに移して元のファイルを .bak にする
        [Fact]
        public void OldSettingsFileIsMergedAtStart()
        {
            string dir = TestEnvironment.NewFolder();
            string script = Path.Combine(dir, "mdb-export");
            File.WriteAllText(script, "#!/bin/sh\nfor t; do :; done\ncase \"$t\" in\n"
                + "CPSetting) printf 'CPSetting_ID,CPUWeb,CPUAnalysie,CPUCopype\\n1,2,2,2\\n';;\n"
                + "LanguageData) printf 'LanguageData_ID,LangName\\n1,\"日本語\"\\n2,\"English\"\\n';;\n"
                + "UserData) printf 'UserData_ID,UserID,UserName,UserKana\\n7,\"s01\",\"山田, \"\"太郎\"\"\\n二行目\",\\n';;\n"
                + "*) printf 'ID\\n';;\nesac\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            string settings = Path.Combine(AppEnvironment.GetCopypelnaSettingPath().Replace('\\', '/'), "CopypelnaSetting.cyls");
            if (!File.Exists(settings + ".sdf"))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CopypelnaSetting.cyls.sdf"), settings + ".sdf");
            }
            File.Delete(settings + ".bak");
            File.WriteAllText(settings, "");

            new TransDataSetting().GoTransDataSetting();

            Assert.False(File.Exists(settings));
            Assert.True(File.Exists(settings + ".bak"));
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
    }
}
