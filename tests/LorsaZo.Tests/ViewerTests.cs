/*
 * The test writes report rows into a copied result template through InsertUpdateTable. It then
 * opens the viewer assembly's MainForm, reached through the viewer extern alias, on that file and
 * reads the rows of the first grid the form contains. The grid is found by FindGrid, not by a
 * field name.
 */
extern alias viewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LorsaZo.Tests
{
    public class ViewerTests
    {
        // 保存済みの判定結果をビューアで開くと、タイトルが判定結果名になり、
        // 提出レポートだけがコピペ率の高い順に小数第1位で切り捨てた率付きで並ぶ
        [Fact]
        public void ViewerListsReportsOfSavedResult()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "課題1.sdf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Base_LorsaZo.cylr.sdf"), path);
            // No row has ID -1, so the query returns an empty table with the right columns, ready
            // for new rows.
            string query = "select ReportData_ID, FileName, FilePath, UserName, CopypeRate, Status, DataType, DeleteFlag from ReportData where ReportData_ID = -1";
            using (SDFAccess sdf = new SDFAccess(path))
            {
                DataTable dt = sdf.GetTableDataTable(query);
                // The ID is left null for the database to assign.
                dt.Rows.Add(null, "a.txt", "/r/a.txt", "山田", 12.0, 4, 0, 0);
                dt.Rows.Add(null, "b.txt", "/r/b.txt", "佐藤", 45.6, 4, 0, 0);
                // A rate of -1 with Status 0 is expected to show an empty rate and sort last.
                dt.Rows.Add(null, "c.txt", "/r/c.txt", "鈴木", -1.0, 0, 0, 0);
                // DeleteFlag 1 and, on the next row, DataType 1 keep these two out of the list,
                // leaving b (45.6), a (12.0) and c.
                dt.Rows.Add(null, "d.txt", "/r/d.txt", "田中", 80.0, 4, 0, 1);
                dt.Rows.Add(null, "web", "http://example.com/", "", 90.0, 4, 1, 0);
                Assert.True(sdf.InsertUpdateTable(dt, query));
            }

            using (viewer::CopypelnaViewer.MainForm form = new viewer::CopypelnaViewer.MainForm(path))
            {
                form.Show();
                // DoEvents processes pending messages so the grid is filled before it is read.
                Application.DoEvents();

                // The title is the file name without its .sdf extension.
                Assert.Equal("課題1", form.MainTitle);
                List<string> rows = new List<string>();
                foreach (DataGridViewRow row in FindGrid(form).Rows)
                {
                    rows.Add(row.Cells["FileNameColumn"].FormattedValue + " " + row.Cells["UserNameColumn"].FormattedValue + " " + row.Cells["RateColumn"].FormattedValue);
                }
                Assert.Equal(new[] { "b.txt 佐藤 45.6%", "a.txt 山田 12.0%", "c.txt 鈴木 " }, rows);
            }
        }

        private static DataGridView FindGrid(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // The search is depth first, trying each child before moving to its siblings'
                // subtrees. It returns the first DataGridView found, or null when there is none.
                DataGridView grid = c as DataGridView ?? FindGrid(c);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }
    }
}
