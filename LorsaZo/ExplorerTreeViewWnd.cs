using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// ファイルシステムのフォルダーツリー (ルートはホームフォルダーと最上位フォルダー)
    /// 各ノードの Tag は ShellItem、展開前の仮ノードの Tag は null
    /// </summary>
    public class ExplorerTreeViewWnd : TreeView
    {
        public ExplorerTreeViewWnd()
        {
            Nodes.Add(CreateNode(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            Nodes.Add(CreateNode(Path.GetPathRoot(Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory : "/")));
        }

        /// <summary>
        /// 指定フォルダーまで展開して選択する。存在しないフォルダーは無視
        /// </summary>
        public void SelectPath(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }
            string target = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            TreeNode node = Nodes.Cast<TreeNode>().FirstOrDefault(n => IsUnder(target, ((ShellItem)n.Tag).Path));
            while (node != null)
            {
                SelectedNode = node;
                if (((ShellItem)node.Tag).Path.TrimEnd(Path.DirectorySeparatorChar) == target)
                {
                    node.EnsureVisible();
                    return;
                }
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag != null && IsUnder(target, ((ShellItem)n.Tag).Path));
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // 仮ノードをサブフォルダーに置き換える
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                foreach (string dir in GetFolders(((ShellItem)e.Node.Tag).Path))
                {
                    e.Node.Nodes.Add(CreateNode(dir));
                }
            }
            base.OnBeforeExpand(e);
        }

        private static bool IsUnder(string target, string folder)
        {
            folder = folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return (target + Path.DirectorySeparatorChar).StartsWith(folder, StringComparison.Ordinal);
        }

        private static TreeNode CreateNode(string path)
        {
            string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
            TreeNode node = new TreeNode(name.Length > 0 ? name : path);
            node.Tag = new ShellItem(path, true);
            if (GetFolders(path).Any())
            {
                node.Nodes.Add(new TreeNode(""));
            }
            return node;
        }

        /// <summary>
        /// 隠しフォルダーを除くサブフォルダー (読めなければ無し)
        /// </summary>
        private static string[] GetFolders(string path)
        {
            try
            {
                return new DirectoryInfo(path).GetDirectories().Where(d => (d.Attributes & FileAttributes.Hidden) == 0)
                    .Select(d => d.FullName).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }
    }

    /// <summary>
    /// フォルダーツリーのノードが指す項目
    /// </summary>
    public class ShellItem
    {
        private bool m_bIsFolder;
        private string m_strPath;

        public ShellItem(string path, bool isFolder)
        {
            m_strPath = path;
            m_bIsFolder = isFolder;
        }

        public bool IsFolder { get { return m_bIsFolder; } }
        public string Path { get { return m_strPath; } }
    }
}
