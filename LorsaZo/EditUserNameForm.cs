/*
 * Modal dialog that shows a report row's file name and rate and lets the user change only the name
 * stored in that row. The caller assigns ReportDataRow, which fills the three text boxes, and then
 * shows the form. Update runs CheckUserName, writes the edited name back into the same DataRow and
 * sets DialogResult to OK. Cancel closes the form through its designer-set DialogResult without
 * touching the row.
 */
#region using


using System;

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using System.Data;

#endregion



namespace LorsaZo
{
	public class EditUserNameForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The row is shared with the caller, so an edit is written into it directly and needs no
        /// copying back.
        /// </summary>
        private DataRow m_ReportDataRow;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private ImageButton UpdateButton;
        private ImageButton Cancel_Button;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.TextBox CopypeRateTextBox;
        private System.Windows.Forms.TextBox UserNameTextBox;

        public DataRow ReportDataRow
        {
            get { return m_ReportDataRow; }
            set
            {
                m_ReportDataRow = value;
                if (m_ReportDataRow != null)
                {
                    FileNameTextBox.Text = m_ReportDataRow["FileName"].ToString();

                    // For example, 37 is shown as "37%", while an empty or DBNull value gives an
                    // empty string and gets no percent sign.
                    string copyperate = m_ReportDataRow["CopypeRate"].ToString();
                    if (copyperate.Length > 0)
                    {
                        copyperate += "%";
                    }
                    CopypeRateTextBox.Text = copyperate;

                    UserNameTextBox.Text = m_ReportDataRow["UserName"].ToString();
                }
            }
        }
        #region ユーティリティ関数

        /// <summary>
        /// A 9-point font becomes 9 * 96 / 72 = 12 pixels, so the text keeps the same pixel size at
        /// any system DPI, in line with AutoScaleMode.None.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
                oldFont = this.Font;

