/*
 * Shows a fixed-size dialog that opens either the online manual in a browser or a bundled PDF
 * manual. The form paints its own dark gradient header strip behind the title label. After
 * InitializeComponent has created the two links, the constructor switches their fonts to pixel
 * units.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace LorsaZo
{
    /// <summary>
    /// オンラインマニュアルを提示する画面
    /// </summary>
    public partial class ManualForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// ManualForm クラスのインスタンスを初期化します。
        /// </summary>
        public ManualForm()
        {
            //描画のスタイルを設定する
            SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //
            // InitializeComponent 呼び出しの必要があります。
            //
            InitializeComponent();

            //DPI対策 リンクのフォントをピクセル指定にする
            Font newFont = GetDpiFont(this.OnlineLinkLabel.Font);
            // GetDpiFont converts points to pixels at 96 per 72, so 12 pt becomes 16 px, which no
            // longer scales with system DPI. Both links share this one font, so the PDF link also
            // ends up at 16 px.
            this.OnlineLinkLabel.Font = newFont;
            this.PDFLinkLabel.Font = newFont;
        }

        /// <summary>
        /// 背景を描画する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The header is painted before base.OnPaint, so any Paint handlers draw on top of it.
            BKDrow(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// 一部背景を描く
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        private void BKDrow(System.Drawing.Graphics g)
        {
            var height = 30;
            // The 30-pixel strip matches the title label's height and spans the full client width.
            var rect = new System.Drawing.Rectangle(0, 0, this.ClientRectangle.Width, height);
            GraphicGradation.DrawGradationRectangle(g, Color.FromArgb(69, 73, 77), Color.FromArgb(49, 53, 57), rect);

        }

        /// <summary>
        /// 閉じるボタンが押下された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Button_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Onlineマニュアルのリンクがクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnlineLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the address with the shell's default handler; any failure, such as having
                // no registered browser, is ignored.
                System.Diagnostics.Process.Start("http://www.vendor.example/copypelnahelp/copypelnahelp400/index.html");
            }
            catch
            {
            }
        }

        /// <summary>
        /// PDFのリンクがクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PDFLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string pdfPath = Application.StartupPath + "\\manual\\" + "copypelna_manual.pdf";
            try
            {
                // When the file is absent, nothing happens and no message is shown.
                if (File.Exists(pdfPath))
                {
                    System.Diagnostics.Process.Start(pdfPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 画面表示時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualForm_Load(object sender, EventArgs e)
        {

        }
    }
}
