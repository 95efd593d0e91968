/*
 * Shows a file picker dialog built on ExplorerControl, rooted at one folder taken from CPSetting,
 * and returns the files picked. A caller sets FolderMode, and optionally Title, Comment and
 * ButtonText, before showing the form. The Load handler then copies the stored folder path, root
 * name and extension filter into the explorer control and expands the root. Clicking the open
 * button stores the control's selection in SelectedFiles and closes the dialog with OK, while
 * Cancel closes it through its designer-set Cancel result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 開くウィンドウフォーム
    /// </summary>
    public partial class OpenFileForm : Form
    {
        /// <summary>
        /// フォルダー種別
        /// </summary>
        public enum FolderType { 
            /// <summary>判定済みレポート集</summary>
            Subject, 
            /// <summary>文献集</summary>
            Library }

        /// <summary>選択したファイル</summary>
        string[] m_strFiles;
        /// <summary>フォルダー種別</summary>
        FolderType ftMode;

        /// <summary>
        /// フォルダー種別
        /// </summary>
        public FolderType FolderMode
        {
            // Write-only; it must be set before the form loads, because OpenFileForm_Load reads
            // the three fields filled here and no other shown code fills them. A new CPSetting is
            // created on each set.
            set
            {
                ftMode = value;

                CPSetting cpSetting = new CPSetting();

                if (ftMode == FolderType.Subject)
                {
                    m_strFolderPath = cpSetting.SubjectsPath;
                    m_strRootName = "判定済みレポート集";
                    // Both folder types list only files with the .sdf extension; they differ only
                    // in the source path and the root display name.
                    m_strListExtensions = ".sdf";
                    return;
                }

                if (ftMode == FolderType.Library)
                {
                    m_strFolderPath = cpSetting.LibrarysPath;
                    m_strRootName = "文献集";
                    m_strListExtensions = ".sdf";
                    return;
                }

            }
        }
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            set {
                CommentLabelEx.Text = value;
            }
        }
        /// <summary>
        /// 選択したファイル名リスト配列取得
        /// </summary>
        public string[] SelectedFiles
        {
            // Null until the open button is clicked, unless a caller assigned a value first.
            get
            {
                return m_strFiles;
            }
            set
            {
                m_strFiles = value;
            }
        }
        /// <summary>
        /// 開くボタンのテキスト
        /// </summary>
        public string ButtonText
        {
            set
            {
                Opne_Button.Text = value;
            }
        }
        /// <summary>
        /// DPI指定のフォント取得
        /// </summary>
        /// <param name="oldFont">旧フォント</param>
        /// <returns>新フォント</returns>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            float emsize = oldFont.SizeInPoints * 96 / 72;

            Font newFont = new Font(oldFont.FontFamily, emsize, oldFont.Style, GraphicsUnit.Pixel);

            return newFont;
        }

        /// <summary>
        /// Filled by the FolderMode setter and read once in OpenFileForm_Load; they stay empty
        /// strings if FolderMode is never set.
        /// </summary>
        string m_strFolderPath = "";
        string m_strRootName = "";
        string m_strListExtensions = "";

        /// <summary>
        /// フォームコンストラクタ
        /// </summary>
        public OpenFileForm()
        {
            InitializeComponent();
            // Converts the explorer's designer font to a pixel-unit font at 96 DPI, so the 9 pt
            // designer font becomes 12 px.
            Font dpiFont = GetDpiFont(explorerControl1.Font);
            explorerControl1.Font = dpiFont;
        }
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void OpenFileForm_Load(object sender, EventArgs e)
        {
            // The control takes arrays of roots and names; one-element arrays give a single root
            // whose index matches its name.
            string[] row =
            {
                m_strFolderPath
            };
            explorerControl1.RootPaths = row;

            string[] name =
            {
                m_strRootName
            };
            explorerControl1.RootNames = name;

            //拡張子表示
            explorerControl1.ShowExtension = false;
            //ファイルアイコン表示
            explorerControl1.ShowFileIcon = true;
            //フォルダー表示
            explorerControl1.ShowFolder = false;
            //表示拡張子
            explorerControl1.ListExtensions = m_strListExtensions;
            //複数ファイル選択
            explorerControl1.EnableMultiSelect = true;
            //ツリー再描画
            explorerControl1.Refresh();
            //フォルダー展開
            explorerControl1.ExpandTree(m_strFolderPath);
        }
        /// <summary>
        /// 開くボタンのクリックイベント
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void Opne_Button_Click(object sender, EventArgs e)
        {
            // Stores whatever the control returns as-is; the button's own DialogResult is None, so
            // setting DialogResult here is what ends the modal dialog with OK.
            m_strFiles = explorerControl1.GetSelectedFiles();
            this.DialogResult = DialogResult.OK;
        }
    }
}
