
namespace LorsaZo
{
    partial class EditUserNameForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserNameForm));
            this.FileNameTextBox = new System.Windows.Forms.TextBox();
            this.CopypeRateTextBox = new System.Windows.Forms.TextBox();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.Cancel_Button = new ImageButton();
            this.UpdateButton = new ImageButton();
            this.labelEx3 = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.SuspendLayout();
            // 
            // FileNameTextBox
            // 
            this.FileNameTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.FileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileNameTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FileNameTextBox.Location = new System.Drawing.Point(100, 9);
            this.FileNameTextBox.Name = "FileNameTextBox";
            this.FileNameTextBox.Size = new System.Drawing.Size(364, 18);
            this.FileNameTextBox.TabIndex = 6;
            this.FileNameTextBox.TabStop = false;
            // 
            // CopypeRateTextBox
            // 
            this.CopypeRateTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.CopypeRateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CopypeRateTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CopypeRateTextBox.Location = new System.Drawing.Point(100, 40);
            this.CopypeRateTextBox.Name = "CopypeRateTextBox";
            this.CopypeRateTextBox.Size = new System.Drawing.Size(364, 18);
            this.CopypeRateTextBox.TabIndex = 7;
            this.CopypeRateTextBox.TabStop = false;
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Location = new System.Drawing.Point(100, 71);
            this.UserNameTextBox.MaxLength = 255;
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(364, 19);
            this.UserNameTextBox.TabIndex = 0;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(292, 101);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.UpdateButton.ButtonHoverColor = System.Drawing.Color.White;
            this.UpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UpdateButton.Curvature = 2;
            this.UpdateButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.UpdateButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UpdateButton.Location = new System.Drawing.Point(95, 101);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(90, 28);
            this.UpdateButton.TabIndex = 1;
            this.UpdateButton.Text = "更新";
            this.UpdateButton.TransparentColor = System.Drawing.Color.Transparent;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // labelEx3
            // 
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(12, 71);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Transparent;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(82, 18);
            this.labelEx3.TabIndex = 3;
            this.labelEx3.Text = "名前：";
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(12, 40);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(82, 18);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "コピペ率：";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(82, 18);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "ファイル名：";
            // 
            // EditUserNameForm
            // 
            this.AcceptButton = this.UpdateButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(476, 136);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.CopypeRateTextBox);
            this.Controls.Add(this.FileNameTextBox);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUserNameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ユーザー名編集";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private ImageButton UpdateButton;
        private ImageButton Cancel_Button;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.TextBox CopypeRateTextBox;
        private System.Windows.Forms.TextBox UserNameTextBox;
    }
}
