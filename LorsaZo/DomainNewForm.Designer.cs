namespace LorsaZo
{
    partial class DomainNewForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DomainNewForm));
            this.labelEx1 = new LorsaZo.LabelEx();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.SiteNameTextBox = new System.Windows.Forms.TextBox();
            this.SiteURLTextBox = new System.Windows.Forms.TextBox();
            this.OK_Button = new ImageButtonLib.ImageButton();
            this.Cancel_Button = new ImageButtonLib.ImageButton();
            this.SuspendLayout();
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 13);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(103, 14);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "Webサイト名:";
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(12, 42);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(120, 14);
            this.labelEx2.TabIndex = 3;
            this.labelEx2.Text = "WebサイトのURL:";
            // 
            // SiteNameTextBox
            // 
            this.SiteNameTextBox.Location = new System.Drawing.Point(126, 10);
            this.SiteNameTextBox.Name = "SiteNameTextBox";
            this.SiteNameTextBox.Size = new System.Drawing.Size(242, 19);
            this.SiteNameTextBox.TabIndex = 4;
            // 
            // SiteURLTextBox
            // 
            this.SiteURLTextBox.Location = new System.Drawing.Point(126, 39);
            this.SiteURLTextBox.Name = "SiteURLTextBox";
            this.SiteURLTextBox.Size = new System.Drawing.Size(242, 19);
            this.SiteURLTextBox.TabIndex = 5;
            // 
            // OK_Button
            // 
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(177, 70);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 28);
            this.OK_Button.TabIndex = 6;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(273, 70);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 7;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DomainNewForm
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(374, 105);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.SiteURLTextBox);
            this.Controls.Add(this.SiteNameTextBox);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DomainNewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ドメインの追加";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private System.Windows.Forms.TextBox SiteNameTextBox;
        private System.Windows.Forms.TextBox SiteURLTextBox;
        private ImageButtonLib.ImageButton OK_Button;
        private ImageButtonLib.ImageButton Cancel_Button;

    }
}
