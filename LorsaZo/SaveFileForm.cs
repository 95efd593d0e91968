using System;
using System.IO;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 名前を付けて保存ウィンドウフォーム (判定済みレポート集または文献集のフォルダーに .sdf を保存)
    /// DialogResult: OK 保存, Cancel 戻る, No 保存しない
    /// </summary>
    public class SaveFileForm : Form
    {
        /// <summary>
        /// フォルダー種別
        /// </summary>
        public enum FolderType { Subject, Library }

        private ExplorerControl explorerControl1 = new ExplorerControl();
        private TextBox FileNameTextBox = new TextBox();
        private Button Save_Button = new Button();
        private Button NoSave_Button = new Button();
        private Button Cancel_Button = new Button();
        private string m_strFolderPath = "";
        private string m_strRootName = "";
        private string m_strSaveFilePath = "";

        /// <summary>
        /// フォルダー種別 (表示前に設定する)
        /// </summary>
        public FolderType FolderMode
        {
            set
            {
                CPSetting cpSetting = new CPSetting();
                m_strFolderPath = value == FolderType.Subject ? cpSetting.SubjectsPath : cpSetting.LibrarysPath;
                m_strRootName = value == FolderType.Subject ? "判定済みレポート集" : "文献集";
                // 保存しないで閉じるのはコピペ判定のみ
                NoSave_Button.Visible = value == FolderType.Subject;
            }
        }

        /// <summary>
        /// 初期ファイル名
        /// </summary>
        public string FileNameText
        {
            set { FileNameTextBox.Text = value; }
        }

        /// <summary>
        /// 保存するファイルのフルパス
        /// </summary>
        public string SaveFilePath
        {
            get { return m_strSaveFilePath; }
        }

        public SaveFileForm()
        {
            Text = "名前を付けて保存";
            ClientSize = new System.Drawing.Size(556, 330);
            StartPosition = FormStartPosition.CenterScreen;
            explorerControl1.SetBounds(0, 0, 556, 250);
            explorerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Label label = new Label();
            label.Text = "ファイル名:";
            label.SetBounds(8, 262, 80, 24);
            label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            FileNameTextBox.SetBounds(90, 258, 458, 24);
            FileNameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Save_Button.Text = "保存";
            Save_Button.SetBounds(262, 294, 90, 28);
            Save_Button.Click += new EventHandler(Save_Button_Click);
            NoSave_Button.Text = "保存しない";
            NoSave_Button.SetBounds(358, 294, 90, 28);
            NoSave_Button.DialogResult = DialogResult.No;
            Cancel_Button.Text = "キャンセル";
            Cancel_Button.SetBounds(454, 294, 90, 28);
            Cancel_Button.DialogResult = DialogResult.Cancel;
            foreach (Button b in new Button[] { Save_Button, NoSave_Button, Cancel_Button })
            {
                b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            }
            Controls.AddRange(new Control[] { explorerControl1, label, FileNameTextBox, Save_Button, NoSave_Button, Cancel_Button });
            AcceptButton = Save_Button;
            CancelButton = Cancel_Button;
            Load += new EventHandler(SaveFileForm_Load);
        }

        private void SaveFileForm_Load(object sender, EventArgs e)
        {
            explorerControl1.RootPaths = new string[] { m_strFolderPath };
            explorerControl1.RootNames = new string[] { m_strRootName };
            explorerControl1.ShowExtension = false;
            explorerControl1.ShowFolder = true;
            explorerControl1.ListExtensions = ".sdf";
            explorerControl1.Refresh();
            explorerControl1.ExpandTree(m_strFolderPath);
        }

        /// <summary>
        /// 選択中のフォルダーに "名前.sdf" を決める。名前が空・不正、または既にあるときは閉じない
        /// </summary>
        private void Save_Button_Click(object sender, EventArgs e)
        {
            string strName = FileNameTextBox.Text.Trim();
            string strMessage = "";
            if (strName.Length == 0 || strName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || strName.IndexOf('\\') >= 0)
            {
                strMessage = "ファイル名が正しくありません。";
            }
            else
            {
                string strFolder = string.IsNullOrEmpty(explorerControl1.CurrentPath) ? m_strFolderPath : explorerControl1.CurrentPath;
                if (!strName.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase))
                {
                    strName += ".sdf";
                }
                string strPath = Path.Combine(strFolder.TrimEnd('\\', '/'), strName);
                if (File.Exists(strPath))
                {
                    strMessage = "同じ名前のファイルが既にあります。別の名前を入力して下さい。";
                }
                else
                {
                    m_strSaveFilePath = strPath;
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MessageBox.Show(strMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