            float size = oldFont.SizeInPoints * 96.0f / 72.0f;
            Font newFont = new Font(oldFont.FontFamily, size, oldFont.Style,
                                    GraphicsUnit.Pixel);
            return newFont;
        }

        #endregion

        public EditUserNameForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            {
                Font newFont = GetDpiFont(UserNameTextBox.Font);
                UserNameTextBox.Font = newFont;
            }
            {
                Font newFont = GetDpiFont(FileNameTextBox.Font);
                FileNameTextBox.Font = newFont;
                CopypeRateTextBox.Font = newFont;
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            if (CheckUserName())
            {
                // ReportDataRow must be set before Update is clicked, because the row is written
                // here with no null check.
                m_ReportDataRow["UserName"] = UserNameTextBox.Text;

                // This closes the modal form; UpdateButton's own DialogResult is None, so a failed
                // check leaves the dialog open.
                DialogResult = DialogResult.OK;
            }
        }

        private Boolean CheckUserName()
        {
            Boolean ok = true;
            // Messages are joined with line breaks so that further checks could add lines to the
            // same message box.
            string err = "";

            string UserName = UserNameTextBox.Text;
            if (UserName.IndexOf(",")>(-1))
            {
                if(err.Length>0)
                {
                    err += "\r\n";
                }
                err += "・名前に「,」(カンマ)を使用することは出来ません。";
                ok = false; 
            }

            if (!ok)
            {
                MessageBox.Show(err, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



            return ok;
        }


		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserNameForm));
            FileNameTextBox = new System.Windows.Forms.TextBox();
            CopypeRateTextBox = new System.Windows.Forms.TextBox();
            UserNameTextBox = new System.Windows.Forms.TextBox();
            Cancel_Button = new ImageButton();
            UpdateButton = new ImageButton();
            labelEx3 = new LabelEx();
            labelEx2 = new LabelEx();
            labelEx1 = new LabelEx();
            SuspendLayout();
			// 
			// FileNameTextBox
			// 
            FileNameTextBox.BackColor = System.Drawing.SystemColors.Control;
            FileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            FileNameTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            FileNameTextBox.Location = new System.Drawing.Point(100, 9);
            FileNameTextBox.Name = "FileNameTextBox";
            FileNameTextBox.Size = new System.Drawing.Size(364, 18);
            FileNameTextBox.TabIndex = 6;
            FileNameTextBox.TabStop = false;
            // 
            // CopypeRateTextBox
            // 
            CopypeRateTextBox.BackColor = System.Drawing.SystemColors.Control;
            CopypeRateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            CopypeRateTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            CopypeRateTextBox.Location = new System.Drawing.Point(100, 40);
            CopypeRateTextBox.Name = "CopypeRateTextBox";
            CopypeRateTextBox.Size = new System.Drawing.Size(364, 18);
            CopypeRateTextBox.TabIndex = 7;
            CopypeRateTextBox.TabStop = false;
            // 
            // UserNameTextBox
            // 
            UserNameTextBox.Location = new System.Drawing.Point(100, 71);
            UserNameTextBox.MaxLength = 255;
            UserNameTextBox.Name = "UserNameTextBox";
            UserNameTextBox.Size = new System.Drawing.Size(364, 19);
            UserNameTextBox.TabIndex = 0;
            // 
            // Cancel_Button
            // 
            Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            Cancel_Button.Curvature = 2;
            Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            Cancel_Button.Location = new System.Drawing.Point(292, 101);
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.Size = new System.Drawing.Size(90, 28);
            Cancel_Button.TabIndex = 2;
            Cancel_Button.Text = "キャンセル";
            Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // UpdateButton
            // 
            UpdateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            UpdateButton.ButtonHoverColor = System.Drawing.Color.White;
            UpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            UpdateButton.Curvature = 2;
            UpdateButton.DialogResult = System.Windows.Forms.DialogResult.None;
            UpdateButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            UpdateButton.Location = new System.Drawing.Point(95, 101);
            UpdateButton.Name = "UpdateButton";
            UpdateButton.Size = new System.Drawing.Size(90, 28);
            UpdateButton.TabIndex = 1;
            UpdateButton.Text = "更新";
            UpdateButton.TransparentColor = System.Drawing.Color.Transparent;
            UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // labelEx3
            // 
            labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            labelEx3.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx3.LeftColor = System.Drawing.Color.Transparent;
            labelEx3.Location = new System.Drawing.Point(12, 71);
            labelEx3.MoneyFlag = false;
            labelEx3.Name = "labelEx3";
            labelEx3.NumText = "";
            labelEx3.PasswordEnable = false;
            labelEx3.RightColor = System.Drawing.Color.Transparent;
            labelEx3.SelectFlag = false;
            labelEx3.Size = new System.Drawing.Size(82, 18);
            labelEx3.TabIndex = 3;
            labelEx3.Text = "名前：";
            // 
            // labelEx2
            // 
            labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx2.LeftColor = System.Drawing.Color.Transparent;
            labelEx2.Location = new System.Drawing.Point(12, 40);
            labelEx2.MoneyFlag = false;
            labelEx2.Name = "labelEx2";
            labelEx2.NumText = "";
            labelEx2.PasswordEnable = false;
            labelEx2.RightColor = System.Drawing.Color.Transparent;
            labelEx2.SelectFlag = false;
            labelEx2.Size = new System.Drawing.Size(82, 18);
            labelEx2.TabIndex = 2;
            labelEx2.Text = "コピペ率：";
            // 
            // labelEx1
            // 
            labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            labelEx1.LeftColor = System.Drawing.Color.Transparent;
            labelEx1.Location = new System.Drawing.Point(12, 9);
            labelEx1.MoneyFlag = false;
            labelEx1.Name = "labelEx1";
            labelEx1.NumText = "";
            labelEx1.PasswordEnable = false;
            labelEx1.RightColor = System.Drawing.Color.Transparent;
            labelEx1.SelectFlag = false;
            labelEx1.Size = new System.Drawing.Size(82, 18);
            labelEx1.TabIndex = 1;
            labelEx1.Text = "ファイル名：";
            // 
            // EditUserNameForm
            // 
            AcceptButton = UpdateButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = Cancel_Button;
            ClientSize = new System.Drawing.Size(476, 136);
            Controls.Add(UserNameTextBox);
            Controls.Add(CopypeRateTextBox);
            Controls.Add(FileNameTextBox);
            Controls.Add(Cancel_Button);
            Controls.Add(UpdateButton);
            Controls.Add(labelEx3);
            Controls.Add(labelEx2);
            Controls.Add(labelEx1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditUserNameForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ユーザー名編集";
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion
	}
}
