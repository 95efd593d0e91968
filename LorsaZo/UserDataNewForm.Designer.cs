namespace LorsaZo
{
    partial class UserDataNewForm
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDataNewForm));
            this.labelEx16 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.UserIDTextBox = new System.Windows.Forms.TextBox();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.UserKanaTextBox = new System.Windows.Forms.TextBox();
            this.OK_Button = new ImageButton();
            this.Cancel_Button = new ImageButton();
            this.labelEx3 = new LabelEx();
            this.labelEx4 = new LabelEx();
            this.SuspendLayout();
            // 
            // labelEx16
            // 
            this.labelEx16.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx16.ForeColor = System.Drawing.Color.Black;
            this.labelEx16.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx16.LeftColor = System.Drawing.Color.Empty;
            this.labelEx16.Location = new System.Drawing.Point(12, 9);
            this.labelEx16.MoneyFlag = false;
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.NumText = "";
            this.labelEx16.PasswordEnable = false;
            this.labelEx16.RightColor = System.Drawing.Color.Empty;
            this.labelEx16.SelectFlag = false;
            this.labelEx16.Size = new System.Drawing.Size(86, 19);
            this.labelEx16.TabIndex = 5;
            this.labelEx16.Text = "学生/社員ID：";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(12, 42);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(86, 19);
            this.labelEx1.TabIndex = 6;
            this.labelEx1.Text = "名前：";
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Empty;
            this.labelEx2.Location = new System.Drawing.Point(12, 75);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Empty;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(86, 19);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "フリガナ：";
            // 
            // UserIDTextBox
            // 
            this.UserIDTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.UserIDTextBox.Location = new System.Drawing.Point(104, 9);
            this.UserIDTextBox.MaxLength = 255;
            this.UserIDTextBox.Name = "UserIDTextBox";
            this.UserIDTextBox.Size = new System.Drawing.Size(297, 19);
            this.UserIDTextBox.TabIndex = 8;
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.UserNameTextBox.Location = new System.Drawing.Point(104, 42);
            this.UserNameTextBox.MaxLength = 255;
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(297, 19);
            this.UserNameTextBox.TabIndex = 9;
            // 
            // UserKanaTextBox
            // 
            this.UserKanaTextBox.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.UserKanaTextBox.Location = new System.Drawing.Point(104, 75);
            this.UserKanaTextBox.MaxLength = 255;
            this.UserKanaTextBox.Name = "UserKanaTextBox";
            this.UserKanaTextBox.Size = new System.Drawing.Size(297, 19);
            this.UserKanaTextBox.TabIndex = 10;
            // 
            // OK_Button
            // 
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OK_Button.Location = new System.Drawing.Point(215, 105);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 28);
            this.OK_Button.TabIndex = 12;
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
            this.Cancel_Button.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Cancel_Button.Location = new System.Drawing.Point(311, 105);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 13;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelEx3
            // 
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Empty;
            this.labelEx3.Location = new System.Drawing.Point(402, 9);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Empty;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(16, 19);
            this.labelEx3.TabIndex = 14;
            this.labelEx3.Text = "＊";
            // 
            // labelEx4
            // 
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelEx4.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx4.LeftColor = System.Drawing.Color.Empty;
            this.labelEx4.Location = new System.Drawing.Point(402, 42);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Empty;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(16, 19);
            this.labelEx4.TabIndex = 15;
            this.labelEx4.Text = "＊";
            // 
            // UserDataNewForm
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(421, 140);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.UserKanaTextBox);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.UserIDTextBox);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.labelEx16);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDataNewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ID、名前の追加";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelEx labelEx16;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private System.Windows.Forms.TextBox UserIDTextBox;
        private System.Windows.Forms.TextBox UserNameTextBox;
        private System.Windows.Forms.TextBox UserKanaTextBox;
        private ImageButton OK_Button;
        private ImageButton Cancel_Button;
        private LabelEx labelEx3;
        private LabelEx labelEx4;
    }
}
