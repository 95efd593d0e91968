/*
 * Dialog telling the user that PDF files are not handled and that a PDF reader should be installed
 * from the linked site. On load it shows the icon registered for ".pdf", or the Windows logo icon
 * when none is found, and fills the read-only rich text box with the message. Clicking the link
 * opens it with the shell. OK closes the dialog through its DialogResult; if the "don't show this
 * again" box is ticked, it first writes CheckPDFIFilter=true to the LorsaZo.Setting file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Diagnostics;

namespace LorsaZo
{
    public class PDFIFilterErrorForm : Form
    {
        private System.ComponentModel.IContainer components;

        private ImageButton OK_Button;
        RichTextBox ErrorRichTextBox;
        private PictureBox IconPictureBox;
        private CheckBox checkBox1;

        public PDFIFilterErrorForm()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The strip is filled before base.OnPaint, so the base painting goes on top of it.
            BKDrow(e.Graphics);
            base.OnPaint(e);

        }

        //======================
        // 背景カラーの描画
        //======================
        void BKDrow(Graphics g)
        {
            // ボタンを表示する区域の座標を求める
            int butAreaHeight = 45;
            // A 45-pixel strip along the bottom edge. With the 539x235 client size it is (0, 190,
            // 539, 45), which lies behind the check box at y 208 and the OK button at y 198.
            Rectangle r = new Rectangle(0,
              this.ClientRectangle.Height - butAreaHeight,
              this.ClientRectangle.Width,
              butAreaHeight);

            // ボタンを表示する区域に背景色用意
            g.FillRectangle(Brushes.White, r);
        }

        private void PDFIFilterErrorForm_Load(object sender, EventArgs e)
        {
            Icon icoimage = ExtractIcon.GetExtractToIcon(".pdf");
            // Fallback icon so that ToBitmap below always has an icon to convert.
            if (icoimage == null) icoimage = SystemIcons.WinLogo;
            
            IconPictureBox.Image = icoimage.ToBitmap();

            string strVal = "現在コピペルナーV4は PDF ファイルに対応しておりません。\r\n";
            strVal += "最新のAdobe Readerをインストールしてください。\r\n ";
            strVal += "下記サイトからダウンロードしてインストールすることが出来ます。\r\n";
            strVal += "もし下記サイトが存在していなかった際には、「adobe reader ダウンロード」\r\n";
            strVal += "で検索するとダウンロード先を見つけることが出来ます。\r\n";
            strVal += "http://www.adobe.com/jp/products/reader.html";

            ErrorRichTextBox.Text = strVal;
        }

        private void ErrorRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
 	        try
            {
                string url = e.LinkText;
                if (url.Length > 0)
                {
                    // Process.Start with a URL opens it in the default handler; any failure is
                    // ignored and the dialog stays open.
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch { }
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                //セーブするパスを取得
                string strFilePath = AppEnvironment.GetCopypelnaSettingPath();
                // The setting file is placed in the folder returned by GetCopypelnaSettingPath.
                strFilePath += @"\LorsaZo.Setting";

                AppSetting.SetSetting(strFilePath, "CheckPDFIFilter", "true");
            }
        }

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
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

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ErrorRichTextBox = new System.Windows.Forms.RichTextBox();
            this.IconPictureBox = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.OK_Button = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ErrorRichTextBox
            // 
            this.ErrorRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorRichTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.ErrorRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ErrorRichTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ErrorRichTextBox.HideSelection = false;
            this.ErrorRichTextBox.Location = new System.Drawing.Point(68, 12);
            this.ErrorRichTextBox.Name = "ErrorRichTextBox";
            this.ErrorRichTextBox.ReadOnly = true;
            this.ErrorRichTextBox.Size = new System.Drawing.Size(456, 151);
            this.ErrorRichTextBox.TabIndex = 9;
            this.ErrorRichTextBox.Text = "あああああ\nいいいいいいい\nhttp://www.vendor.example";
            this.ErrorRichTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.ErrorRichTextBox_LinkClicked);
            // 
            // IconPictureBox
            // 
            this.IconPictureBox.InitialImage = global::LorsaZo.Properties.Resources.cpv2_icon;
            this.IconPictureBox.Location = new System.Drawing.Point(12, 12);
            this.IconPictureBox.Name = "IconPictureBox";
            this.IconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.IconPictureBox.TabIndex = 10;
            this.IconPictureBox.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox1.Location = new System.Drawing.Point(12, 208);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(243, 22);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "次回からこのメッセージを表示しない。";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(434, 198);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 30);
            this.OK_Button.TabIndex = 3;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // PDFIFilterErrorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(539, 235);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.IconPictureBox);
            this.Controls.Add(this.ErrorRichTextBox);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDFIFilterErrorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            this.Load += new System.EventHandler(this.PDFIFilterErrorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
