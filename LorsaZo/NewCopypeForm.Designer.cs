namespace LorsaZo
{
    partial class NewCopypeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewCopypeForm));
            this.ManualButton = new MetroImageButton();
            this.labelEx5 = new LabelEx();
            this.labelEx4 = new LabelEx();
            this.labelEx3 = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.BackButton = new MetroImageButton();
            this.NextButton = new MetroImageButton();
            this.SuspendLayout();
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.BackColor = System.Drawing.Color.Transparent;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = LorsaZo.Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(758, 4);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = LorsaZo.Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = LorsaZo.Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 20);
            this.ManualButton.TabIndex = 9;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx5.ForeColor = System.Drawing.Color.DarkGray;
            this.labelEx5.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx5.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(229, 1);
            this.labelEx5.MoneyFlag = false;
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.NumText = "";
            this.labelEx5.PasswordEnable = false;
            this.labelEx5.RightColor = System.Drawing.Color.Transparent;
            this.labelEx5.SelectFlag = false;
            this.labelEx5.Size = new System.Drawing.Size(54, 28);
            this.labelEx5.TabIndex = 8;
            this.labelEx5.Text = "判定結果";
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.ForeColor = System.Drawing.Color.DarkGray;
            this.labelEx4.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx4.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(201, 4);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Transparent;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(23, 23);
            this.labelEx4.TabIndex = 7;
            this.labelEx4.Text = "＞";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx3
            // 
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.ForeColor = System.Drawing.Color.DarkGray;
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(119, 1);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Transparent;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(79, 28);
            this.labelEx3.TabIndex = 6;
            this.labelEx3.Text = "検索条件設定";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx2
            // 
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.ForeColor = System.Drawing.Color.DarkGray;
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(93, 4);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(21, 23);
            this.labelEx2.TabIndex = 5;
            this.labelEx2.Text = "＞";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(9, 1);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = true;
            this.labelEx1.Size = new System.Drawing.Size(79, 28);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "レポート選択";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.BackColor = System.Drawing.Color.Transparent;
            this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BackButton.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BackButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Back_4;
            this.BackButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Back_1;
            this.BackButton.LeftIconSpace = 22;
            this.BackButton.Location = new System.Drawing.Point(542, 471);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(112, 38);
            this.BackButton.TabIndex = 1;
            this.BackButton.Text = "戻る";
            this.BackButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BackButton.TransparentColor = System.Drawing.Color.Transparent;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NextButton.BackColor = System.Drawing.Color.Transparent;
            this.NextButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NextButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NextButton.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NextButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Next_4;
            this.NextButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Next_1;
            this.NextButton.LeftIconSpace = 22;
            this.NextButton.Location = new System.Drawing.Point(660, 471);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(112, 38);
            this.NextButton.TabIndex = 2;
            this.NextButton.Text = "次へ";
            this.NextButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NextButton.TransparentColor = System.Drawing.Color.Transparent;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // NewCopypeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.NextButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(680, 450);
            this.Name = "NewCopypeForm";
            this.ShowInTaskbar = false;
            this.Text = "新規コピペ判定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewCopypeForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewCopypeForm_FormClosed);
            this.Load += new System.EventHandler(this.NewCopypeForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MetroImageButton NextButton;
        private MetroImageButton BackButton;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private LabelEx labelEx4;
        private LabelEx labelEx5;
        private MetroImageButton ManualButton;
    }
}
