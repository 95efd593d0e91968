namespace LorsaZo
{
    partial class TransDataCheckForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransDataCheckForm));
            this.TitleLabelEx = new LorsaZo.LabelEx();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.OK_Button = new LorsaZo.ImageButton();
            this.TransCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabelEx
            // 
            this.TitleLabelEx.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TitleLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TitleLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.TitleLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.Location = new System.Drawing.Point(52, 2);
            this.TitleLabelEx.MoneyFlag = false;
            this.TitleLabelEx.Name = "TitleLabelEx";
            this.TitleLabelEx.NumText = "";
            this.TitleLabelEx.PasswordEnable = false;
            this.TitleLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.SelectFlag = false;
            this.TitleLabelEx.Size = new System.Drawing.Size(298, 73);
            this.TitleLabelEx.TabIndex = 6;
            this.TitleLabelEx.Text = "古いデータフォーマットファイルが存在します。\r\n現在のフォーマットに置き換えます。\r\n(この処理" +
    "には数分掛かる場合があります。)";
            this.TitleLabelEx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(248, 78);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 30);
            this.Cancel_Button.TabIndex = 5;
            this.Cancel_Button.Text = "後で";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::LorsaZo.Properties.Resources.cpv2_icon;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 34);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(152, 78);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 30);
            this.OK_Button.TabIndex = 0;
            this.OK_Button.Text = "開始";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // TransCheckBox
            // 
            this.TransCheckBox.AutoSize = true;
            this.TransCheckBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TransCheckBox.Location = new System.Drawing.Point(12, 84);
            this.TransCheckBox.Name = "TransCheckBox";
            this.TransCheckBox.Size = new System.Drawing.Size(135, 22);
            this.TransCheckBox.TabIndex = 8;
            this.TransCheckBox.Text = "次回から表示しない";
            this.TransCheckBox.UseVisualStyleBackColor = true;
            // 
            // TransDataCheckForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(350, 120);
            this.Controls.Add(this.TransCheckBox);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.TitleLabelEx);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransDataCheckForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LorsaZo.LabelEx TitleLabelEx;
        private LorsaZo.ImageButton Cancel_Button;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ImageButton OK_Button;
        private System.Windows.Forms.CheckBox TransCheckBox;
    }
}
