using System;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// CSV一括登録のステップ1。取り込むCSVファイルを指定する。
    /// 内容のチェックは UserDataImportForm.CheckStep1 が行う。
    /// </summary>
    public class UserDataImportStep1Ctl : UserControl
    {
        private LabelEx labelEx16;
        private LabelEx labelEx1;
        private TextBox CSVFileTextBox;
        private ImageButton RefButton;

        public UserDataImportStep1Ctl()
        {
            this.labelEx16 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.CSVFileTextBox = new TextBox();
            this.RefButton = new ImageButton();
            this.SuspendLayout();
            // 
            // labelEx16
            // 
            this.labelEx16.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelEx16.BackColor = System.Drawing.Color.White;
            this.labelEx16.BorderStyle = BorderStyle.FixedSingle;
            this.labelEx16.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx16.ForeColor = System.Drawing.Color.Black;
            this.labelEx16.LeftColor = System.Drawing.Color.Empty;
            this.labelEx16.RightColor = System.Drawing.Color.Empty;
            // At (-1, -1) and 511 wide in a 509-wide control, the left, top and right border lines
            // fall outside the control, so only the bottom line shows.
            this.labelEx16.Location = new System.Drawing.Point(-1, -1);
            this.labelEx16.Name = "labelEx16";
            this.labelEx16.Size = new System.Drawing.Size(511, 44);
            this.labelEx16.Text = "  ステップ1：一括登録するCSVファイルの指定";
            this.labelEx16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(5, 53);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(495, 80);
            this.labelEx1.Text = "CSVファイル (Shift_JIS) を指定してください。\r\n1行目はタイトル行「学生/社員ID,名前,フリガナ」、2行目から1行に1人ずつ記述します。\r\n「CSVに出力...」で出力したファイルをそのまま取り込めます。";
            // 
            // CSVFileTextBox
            // 
            this.CSVFileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.CSVFileTextBox.Location = new System.Drawing.Point(8, 140);
            this.CSVFileTextBox.Name = "CSVFileTextBox";
            this.CSVFileTextBox.Size = new System.Drawing.Size(390, 23);
            this.CSVFileTextBox.TabIndex = 0;
            // 
            // RefButton
            // 
            this.RefButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RefButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RefButton.Location = new System.Drawing.Point(406, 139);
            this.RefButton.Name = "RefButton";
            this.RefButton.Size = new System.Drawing.Size(95, 25);
            this.RefButton.TabIndex = 1;
            this.RefButton.Text = "参照...";
            this.RefButton.Click += new EventHandler(this.RefButton_Click);
            // 
            // UserDataImportStep1Ctl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.RefButton);
            this.Controls.Add(this.CSVFileTextBox);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.labelEx16);
            this.Name = "UserDataImportStep1Ctl";
            this.Size = new System.Drawing.Size(509, 342);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// CSVファイルパス（未指定なら空文字）
        /// </summary>
        public string CSVFilePath
        {
            // Trimmed, so a box holding only spaces yields an empty string and surrounding spaces
            // never reach the file check.
            get { return this.CSVFileTextBox.Text.Trim(); }
        }

        /// <summary>
        /// 「参照...」ボタンのクリックイベント
        /// </summary>
        private void RefButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
                    // The dialog opens on the current text; the box changes only when the user
                    // confirms with OK.
                    dlg.FileName = this.CSVFileTextBox.Text;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.CSVFileTextBox.Text = dlg.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is only logged, and the text box keeps its
                // previous value.
                OutputLog.WriteLogData(ex);
            }
        }
    }
}
