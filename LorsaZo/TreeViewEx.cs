using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// ツリービューの拡張クラス
    /// </summary>
    public class TreeViewEx : TreeView
    {
    }
}
