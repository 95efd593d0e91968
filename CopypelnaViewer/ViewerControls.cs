// ビューアが CopypelnaViewer 名前空間で参照する部品を、本体の同じクラスにつなぐ
namespace CopypelnaViewer
{
    /// <summary>
    /// グラデーションパネル（本体の PanelEx と同じ）
    /// </summary>
    public class PanelEx : LorsaZo.PanelEx
    {
    }

    /// <summary>
    /// 左側にアイコンを表示するボタン（本体の MetroImageButton と同じ）
    /// </summary>
    public class MetroImageButton : LorsaZo.MetroImageButton
    {
    }
}

namespace CopypelnaViewer.Properties
{
    /// <summary>
    /// ビューアのリソース（本体と同じリソースを使う）
    /// </summary>
    internal class Resources : LorsaZo.Properties.Resources
    {
    }
}

// CopypeDetail.cs が using するだけの名前空間（ビューアはその中のクラスを使わない）
namespace WebCache
{
}
