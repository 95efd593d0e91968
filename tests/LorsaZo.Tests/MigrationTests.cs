using System;
using System.Data;
using System.IO;
using Xunit;

namespace LorsaZo.Tests
{
    public class MigrationTests
    {
        // PATH の先頭に mdb-export の代わりのスクリプトを置く（Access ファイルはここでは作れない）
        private static string FakeMdbExport(string strCsvByTable)
        {
            string dir = TestEnvironment.NewFolder();
            string script = Path.Combine(dir, "mdb-export");
            File.WriteAllText(script, "#!/bin/sh\nfor t; do :; done\ncase \"$t\" in\n" + strCsvByTable
                + "*) echo \"Error: Table $t does not exist in this database.\" >&2; exit 1;;\nesac\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            return dir;
        }

        // J16: 旧形式ファイルのテーブルが、登録した System.Data.OleDb（mdbtools の代替）を通して行として読める
        [Fact]
        public void MDBAccessReadsTableThroughRegisteredProvider()
        {
            string dir = FakeMdbExport("UserData) printf 'UserData_ID,UserID,UserName,UserKana\\n1,\"s01\",\"山田, \"\"太郎\"\"\",\\n2,\"s02\",\"二行\\n目\",\"\"\\n';;\n");
            string path = Path.Combine(dir, "old.cylr");
            File.WriteAllText(path, "");
            MDBAccess db = new MDBAccess(path);
            DataTable dt = db.GetTableDataTable("select * from UserData;");
            Assert.Null(db.GetTableDataTable("select * from Urls;"));
            db.Close();
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("UserName", dt.Columns[2].ColumnName);
            Assert.Equal("山田, \"太郎\"", dt.Rows[0]["UserName"]);
            Assert.Equal(DBNull.Value, dt.Rows[0]["UserKana"]);
            Assert.Equal("二行\n目", dt.Rows[1]["UserName"]);
            Assert.Equal("", dt.Rows[1]["UserKana"]);
        }
    }
}
