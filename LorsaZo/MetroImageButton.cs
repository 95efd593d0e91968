using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 左側にアイコンを表示するフラットなボタン
    /// </summary>
    public class MetroImageButton : LorsaZo.Ctls.ImageButton
    {
        private Image m_LeftIconImage = null;
        private Image m_LeftIconDisabledImage = null;
        private int m_nLeftIconSpace = 0;

        // 左アイコン
        public Image LeftIconImage
        {
            get { return m_LeftIconImage; }
            set { m_LeftIconImage = value; this.Invalidate(); }
        }

        // 無効時の左アイコン
        public Image LeftIconDisabledImage
        {
            get { return m_LeftIconDisabledImage; }
            set { m_LeftIconDisabledImage = value; this.Invalidate(); }
        }

        // 左アイコンの余白
        public int LeftIconSpace
        {
            get { return m_nLeftIconSpace; }
            set { m_nLeftIconSpace = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image icon = this.Enabled ? m_LeftIconImage : (m_LeftIconDisabledImage ?? m_LeftIconImage);
            if (icon != null)
            {
                pevent.Graphics.DrawImage(icon, m_nLeftIconSpace, (this.Height - icon.Height) / 2, icon.Width, icon.Height);
            }
        }
    }
}
