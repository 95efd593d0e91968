/*
 * Edits the user name stored in one report row. Assigning ReportDataRow copies its FileName,
 * CopypeRate and UserName cells into the three text boxes. Clicking Update checks the typed name,
 * writes it back into that same row and closes the dialog with OK, so the caller sees the change
 * through its own reference to the row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class EditUserNameForm : Form
    {
        private DataRow m_ReportDataRow;
        public DataRow ReportDataRow
        {
            get { return m_ReportDataRow; }
            set
            {
                m_ReportDataRow = value;
                if (m_ReportDataRow != null)
                {
                    FileNameTextBox.Text = m_ReportDataRow["FileName"].ToString();
                    string copypeRate = m_ReportDataRow["CopypeRate"].ToString();
                    // An empty cell, such as DBNull whose ToString gives an empty string, stays
                    // blank rather than showing a lone "%"; a value of 45 becomes "45%".
                    if (copypeRate.Length > 0)
                    {
                        copypeRate += "%";
                    }
                    CopypeRateTextBox.Text = copypeRate;
                    UserNameTextBox.Text = m_ReportDataRow["UserName"].ToString();
                }
            }
        }


        /// <summary>
        /// Turns a point size into a pixel-unit font at 96 per 72, so 9 pt gives 12 px whatever the
        /// screen scaling. A null argument falls back to the form font.
        /// </summary>
        private System.Drawing.Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null) oldFont = this.Font;
            //拡大率を考慮したフォントを返す
            float dpiFontSize = oldFont.SizeInPoints * 96f / 72f;
            Font newFont = new Font(oldFont.FontFamily,
                    dpiFontSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);
            return newFont;
        }
        public EditUserNameForm()
        {
            InitializeComponent();
            Font dpifont = GetDpiFont(UserNameTextBox.Font);
            UserNameTextBox.Font = dpifont;
            // The file name and copy rate boxes share one font instance because both start from
            // the same designer font.
            Font dpifontSet = GetDpiFont(FileNameTextBox.Font);
            FileNameTextBox.Font = dpifontSet;
            CopypeRateTextBox.Font = dpifontSet;
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            if (CheckUserName())
            {
                // Reached only when CheckUserName passes; setting DialogResult to OK closes the
                // modal dialog, while a failed check leaves it open. The row set through
                // ReportDataRow is written here, so it has to be assigned before Update is
                // clicked.
                m_ReportDataRow["UserName"] = UserNameTextBox.Text;
                this.DialogResult = DialogResult.OK;
            }
        }
        private bool CheckUserName()
        {
            bool checkOk = true;
            string sMessage = "";
            string sUserName = UserNameTextBox.Text;
            if(sUserName.IndexOf(",") > -1)
            {
                // Each failed rule adds its own line, so one message box can list every problem;
                // the comma rule is the only one.
                if(sMessage.Length > 0){sMessage += "\r\n";}
                sMessage += "・名前に「,」(カンマ)を使用することは出来ません。";
                checkOk = false;
            }
            if (!checkOk)
            {
                MessageBox.Show(
                    sMessage,
                     "コピペルナーV4",
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
            }
            return checkOk;
        }

    }
}
