/*
 * Dialog that collects an ID, name and reading for one user record and accepts it only after
 * validation. Before showing it, the caller sets NewTypeMode and UserDataTable, and also UserID
 * when editing. Setting UserID records the value in oldUserID, so an unchanged ID is not reported
 * as a duplicate of itself. Clicking OK runs CheckUserData, which gathers every problem into one
 * message and sets DialogResult to OK only when none was found. The caller then reads the entered
 * values back through the properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace LorsaZo
{
    public partial class UserDataNewForm : Form
    {

        #region フィールド

        /// <summary>
        /// 新規登録者の場合は、trueに設定する
        /// </summary>
        bool m_bNewTypeMode = true;

        /// <summary>
        /// Rows already registered; CheckUserData searches their UserID column for duplicates and
        /// skips that search when this is null.
        /// </summary>
        private DataTable m_dtUserData;
        //編集同士の場合は編集前のIDを保存しておく
        string oldUserID = "";

        #endregion

        #region プロパティ

        /// <summary>
        /// 新規登録者の場合は、trueに設定する
        /// </summary>
        public bool NewTypeMode
        {
            get { return m_bNewTypeMode; }
            set { m_bNewTypeMode = value; }
        }


        public DataTable UserDataTable
        {
            get { return m_dtUserData; }
            set { m_dtUserData = value; }
        }

        /// <summary>
        /// テキストボックスのタイトルフォーム
        /// </summary>
        public string TitleText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// IDの取得・設定
        /// </summary>
        public string UserID
        {
            get { return UserIDTextBox.Text; }
            set 
            { 
                UserIDTextBox.Text = value;
                // Reading back the box's text means oldUserID holds exactly what CheckUserData
                // later compares against.
                oldUserID = UserIDTextBox.Text;
            }
        }

        /// <summary>
        /// 名前の取得・設定
        /// </summary>
        public string UserName
        {
            get { return UserNameTextBox.Text; }
            set { UserNameTextBox.Text = value; }
        }
        /// <summary>
        /// フリガナの取得・設定
        /// </summary>
        public string UserKana
        {
            get { return UserKanaTextBox.Text; }
            set { UserKanaTextBox.Text = value; }
        }
        #endregion
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // Converts the point size to pixels at 96 per 72, so a 9 pt font becomes 12 px and the
            // text boxes keep that pixel size whatever the system DPI.
            float dpi = oldFont.SizeInPoints * (((float)96) / ((float)72));
            Font newFont = new Font(oldFont.FontFamily, dpi, oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }

        public UserDataNewForm()
        {
            InitializeComponent();

            // Replaces the designer fonts of the three text boxes with this pixel-based font.
            Font textFont = GetDpiFont(this.Font);
            UserIDTextBox.Font = textFont;
            UserNameTextBox.Font = textFont;
            UserKanaTextBox.Font = textFont;

        }

        /// <summary>
        /// OKボタンが押された
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            // On failure DialogResult stays None, since the button itself sets none, so the dialog
            // remains open for correction.
            if(CheckUserData())
                this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// ユーザー情報の入力値が正当か調べる
        /// </summary>
        private bool CheckUserData()
        {
            bool ret = true;
            string strMsg="";
            string strUserID= UserIDTextBox.Text;
            string strUserName = UserNameTextBox.Text;
            string strUserKana = UserKanaTextBox.Text;

            //IDの入力確認
            if (strUserID.Length == 0)
            {
                strMsg = "・学生/社員IDを入力してください。";
                ret = false;
            }
            else
            {
                // Commas are rejected in the ID, name and reading, and each error is appended on
                // its own line after a CRLF.
                if (strUserID.IndexOf(",")>-1)
                {
                    if (strMsg.Length > 0)
                        strMsg += "\r\n";
                    strMsg += "・学生/社員IDに「,」(カンマ)を使用することは出来ません。";
                    ret = false;
                }

                // The duplicate search runs for every new entry, but for an edit only when the ID
                // differs from oldUserID: editing A01 unchanged skips it, while changing it to A02
                // searches the table.
                if (m_dtUserData != null)
                {
                    //新規登録または編集でユーザーIDが変更されていた場合
                    if (m_bNewTypeMode || (!m_bNewTypeMode && oldUserID != strUserID ))
                    {
                        //DataTableにUserIDが既に登録されているか確認する
                        DataRow[] rows = m_dtUserData.Select("UserID = '"+strUserID.Replace("'", "''")+"'");
                        // Single quotes were doubled when the Select filter was built, so an ID
                        // such as O'Neil is matched literally instead of breaking the expression.
                        if (rows.Length > 0)
                        {
                            if (strMsg.Length > 0)
                                strMsg += "\r\n";
                            strMsg += "・学生/社員ID「" + strUserID + "」は既に登録されています。";
                            ret = false;
                        }

                    }
                }

            }
            // The name is required, while the reading below may stay empty and is only checked for
            // commas.
            if (strUserName.Length == 0)
            {
                if (strMsg.Length > 0)
                    strMsg += "\r\n";
                strMsg += "・名前を入力してください。";
                ret = false;
            }
            else if (strUserName.IndexOf(",") > -1)
            {
                if (strMsg.Length > 0)
                    strMsg += "\r\n";
                strMsg += "・名前に「,」(カンマ)を使用することは出来ません。";
                ret = false;
            }


            if (strUserKana.Length > 0 && strUserKana.IndexOf(",") > -1)
            {
                if (strMsg.Length > 0)
                    strMsg += "\r\n";
                strMsg += "・フリガナに「,」(カンマ)を使用することは出来ません。";
                ret = false;
            }

            if (!ret)
            {
                MessageBox.Show(strMsg, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }
        

        /// <summary>
        /// 文字列が全角カタカナかどうか調べる
        /// </summary>
        private bool IsKatakana(string str)
        {
            // Succeeds only if every character is in the Unicode Katakana block; an empty string
            // also succeeds because of the * quantifier.
            return System.Text.RegularExpressions
                 .Regex.IsMatch(str, @"^\p{IsKatakana}*$");
            }

        }
    }
