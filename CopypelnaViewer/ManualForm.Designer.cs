using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class ManualForm : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private LabelEx labelEx4;
        private LabelEx labelEx5;
        private System.Windows.Forms.LinkLabel OnlineLinkLabel;
        private System.Windows.Forms.LinkLabel PDFLinkLabel;
        private LabelEx labelEx6;
        private ImageButton Close_Button;

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コードを修正しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualForm));
            OnlineLinkLabel = new System.Windows.Forms.LinkLabel();
            PDFLinkLabel = new System.Windows.Forms.LinkLabel();
            Close_Button = new ImageButton();
            labelEx6 = new LabelEx();
            labelEx5 = new LabelEx();
            labelEx4 = new LabelEx();
            labelEx3 = new LabelEx();
            labelEx2 = new LabelEx();
            labelEx1 = new LabelEx();
            SuspendLayout();
            // 
            // OnlineLinkLabel
            // 
            OnlineLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OnlineLinkLabel.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            OnlineLinkLabel.Location = new System.Drawing.Point(1, 121);
            OnlineLinkLabel.Name = "OnlineLinkLabel";
            OnlineLinkLabel.Size = new System.Drawing.Size(657, 30);
            OnlineLinkLabel.TabIndex = 5;
            OnlineLinkLabel.TabStop = true;
            OnlineLinkLabel.Text = "オンラインマニュアルを見る";
            OnlineLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            OnlineLinkLabel.LinkClicked += OnlineLinkLabel_LinkClicked;
            // 
            // PDFLinkLabel
            // 
            PDFLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PDFLinkLabel.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            PDFLinkLabel.Location = new System.Drawing.Point(1, 232);
            PDFLinkLabel.Name = "PDFLinkLabel";
            PDFLinkLabel.Size = new System.Drawing.Size(657, 30);
            PDFLinkLabel.TabIndex = 6;
            PDFLinkLabel.TabStop = true;
            PDFLinkLabel.Text = "PDF形式のマニュアルを見る";
            PDFLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            PDFLinkLabel.LinkClicked += PDFLinkLabel_LinkClicked;
            // 
            // Close_Button
            // 
            Close_Button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Close_Button.ButtonHoverColor = System.Drawing.Color.White;
            Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            Close_Button.Curvature = 2;
            Close_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            Close_Button.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            Close_Button.Location = new System.Drawing.Point(264, 280);
            Close_Button.Name = "Close_Button";
            Close_Button.Size = new System.Drawing.Size(128, 31);
            Close_Button.TabIndex = 8;
            Close_Button.Text = "閉じる";
            Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            Close_Button.Click += Close_Button_Click;
            // 
            // labelEx6
            // 
            labelEx6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx6.BackColor = System.Drawing.Color.Transparent;
            labelEx6.Font = new System.Drawing.Font("メイリオ", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx6.ForeColor = System.Drawing.Color.Black;
            labelEx6.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx6.LeftColor = System.Drawing.Color.Transparent;
            labelEx6.Location = new System.Drawing.Point(0, 292);
            labelEx6.MoneyFlag = false;
            labelEx6.Name = "labelEx6";
            labelEx6.NumText = "";
            labelEx6.PasswordEnable = false;
            labelEx6.RightColor = System.Drawing.Color.Transparent;
            labelEx6.SelectFlag = false;
            labelEx6.Size = new System.Drawing.Size(657, 18);
            labelEx6.TabIndex = 7;
            labelEx6.Text = "Copyright ® 2015 Sample Soft Co.,Ltd. All rights reserved. ";
            labelEx6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelEx5
            // 
            labelEx5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx5.BackColor = System.Drawing.Color.Transparent;
            labelEx5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx5.ForeColor = System.Drawing.Color.MidnightBlue;
            labelEx5.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx5.LeftColor = System.Drawing.Color.Transparent;
            labelEx5.Location = new System.Drawing.Point(0, 202);
            labelEx5.MoneyFlag = false;
            labelEx5.Name = "labelEx5";
            labelEx5.NumText = "";
            labelEx5.PasswordEnable = false;
            labelEx5.RightColor = System.Drawing.Color.Transparent;
            labelEx5.SelectFlag = false;
            labelEx5.Size = new System.Drawing.Size(657, 30);
            labelEx5.TabIndex = 4;
            labelEx5.Text = "※インターネットに接続できない場合は、製品に同梱されているPDF形式のマニュアルをご覧ください。";
            labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx4
            // 
            labelEx4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx4.BackColor = System.Drawing.Color.Transparent;
            labelEx4.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx4.ForeColor = System.Drawing.Color.MidnightBlue;
            labelEx4.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx4.LeftColor = System.Drawing.Color.Transparent;
            labelEx4.Location = new System.Drawing.Point(0, 151);
            labelEx4.MoneyFlag = false;
            labelEx4.Name = "labelEx4";
            labelEx4.NumText = "";
            labelEx4.PasswordEnable = false;
            labelEx4.RightColor = System.Drawing.Color.Transparent;
            labelEx4.SelectFlag = false;
            labelEx4.Size = new System.Drawing.Size(657, 30);
            labelEx4.TabIndex = 3;
            labelEx4.Text = "※インターネットに接続します。";
            labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx3
            // 
            labelEx3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx3.BackColor = System.Drawing.Color.Transparent;
            labelEx3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx3.ForeColor = System.Drawing.Color.MidnightBlue;
            labelEx3.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx3.LeftColor = System.Drawing.Color.Transparent;
            labelEx3.Location = new System.Drawing.Point(0, 81);
            labelEx3.MoneyFlag = false;
            labelEx3.Name = "labelEx3";
            labelEx3.NumText = "";
            labelEx3.PasswordEnable = false;
            labelEx3.RightColor = System.Drawing.Color.Transparent;
            labelEx3.SelectFlag = false;
            labelEx3.Size = new System.Drawing.Size(657, 30);
            labelEx3.TabIndex = 2;
            labelEx3.Text = "オンラインマニュアルでは、製品の使用方法や機能についてご確認いただけます。";
            labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx2
            // 
            labelEx2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx2.BackColor = System.Drawing.Color.Transparent;
            labelEx2.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx2.ForeColor = System.Drawing.Color.MidnightBlue;
            labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx2.LeftColor = System.Drawing.Color.Transparent;
            labelEx2.Location = new System.Drawing.Point(0, 51);
            labelEx2.MoneyFlag = false;
            labelEx2.Name = "labelEx2";
            labelEx2.NumText = "";
            labelEx2.PasswordEnable = false;
            labelEx2.RightColor = System.Drawing.Color.Transparent;
            labelEx2.SelectFlag = false;
            labelEx2.Size = new System.Drawing.Size(657, 30);
            labelEx2.TabIndex = 1;
            labelEx2.Text = "◆オンラインマニュアル";
            labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx1
            // 
            labelEx1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelEx1.BackColor = System.Drawing.Color.Transparent;
            labelEx1.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)128);
            labelEx1.ForeColor = System.Drawing.Color.White;
            labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx1.LeftColor = System.Drawing.Color.Transparent;
            labelEx1.Location = new System.Drawing.Point(0, 2);
            labelEx1.MoneyFlag = false;
            labelEx1.Name = "labelEx1";
            labelEx1.NumText = "";
            labelEx1.PasswordEnable = false;
            labelEx1.RightColor = System.Drawing.Color.Transparent;
            labelEx1.SelectFlag = false;
            labelEx1.Size = new System.Drawing.Size(657, 30);
            labelEx1.TabIndex = 0;
            labelEx1.Text = "コピペルナーV4 オンラインマニュアル";
            labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(657, 319);
            Controls.Add(Close_Button);
            Controls.Add(labelEx6);
            Controls.Add(PDFLinkLabel);
            Controls.Add(OnlineLinkLabel);
            Controls.Add(labelEx5);
            Controls.Add(labelEx4);
            Controls.Add(labelEx3);
            Controls.Add(labelEx2);
            Controls.Add(labelEx1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ManualForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "コピペルナーV4    オンラインマニュアル";
            Load += ManualForm_Load;
            ResumeLayout(false);
        }

        #endregion

        private Font GetDpiFont(Font oldFont)
        {
            //以下の処理は通常使用のみ (プリンターによる印刷では使用しない)
            //フォントサイズを取得 (ポイント指定)
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            float fontSize = oldFont.SizeInPoints;
            //文字の大きさを維持したままピクセル指定
            fontSize = fontSize * 96 / 72;
            //新規フォントの生成
            Font newFont = new Font(oldFont.FontFamily, fontSize, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
    }
}
