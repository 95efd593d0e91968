/*
 * A two-step wizard dialog that copies user rows from a CSV file into a user table and saves them
 * to the settings database. On the first screen, Next checks the path's extension, the file's
 * existence, the exact title row and at least one following line. It then hands the path and the
 * caller's table to the second screen and relabels the button. On the second screen, Next adds the
 * rows that screen supplies to the caller's table, writes them and closes with OK. Back returns to
 * the first screen, or cancels from it. Which child control is visible decides every button's
 * behavior.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace LorsaZo
{
    /// <summary>
    /// CSVによるユーザデータの一括登録画面。
    /// </summary>
    public class UserDataImportForm : Form
    {
        /// <summary>
        /// ユーザデータ
        /// </summary>
        private DataTable m_dtUserData = null;
        public DataTable UserDataTable
        {
            set { m_dtUserData = value; }
            get { return m_dtUserData; }
        }

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        private string m_strCopypelnaSettingFileName = "CopypelnaSetting.cyls.sdf"; // 設定ファイル名
        /// <summary>
        /// 設定絶対ファイル名
        /// </summary>
        private string m_strCopypelnaSettingPath = "";

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="dtUserData">ユーザデータ</param>
        public UserDataImportForm(DataTable dtUserData)
        {
            // The table passed in is edited in place, so the caller sees the imported rows after
            // OK.
            this.m_strCopypelnaSettingPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();
            this.m_dtUserData = dtUserData;
            InitializeComponent();
        }
        public UserDataImportForm()
        {
            // This constructor builds the path from the startup folder and leaves the user table
            // null. Unless UserDataTable is set first, registering fails and the error message is
            // shown.
            this.m_strCopypelnaSettingPath = Application.StartupPath + @"\" + m_strCopypelnaSettingFileName;
            InitializeComponent();
        }

        /// <summary>
        /// 「戻る」ボタンのクリックイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Back_Button_Click(object sender, EventArgs e)
        {
            // The visibility of the two step controls serves as the wizard's current step. The
            // first control is visible at start.
            if (userDataImportStep1Ctl1.Visible)
            {
                // CSVファイル指定画面なら直前のウィンドウに戻る。
                this.DialogResult = DialogResult.Cancel;
            }
            else if (userDataImportStep2Ctl1.Visible)
            {
                // インポート情報確認画面なら、CSVファイル指定画面に戻る
                // ボタンの表示を切替
                this.Next_Button.Text = "次へ";
                // 表示の切替
                userDataImportStep1Ctl1.Visible = true;
                userDataImportStep2Ctl1.Visible = false;
            }
        }
        /// <summary>
        /// 「次へ」ボタンのクリックイベントハンドラ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Next_Button_Click(object sender, EventArgs e)
        {
            if (userDataImportStep1Ctl1.Visible)
            {
                // CSVファイル指定画面を入力チェック後インポート情報確認画面に切替
                if (CheckStep1(userDataImportStep1Ctl1.CSVFilePath))
                {
                    // ボタンの表示を切替
                    this.Next_Button.Text = "登録";
                    // 次画面に情報を受け渡し
                    userDataImportStep2Ctl1.CSVFilePath = userDataImportStep1Ctl1.CSVFilePath;
                    // The same table reference is passed on, so the second screen sees exactly the
                    // rows the caller supplied.
                    this.userDataImportStep2Ctl1.NowUserDataTable = this.m_dtUserData;
                    // 表示の切替
                    userDataImportStep2Ctl1.Visible = true;
                    userDataImportStep1Ctl1.Visible = false;
                }
            }
            else if (userDataImportStep2Ctl1.Visible)
            {
                // インポート情報確認画面を登録
                if (this.ImportUserData())
                {
                    // Setting DialogResult on a modal form closes it and returns OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // 結果メッセージ
                    MessageBox.Show("データベースへの書き込みに失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// ユーザデータをインポートする。
        /// </summary>
        /// <returns>成否</returns>
        private bool ImportUserData()
        {
            bool blRes = true;

            // 入力チェック
            if (this.m_dtUserData == null)
            {
                return false;
            }

            DataTable dtUserData = userDataImportStep2Ctl1.ImportUserDataTable;
            if (dtUserData == null)
            {
                // No supplied rows counts as success, so the dialog closes with OK without
                // writing.
                return blRes;
            }
            if (dtUserData.Rows.Count == 0)
            {
                return blRes;
            }

            // ユーザデータへ登録
            System.Collections.Generic.List<DataRow> lstAdded = new System.Collections.Generic.List<DataRow>();
            foreach (DataRow dr in dtUserData.Rows)
            {
                // Only UserID, UserName and UserKana are copied. The new row's other columns keep
                // their defaults.
                DataRow drNew = m_dtUserData.NewRow();
                drNew.BeginEdit();
                drNew["UserID"] = dr["UserID"];
                drNew["UserName"] = dr["UserName"];
                drNew["UserKana"] = dr["UserKana"];
                drNew.EndEdit();
                // Rows are added before the save; if the write fails they are removed from the
                // caller's table again below.
                m_dtUserData.Rows.Add(drNew);
                lstAdded.Add(drNew);
            }

            // ユーザデータ書き込み
            blRes = this.UpdateUserData(m_dtUserData);
            // Rows.Remove on a row added in this call takes it out of the table entirely, so after
            // a failed write the caller's table holds its earlier rows again.
            if (!blRes)
            {
                foreach (DataRow drAdded in lstAdded)
                {
                    m_dtUserData.Rows.Remove(drAdded);
                }
            }
            return blRes;
        }
        /// <summary>
        /// ユーザデータを保存する。
        /// </summary>
        /// <param name="dtUserData">ユーザデータ</param>
        private bool UpdateUserData(DataTable dtUserData)
        {
            bool blRes = false;

            // 入力チェック
            if (dtUserData == null)
            {
                return blRes;
            }

            // ユーザデータ書き込み
            SDFAccess clsSDFAccs = null;
            try
            {
                clsSDFAccs = new SDFAccess(this.m_strCopypelnaSettingPath);
                // The rows of the whole table are handed over, including any changes the caller
                // had pending before this import.
                blRes = clsSDFAccs.InsertUpdateTable(dtUserData, "select * from UserData Where UserData_ID = -1");
                // AcceptChanges runs only when InsertUpdateTable succeeds, so unwritten rows keep
                // their pending state.
                if (blRes)
                {
                    dtUserData.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRes = false;
            }
            finally
            {
                if (clsSDFAccs != null)
                {
                    clsSDFAccs.Close();
                }
            }
            return blRes;
        }
        /// <summary>
        /// 画面チェック処理。
        /// </summary>
        /// <param name="strCSVPath">CSVファイルパス</param>
        private bool CheckStep1(string strCSVPath)
        {
            bool blRes = false;

            // CSVファイルパスチェック
            if (strCSVPath.Length == 0)
            {
                MessageBox.Show("CSVファイルが指定されていません。",
                 "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return blRes;
            }
            // The extension is lowercased before the comparison, so .CSV and .Csv also pass.
            string strExt = System.IO.Path.GetExtension(strCSVPath).ToLower();
            if (strExt != ".csv")
            {
                MessageBox.Show("指定されたファイルはCSVファイルではありません。",
                 "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return blRes;
            }
            if (!System.IO.File.Exists(strCSVPath))
            {
                MessageBox.Show("指定されたCSVファイルが存在しません。",
                 "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return blRes;
            }

            // CSVファイルオープン
            System.IO.StreamReader sr = null;
            try
            {
                // The file is decoded as Shift_JIS, so the title row compares correctly against
                // the expected Japanese text.
                sr = new System.IO.StreamReader(strCSVPath, System.Text.Encoding.GetEncoding("Shift_JIS"));
                // タイトル行チェック
                int intLineCount = 0;
                while (sr.Peek() > -1)
                {
                    if (intLineCount >= 2)
                    {
                        break;
                    }
                    string strRead = sr.ReadLine(); // 1行読み込み
                    if (intLineCount == 0)
                    {
                        if (strRead != "学生/社員ID,名前,フリガナ")
                        {
                            MessageBox.Show("指定されたCSVファイルが正しいフォーマットではありません。\r\nタイトル行が不正です。",
                             "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // An early return inside the try still closes the reader in the
                            // finally block.
                            return blRes;
                        }
                    }
                    intLineCount++;
                }
                // 明細行チェック
                if (intLineCount >= 2)
                {
                    blRes = true;
                }
                else
                {
                    MessageBox.Show("指定されたCSVにデータが1件も登録されていません。",
                     "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return blRes;
                }
                
                sr.Close();
                // Nulling the reader after closing it keeps the finally block from closing it a
                // second time.
                sr = null;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
                blRes = false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return blRes;
        }
        /// <summary>
        /// CSVを取込む（タイトル行は無し）。
        /// </summary>
        private bool CSVImport()
        {
            bool blRes = false;

            return blRes;
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private UserDataImportStep1Ctl userDataImportStep1Ctl1;
        private System.Windows.Forms.Panel panel1;
        private ImageButton Next_Button;
        private ImageButton Back_Button;
        private UserDataImportStep2Ctl userDataImportStep2Ctl1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container and then lets the base Form dispose its child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDataImportForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Next_Button = new ImageButton();
            this.Back_Button = new ImageButton();
            this.userDataImportStep2Ctl1 = new UserDataImportStep2Ctl();
            this.userDataImportStep1Ctl1 = new UserDataImportStep1Ctl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Next_Button);
            this.panel1.Controls.Add(this.Back_Button);
            this.panel1.Location = new System.Drawing.Point(-1, 339);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(511, 40);
            this.panel1.TabIndex = 1;
            // 
            // Next_Button
            // 
            this.Next_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Next_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Next_Button.Curvature = 2;
            this.Next_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Next_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Next_Button.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Next_Button.Location = new System.Drawing.Point(416, 5);
            this.Next_Button.Name = "Next_Button";
            this.Next_Button.Size = new System.Drawing.Size(90, 30);
            this.Next_Button.TabIndex = 13;
            this.Next_Button.Text = "次へ";
            this.Next_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Next_Button.Click += new System.EventHandler(this.Next_Button_Click);
            // 
            // Back_Button
            // 
            this.Back_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Back_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Back_Button.Curvature = 2;
            this.Back_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Back_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Back_Button.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Back_Button.Location = new System.Drawing.Point(320, 5);
            this.Back_Button.Name = "Back_Button";
            this.Back_Button.Size = new System.Drawing.Size(90, 30);
            this.Back_Button.TabIndex = 12;
            this.Back_Button.Text = "戻る";
            this.Back_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Back_Button.Click += new System.EventHandler(this.Back_Button_Click);
            // 
            // userDataImportStep2Ctl1
            // 
            this.userDataImportStep2Ctl1.CSVFilePath = "";
            this.userDataImportStep2Ctl1.Location = new System.Drawing.Point(0, 0);
            this.userDataImportStep2Ctl1.Name = "userDataImportStep2Ctl1";
            this.userDataImportStep2Ctl1.NowUserDataTable = null;
            this.userDataImportStep2Ctl1.Size = new System.Drawing.Size(510, 338);
            this.userDataImportStep2Ctl1.TabIndex = 2;
            this.userDataImportStep2Ctl1.Visible = false;
            // 
            // userDataImportStep1Ctl1
            // 
            this.userDataImportStep1Ctl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userDataImportStep1Ctl1.Location = new System.Drawing.Point(0, 0);
            this.userDataImportStep1Ctl1.Name = "userDataImportStep1Ctl1";
            this.userDataImportStep1Ctl1.Size = new System.Drawing.Size(509, 342);
            this.userDataImportStep1Ctl1.TabIndex = 0;
            // 
            // UserDataImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(509, 378);
            this.Controls.Add(this.userDataImportStep2Ctl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.userDataImportStep1Ctl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDataImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CSVによる一括登録";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
