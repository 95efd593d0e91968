/*
 * Shows a fixed-size dialog that offers two ways to read the manual. One link opens an online help
 * page through the shell's default handler. The other opens a PDF from a manual folder under the
 * application's startup directory. The constructor turns on double-buffered user painting, builds
 * the controls through InitializeComponent, and then gives both links a pixel-sized font derived
 * from the online link's point size. Launch failures in either link handler are swallowed, so a
 * click never surfaces an error.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
namespace LorsaZo
{
    public class ManualForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelEx labelEx1;
        private LabelEx labelEx3;
        private LabelEx labelEx4;
        private LabelEx labelEx5;
        private System.Windows.Forms.LinkLabel OnlineLinkLabel;
        private System.Windows.Forms.LinkLabel PDFLinkLabel;
        private LabelEx labelEx6;
        private ImageButton Close_Button;


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualForm));
            this.OnlineLinkLabel = new System.Windows.Forms.LinkLabel();
            this.PDFLinkLabel = new System.Windows.Forms.LinkLabel();
            this.Close_Button = new ImageButton();
            this.labelEx6 = new LorsaZo.LabelEx();
            this.labelEx5 = new LorsaZo.LabelEx();
            this.labelEx4 = new LorsaZo.LabelEx();
            this.labelEx3 = new LorsaZo.LabelEx();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // OnlineLinkLabel
            // 
            this.OnlineLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OnlineLinkLabel.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OnlineLinkLabel.Location = new System.Drawing.Point(1, 97);
            this.OnlineLinkLabel.Name = "OnlineLinkLabel";
            this.OnlineLinkLabel.Size = new System.Drawing.Size(657, 30);
            this.OnlineLinkLabel.TabIndex = 5;
            this.OnlineLinkLabel.TabStop = true;
            this.OnlineLinkLabel.Text = "オンラインマニュアルを見る";
            this.OnlineLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OnlineLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnlineLinkLabel_LinkClicked);
            // 
            // PDFLinkLabel
            // 
            this.PDFLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PDFLinkLabel.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PDFLinkLabel.Location = new System.Drawing.Point(1, 208);
            this.PDFLinkLabel.Name = "PDFLinkLabel";
            this.PDFLinkLabel.Size = new System.Drawing.Size(657, 30);
            this.PDFLinkLabel.TabIndex = 6;
            this.PDFLinkLabel.TabStop = true;
            this.PDFLinkLabel.Text = "PDF形式のマニュアルを見る";
            this.PDFLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PDFLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PDFLinkLabel_LinkClicked);
            // 
            // Close_Button
            // 
            this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Close_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close_Button.Curvature = 2;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Close_Button.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_Button.Location = new System.Drawing.Point(264, 260);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(128, 31);
            this.Close_Button.TabIndex = 8;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Close_Button.Click += new EventHandler(Close_Button_Click);
            // 
            // labelEx6
            // 
            this.labelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Font = new System.Drawing.Font("メイリオ", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx6.ForeColor = System.Drawing.Color.Black;
            this.labelEx6.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx6.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(0, 286);
            this.labelEx6.MoneyFlag = false;
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.NumText = "";
            this.labelEx6.PasswordEnable = false;
            this.labelEx6.RightColor = System.Drawing.Color.Transparent;
            this.labelEx6.SelectFlag = false;
            this.labelEx6.Size = new System.Drawing.Size(657, 18);
            this.labelEx6.TabIndex = 7;
            this.labelEx6.Text = "Copyright ® 2015 Sample Works Inc. All rights reserved. ";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelEx5
            // 
            this.labelEx5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelEx5.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx5.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(0, 178);
            this.labelEx5.MoneyFlag = false;
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.NumText = "";
            this.labelEx5.PasswordEnable = false;
            this.labelEx5.RightColor = System.Drawing.Color.Transparent;
            this.labelEx5.SelectFlag = false;
            this.labelEx5.Size = new System.Drawing.Size(657, 30);
            this.labelEx5.TabIndex = 4;
            this.labelEx5.Text = "※インターネットに接続できない場合は、製品に同梱されているPDF形式のマニュアルをご覧ください。";
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx4.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(0, 127);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Transparent;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(657, 30);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "※インターネットに接続します。";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(0, 57);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Transparent;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(657, 30);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "オンラインマニュアルでは、製品の使用方法や機能についてご確認いただけます。";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 17.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(0, 2);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(657, 42);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "コピペルナーV4 オンラインマニュアル";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(657, 304);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.PDFLinkLabel);
            this.Controls.Add(this.OnlineLinkLabel);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4    オンラインマニュアル";
            this.Load += new System.EventHandler(this.ManualForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Converts a point-sized font into a pixel-sized one at a fixed 96 DPI, so the text height
        /// does not follow the system DPI setting. A null argument falls back to the form's own
        /// font, and the caller owns the returned Font.
        /// </summary>
        private System.Drawing.Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // Points are 1/72 inch and 96 pixels make an inch, so a 12 pt font gives 12 * 96 / 72
            // = 16 pixels.
            float size = oldFont.SizeInPoints * 96f / 72f;
            Font displayFont = new Font(oldFont.FontFamily, size, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);
            return displayFont;
        }

        public ManualForm()
        {
            // These three styles together make the form paint itself in one WM_PAINT pass into an
            // off-screen buffer, which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();

            // This runs after InitializeComponent, because the designer code would otherwise
            // overwrite these fonts. Both links share one 16 px font derived from the online
            // link's 12 pt, so the PDF link's 11.25 pt designer size is not kept.
            Font displayFont = GetDpiFont(OnlineLinkLabel.Font);
            OnlineLinkLabel.Font = displayFont;
            PDFLinkLabel.Font = displayFont;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Background drawing runs before base.OnPaint, so handlers of the Paint event draw
            // over it.
            this.BKDrow(e.Graphics);

            base.OnPaint(e);
        }
        /// <summary>
        /// 背景図を描画する
        /// </summary>
        /// <param name="g"></param>
        private void BKDrow(Graphics g)
        {
            int headerHeight = 40;

            Rectangle topRect = new Rectangle(0, 0, this.ClientRectangle.Width, headerHeight);
        }
        private void Close_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnlineLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start hands the address to the shell, which opens it in the default
                // browser; any exception, such as no registered handler, is caught and ignored.
                System.Diagnostics.Process.Start("http://www.softmaker.example/copypelnahelp/copypelnahelp400/index.html");
            }
            catch
            {

            }
        }

        private void PDFLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The PDF is expected in a manual subfolder of the executable's directory, joined by
            // plain string concatenation.
            string pdfPath = System.Windows.Forms.Application.StartupPath + "\\manual\\copypelna_manual.pdf";
            try
            {
                // When the file is missing nothing happens and no message is shown; an exception
                // from launching the viewer is likewise swallowed.
                if (File.Exists(pdfPath) == true)
                {
                    System.Diagnostics.Process.Start(pdfPath);
                }
            }
            catch
            {

            }

        }

        private void ManualForm_Load(object sender, EventArgs e)
        {

        }

    }
}
