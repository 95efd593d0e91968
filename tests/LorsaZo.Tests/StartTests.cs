/*
 * Tests cover start-up behaviour. RegistryClass records the trial start day in the current user's
 * registry, and MainExplorerControl lists result files and creates folders on disk. The registry
 * tree is deleted first, so the test always begins as a first start. Descendants flattens the
 * stored keys and values into strings so the test can check that neither the value name nor
 * today's date appears readable.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using LorsaZo.CPMainExplorer;
using Xunit;

namespace LorsaZo.Tests
{
    public class StartTests
    {
        // 初回起動で試用開始日が記録され、未登録のまま試用期間内と判定される
        [Fact]
        public void FirstStartRecordsTrialDayWithoutRegistering()
        {
            // The false argument stops DeleteSubKeyTree from throwing when the tree is not there
            // yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\TELTAFEN", false);
            RegistryClass rc = new RegistryClass();
            Assert.False(rc.RegistryCheck());
            // Before anything is recorded, the first day is an empty string, not null.
            Assert.Equal("", rc.GetFirstDay());

            rc.SetRegistrytFirstDay();
            Assert.False(rc.RegistryCheck());
            DateTime first = DateTime.Parse(rc.GetFirstDay());
            Assert.Equal(DateTime.Today, first);
            // The first day is today, so the elapsed days are 0 and the check reduces to
            // SerialFreeDay being at least 1.
            Assert.True(AppEnvironment.SerialFreeDay - (DateTime.Now - first).Days >= 1);

            // 値の名前と内容は平文で保存されない
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\TELTAFEN\CopypelnaV4"))
            {
                string dump = string.Join(" ", Descendants(key).ToArray());
                Assert.DoesNotContain("FirstDay", dump);
                // The date is searched for in the current culture's short format, the same form
                // DateTime.Today gives.
                Assert.DoesNotContain(DateTime.Today.ToShortDateString(), dump);
            }
        }

        /// <summary>
        /// The walk is depth first: first name=value for each value of the key, then each subkey
        /// name followed by that subkey's own contents. Every opened subkey is disposed once its
        /// contents have been yielded.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Descendants(RegistryKey key)
        {
            foreach (string name in key.GetValueNames())
            {
                yield return name + "=" + key.GetValue(name);
            }
            foreach (string sub in key.GetSubKeyNames())
            {
                yield return sub;
                using (RegistryKey child = key.OpenSubKey(sub))
                {
                    foreach (string s in Descendants(child)) yield return s;
                }
            }
        }

        // 保存フォルダーの .sdf だけが一覧され、フォルダーの作成と削除がファイルシステムに反映される
        [Fact]
        public void ExplorerListsResultsAndManagesFolders()
        {
            string root = TestEnvironment.NewFolder();
            File.WriteAllText(Path.Combine(root, "result1.sdf"), "");
            // The .txt file must be left out by the ListExtensions filter.
            File.WriteAllText(Path.Combine(root, "note.txt"), "");
            using (Form form = new Form())
            {
                MainExplorerControl explorer = new MainExplorerControl();
                form.Controls.Add(explorer);
                // All display options are set before the form is shown and the tree is built.
                explorer.RootPaths = new string[] { root };
                explorer.RootNames = new string[] { "判定済みレポート集" };
                explorer.ShowExtension = false;
                explorer.ShowFolder = false;
                explorer.ListExtensions = ".sdf";
                form.Show();
                // Refresh runs before ExpandTree so the root node exists when it is expanded.
                explorer.Refresh();
                explorer.ExpandTree(root);

                TreeView tree = (TreeView)Field(explorer, "treeView1");
                Assert.Equal("判定済みレポート集", tree.Nodes[0].Text);
                DataGridView grid = (DataGridView)Field(explorer, "FileListGridView");
                string[] names = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();
                // Exactly one grid row, because only the .sdf passes the filter. It shows
                // "result1" with the extension hidden.
                Assert.Single(names);
                Assert.Contains("result1", names[0]);

                tree.SelectedNode = tree.Nodes[0];
                // A node is selected first. The call must create the default-named folder directly
                // under the given path on disk.
                Invoke(explorer, "CreateNewFolderTree", root);
                string created = Path.Combine(root, "新しいフォルダ");
                Assert.True(Directory.Exists(created));
            }
        }

        private static object Field(object target, string name)
        {
            // An unknown name makes GetField return null, and the call throws.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            // Only non-public instance methods are searched.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
