/*
 * The main window lists saved result files and opens the other windows. On load it copies the
 * MeCab dictionary if the data folder is missing, may prompt about the PDF filter, reads the save
 * and library folders from CPSetting, warns on low disk space and points the explorer control at
 * the save folder. If the program was started with arguments, it parses the switches into the
 * public command-line fields and then runs the new-check button handler at once. Buttons and list
 * double-clicks open modal dialogs or the separate viewer process. NewCopypeButton_Click reads
 * m_strCmdLineParams, so it relies on MainForm_Load having set that array first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using Ionic.Zip;
using Microsoft.Win32;
using LorsaZo.CPMainExplorer;

namespace LorsaZo
{
	/**
	 * <summary>コピペルナー全体のメインフォーム。</summary>
	 */
	public class MainForm : BaseMainForm
	{
		public MainForm()
		{
			// Set before InitializeComponent, so the controls it creates already draw with visual
			// styles in both client and non-client areas.
			Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;

			InitializeComponent();

			//DPI対応
			Font newFont = GetDpiFont(mainExplorerControl1.Font);
			// Fonts are swapped after InitializeComponent, because the designer code assigns the
			// point-size fonts that GetDpiFont converts. Only these two controls get pixel fonts;
			// every other control keeps its designer font.
			mainExplorerControl1.Font = newFont;
			labelEx1.Font = GetDpiFont(labelEx1.Font);
		}

		/**
		 * <summary>フォントサイズ対応。</summary>
		 */
		private Font GetDpiFont(Font oldFont)
		{
			// A control with no font of its own falls back to the form font.
			if (oldFont == null)
			{
				oldFont = this.Font;
			}
			float fSize = (float)oldFont.SizeInPoints;
			// Points to pixels at 96 DPI: a 9 pt font becomes 12 px. A pixel-unit font is not
			// rescaled by the system DPI, so the layout keeps its 96 DPI size.
			fSize = fSize * 96f / 72f;
			Font newFont = new Font(oldFont.FontFamily, fSize,
								  oldFont.Style, GraphicsUnit.Pixel);
			return newFont;
		}

		/// <summary>
		/// Copies the files of one folder first and then recurses into each subfolder. There is no
		/// catch, so an IO error goes to the caller and leaves any copies already made in place.
		/// </summary>
		public void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite)
		{
			//コピー先のディレクトリがなければ作成する
			if (Directory.Exists(stDestPath) == false)
			{
				Directory.CreateDirectory(stDestPath);
				// The new folder copies the source folder's attributes; this runs only when the
				// folder is created, never on an existing one.
				File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
				// A freshly created folder holds nothing to keep, so the copy switches to
				// overwrite mode and that mode is passed down to every subfolder.
				bOverwrite = true;
			}

			if (bOverwrite)
			{
				//コピー先のディレクトリにあるファイルを上書きする
				foreach (string stFile in Directory.GetFiles(stSourcePath))
				{
					// GetFileName keeps only the name, so the file is written directly under the
					// destination folder whatever the source depth.
					string stSaveFilePath = System.IO.Path.Combine(stDestPath, Path.GetFileName(stFile));
					File.Copy(stFile, stSaveFilePath, true);
				}
			}
			else
			{
				//コピー先のディレクトリのファイルは残す
				foreach (string stFile in Directory.GetFiles(stSourcePath))
				{
					string stSaveFilePath = System.IO.Path.Combine(stDestPath, Path.GetFileName(stFile));
					if (File.Exists(stSaveFilePath) == false)
					{
						// Reached only after File.Exists returned false, so an existing file is
						// never replaced in this mode.
						File.Copy(stFile, stSaveFilePath, false);
					}
				}
			}

			//コピー先のディレクトリにあるディレクトリをコピーする (再帰を使用)
			foreach (string stSubDir in Directory.GetDirectories(stSourcePath))
			{
				// For a folder path such as "C:\src\dic", GetFileName returns "dic", so the
				// subfolder keeps its name under the destination.
				string stSaveDirPath = System.IO.Path.Combine(stDestPath, Path.GetFileName(stSubDir));
				// Recursion depth equals the folder depth of the source tree.
				CopyDirectory(stSubDir, stSaveDirPath, bOverwrite);
			}
		}

		/// <summary>
		/// If neither the data folder nor the install folder exists, nothing is copied and no
		/// message is shown.
		/// </summary>
		private void MecabDataCheck()
		{
			//MeCabの辞書データ
			string strMecabPath = AppEnvironment.GetMecabDataPath();
			// The dictionary is copied from the install location only when the data folder is
			// absent; an existing but incomplete folder is left as it is.
			if (Directory.Exists(strMecabPath) == false)
			{
				string strMecabInstallPath = AppEnvironment.GetMecabInstallDataPath();
				if (Directory.Exists(strMecabInstallPath) == true)
				{
					// The destination is known to be missing here, so CopyDirectory would switch
					// to overwrite mode even if false were passed.
					CopyDirectory(strMecabInstallPath, strMecabPath, true);
				}
			}
		}

		/**
		 * <summary>フォームロード処理。再分析などコマンドラインで起動されたときは自動的に処理を行う。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void MainForm_Load(object sender, EventArgs e)
		{
			//MeCabデータの存在チェック
			this.MecabDataCheck();

			//Pdf IFilterのチェック
			CheckIFilter ifilter = new CheckIFilter();
			// The settings check and the dialog are reached only when this reports no filter for
			// ".pdf".
			if (ifilter.IsIFilterExtension(".pdf") == false)
			{
				//チェックするかを確認
				string settingPath = AppEnvironment.GetCopypelnaSettingPath() + "\\" + "LorsaZo.Setting";
				string strChecked = AppSetting.GetSetting(settingPath, "CheckPDFIFilter");
				// Any stored value other than exactly "true", including an unset one, shows the
				// PDF filter dialog on every start.
				if (strChecked != "true")
				{
					PDFIFilterErrorForm errForm = new PDFIFilterErrorForm();
					errForm.ShowDialog();
				}
			}

			//設定情報の取得
			CPSetting cpsetting = new CPSetting();
			// The folders are read once here and are re-read only in OptionButton_Click.
			m_strSubjectsFolder = cpsetting.SubjectsPath;
			m_strLibrarysFolder = cpsetting.LibrarysPath;

			//HDDの空き容量のチェック
			this.CheckDrvieFreeSpace(this.m_strSubjectsFolder);

			//コピペ一覧の初期化
			string[] rootPaths = new string[] { m_strSubjectsFolder };
			// RootNames pairs with RootPaths by index, so the one path is shown under the one
			// label.
			mainExplorerControl1.RootPaths = rootPaths;
			string[] rootNames = new string[]{"判定済みレポート集"};
			mainExplorerControl1.RootNames = rootNames;
			mainExplorerControl1.ShowExtension = false;
			mainExplorerControl1.ShowFileIcon = true;
			mainExplorerControl1.ShowFolder = false;
			// Only result files with this extension are listed; the tree starts expanded at the
			// save folder.
			mainExplorerControl1.ListExtensions = ".sdf";
			mainExplorerControl1.Refresh();
			mainExplorerControl1.ExpandTree(m_strSubjectsFolder);

			m_strCmdLineParams = System.Environment.GetCommandLineArgs();
			// Index 0 is the program path, so any real argument starts a check immediately after
			// loading.
			if (m_strCmdLineParams.Length > 1)
			{
				// The loop starts at index 0, so the program path is tested too. Only the exact
				// spellings below match. For example, "app.exe /K a<br>b /p" sets the keywords to
				// "a", newline, "b", sets the important-phrase flag and leaves the auto flag
				// false.
				for (int i = 0; i < m_strCmdLineParams.Length; i++)
				{
					if (m_strCmdLineParams[i] == "/K" || m_strCmdLineParams[i] == "-K" ||
						m_strCmdLineParams[i] == "/k" || m_strCmdLineParams[i] == "-k")
					{
						// The keyword switch is honoured only when a value follows it; a trailing
						// /K is ignored. The loop also tests the value itself as a switch, so a
						// keyword of "/a" also sets auto keywords.
						if ((i + 1) <= (m_strCmdLineParams.Length - 1))
						{
							m_strCmdLineKeywords = m_strCmdLineParams[i + 1];
							// The literal "<br>" lets several keyword lines pass as one argument.
							m_strCmdLineKeywords = m_strCmdLineKeywords.Replace("<br>", "\n");
						}
					}
					if (m_strCmdLineParams[i] == "/A" || m_strCmdLineParams[i] == "-A" ||
						m_strCmdLineParams[i] == "/a" || m_strCmdLineParams[i] == "-a")
					{
						this.m_bCmdLineAutoKeywords = true;
					}
					if (m_strCmdLineParams[i] == "/P" || m_strCmdLineParams[i] == "-P" ||
						m_strCmdLineParams[i] == "/p" || m_strCmdLineParams[i] == "-p")
					{
						this.m_bCmdLineImportantPhrase = true;
					}
				}
				//起動してボタンイベントを実行
				this.NewCopypeButton_Click(null, EventArgs.Empty);
				// 判定が終わるとこの画面は読み込み中に破棄される。Mono ではハンドルの無いメイン画面で Application.Run が終わらないため、ここで終了する
				if (this.IsDisposed) Environment.Exit(0);
			}
		}

		/**
		 * <summary>利用ドライブのフリースペースをチェックする。</summary>
		 * <params name="strDataPath">データパス。</params>
		 */
		private void CheckDrvieFreeSpace(string strDataPath)
		{
			// Both warnings are collected into one string, so one message box can show both,
			// separated by a blank line.
			string strMessages = "";

			// This is the folder of the running program, so its drive is the install drive.
			string strStartUpPath = Application.StartupPath;
			if (this.IsAvailableFreeSpace(strStartUpPath) == false)
			{
				strMessages = "コピペルナーV4がインストールされているドライブの" +
							"空き容量が100MB以下です。\r\n" +
							"コピペ判定処理が行えない可能性が出てきます。\r\n" +
							"空き容量を増やしてください。\r\n";
			}

			if (this.IsAvailableFreeSpace(strDataPath) == false)
			{
				if (strMessages.Length > 0)
				{
					strMessages += "\r\n";
				}
				strMessages += "コピペルナーV4の保存フォルダのドライブの" +
							"空き容量が100MB以下です。\r\n" +
							"コピペ判定処理が行えない可能性が出てきます。\r\n" +
							"空き容量を増やすか保存フォルダを変更してください。";
			}

			if (strMessages.Length > 0)
			{
				MessageBox.Show(strMessages, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/**
		 * <summary>利用ドライブのフリースペースをチェックする。</summary>
		 * <params name="strPath">パス。</params>
		 */
		private bool IsAvailableFreeSpace(string strPath)
		{
			// The result is true only when the drive of the path has at least 100 MB free. A
			// relative path such as "data\x" is neither drive-lettered nor rooted, so it returns
			// false without DriveInfo being used.
			bool bRetValue = false;
			// An empty path counts as not available, so a blank save folder setting shows the
			// low-space warning.
			if (strPath.Length < 1)
			{
				return bRetValue;
			}

			try
			{
				// A path of length 1 makes strPath[1] throw; the empty catch turns that, and any
				// DriveInfo failure, into "not enough space". A drive-letter path is measured by its
				// letter, a rooted path (such as "/home/...") by the drive that holds it.
				if (strPath[1] == ':' || Path.IsPathRooted(strPath))
				{
					// For "D:\data" only "D" is passed to DriveInfo; a rooted path without a drive
					// letter is passed whole.
					string strDriveName2 = strPath[1] == ':' ? strPath[0].ToString() : strPath;
					DriveInfo drive = new DriveInfo(strDriveName2);
					// Bytes to whole megabytes by two integer divisions; 104,857,599 bytes gives
					// 99 and fails the 100 MB threshold below.
					long lfrees = drive.AvailableFreeSpace / 1024 / 1024;
					if (100 <= lfrees)
					{
						bRetValue = true;
					}
				}
			}
			catch
			{
			}
			return bRetValue;
		}

		/**
		 * <summary>閉じるボタンのクリック処理。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void Close_Button_Click(object sender, EventArgs e)
		{
			// Viewer windows are asked to close before the main form closes.
			this.CloseAllCopypelnaViewer();
			this.Close();
		}

		/**
		 * <summary>ビューアを開いている場合に閉じる</summary>
		 */
		public void CloseAllCopypelnaViewer()
		{
			const string CopypelnaViewerEngine = "CopypelnaViewer";
			// The check walks every process on the machine; ProcessName has no ".exe", and the
			// name compare ignores case.
			Process[] processes = Process.GetProcesses();
			foreach (Process proce in processes)
			{
				// Only viewer processes with a main window are asked to close; CloseMainWindow
				// requests a close and does not wait or force it.
				if (proce.MainWindowHandle != System.IntPtr.Zero &&
					string.Compare(CopypelnaViewerEngine, proce.ProcessName, true) == 0)
				{
					proce.CloseMainWindow();
				}
			}
		}

		/**
		 * <summary>新しいコピペルナーで開くボタンのクリック処理。
		 * コピペルナーのフォームを開く。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void NewCopypeButton_Click(object sender, EventArgs e)
		{
			//コピペルナーのフォームを開く
			NewCopypeForm copyForm = new NewCopypeForm(this, "", false);
			// ShowDialog blocks until the form closes and does not dispose it, so Dispose is
			// called here.
			copyForm.ShowDialog();
			copyForm.Dispose();

			//起動直後であれば、Refreshは行わない
			if (m_strCmdLineParams.Length == 1)
			{
				// The test uses the arguments stored at load, so after a start with arguments no
				// later click refreshes the list here.
				mainExplorerControl1.Refresh();
			}
		}

		/**
		 * <summary>コピペ判定を開くボタンのクリック処理。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void OpenCopypeButton_Click(object sender, EventArgs e)
		{
		}

		/**
		 * <summary>設定ボタンのクリック処理。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void OptionButton_Click(object sender, EventArgs e)
		{
			CPSettingForm cpsetForm = new CPSettingForm();
			// Settings are re-read below only after the modal dialog has closed.
			cpsetForm.ShowDialog();
			cpsetForm.Dispose();

			//変更された場合は、表示もかえる
			CPSetting cpsetting = new CPSetting();
			// The list is rebuilt only when the save folder changed; a change of only the library
			// folder is not picked up here.
			if (m_strSubjectsFolder != cpsetting.SubjectsPath)
			{
				// Both folders are taken from the same fresh CPSetting, so they stay in step.
				m_strSubjectsFolder = cpsetting.SubjectsPath;
				m_strLibrarysFolder = cpsetting.LibrarysPath;

				//一覧の初期化
				string[] rootPaths = new string[] { m_strSubjectsFolder };
				mainExplorerControl1.RootPaths = rootPaths;
				mainExplorerControl1.Refresh();
				mainExplorerControl1.ExpandTree(m_strSubjectsFolder);
			}

			//レジストリチェック
			RegistryCheck();

			// Repaints the form after the settings dialog has closed.
			this.Invalidate();
		}

		/**
		 * <summary>判定結果一覧でダブルクリックされたときのイベントハンドラ。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">引数。</params>
		 */
		private void explorerControl1_OnExecute(object sender, EventArgs e)
		{
			//選択ファイル名を取得
			string[] selectFiles = mainExplorerControl1.GetSelectedFiles();
			string selectFileName = "";
			if (selectFiles != null && selectFiles.Length > 0)
			{
				// Only the first selected file is used; with no selection an empty name goes to
				// the form.
				selectFileName = selectFiles[0];
			}

			//コピペルナーのフォームを開く
			NewCopypeForm copyForm = new NewCopypeForm(this, selectFileName, false);
			copyForm.ShowDialog();
			copyForm.Dispose();
		}

		/**
		 * <summary>SizeChangedイベントを実行。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">イベントパラメータ。</params>
		 */
		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
		}

		/**
		 * <summary>文献集・移動ルールボタンをクリックしたときのイベントハンドラ。</summary>
		 * <params name="sender">sender。</params>
		 * <params name="e">イベントパラメータ。</params>
		 */
		private void LiteraryButton_Click(object sender, EventArgs e)
		{
			//文献集フォームの表示
			LibraryForm libraryForm = new LibraryForm();
			libraryForm.ShowDialog();
			libraryForm.Dispose();
			// The list is reloaded after the library dialog closes, so changes made there show at
			// once.
			this.RefreshForm();
		}

		public void RefreshForm()
		{
			mainExplorerControl1.ListRefresh();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			SaveFileForm fm = new SaveFileForm();
			// The mode is set before the dialog is shown, so it applies from the start.
			fm.FolderMode = SaveFileForm.FolderType.Subject;
			fm.ShowDialog();
		}

		/**
		 * <summary>マニュアルボタン。</summary>
		 */
		private void ManualButton_Click(object sender, EventArgs e)
		{
			// マニュアル画面の表示
			ManualForm fm = new ManualForm();
			// Show is modeless, so the manual stays open while the main form is still used.
			fm.Show();
		}

		private void mainExplorerControl1_OnExecute(object sender, EventArgs e)
		{
			//選択ファイル名を取得
			string[] selectFiles = mainExplorerControl1.GetSelectedFiles();
			string selectFileName = "";
			if (selectFiles != null && selectFiles.Length > 0)
			{
				selectFileName = selectFiles[0];
			}

			//ビューアを起動する
			Process proce = new Process();
			// The viewer is started by a bare file name with no folder part.
			proce.StartInfo.FileName = "CopypelnaViewer.exe";
			// The path is quoted so spaces survive; an empty selection still starts the viewer
			// with an empty quoted argument.
			proce.StartInfo.Arguments = "\"" + selectFileName + "\"";
			proce.Start();
		}

		/// <summary>
		/// Takes the selection like mainExplorerControl1_OnExecute, but opens NewCopypeForm with
		/// true as its third argument instead of starting the viewer.
		/// </summary>
		private void mainExplorerControl1_OnExecute2(object sender, EventArgs e)
		{
			//選択ファイル名を取得
			string[] selectFiles = mainExplorerControl1.GetSelectedFiles();
			string selectFileName = "";
			if (selectFiles != null && selectFiles.Length > 0)
			{
				selectFileName = selectFiles[0];
			}

			//コピペルナーのフォームを開く
			NewCopypeForm copyForm = new NewCopypeForm(this, selectFileName, true);
			copyForm.ShowDialog();
			copyForm.Dispose();
		}

		/// <summary>
		/// Compared with CPSetting.SubjectsPath in OptionButton_Click to decide whether the list is
		/// rebuilt.
		/// </summary>
		private string m_strSubjectsFolder = "";
		private string m_strLibrarysFolder = "";
		private MetroImageButton NewCopypeButton;
		private MetroImageButton OpenCopypeButton;
		private MetroImageButton Close_Button;
		private IContainer components;
		private MetroImageButton LiteraryButton;
		private MetroImageButton OptionButton;
		private MetroImageButton ManualButton;
		private Panel panel1;
		private LorsaZo.CPMainExplorer.MainExplorerControl mainExplorerControl1;
		private PanelEx panelEx1;
		private LabelEx labelEx1;
		/// <summary>
		/// The command-line fields are filled in MainForm_Load before NewCopypeForm is opened with
		/// this form passed to it.
		/// </summary>
		public string[] m_strCmdLineParams;
		public string m_strCmdLineKeywords = "";
		public bool m_bCmdLineAutoKeywords = false;
		public bool m_bCmdLineImportantPhrase = false;
		public bool m_bReAnalyse = false;

		/**
		 * <summary>画面を閉じる。</summary>
		 * <params name="disposing">disposing。</params>
		 */
		protected override void Dispose(bool disposing)
		{
			// Contained components are released only on an explicit dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region " コンポーネント デザイナで生成されたコード"

		/**
		 * <summary>コンポーネントを利用するための必要なメソッドです。
		 * このメソッドの内容をコード エディタで変更しないでください。</summary>
		 */
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.OpenCopypeButton = new LorsaZo.MetroImageButton();
			this.mainExplorerControl1 = new LorsaZo.CPMainExplorer.MainExplorerControl();
			this.ManualButton = new LorsaZo.MetroImageButton();
			this.OptionButton = new LorsaZo.MetroImageButton();
			this.LiteraryButton = new LorsaZo.MetroImageButton();
			this.Close_Button = new LorsaZo.MetroImageButton();
			this.NewCopypeButton = new LorsaZo.MetroImageButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelEx1 = new LorsaZo.PanelEx();
			this.labelEx1 = new LorsaZo.LabelEx();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// OpenCopypeButton
			// 
			this.OpenCopypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OpenCopypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OpenCopypeButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.OpenCopypeButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.OpenCopypeButton.Location = new System.Drawing.Point(874, 390);
			this.OpenCopypeButton.Name = "OpenCopypeButton";
			this.OpenCopypeButton.Size = new System.Drawing.Size(130, 25);
			this.OpenCopypeButton.TabIndex = 1;
			this.OpenCopypeButton.Text = "コピペ判定を開く...";
			this.OpenCopypeButton.TransparentColor = System.Drawing.Color.Transparent;
			this.OpenCopypeButton.Visible = false;
			this.OpenCopypeButton.Click += new System.EventHandler(this.OpenCopypeButton_Click);
			// 
			// mainExplorerControl1
			// 
			this.mainExplorerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainExplorerControl1.BackColor = System.Drawing.Color.Transparent;
			this.mainExplorerControl1.CurrentPath = null;
			this.mainExplorerControl1.Font = new System.Drawing.Font("メイリオ", 9F);
			this.mainExplorerControl1.ForeColor = System.Drawing.Color.Black;
			this.mainExplorerControl1.ListExtensions = null;
			this.mainExplorerControl1.Location = new System.Drawing.Point(4, 0);
			this.mainExplorerControl1.Name = "mainExplorerControl1";
			this.mainExplorerControl1.RootNames = null;
			this.mainExplorerControl1.RootPaths = null;
			this.mainExplorerControl1.Size = new System.Drawing.Size(777, 389);
			this.mainExplorerControl1.TabIndex = 11;
			this.mainExplorerControl1.Title = "";
			this.mainExplorerControl1.OnExecute += new System.EventHandler(this.mainExplorerControl1_OnExecute);
			this.mainExplorerControl1.OnExecute2 += new System.EventHandler(this.mainExplorerControl1_OnExecute2);
			// 
			// ManualButton
			// 
			this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ManualButton.BackColor = System.Drawing.Color.Transparent;
			this.ManualButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ManualButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ManualButton.HoverImage = global::LorsaZo.Properties.Resources.bt_Manual_2;
			this.ManualButton.Location = new System.Drawing.Point(607, 29);
			this.ManualButton.Name = "ManualButton";
			this.ManualButton.NormalImage = global::LorsaZo.Properties.Resources.bt_Manual_1;
			this.ManualButton.PressedImage = global::LorsaZo.Properties.Resources.bt_Manual_3;
			this.ManualButton.ShowFocusRect = false;
			this.ManualButton.Size = new System.Drawing.Size(84, 84);
			this.ManualButton.TabIndex = 6;
			this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
			// 
			// OptionButton
			// 
			this.OptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OptionButton.BackColor = System.Drawing.Color.Transparent;
			this.OptionButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OptionButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.OptionButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.OptionButton.HoverImage = global::LorsaZo.Properties.Resources.bt_Option_2;
			this.OptionButton.Location = new System.Drawing.Point(517, 29);
			this.OptionButton.Name = "OptionButton";
			this.OptionButton.NormalImage = global::LorsaZo.Properties.Resources.bt_Option_1;
			this.OptionButton.PressedImage = global::LorsaZo.Properties.Resources.bt_Option_3;
			this.OptionButton.ShowFocusRect = false;
			this.OptionButton.Size = new System.Drawing.Size(84, 84);
			this.OptionButton.TabIndex = 4;
			this.OptionButton.TransparentColor = System.Drawing.Color.Transparent;
			this.OptionButton.Click += new System.EventHandler(this.OptionButton_Click);
			// 
			// LiteraryButton
			// 
			this.LiteraryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LiteraryButton.BackColor = System.Drawing.Color.Transparent;
			this.LiteraryButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LiteraryButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.LiteraryButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LiteraryButton.HoverImage = global::LorsaZo.Properties.Resources.bt_Libraries_2;
			this.LiteraryButton.Location = new System.Drawing.Point(427, 29);
			this.LiteraryButton.Name = "LiteraryButton";
			this.LiteraryButton.NormalImage = global::LorsaZo.Properties.Resources.bt_Libraries_1;
			this.LiteraryButton.PressedImage = global::LorsaZo.Properties.Resources.bt_Libraries_3;
			this.LiteraryButton.ShowFocusRect = false;
			this.LiteraryButton.Size = new System.Drawing.Size(84, 84);
			this.LiteraryButton.TabIndex = 3;
			this.LiteraryButton.TransparentColor = System.Drawing.Color.Transparent;
			this.LiteraryButton.Click += new System.EventHandler(this.LiteraryButton_Click);
			// 
			// Close_Button
			// 
			this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Close_Button.BackColor = System.Drawing.Color.Transparent;
			this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Close_Button.HoverImage = global::LorsaZo.Properties.Resources.bt_Close_2;
			this.Close_Button.Location = new System.Drawing.Point(697, 29);
			this.Close_Button.Name = "Close_Button";
			this.Close_Button.NormalImage = global::LorsaZo.Properties.Resources.bt_Close_1;
			this.Close_Button.PressedImage = global::LorsaZo.Properties.Resources.bt_Close_3;
			this.Close_Button.ShowFocusRect = false;
			this.Close_Button.Size = new System.Drawing.Size(84, 84);
			this.Close_Button.TabIndex = 2;
			this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
			// 
			// NewCopypeButton
			// 
			this.NewCopypeButton.BackColor = System.Drawing.Color.Transparent;
			this.NewCopypeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.NewCopypeButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.NewCopypeButton.Font = new System.Drawing.Font("メイリオ", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NewCopypeButton.HoverImage = global::LorsaZo.Properties.Resources.bt_Start_2;
			this.NewCopypeButton.Location = new System.Drawing.Point(4, 1);
			this.NewCopypeButton.Name = "NewCopypeButton";
			this.NewCopypeButton.NormalImage = global::LorsaZo.Properties.Resources.bt_Start_1;
			this.NewCopypeButton.PressedImage = global::LorsaZo.Properties.Resources.bt_Start_3;
			this.NewCopypeButton.ShowFocusRect = false;
			this.NewCopypeButton.Size = new System.Drawing.Size(169, 112);
			this.NewCopypeButton.TabIndex = 0;
			this.NewCopypeButton.TransparentColor = System.Drawing.Color.Transparent;
			this.NewCopypeButton.Click += new System.EventHandler(this.NewCopypeButton_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = global::LorsaZo.Properties.Resources.logo;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panel1.Location = new System.Drawing.Point(617, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(155, 28);
			this.panel1.TabIndex = 7;
			// 
			// panelEx1
			// 
			this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEx1.BackColor = System.Drawing.Color.Transparent;
			this.panelEx1.BottomRightColor = System.Drawing.Color.Transparent;
			this.panelEx1.Controls.Add(this.mainExplorerControl1);
			this.panelEx1.ForeColor = System.Drawing.Color.White;
			this.panelEx1.GraSize = 100;
			this.panelEx1.HorizontalorVertical = LorsaZo.PanelEx.HorV.Vertical;
			this.panelEx1.Location = new System.Drawing.Point(0, 141);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(783, 389);
			this.panelEx1.TabIndex = 12;
			this.panelEx1.TopLeftColor = System.Drawing.Color.Transparent;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 118);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(135, 23);
            this.labelEx1.TabIndex = 13;
            this.labelEx1.Text = "▼ 既存の判定結果";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(784, 533);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.OptionButton);
            this.Controls.Add(this.LiteraryButton);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.OpenCopypeButton);
            this.Controls.Add(this.NewCopypeButton);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(673, 400);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
