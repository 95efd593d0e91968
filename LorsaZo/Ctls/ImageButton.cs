/*
 * A flat Button with a silver one-pixel border that swaps its displayed Image among a normal,
 * hover and pressed image as the mouse enters, leaves, presses and releases. NormalImage is also
 * the image shown at rest, and a null hover or pressed image leaves the current image in place.
 * The same control is exposed in the LorsaZo and ImageButtonLib namespaces through empty
 * subclasses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo.Ctls
{
    /// <summary>
    /// 画像ボタン（通常・ホバー・押下の画像を切り替える角丸ボタン）
    /// </summary>
    public class ImageButton : Button
    {
        private Image m_NormalImage = null;
        private Image m_HoverImage = null;
        private Image m_PressedImage = null;
        private int m_nCurvature = 0;

        public ImageButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 1;
            this.FlatAppearance.BorderColor = Color.Silver;
        }

        // ホバー時の背景色
        public Color ButtonHoverColor
        {
            get { return this.FlatAppearance.MouseOverBackColor; }
            set { this.FlatAppearance.MouseOverBackColor = value; }
        }

        // 角の丸み
        public int Curvature
        {
            get { return m_nCurvature; }
            // Setting it invalidates the control so it repaints.
            set { m_nCurvature = value; this.Invalidate(); }
        }

        // 透過色
        public Color TransparentColor { get; set; }

        // フォーカス枠を表示するか
        public bool ShowFocusRect { get; set; }

        public Image NormalImage
        {
            get { return m_NormalImage; }
            set { m_NormalImage = value; this.Image = value; }
        }

        public Image HoverImage
        {
            get { return m_HoverImage; }
            set { m_HoverImage = value; }
        }

        public Image PressedImage
        {
            get { return m_PressedImage; }
            set { m_PressedImage = value; }
        }

        protected override bool ShowFocusCues
        {
            // Focus cues appear only when ShowFocusRect is set and the base control would show
            // them anyway.
            get { return this.ShowFocusRect && base.ShowFocusCues; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (m_HoverImage != null) this.Image = m_HoverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the normal image whichever image was showing.
            this.Image = m_NormalImage;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_PressedImage != null) this.Image = m_PressedImage;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // After release the hover image returns only if the pointer is still over the button;
            // releasing outside shows the normal image.
            this.Image = (m_HoverImage != null && this.ClientRectangle.Contains(e.Location)) ? m_HoverImage : m_NormalImage;
            base.OnMouseUp(e);
        }
    }
}

namespace LorsaZo
{
    /// <summary>
    /// 画像ボタン（LorsaZo 名前空間から使う名前）
    /// </summary>
    public class ImageButton : LorsaZo.Ctls.ImageButton
    {
    }
}

namespace ImageButtonLib
{
    /// <summary>
    /// 画像ボタン（ImageButtonLib 名前空間から使う名前）
    /// </summary>
    public class ImageButton : LorsaZo.ImageButton
    {
    }
}
