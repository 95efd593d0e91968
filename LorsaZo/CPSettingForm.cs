/*
 * Loads a fresh CPSetting on Load, copies its values into the controls through InitCtrl, and
 * writes them back through SaveData when OK or Apply is pressed; SaveData also writes TransCheck
 * to a separate settings file. A storage folder change runs on its own path: SFChangeButton_Click
 * checks the chosen folder and the free space, then starts an OriginalMoveClass mover. The mover's
 * progress and completion events drive a non-modal ProgressForm. The fields omc, m_ProgressForm
 * and m_strSelsectPath carry that move's state from the click handler to
 * rc_RunWorkerCompletedEvent, which either saves the new path or starts a move back. The other
 * buttons open separate dialogs, and the constructor resizes fonts after InitializeComponent has
 * built the controls.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace LorsaZo
{
	/// <summary>
	/// Options dialog. Edits stay in the controls until OK or Apply calls SaveData, but a storage
	/// folder change writes CopypelnaPath as soon as its move completes, so Cancel does not undo
	/// it.
	/// </summary>
	public class CPSettingForm : System.Windows.Forms.Form
	{
		private LorsaZo.ImageButton OK_Button;
		private LorsaZo.ImageButton Cancel_Button;
		// 必要なデザイナ変数。
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created in CPSettingForm_Load and shared by SaveData and the folder-move completion
		/// handler. It stays null until Load runs, and SaveData returns false while it is null.
		/// </summary>
		private LorsaZo.CPSetting m_cPSetting;
		private LorsaZo.ImageButton ApplyButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown CPUWebUpDown;
		private LorsaZo.LabelEx labelEx1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.NumericUpDown CPUCopypeUpDown;
		private LorsaZo.LabelEx labelEx2;
		private LorsaZo.LabelEx labelEx3;
		private System.Windows.Forms.GroupBox groupBox2;
		private LorsaZo.LabelEx labelEx9;
		private LorsaZo.LabelEx labelEx8;
		private LorsaZo.LabelEx labelEx7;
		private System.Windows.Forms.NumericUpDown DomainNumUpDown;
		private System.Windows.Forms.NumericUpDown PDFNumUpDown;
		private System.Windows.Forms.NumericUpDown HTMLNumUpDown;
		private LorsaZo.LabelEx labelEx6;
		private LorsaZo.LabelEx labelEx5;
		private LorsaZo.LabelEx labelEx4;
		private System.Windows.Forms.GroupBox groupBox5;
		private LorsaZo.ImageButton Version_Button;
		private LorsaZo.LabelEx labelEx12;
		private System.Windows.Forms.GroupBox groupBox4;
		private LorsaZo.ImageButton Serial_Button;
		private LorsaZo.LabelEx labelEx11;
		private System.Windows.Forms.GroupBox groupBox3;
		private LorsaZo.ImageButton Help_Button;
		private LorsaZo.LabelEx labelEx10;
		private System.Windows.Forms.GroupBox groupBox6;
		private LorsaZo.ImageButton IEOptionButton;
		private LorsaZo.LabelEx labelEx13;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox7;
		private LorsaZo.LabelEx labelEx14;
		private LorsaZo.ImageButton SFChangeButton;
		private LorsaZo.LabelEx labelEx18;
		private System.Windows.Forms.GroupBox groupBox8;
		private LorsaZo.LabelEx LFPathLabelEx;
		private LorsaZo.LabelEx labelEx15;
		private LorsaZo.ImageButton LFChangeButton;
		private LorsaZo.LabelEx SFPathLabelEx;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox10;
		private LorsaZo.ImageButton RefButton;
		private LorsaZo.LabelEx labelEx16;
		private LorsaZo.ImageButton IDNameButton;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Fixed ID length, limited by the designer to 1 through 15. It is enabled only while
		/// FixTextRadioButton is checked.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private LorsaZo.LabelEx labelEx22;
		private LorsaZo.LabelEx labelEx21;
		private LorsaZo.LabelEx labelEx20;
		private LorsaZo.LabelEx labelEx19;
		private System.Windows.Forms.RadioButton FixTextRadioButton;
		private System.Windows.Forms.RadioButton SpaceRadioButton;
		private System.Windows.Forms.RadioButton HaifunRadioButton;
		private System.Windows.Forms.RadioButton UnderRadioButton;
		private System.Windows.Forms.CheckBox FileIDCheckBox;
		private LorsaZo.LabelEx labelEx17;
		/// <summary>
		/// Mover for the current folder change. SFChangeButton_Click sets it, the completion
		/// handler replaces it with a reverse mover when saving fails, and that handler then
		/// disposes and clears it.
		/// </summary>
		private OriginalMoveClass omc;
		/// <summary>
		/// Non-modal progress window for a folder move. It is null when no move is showing
		/// progress, and the progress handler checks for that before writing Value.
		/// </summary>
		private ProgressForm m_ProgressForm;
		/// <summary>
		/// Folder picked in the browse dialog. The completion handler reads it after the move
		/// finishes, not at the time of the click.
		/// </summary>
		private string m_strSelsectPath = "";
		private LorsaZo.LabelEx labelEx23;
		private System.Windows.Forms.RadioButton AutoKeyOffRadioButton;
		private System.Windows.Forms.RadioButton AutoKeyOnRadioButton;
		private System.Windows.Forms.TabPage tabPage6;
		private LorsaZo.ImageButton ExtButton;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.GroupBox groupBox11;
		private LorsaZo.ExtListBox EnableExtListBox;
		private LorsaZo.ExtListBox DisableExtListBox;
		private System.Windows.Forms.NumericUpDown CPUAnalysieUpDown;
		private LorsaZo.LabelEx labelEx24;
		private System.Windows.Forms.GroupBox groupBox13;
		private LabelEx labelEx25;
		private LabelEx labelEx28;
		private LabelEx labelEx27;
		private LabelEx labelEx26;
		private ImageButton PXUserPassButton;
		private LabelEx labelEx29;
		private GroupBox groupBox14;
		/// <summary>
		/// Its value is stored as TransCheck in a separate settings file, not in CPSetting.
		/// </summary>
		private CheckBox OldDataCheckBox;
		private GroupBox groupBox15;
		private ImageButton ErrorLog_Button;
		private LabelEx labelEx30;

		/// <summary>
		/// フォントをフォームのDPIに合わせて更新する。
		/// </summary>
		/// <param name="oldFont"></param>
		/// <returns></returns>
		private Font GetDpiFont(Font oldFont)
		{
			// With no source font, the form's own font is the base.
			if (oldFont == null)
			{
				oldFont = this.Font;
			}

			// Converts points to pixels at a fixed 96 DPI. For example, 9pt × 96 / 72 gives 12px.
			// Because the unit is Pixel, the text keeps the same pixel size whatever the system
			// DPI.
			float size = oldFont.SizeInPoints * 96 / 72;

			// Only the size and the unit change; the family and style are kept. Each call returns
			// a new Font object, and the constructor shares each one among many controls.
			Font newFont = new Font(oldFont.FontFamily, size, oldFont.Style, GraphicsUnit.Pixel);
			return newFont;
		}

		/// <summary>
		/// CPSettingForm
		/// </summary>
		public CPSettingForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// DPIに従ってフォントサイズを変更する。
			Font dpiFont = GetDpiFont(this.tabPage1.Font);
			// One Font built from tabPage1's font is shared by every control listed here. The
			// LabelEx controls and ImageButtons are not in this list and keep the fonts the
			// designer set on them.
			this.tabControl1.Font = dpiFont;
			this.groupBox1.Font = dpiFont;
			this.groupBox2.Font = dpiFont;
			this.groupBox3.Font = dpiFont;
			this.groupBox4.Font = dpiFont;
			this.groupBox5.Font = dpiFont;
			this.groupBox6.Font = dpiFont;
			this.groupBox7.Font = dpiFont;
			this.groupBox9.Font = dpiFont;
			this.groupBox10.Font = dpiFont;
			this.groupBox11.Font = dpiFont;
			this.groupBox12.Font = dpiFont;
			this.groupBox13.Font = dpiFont;
			this.groupBox14.Font = dpiFont;
			this.AutoKeyOnRadioButton.Font = dpiFont;
			this.AutoKeyOffRadioButton.Font = dpiFont;
			this.FileIDCheckBox.Font = dpiFont;
			this.UnderRadioButton.Font = dpiFont;
			this.HaifunRadioButton.Font = dpiFont;
			this.SpaceRadioButton.Font = dpiFont;
			this.FixTextRadioButton.Font = dpiFont;
			this.OldDataCheckBox.Font = dpiFont;

			// The number boxes take their size from HTMLNumUpDown's own font rather than the tab
			// page font, so they keep a separate face from the labels.
			Font numUpDownFont = GetDpiFont(this.HTMLNumUpDown.Font);
			this.HTMLNumUpDown.Font = numUpDownFont;
			this.PDFNumUpDown.Font = numUpDownFont;
			this.DomainNumUpDown.Font = numUpDownFont;
			this.CPUWebUpDown.Font = numUpDownFont;
			this.CPUAnalysieUpDown.Font = numUpDownFont;
			this.CPUCopypeUpDown.Font = numUpDownFont;
			this.numericUpDown1.Font = numUpDownFont;
		}

		#region イベント

		#region フォーム
		/// <summary>
		/// フォーム ロード 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CPSettingForm_Load(object sender, System.EventArgs e)
		{
			// 設定を読み込み
			m_cPSetting = new CPSetting();
			// A new CPSetting is read on every Load, so values from an earlier cancelled session
			// never carry over.
			InitCtrl( m_cPSetting );
		}
		#endregion

		#region OKボタン
		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			// 設定を保存
			SaveData( m_cPSetting );
			
			// This closes the dialog whether or not SaveData succeeded; its result is not checked.
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region 適用ボタン
		/// <summary>
		/// 適用ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ApplyButton_Click(object sender, System.EventArgs e)
		{
			// 設定を保存
			SaveData( m_cPSetting );
		}
		#endregion

		#region シリアルナンバー登録ボタン
		/// <summary>
		/// シリアルナンバー登録ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Serial_Button_Click(object sender, System.EventArgs e)
		{
			// ShowDialog does not dispose a form when it closes, so Dispose is called once it
			// returns.
			SerialNumberInputForm dlgSerial = new SerialNumberInputForm();
			dlgSerial.ShowDialog();
			dlgSerial.Dispose();
		}
		#endregion

		#region バージョン情報ボタン
		/// <summary>
		/// バージョン情報ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Version_Button_Click(object sender, System.EventArgs e)
		{
			VersionForm dlgVersion = new VersionForm();
			dlgVersion.ShowDialog();
		}
		#endregion

		#region インターネットオプションボタン
		/// <summary>
		/// インターネットオプションボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IEOptionButton_Click(object sender, System.EventArgs e)
		{
			string strSystemDir = Environment.GetFolderPath( Environment.SpecialFolder.System );
			// The concatenations below assume that strSystemDir ends with a separator after this
			// call.
			strSystemDir = AppEnvironment.PathEndAddSeparator( strSystemDir );
		
			// The executable path is quoted because the system folder path may contain spaces.
			string strFileName = "";
			strFileName += "\"";
			strFileName += strSystemDir;
			strFileName += "rundll32.exe";
			strFileName += "\"";

			string strArg = "";
			strArg += strSystemDir;
			strArg += "shell32.dll,Control_RunDLL ";
			strArg += strSystemDir;
			// The trailing ",,4" asks the control panel applet to open at tab index 4, counted
			// from zero.
			strArg += "inetcpl.cpl,,4";

			// Starts the control panel as a separate process and returns at once; the options
			// dialog does not wait for it.
			Process.Start( strFileName, strArg );
		}
		#endregion

		#endregion //イベント

		#region 関数化
		/// <summary>
		/// コントローラの初期化
		/// </summary>
		/// <param name="cPSetting"></param>
		private void InitCtrl( CPSetting cPSetting )
		{
			// When cPSetting is null, the controls keep their designer defaults: HTML 50, PDF 10,
			// domain 20, automatic keywords on and the underscore separator.
			if( cPSetting != null)
			{
				bool bAutoKeyon = cPSetting.IsAutoKeyword;
				// Both radio buttons sit in groupBox2, so checking one clears the other, and
				// exactly one ends up checked.
				if( bAutoKeyon == true )
				{
					AutoKeyOnRadioButton.Checked = true;
				}
				else
				{
					AutoKeyOffRadioButton.Checked = true;
				}

				// CPU設定
				CPUWebUpDown.Value = cPSetting.CPUWeb;
				// Assigning a NumericUpDown Value outside its Minimum and Maximum throws, so these
				// settings must lie in 1..10, the range set in the designer.
				CPUAnalysieUpDown.Value = cPSetting.CPUAnalysie;
				CPUCopypeUpDown.Value = cPSetting.CPUCopype;
				// ページ数設定
				if( cPSetting.HTMLNum > 100 )
				{
					// These two controls use the default Maximum of 100, so values above it are
					// clamped first. The stored setting changes as well, which means SaveData
					// later writes the clamped value; for example, 150 becomes 100.
					cPSetting.HTMLNum = 100;
				}
				HTMLNumUpDown.Value = cPSetting.HTMLNum;
				// PDFNumUpDown's Maximum is 50, so this assignment needs PDFNum between 0 and 50.
				PDFNumUpDown.Value = cPSetting.PDFNum;
				if( cPSetting.DomainNum > 100 )
				{
					cPSetting.DomainNum = 100;
				}
				DomainNumUpDown.Value = cPSetting.DomainNum;

				// コピペルナーフォルダー
				SFPathLabelEx.Text = cPSetting.CopypelnaPath;

				// IDと名前の関連付け設定
				bool bFileIDMode = cPSetting.IsFileIDMode;
				// Checking the box raises FileIDCheckBox_CheckedChanged, which enables panel1 and
				// the separator choices inside it.
				FileIDCheckBox.Checked = bFileIDMode;

				// FileIDText holds either a separator ("_", "-" or " ") or a fixed ID length
				// written as a decimal string from 1 to 15. For example, "4" takes "0034" from
				// "0034レポートファイル名.DOC". Any other text falls back to underscore.
				string strFileIDText = cPSetting.FileIDText;
				if( strFileIDText == "_")
				{
					UnderRadioButton.Checked = true;
				}
				else if( strFileIDText == "-" )
				{
					HaifunRadioButton.Checked = true;
				}
				else if( strFileIDText == " " )
				{
					SpaceRadioButton.Checked = true;
				}
				else
				{
					int iCount = 0;
					if( int.TryParse( strFileIDText, out iCount ) == false )
					{
						// For example, "abc" fails to parse, while "0" and "20" parse but fall
						// outside 1..15; each of these ends with underscore selected.
						UnderRadioButton.Checked = true;
					}
					else
					{
						if( 0 < iCount && iCount <= 15 )
						{
							FixTextRadioButton.Checked = true;
							// Value is set after the radio button is checked. iCount has already
							// been tested to lie in 1..15, so it fits the control's range.
							numericUpDown1.Value = iCount;
						}
						else
						{
							UnderRadioButton.Checked = true;
						}
					}
				}

				// 起動時の処理設定
				string strIni = AppEnvironment.GetCopypelnaSettingPath() + @"\LorsaZo.Setting";
				// SaveData builds the same path from the same folder and file name, so the two
				// must stay in step.
				string strTransCheck = AppSetting.GetSetting( strIni, "TransCheck" );
				// A missing or "0" TransCheck means the box is ticked. This is the inverse of the
				// values SaveData writes.
				if( String.IsNullOrEmpty( strTransCheck ) || strTransCheck == "0" )
				{
					OldDataCheckBox.Checked = true;
				}
				else
				{
					OldDataCheckBox.Checked = false;
				}
			}

			// The extension lists are filled even when cPSetting is null. A null array from
			// CheckIFilter leaves that list unchanged.
			string[] strEnableExt = null;
			string[] strDisableExt = null;
			// The two output arrays fill the enabled and disabled extension lists on the extension
			// tab.
			CheckIFilter ciF = new CheckIFilter();
			ciF.GetEnableDisableExt( out strEnableExt, out strDisableExt);
			if( strEnableExt != null )
			{
				EnableExtListBox.ExtLists = strEnableExt;
			}
			if( strDisableExt != null )
			{
				DisableExtListBox.ExtLists = strDisableExt;
			}
		}
		#endregion

		#region データ処理関数化
		/// <summary>
		/// 値の保存
		/// </summary>
		/// <param name="cPSetting"></param>
		/// <returns></returns>
		private bool SaveData( CPSetting cPSetting )
		{
			// Returns false without touching any control value when cPSetting is null.
			bool bRet = false;

			if( cPSetting != null)
			{
				// 自動でキーワードを取得
				bool bAutoKeyon = AutoKeyOnRadioButton.Checked;
				cPSetting.IsAutoKeyword = bAutoKeyon;

				// CPU設定
				cPSetting.CPUWeb = (int)CPUWebUpDown.Value;
				cPSetting.CPUAnalysie = (int)CPUAnalysieUpDown.Value;
				cPSetting.CPUCopype = (int)CPUCopypeUpDown.Value;
				// ページ数設定
				cPSetting.HTMLNum = (int)HTMLNumUpDown.Value;
				cPSetting.PDFNum = (int)PDFNumUpDown.Value;
				cPSetting.DomainNum = (int)DomainNumUpDown.Value;

				// コピペルナーフォルダー
				cPSetting.CopypelnaPath = SFPathLabelEx.Text;

				// The mode flag and the separator are saved separately, so the separator choice is
				// kept even when ID extraction is off.
				bool bFileIDMode = FileIDCheckBox.Checked;
				cPSetting.IsFileIDMode = bFileIDMode;
				// The buttons are tested in order, and the last branch acts as the fallback. That
				// branch is reached when FixTextRadioButton is checked, and it stores the length
				// box value.
				if( UnderRadioButton.Checked == true )
				{
					cPSetting.FileIDText = "_";
				}
				else if( HaifunRadioButton.Checked == true )
				{
					cPSetting.FileIDText = "-";
				}
				else if( SpaceRadioButton.Checked == true )
				{
					cPSetting.FileIDText = " ";
				}
				else
				{
					// The fixed length is stored as its decimal text, which InitCtrl parses back
					// with int.TryParse.
					cPSetting.FileIDText = numericUpDown1.Value.ToString();
				}

				// 起動時の処理設定
				string strIni = AppEnvironment.GetCopypelnaSettingPath() + @"\LorsaZo.Setting";
				// TransCheck goes to its own setting file before SaveSetting runs, so it is
				// written even if SaveSetting fails.
				if( OldDataCheckBox.Checked )
				{
					AppSetting.SetSetting( strIni, "TransCheck", "0" );
				}
				else
				{
					AppSetting.SetSetting( strIni, "TransCheck", "1" );
				}

				// 設定を保存
				bRet = cPSetting.SaveSetting(); 
			}

			// Apply also discards this value, so a failed save shows no message.
			return bRet;
		}
		#endregion

		#region 引用符ボタン
		/// <summary>
		/// Opens the quote settings dialog modally and disposes it on close. Nothing it changes
		/// passes through this form's SaveData or is undone by Cancel here.
		/// </summary>
		private void RefButton_Click(object sender, System.EventArgs e)
		{
			ReferenceSettingForm refDlg = new ReferenceSettingForm();
			refDlg.ShowDialog();
			refDlg.Dispose();
		}
		#endregion
		
		#region IDと名前の関連付けボタン
		/// <summary>
		/// Works the same way as the quote dialog, outside SaveData.
		/// </summary>
		private void IDNameButton_Click(object sender, System.EventArgs e)
		{
			UserDataForm userDlg = new UserDataForm();
			userDlg.ShowDialog();
			userDlg.Dispose();
		}
		#endregion
		
		#region ファイル名の一部をIDとして抽出チェックボックス
		/// <summary>
		/// Raised both by the user and by InitCtrl when it sets Checked.
		/// </summary>
		private void FileIDCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if( FileIDCheckBox.Checked == true )
			{
				// Disabling the panel also disables the separator radio buttons and the length box
				// inside it.
				panel1.Enabled = true;
			}
			else
			{
				panel1.Enabled = false;
			}
		}
		#endregion

		#region IDと名前の入力数ラジオボタン
		/// <summary>
		/// The designer wires this handler only to FixTextRadioButton. It is unchecked when another
		/// radio button in panel1 is selected.
		/// </summary>
		private void FixTextRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if( FixTextRadioButton.Checked == true )
			{
				// The length box can be edited only in fixed-length mode. The designer starts it
				// disabled, and InitCtrl enables it by checking this radio button.
				numericUpDown1.Enabled = true;
			}
			else
			{
				numericUpDown1.Enabled = false;
			}
		}
		#endregion
		
		#region 保存フォルダ変更ボタン
		/// <summary>
		/// Picks a folder, refuses unsuitable ones, checks the free space, and then starts the
		/// move. The new path is saved in rc_RunWorkerCompletedEvent, not here.
		/// </summary>
		private void SFChangeButton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
			// The browser opens at the current storage folder.
			dlgFolder.SelectedPath = SFPathLabelEx.Text;
			dlgFolder.Description = "フォルダーを選択してください。";

			if( dlgFolder.ShowDialog() == DialogResult.OK)
			{
				m_strSelsectPath = dlgFolder.SelectedPath;
				// Folders that already contain Subjects or Libraries are refused before anything
				// is sized or moved.
				if( FileMoveCheck( m_strSelsectPath ) == true )
				{
					// The mover is created before the size check because its GetTotalFileSize
					// computes the space that the new drive needs.
					omc = new OriginalMoveClass( SFPathLabelEx.Text, m_strSelsectPath );

					DirectoryInfo dirInfo = new DirectoryInfo( SFPathLabelEx.Text );
					// The space needed is the size of the whole current folder, since every file
					// in it is moved.
					long lSize = (long)omc.GetTotalFileSize( dirInfo );
					if( IsAvailableFreeSpace( m_strSelsectPath, lSize ) == false )
					{
						string str = "指定したフォルダーのドライブの空き容量が足りません。" +
							"\r\n空き容量を増やすか保存フォルダを変更してください。";
						MessageBox.Show( str, "コピペルナーV4"
							, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			
						return;
					}

					// The progress form is reused if one exists. The completion handler closes it
					// and clears it.
					if( m_ProgressForm == null )
					{
						// The message shown reads "changing folder".
						m_ProgressForm = new ProgressForm( "フォルダー変更中..." );
					}
					m_ProgressForm.Minimum = 0;
					// The handler copies e.ProgressPercentage straight into Value, so the mover's
					// reports must use this 0 to twice-MoveFileCount scale rather than 0..100.
					m_ProgressForm.Maximum = omc.MoveFileCount * 2;
					m_ProgressForm.Value = 0;
					m_ProgressForm.VisibleCancelButton = false;

					// The form is shown without blocking. Handlers are attached before
					// StartOrgMoveFile so that no event is lost.
					m_ProgressForm.Show( this );
					omc.ProgressChangedEvent += new OriginalMoveClass.ProgressChangedEventHandler(
						this.rc_ProgressChangedEvent);
					omc.RunWorkerCompletedEvent += new OriginalMoveClass.RunWorkerCompletedEventHandler(
						this.rc_RunWorkerCompletedEvent);
					omc.StartOrgMoveFile();
				}
				else
				{
					// Reached when FileMoveCheck refuses the chosen folder.
					MessageBox.Show( "選択したフォルダーに変更することはできません。", "保存フォルダーの変更",
						MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
		
		/// <summary>
		/// 空き容量を調べて大丈夫か？
		/// </summary>
		/// <returns></returns>
		private bool IsAvailableFreeSpace( string strPath, long lSize )
		{
			bool bReturn = false;

			// An empty path counts as not enough space. A one-character path fails on strPath[1],
			// and the catch turns that into false.
			if( strPath.Length < 1 )
			{
				return bReturn;
			}

			try
			{
				// A drive-letter path is measured by its letter, a rooted path (such as "/home/...")
				// by the drive that holds it; any other path, such as a UNC share, is refused.
				if( strPath[1] == ':' || Path.IsPathRooted( strPath ) )
				{
					// For "D:\data" the drive name is "D". For other rooted paths, the whole path
					// is passed to DriveInfo.
					string strDriveName = strPath[1] == ':' ? strPath[0].ToString() : strPath;
					DriveInfo di = new DriveInfo( strDriveName );
	
					// Both sides are compared in whole MiB, with 100 MiB of headroom. For example,
					// a 2,500 MiB folder needs at least 2,600 MiB free.
					long lFree = di.AvailableFreeSpace / (1024*1024);
					// Integer division truncates, so a folder of 2,599.9 MiB counts as 2,599
					// before the 100 MiB is added.
					lSize = (lSize / (1024*1024)) + 100;
					if( lFree >= lSize )
					{
						bReturn = true;
					}
				}
			}
			catch
			{
			
			}
			// Any exception from DriveInfo or from the free-space query leaves the result false,
			// so the move is refused.
			return bReturn;
		}

		/// <summary>
		/// 保存フォルダに適切なフォルダか？(判定済みレポート集・文献集)
		/// </summary>
		/// <returns></returns>
		private bool FileMoveCheck( string strPath )
		{
			// An empty path is refused. The check then appends a backslash only when one is
			// missing, so "D:\" and "D:\data" both form valid child paths.
			if( strPath.Length == 0 )
			{
				return false;
			}

			string strSubjectFolder = strPath;
			// For example, "D:\" gives "D:\Subjects" and "D:\data" gives "D:\data\Subjects".
			if( strSubjectFolder.EndsWith(@"\") == false)
			{
				strSubjectFolder += @"\";
			}
			strSubjectFolder += @"Subjects";
			if( Directory.Exists( strSubjectFolder ) == true )
			{
				return false;
			}

			string strLibraryFolder = strPath;
			if( strLibraryFolder.EndsWith(@"\") == false)
			{
				strLibraryFolder += @"\";
			}
			strLibraryFolder += @"Libraries";
			if( Directory.Exists( strLibraryFolder ) == true )
			{
				return false;
			}

			// True only when neither Subjects nor Libraries exists directly under strPath.
			return true;
		}
		/// <summary>
		/// Writes the reported value straight into the progress bar. A value outside
		/// Minimum..Maximum makes the setter throw, and the empty catch drops it.
		/// </summary>
		private void rc_ProgressChangedEvent( object sender, ProgressChangedEventArgs e )
		{
			if( m_ProgressForm != null )
			{
				try
				{
					m_ProgressForm.Value = e.ProgressPercentage ;
				}
				catch
				{
					//プロパティの最大値を超えたとき
				}			
			}
		}
		/// <summary>
		/// Runs once per move that has this handler attached. The reverse mover started on a save
		/// failure has no handler, so this method is not called for it.
		/// </summary>
		private void rc_RunWorkerCompletedEvent( object sender, RunWorkerCompletedEventArgs e )
		{
			// Only the exact result strings "完了" and "エラー" produce a message. Any other result
			// closes the progress form silently.
			if( e.Result.ToString() == "完了" )
			{
				// The new path is saved only after the move has completed. SFPathLabelEx still
				// holds the old path at this point.
				m_cPSetting.CopypelnaPath = m_strSelsectPath;
				// Saves the whole m_cPSetting, which holds the values loaded at Load plus any
				// earlier Apply. Control edits that have not been applied are not included.
				bool bRet = m_cPSetting.SaveSetting();

				if( bRet == true )
				{
					SFPathLabelEx.Text = m_strSelsectPath;
					MessageBox.Show("保存ファイルを変更しました。", "保存フォルダーの変更");
				}
				else
				{
					// If the new path cannot be saved, the files are moved back from the new
					// folder to the old one so they match the path still on record. This mover has
					// no progress handlers attached.
					omc = new OriginalMoveClass( m_strSelsectPath, SFPathLabelEx.Text );
					omc.StartOrgMoveFile();

					MessageBox.Show( "保存ファイルの変更に失敗しました。", "保存フォルダーの変更", 
						MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			else if( e.Result.ToString() == "エラー" )
			{	
				MessageBox.Show( "保存ファイルの変更に失敗しました。", "保存フォルダーの変更",
					MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			// This cleanup runs for every result, including the error case.
			if( m_ProgressForm != null )
			{
				// Close and Dispose run for every result, so the next folder change creates a new
				// ProgressForm.
				m_ProgressForm.Close();
				m_ProgressForm.Dispose();
				m_ProgressForm = null;
			}
			if( omc != null )
			{
				omc.Dispose();
				omc = null;
			}
		}
		#endregion

		#region 非対応拡張子対応方法
		/// <summary>
		/// Looks up the workaround text for the selected unsupported extension and shows it in
		/// IFilterErrorForm.
		/// </summary>
		private void ExtButton_Click(object sender, System.EventArgs e)
		{
			ListBox.SelectedObjectCollection selectItems = DisableExtListBox.SelectedItems;
			if( selectItems != null && selectItems.Count > 0 )
			{
				// Only the first selected extension is looked up, even when several are selected.
				string strText = selectItems[0].ToString();

				IFilterErrorForm iForm = new IFilterErrorForm();
				iForm.Extract = strText;

				CheckIFilter ciF = new CheckIFilter();
				string strErrorText = ciF.GetWorkaround( strText );
				// An empty workaround text means no dialog is shown.
				if( strErrorText.Length > 0 )
				{
					iForm.ErrotText = strErrorText;
					iForm.ShowDialog();
				}
			}
		}
		#endregion

		#region 非対応拡張子リストボックス
		/// <summary>
		/// Keeps ExtButton enabled only while at least one item is selected. The designer starts
		/// the button disabled, which matches the empty selection at load.
		/// </summary>
		private void DisableExtListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListBox.SelectedObjectCollection selectItems = DisableExtListBox.SelectedItems;
			if( selectItems != null )
			{
				if( selectItems.Count > 0 )
				{
					ExtButton.Enabled = true;
				}
				else
				{
					ExtButton.Enabled = false;
				}
			}
			else
			{
				ExtButton.Enabled = false;
			}
		}
		#endregion

		#region プロキシ ユーザー、パスワードボタン
		/// <summary>
		/// Opens modally and is disposed on close, like the other settings dialogs.
		/// </summary>
		private void PXUserPassButton_Click(object sender, EventArgs e)
		{
			ProxyUserPassForm pxF = new ProxyUserPassForm();
			pxF.ShowDialog();
			pxF.Dispose();
		}
		#endregion

		#region ヘルプ
		/// <summary>
		/// The manual form is shown without blocking, so the options dialog stays usable while it
		/// is open.
		/// </summary>
		private void Help_Button_Click(object sender, EventArgs e)
		{
			ManualForm manF = new ManualForm();
			manF.Show();
		}
		#endregion

		#region エラーログ
		private void ErrorLog_Button_Click(object sender, EventArgs e)
		{
			ErrorLogViewForm errorlog = new ErrorLogViewForm();
			errorlog.ShowDialog();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components is released here; m_ProgressForm and omc are cleaned up in
			// rc_RunWorkerCompletedEvent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPSettingForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.AutoKeyOffRadioButton = new System.Windows.Forms.RadioButton();
			this.AutoKeyOnRadioButton = new System.Windows.Forms.RadioButton();
			this.labelEx23 = new LorsaZo.LabelEx();
			this.labelEx9 = new LorsaZo.LabelEx();
			this.labelEx8 = new LorsaZo.LabelEx();
			this.labelEx7 = new LorsaZo.LabelEx();
			this.DomainNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.PDFNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.HTMLNumUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelEx6 = new LorsaZo.LabelEx();
			this.labelEx5 = new LorsaZo.LabelEx();
			this.labelEx4 = new LorsaZo.LabelEx();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelEx28 = new LorsaZo.LabelEx();
			this.labelEx27 = new LorsaZo.LabelEx();
			this.labelEx26 = new LorsaZo.LabelEx();
			this.CPUAnalysieUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelEx24 = new LorsaZo.LabelEx();
			this.labelEx3 = new LorsaZo.LabelEx();
			this.CPUCopypeUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelEx2 = new LorsaZo.LabelEx();
			this.CPUWebUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelEx1 = new LorsaZo.LabelEx();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.IDNameButton = new LorsaZo.ImageButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.labelEx22 = new LorsaZo.LabelEx();
			this.labelEx21 = new LorsaZo.LabelEx();
			this.labelEx20 = new LorsaZo.LabelEx();
			this.labelEx19 = new LorsaZo.LabelEx();
			this.FixTextRadioButton = new System.Windows.Forms.RadioButton();
			this.SpaceRadioButton = new System.Windows.Forms.RadioButton();
			this.HaifunRadioButton = new System.Windows.Forms.RadioButton();
			this.UnderRadioButton = new System.Windows.Forms.RadioButton();
			this.FileIDCheckBox = new System.Windows.Forms.CheckBox();
			this.labelEx17 = new LorsaZo.LabelEx();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.RefButton = new LorsaZo.ImageButton();
			this.labelEx16 = new LorsaZo.LabelEx();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.ExtButton = new LorsaZo.ImageButton();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.DisableExtListBox = new LorsaZo.ExtListBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.EnableExtListBox = new LorsaZo.ExtListBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.OldDataCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.LFPathLabelEx = new LorsaZo.LabelEx();
			this.labelEx15 = new LorsaZo.LabelEx();
			this.LFChangeButton = new LorsaZo.ImageButton();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.labelEx18 = new LorsaZo.LabelEx();
			this.SFPathLabelEx = new LorsaZo.LabelEx();
			this.labelEx14 = new LorsaZo.LabelEx();
			this.SFChangeButton = new LorsaZo.ImageButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.labelEx25 = new LorsaZo.LabelEx();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.PXUserPassButton = new LorsaZo.ImageButton();
			this.labelEx29 = new LorsaZo.LabelEx();
			this.IEOptionButton = new LorsaZo.ImageButton();
			this.labelEx13 = new LorsaZo.LabelEx();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.ErrorLog_Button = new LorsaZo.ImageButton();
			this.labelEx30 = new LorsaZo.LabelEx();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.Version_Button = new LorsaZo.ImageButton();
			this.labelEx12 = new LorsaZo.LabelEx();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.Serial_Button = new LorsaZo.ImageButton();
			this.labelEx11 = new LorsaZo.LabelEx();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.Help_Button = new LorsaZo.ImageButton();
			this.labelEx10 = new LorsaZo.LabelEx();
			this.ApplyButton = new LorsaZo.ImageButton();
			this.Cancel_Button = new LorsaZo.ImageButton();
			this.OK_Button = new LorsaZo.ImageButton();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DomainNumUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PDFNumUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HTMLNumUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CPUAnalysieUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CPUCopypeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CPUWebUpDown)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.groupBox9.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tabControl1.Location = new System.Drawing.Point(7, 8);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(523, 354);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.White;
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 27);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(515, 323);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "全般";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.AutoKeyOffRadioButton);
			this.groupBox2.Controls.Add(this.AutoKeyOnRadioButton);
			this.groupBox2.Controls.Add(this.labelEx23);
			this.groupBox2.Controls.Add(this.labelEx9);
			this.groupBox2.Controls.Add(this.labelEx8);
			this.groupBox2.Controls.Add(this.labelEx7);
			this.groupBox2.Controls.Add(this.DomainNumUpDown);
			this.groupBox2.Controls.Add(this.PDFNumUpDown);
			this.groupBox2.Controls.Add(this.HTMLNumUpDown);
			this.groupBox2.Controls.Add(this.labelEx6);
			this.groupBox2.Controls.Add(this.labelEx5);
			this.groupBox2.Controls.Add(this.labelEx4);
			this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(503, 134);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "検索ページ数の既定値";
			// 
			// AutoKeyOffRadioButton
			// 
			this.AutoKeyOffRadioButton.AutoSize = true;
			this.AutoKeyOffRadioButton.ForeColor = System.Drawing.Color.Black;
			this.AutoKeyOffRadioButton.Location = new System.Drawing.Point(202, 20);
			this.AutoKeyOffRadioButton.Name = "AutoKeyOffRadioButton";
			this.AutoKeyOffRadioButton.Size = new System.Drawing.Size(50, 22);
			this.AutoKeyOffRadioButton.TabIndex = 1;
			this.AutoKeyOffRadioButton.Text = "無効";
			this.AutoKeyOffRadioButton.UseVisualStyleBackColor = true;
			// 
			// AutoKeyOnRadioButton
			// 
			this.AutoKeyOnRadioButton.AutoSize = true;
			this.AutoKeyOnRadioButton.Checked = true;
			this.AutoKeyOnRadioButton.ForeColor = System.Drawing.Color.Black;
			this.AutoKeyOnRadioButton.Location = new System.Drawing.Point(146, 20);
			this.AutoKeyOnRadioButton.Name = "AutoKeyOnRadioButton";
			this.AutoKeyOnRadioButton.Size = new System.Drawing.Size(50, 22);
			this.AutoKeyOnRadioButton.TabIndex = 0;
			this.AutoKeyOnRadioButton.TabStop = true;
			this.AutoKeyOnRadioButton.Text = "有効";
			this.AutoKeyOnRadioButton.UseVisualStyleBackColor = true;
			// 
			// labelEx23
			// 
			this.labelEx23.AutoSize = true;
			this.labelEx23.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx23.ForeColor = System.Drawing.Color.Black;
			this.labelEx23.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx23.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx23.Location = new System.Drawing.Point(6, 25);
			this.labelEx23.MoneyFlag = false;
			this.labelEx23.Name = "labelEx23";
			this.labelEx23.NumText = "";
			this.labelEx23.PasswordEnable = false;
			this.labelEx23.RightColor = System.Drawing.Color.Transparent;
			this.labelEx23.SelectFlag = false;
			this.labelEx23.Size = new System.Drawing.Size(120, 18);
			this.labelEx23.TabIndex = 10;
			this.labelEx23.Text = "キーワード自動設定 ";
			// 
			// labelEx9
			// 
			this.labelEx9.AutoSize = true;
			this.labelEx9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx9.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx9.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx9.Location = new System.Drawing.Point(251, 105);
			this.labelEx9.MoneyFlag = false;
			this.labelEx9.Name = "labelEx9";
			this.labelEx9.NumText = "";
			this.labelEx9.PasswordEnable = false;
			this.labelEx9.RightColor = System.Drawing.Color.Transparent;
			this.labelEx9.SelectFlag = false;
			this.labelEx9.Size = new System.Drawing.Size(86, 12);
			this.labelEx9.TabIndex = 9;
			this.labelEx9.Text = "(0 から 100 まで)";
			// 
			// labelEx8
			// 
			this.labelEx8.AutoSize = true;
			this.labelEx8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx8.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx8.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx8.Location = new System.Drawing.Point(251, 77);
			this.labelEx8.MoneyFlag = false;
			this.labelEx8.Name = "labelEx8";
			this.labelEx8.NumText = "";
			this.labelEx8.PasswordEnable = false;
			this.labelEx8.RightColor = System.Drawing.Color.Transparent;
			this.labelEx8.SelectFlag = false;
			this.labelEx8.Size = new System.Drawing.Size(80, 12);
			this.labelEx8.TabIndex = 8;
			this.labelEx8.Text = "(0 から 50 まで)";
			// 
			// labelEx7
			// 
			this.labelEx7.AutoSize = true;
			this.labelEx7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx7.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx7.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx7.Location = new System.Drawing.Point(251, 51);
			this.labelEx7.MoneyFlag = false;
			this.labelEx7.Name = "labelEx7";
			this.labelEx7.NumText = "";
			this.labelEx7.PasswordEnable = false;
			this.labelEx7.RightColor = System.Drawing.Color.Transparent;
			this.labelEx7.SelectFlag = false;
			this.labelEx7.Size = new System.Drawing.Size(86, 12);
			this.labelEx7.TabIndex = 7;
			this.labelEx7.Text = "(0 から 100 まで)";
			// 
			// DomainNumUpDown
			// 
			this.DomainNumUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.DomainNumUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.DomainNumUpDown.Location = new System.Drawing.Point(168, 103);
			this.DomainNumUpDown.Name = "DomainNumUpDown";
			this.DomainNumUpDown.Size = new System.Drawing.Size(77, 19);
			this.DomainNumUpDown.TabIndex = 4;
			this.DomainNumUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// PDFNumUpDown
			// 
			this.PDFNumUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.PDFNumUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.PDFNumUpDown.Location = new System.Drawing.Point(168, 75);
			this.PDFNumUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.PDFNumUpDown.Name = "PDFNumUpDown";
			this.PDFNumUpDown.Size = new System.Drawing.Size(77, 19);
			this.PDFNumUpDown.TabIndex = 3;
			this.PDFNumUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// HTMLNumUpDown
			// 
			this.HTMLNumUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.HTMLNumUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.HTMLNumUpDown.Location = new System.Drawing.Point(168, 49);
			this.HTMLNumUpDown.Name = "HTMLNumUpDown";
			this.HTMLNumUpDown.Size = new System.Drawing.Size(77, 19);
			this.HTMLNumUpDown.TabIndex = 2;
			this.HTMLNumUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// labelEx6
			// 
			this.labelEx6.AutoSize = true;
			this.labelEx6.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx6.ForeColor = System.Drawing.Color.Black;
			this.labelEx6.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx6.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx6.Location = new System.Drawing.Point(6, 105);
			this.labelEx6.MoneyFlag = false;
			this.labelEx6.Name = "labelEx6";
			this.labelEx6.NumText = "";
			this.labelEx6.PasswordEnable = false;
			this.labelEx6.RightColor = System.Drawing.Color.Transparent;
			this.labelEx6.SelectFlag = false;
			this.labelEx6.Size = new System.Drawing.Size(156, 18);
			this.labelEx6.TabIndex = 3;
			this.labelEx6.Text = "特定ドメイン検索ページ数 ";
			// 
			// labelEx5
			// 
			this.labelEx5.AutoSize = true;
			this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx5.ForeColor = System.Drawing.Color.Black;
			this.labelEx5.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx5.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx5.Location = new System.Drawing.Point(6, 77);
			this.labelEx5.MoneyFlag = false;
			this.labelEx5.Name = "labelEx5";
			this.labelEx5.NumText = "";
			this.labelEx5.PasswordEnable = false;
			this.labelEx5.RightColor = System.Drawing.Color.Transparent;
			this.labelEx5.SelectFlag = false;
			this.labelEx5.Size = new System.Drawing.Size(111, 18);
			this.labelEx5.TabIndex = 2;
			this.labelEx5.Text = "PDF 検索ページ数 ";
			// 
			// labelEx4
			// 
			this.labelEx4.AutoSize = true;
			this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx4.ForeColor = System.Drawing.Color.Black;
			this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx4.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx4.Location = new System.Drawing.Point(6, 51);
			this.labelEx4.MoneyFlag = false;
			this.labelEx4.Name = "labelEx4";
			this.labelEx4.NumText = "";
			this.labelEx4.PasswordEnable = false;
			this.labelEx4.RightColor = System.Drawing.Color.Transparent;
			this.labelEx4.SelectFlag = false;
			this.labelEx4.Size = new System.Drawing.Size(122, 18);
			this.labelEx4.TabIndex = 1;
			this.labelEx4.Text = "HTML 検索ページ数 ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelEx28);
			this.groupBox1.Controls.Add(this.labelEx27);
			this.groupBox1.Controls.Add(this.labelEx26);
			this.groupBox1.Controls.Add(this.CPUAnalysieUpDown);
			this.groupBox1.Controls.Add(this.labelEx24);
			this.groupBox1.Controls.Add(this.labelEx3);
			this.groupBox1.Controls.Add(this.CPUCopypeUpDown);
			this.groupBox1.Controls.Add(this.labelEx2);
			this.groupBox1.Controls.Add(this.CPUWebUpDown);
			this.groupBox1.Controls.Add(this.labelEx1);
			this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox1.Location = new System.Drawing.Point(6, 141);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(503, 158);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "同時処理数";
			// 
			// labelEx28
			// 
			this.labelEx28.AutoSize = true;
			this.labelEx28.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx28.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx28.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx28.Location = new System.Drawing.Point(251, 85);
			this.labelEx28.MoneyFlag = false;
			this.labelEx28.Name = "labelEx28";
			this.labelEx28.NumText = "";
			this.labelEx28.PasswordEnable = false;
			this.labelEx28.RightColor = System.Drawing.Color.Transparent;
			this.labelEx28.SelectFlag = false;
			this.labelEx28.Size = new System.Drawing.Size(80, 12);
			this.labelEx28.TabIndex = 10;
			this.labelEx28.Text = "(1 から 10 まで)";
			// 
			// labelEx27
			// 
			this.labelEx27.AutoSize = true;
			this.labelEx27.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx27.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx27.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx27.Location = new System.Drawing.Point(251, 56);
			this.labelEx27.MoneyFlag = false;
			this.labelEx27.Name = "labelEx27";
			this.labelEx27.NumText = "";
			this.labelEx27.PasswordEnable = false;
			this.labelEx27.RightColor = System.Drawing.Color.Transparent;
			this.labelEx27.SelectFlag = false;
			this.labelEx27.Size = new System.Drawing.Size(80, 12);
			this.labelEx27.TabIndex = 9;
			this.labelEx27.Text = "(1 から 10 まで)";
			// 
			// labelEx26
			// 
			this.labelEx26.AutoSize = true;
			this.labelEx26.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx26.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx26.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx26.Location = new System.Drawing.Point(251, 29);
			this.labelEx26.MoneyFlag = false;
			this.labelEx26.Name = "labelEx26";
			this.labelEx26.NumText = "";
			this.labelEx26.PasswordEnable = false;
			this.labelEx26.RightColor = System.Drawing.Color.Transparent;
			this.labelEx26.SelectFlag = false;
			this.labelEx26.Size = new System.Drawing.Size(80, 12);
			this.labelEx26.TabIndex = 8;
			this.labelEx26.Text = "(1 から 10 まで)";
			// 
			// CPUAnalysieUpDown
			// 
			this.CPUAnalysieUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CPUAnalysieUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CPUAnalysieUpDown.Location = new System.Drawing.Point(168, 54);
			this.CPUAnalysieUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.CPUAnalysieUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.CPUAnalysieUpDown.Name = "CPUAnalysieUpDown";
			this.CPUAnalysieUpDown.Size = new System.Drawing.Size(77, 19);
			this.CPUAnalysieUpDown.TabIndex = 6;
			this.CPUAnalysieUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelEx24
			// 
			this.labelEx24.AutoSize = true;
			this.labelEx24.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx24.ForeColor = System.Drawing.Color.Black;
			this.labelEx24.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx24.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx24.Location = new System.Drawing.Point(6, 53);
			this.labelEx24.MoneyFlag = false;
			this.labelEx24.Name = "labelEx24";
			this.labelEx24.NumText = "";
			this.labelEx24.PasswordEnable = false;
			this.labelEx24.RightColor = System.Drawing.Color.Transparent;
			this.labelEx24.SelectFlag = false;
			this.labelEx24.Size = new System.Drawing.Size(72, 18);
			this.labelEx24.TabIndex = 7;
			this.labelEx24.Text = "同時解析数 ";
			// 
			// labelEx3
			// 
			this.labelEx3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx3.Location = new System.Drawing.Point(14, 107);
			this.labelEx3.MoneyFlag = false;
			this.labelEx3.Name = "labelEx3";
			this.labelEx3.NumText = "";
			this.labelEx3.PasswordEnable = false;
			this.labelEx3.RightColor = System.Drawing.Color.Transparent;
			this.labelEx3.SelectFlag = false;
			this.labelEx3.Size = new System.Drawing.Size(414, 39);
			this.labelEx3.TabIndex = 2;
			this.labelEx3.Text = "* 同時処理数を増やすことにより、処理がはやく終わる可能性があります。\r\n   処理実行時のプロセッサ(CPU)使用率に余裕がある場合、値を変更してください。";
			this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CPUCopypeUpDown
			// 
			this.CPUCopypeUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CPUCopypeUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CPUCopypeUpDown.Location = new System.Drawing.Point(168, 83);
			this.CPUCopypeUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.CPUCopypeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.CPUCopypeUpDown.Name = "CPUCopypeUpDown";
			this.CPUCopypeUpDown.Size = new System.Drawing.Size(77, 19);
			this.CPUCopypeUpDown.TabIndex = 7;
			this.CPUCopypeUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelEx2
			// 
			this.labelEx2.AutoSize = true;
			this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx2.ForeColor = System.Drawing.Color.Black;
			this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx2.Location = new System.Drawing.Point(6, 82);
			this.labelEx2.MoneyFlag = false;
			this.labelEx2.Name = "labelEx2";
			this.labelEx2.NumText = "";
			this.labelEx2.PasswordEnable = false;
			this.labelEx2.RightColor = System.Drawing.Color.Transparent;
			this.labelEx2.SelectFlag = false;
			this.labelEx2.Size = new System.Drawing.Size(108, 18);
			this.labelEx2.TabIndex = 2;
			this.labelEx2.Text = "同時コピペ判定数 ";
			// 
			// CPUWebUpDown
			// 
			this.CPUWebUpDown.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CPUWebUpDown.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CPUWebUpDown.Location = new System.Drawing.Point(168, 24);
			this.CPUWebUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.CPUWebUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.CPUWebUpDown.Name = "CPUWebUpDown";
			this.CPUWebUpDown.Size = new System.Drawing.Size(77, 19);
			this.CPUWebUpDown.TabIndex = 5;
			this.CPUWebUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelEx1
			// 
			this.labelEx1.AutoSize = true;
			this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx1.ForeColor = System.Drawing.Color.Black;
			this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx1.Location = new System.Drawing.Point(6, 26);
			this.labelEx1.MoneyFlag = false;
			this.labelEx1.Name = "labelEx1";
			this.labelEx1.NumText = "";
			this.labelEx1.PasswordEnable = false;
			this.labelEx1.RightColor = System.Drawing.Color.Transparent;
			this.labelEx1.SelectFlag = false;
			this.labelEx1.Size = new System.Drawing.Size(108, 18);
			this.labelEx1.TabIndex = 0;
			this.labelEx1.Text = "同時サイト収集数 ";
			// 
			// tabPage5
			// 
			this.tabPage5.BackColor = System.Drawing.Color.White;
			this.tabPage5.Controls.Add(this.groupBox10);
			this.tabPage5.Controls.Add(this.groupBox9);
			this.tabPage5.Location = new System.Drawing.Point(4, 27);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(515, 323);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "構成";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.IDNameButton);
			this.groupBox10.Controls.Add(this.panel1);
			this.groupBox10.Controls.Add(this.FileIDCheckBox);
			this.groupBox10.Controls.Add(this.labelEx17);
			this.groupBox10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox10.Location = new System.Drawing.Point(6, 87);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(503, 217);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "学生/社員IDと名前の関係";
			// 
			// IDNameButton
			// 
			this.IDNameButton.ButtonHoverColor = System.Drawing.Color.White;
			this.IDNameButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.IDNameButton.Curvature = 2;
			this.IDNameButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IDNameButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.IDNameButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.IDNameButton.Location = new System.Drawing.Point(348, 181);
			this.IDNameButton.Name = "IDNameButton";
			this.IDNameButton.Size = new System.Drawing.Size(148, 25);
			this.IDNameButton.TabIndex = 2;
			this.IDNameButton.Text = "IDと名前の関連付け...";
			this.IDNameButton.TransparentColor = System.Drawing.Color.Transparent;
			this.IDNameButton.Click += new System.EventHandler(this.IDNameButton_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.labelEx22);
			this.panel1.Controls.Add(this.labelEx21);
			this.panel1.Controls.Add(this.labelEx20);
			this.panel1.Controls.Add(this.labelEx19);
			this.panel1.Controls.Add(this.FixTextRadioButton);
			this.panel1.Controls.Add(this.SpaceRadioButton);
			this.panel1.Controls.Add(this.HaifunRadioButton);
			this.panel1.Controls.Add(this.UnderRadioButton);
			this.panel1.Enabled = false;
			this.panel1.Location = new System.Drawing.Point(22, 61);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(385, 113);
			this.panel1.TabIndex = 6;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.numericUpDown1.Location = new System.Drawing.Point(107, 91);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(49, 19);
			this.numericUpDown1.TabIndex = 9;
			this.numericUpDown1.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// labelEx22
			// 
			this.labelEx22.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx22.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx22.LeftColor = System.Drawing.Color.Empty;
			this.labelEx22.Location = new System.Drawing.Point(162, 93);
			this.labelEx22.MoneyFlag = false;
			this.labelEx22.Name = "labelEx22";
			this.labelEx22.NumText = "";
			this.labelEx22.PasswordEnable = false;
			this.labelEx22.RightColor = System.Drawing.Color.Empty;
			this.labelEx22.SelectFlag = false;
			this.labelEx22.Size = new System.Drawing.Size(211, 17);
			this.labelEx22.TabIndex = 8;
			this.labelEx22.Text = "例：0034レポートファイル名.DOC";
			// 
			// labelEx21
			// 
			this.labelEx21.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx21.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx21.LeftColor = System.Drawing.Color.Empty;
			this.labelEx21.Location = new System.Drawing.Point(162, 66);
			this.labelEx21.MoneyFlag = false;
			this.labelEx21.Name = "labelEx21";
			this.labelEx21.NumText = "";
			this.labelEx21.PasswordEnable = false;
			this.labelEx21.RightColor = System.Drawing.Color.Empty;
			this.labelEx21.SelectFlag = false;
			this.labelEx21.Size = new System.Drawing.Size(211, 17);
			this.labelEx21.TabIndex = 8;
			this.labelEx21.Text = "例：0034 レポートファイル名.DOC";
			// 
			// labelEx20
			// 
			this.labelEx20.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx20.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx20.LeftColor = System.Drawing.Color.Empty;
			this.labelEx20.Location = new System.Drawing.Point(162, 38);
			this.labelEx20.MoneyFlag = false;
			this.labelEx20.Name = "labelEx20";
			this.labelEx20.NumText = "";
			this.labelEx20.PasswordEnable = false;
			this.labelEx20.RightColor = System.Drawing.Color.Empty;
			this.labelEx20.SelectFlag = false;
			this.labelEx20.Size = new System.Drawing.Size(211, 17);
			this.labelEx20.TabIndex = 8;
			this.labelEx20.Text = "例：0034-レポートファイル名.DOC";
			// 
			// labelEx19
			// 
			this.labelEx19.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx19.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx19.LeftColor = System.Drawing.Color.Empty;
			this.labelEx19.Location = new System.Drawing.Point(162, 10);
			this.labelEx19.MoneyFlag = false;
			this.labelEx19.Name = "labelEx19";
			this.labelEx19.NumText = "";
			this.labelEx19.PasswordEnable = false;
			this.labelEx19.RightColor = System.Drawing.Color.Empty;
			this.labelEx19.SelectFlag = false;
			this.labelEx19.Size = new System.Drawing.Size(211, 17);
			this.labelEx19.TabIndex = 7;
			this.labelEx19.Text = "例：0034_レポートファイル名.DOC";
			// 
			// FixTextRadioButton
			// 
			this.FixTextRadioButton.AutoSize = true;
			this.FixTextRadioButton.ForeColor = System.Drawing.Color.Black;
			this.FixTextRadioButton.Location = new System.Drawing.Point(15, 88);
			this.FixTextRadioButton.Name = "FixTextRadioButton";
			this.FixTextRadioButton.Size = new System.Drawing.Size(86, 22);
			this.FixTextRadioButton.TabIndex = 3;
			this.FixTextRadioButton.Text = "固定文字数";
			this.FixTextRadioButton.UseVisualStyleBackColor = true;
			this.FixTextRadioButton.CheckedChanged += new System.EventHandler(this.FixTextRadioButton_CheckedChanged);
			// 
			// SpaceRadioButton
			// 
			this.SpaceRadioButton.AutoSize = true;
			this.SpaceRadioButton.ForeColor = System.Drawing.Color.Black;
			this.SpaceRadioButton.Location = new System.Drawing.Point(15, 61);
			this.SpaceRadioButton.Name = "SpaceRadioButton";
			this.SpaceRadioButton.Size = new System.Drawing.Size(102, 22);
			this.SpaceRadioButton.TabIndex = 2;
			this.SpaceRadioButton.Text = "\" \" (スペース)";
			this.SpaceRadioButton.UseVisualStyleBackColor = true;
			// 
			// HaifunRadioButton
			// 
			this.HaifunRadioButton.AutoSize = true;
			this.HaifunRadioButton.ForeColor = System.Drawing.Color.Black;
			this.HaifunRadioButton.Location = new System.Drawing.Point(15, 33);
			this.HaifunRadioButton.Name = "HaifunRadioButton";
			this.HaifunRadioButton.Size = new System.Drawing.Size(103, 22);
			this.HaifunRadioButton.TabIndex = 1;
			this.HaifunRadioButton.Text = "\"-\" (ハイフン)";
			this.HaifunRadioButton.UseVisualStyleBackColor = true;
			// 
			// UnderRadioButton
			// 
			this.UnderRadioButton.AutoSize = true;
			this.UnderRadioButton.Checked = true;
			this.UnderRadioButton.ForeColor = System.Drawing.Color.Black;
			this.UnderRadioButton.Location = new System.Drawing.Point(15, 5);
			this.UnderRadioButton.Name = "UnderRadioButton";
			this.UnderRadioButton.Size = new System.Drawing.Size(141, 22);
			this.UnderRadioButton.TabIndex = 0;
			this.UnderRadioButton.TabStop = true;
			this.UnderRadioButton.Text = "\"_\" (アンダーライン)";
			this.UnderRadioButton.UseVisualStyleBackColor = true;
			// 
			// FileIDCheckBox
			// 
			this.FileIDCheckBox.AutoSize = true;
			this.FileIDCheckBox.ForeColor = System.Drawing.Color.Black;
			this.FileIDCheckBox.Location = new System.Drawing.Point(22, 42);
			this.FileIDCheckBox.Name = "FileIDCheckBox";
			this.FileIDCheckBox.Size = new System.Drawing.Size(209, 22);
			this.FileIDCheckBox.TabIndex = 1;
			this.FileIDCheckBox.Text = "ファイル名の一部をIDとして抽出";
			this.FileIDCheckBox.UseVisualStyleBackColor = true;
			this.FileIDCheckBox.CheckedChanged += new System.EventHandler(this.FileIDCheckBox_CheckedChanged);
			// 
			// labelEx17
			// 
			this.labelEx17.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx17.ForeColor = System.Drawing.Color.Black;
			this.labelEx17.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx17.LeftColor = System.Drawing.Color.Empty;
			this.labelEx17.Location = new System.Drawing.Point(6, 22);
			this.labelEx17.MoneyFlag = false;
			this.labelEx17.Name = "labelEx17";
			this.labelEx17.NumText = "";
			this.labelEx17.PasswordEnable = false;
			this.labelEx17.RightColor = System.Drawing.Color.Empty;
			this.labelEx17.SelectFlag = false;
			this.labelEx17.Size = new System.Drawing.Size(359, 17);
			this.labelEx17.TabIndex = 4;
			this.labelEx17.Text = "ファイル名の一部が、学生/社員IDの場合、IDを抽出します。";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.RefButton);
			this.groupBox9.Controls.Add(this.labelEx16);
			this.groupBox9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox9.Location = new System.Drawing.Point(6, 6);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(503, 75);
			this.groupBox9.TabIndex = 0;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "引用符";
			// 
			// RefButton
			// 
			this.RefButton.ButtonHoverColor = System.Drawing.Color.White;
			this.RefButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.RefButton.Curvature = 2;
			this.RefButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.RefButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.RefButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RefButton.Location = new System.Drawing.Point(348, 41);
			this.RefButton.Name = "RefButton";
			this.RefButton.Size = new System.Drawing.Size(148, 25);
			this.RefButton.TabIndex = 0;
			this.RefButton.Text = "引用符設定...";
			this.RefButton.TransparentColor = System.Drawing.Color.Transparent;
			this.RefButton.Click += new System.EventHandler(this.RefButton_Click);
			// 
			// labelEx16
			// 
			this.labelEx16.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx16.ForeColor = System.Drawing.Color.Black;
			this.labelEx16.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx16.LeftColor = System.Drawing.Color.Empty;
			this.labelEx16.Location = new System.Drawing.Point(6, 21);
			this.labelEx16.MoneyFlag = false;
			this.labelEx16.Name = "labelEx16";
			this.labelEx16.NumText = "";
			this.labelEx16.PasswordEnable = false;
			this.labelEx16.RightColor = System.Drawing.Color.Empty;
			this.labelEx16.SelectFlag = false;
			this.labelEx16.Size = new System.Drawing.Size(425, 45);
			this.labelEx16.TabIndex = 3;
			this.labelEx16.Text = "指定した引用符内の文章はコピペ判定対象から除外されます。";
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = System.Drawing.Color.White;
			this.tabPage6.Controls.Add(this.ExtButton);
			this.tabPage6.Controls.Add(this.groupBox12);
			this.tabPage6.Controls.Add(this.groupBox11);
			this.tabPage6.Location = new System.Drawing.Point(4, 27);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(515, 323);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "対応拡張子";
			// 
			// ExtButton
			// 
			this.ExtButton.ButtonHoverColor = System.Drawing.Color.White;
			this.ExtButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ExtButton.Curvature = 2;
			this.ExtButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ExtButton.Enabled = false;
			this.ExtButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ExtButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ExtButton.Location = new System.Drawing.Point(289, 272);
			this.ExtButton.Name = "ExtButton";
			this.ExtButton.Size = new System.Drawing.Size(213, 25);
			this.ExtButton.TabIndex = 2;
			this.ExtButton.Text = "非対応拡張子の対応方法...";
			this.ExtButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ExtButton.Click += new System.EventHandler(this.ExtButton_Click);
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.DisableExtListBox);
			this.groupBox12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox12.Location = new System.Drawing.Point(260, 6);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(245, 260);
			this.groupBox12.TabIndex = 1;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "非対応拡張子";
			// 
			// DisableExtListBox
			// 
			this.DisableExtListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DisableExtListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.DisableExtListBox.ExtLists = null;
			this.DisableExtListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DisableExtListBox.FormattingEnabled = true;
			this.DisableExtListBox.ItemHeight = 36;
			this.DisableExtListBox.Location = new System.Drawing.Point(7, 25);
			this.DisableExtListBox.Name = "DisableExtListBox";
			this.DisableExtListBox.Size = new System.Drawing.Size(231, 216);
			this.DisableExtListBox.TabIndex = 1;
			this.DisableExtListBox.SelectedIndexChanged += new System.EventHandler(this.DisableExtListBox_SelectedIndexChanged);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.EnableExtListBox);
			this.groupBox11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox11.Location = new System.Drawing.Point(6, 6);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(245, 260);
			this.groupBox11.TabIndex = 0;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "対応拡張子";
			// 
			// EnableExtListBox
			// 
			this.EnableExtListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.EnableExtListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.EnableExtListBox.ExtLists = null;
			this.EnableExtListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EnableExtListBox.FormattingEnabled = true;
			this.EnableExtListBox.ItemHeight = 36;
			this.EnableExtListBox.Location = new System.Drawing.Point(6, 25);
			this.EnableExtListBox.Name = "EnableExtListBox";
			this.EnableExtListBox.Size = new System.Drawing.Size(231, 216);
			this.EnableExtListBox.TabIndex = 0;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.White;
			this.tabPage4.Controls.Add(this.groupBox14);
			this.tabPage4.Controls.Add(this.groupBox8);
			this.tabPage4.Controls.Add(this.groupBox7);
			this.tabPage4.Location = new System.Drawing.Point(4, 27);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(515, 323);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "保存データ";
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.OldDataCheckBox);
			this.groupBox14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox14.Location = new System.Drawing.Point(6, 138);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(502, 68);
			this.groupBox14.TabIndex = 4;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "古いデータフォーマット";
			// 
			// OldDataCheckBox
			// 
			this.OldDataCheckBox.AutoSize = true;
			this.OldDataCheckBox.ForeColor = System.Drawing.Color.Black;
			this.OldDataCheckBox.Location = new System.Drawing.Point(9, 26);
			this.OldDataCheckBox.Name = "OldDataCheckBox";
			this.OldDataCheckBox.Size = new System.Drawing.Size(279, 22);
			this.OldDataCheckBox.TabIndex = 0;
			this.OldDataCheckBox.Text = "起動時に古いデータフォーマットを更新する。";
			this.OldDataCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.LFPathLabelEx);
			this.groupBox8.Controls.Add(this.labelEx15);
			this.groupBox8.Controls.Add(this.LFChangeButton);
			this.groupBox8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox8.Location = new System.Drawing.Point(6, 223);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(502, 90);
			this.groupBox8.TabIndex = 3;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "文献集";
			this.groupBox8.Visible = false;
			// 
			// LFPathLabelEx
			// 
			this.LFPathLabelEx.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LFPathLabelEx.ForeColor = System.Drawing.Color.Black;
			this.LFPathLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.LFPathLabelEx.LeftColor = System.Drawing.Color.Empty;
			this.LFPathLabelEx.Location = new System.Drawing.Point(6, 38);
			this.LFPathLabelEx.MoneyFlag = false;
			this.LFPathLabelEx.Name = "LFPathLabelEx";
			this.LFPathLabelEx.NumText = "";
			this.LFPathLabelEx.PasswordEnable = false;
			this.LFPathLabelEx.RightColor = System.Drawing.Color.Empty;
			this.LFPathLabelEx.SelectFlag = false;
			this.LFPathLabelEx.Size = new System.Drawing.Size(339, 40);
			this.LFPathLabelEx.TabIndex = 3;
			// 
			// labelEx15
			// 
			this.labelEx15.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx15.ForeColor = System.Drawing.Color.Black;
			this.labelEx15.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx15.LeftColor = System.Drawing.Color.Empty;
			this.labelEx15.Location = new System.Drawing.Point(6, 21);
			this.labelEx15.MoneyFlag = false;
			this.labelEx15.Name = "labelEx15";
			this.labelEx15.NumText = "";
			this.labelEx15.PasswordEnable = false;
			this.labelEx15.RightColor = System.Drawing.Color.Empty;
			this.labelEx15.SelectFlag = false;
			this.labelEx15.Size = new System.Drawing.Size(75, 12);
			this.labelEx15.TabIndex = 2;
			this.labelEx15.Text = "現在の場所：";
			// 
			// LFChangeButton
			// 
			this.LFChangeButton.ButtonHoverColor = System.Drawing.Color.White;
			this.LFChangeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LFChangeButton.Curvature = 2;
			this.LFChangeButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.LFChangeButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.LFChangeButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LFChangeButton.Location = new System.Drawing.Point(351, 58);
			this.LFChangeButton.Name = "LFChangeButton";
			this.LFChangeButton.Size = new System.Drawing.Size(140, 23);
			this.LFChangeButton.TabIndex = 1;
			this.LFChangeButton.Text = "フォルダー変更...";
			this.LFChangeButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.labelEx18);
			this.groupBox7.Controls.Add(this.SFPathLabelEx);
			this.groupBox7.Controls.Add(this.labelEx14);
			this.groupBox7.Controls.Add(this.SFChangeButton);
			this.groupBox7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox7.Location = new System.Drawing.Point(6, 6);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(502, 126);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "保存フォルダー (判定済みレポート集・文献集)";
			// 
			// labelEx18
			// 
			this.labelEx18.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx18.ForeColor = System.Drawing.Color.Black;
			this.labelEx18.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx18.LeftColor = System.Drawing.Color.Empty;
			this.labelEx18.Location = new System.Drawing.Point(6, 81);
			this.labelEx18.MoneyFlag = false;
			this.labelEx18.Name = "labelEx18";
			this.labelEx18.NumText = "";
			this.labelEx18.PasswordEnable = false;
			this.labelEx18.RightColor = System.Drawing.Color.Empty;
			this.labelEx18.SelectFlag = false;
			this.labelEx18.Size = new System.Drawing.Size(488, 40);
			this.labelEx18.TabIndex = 4;
			this.labelEx18.Text = "判定済みレポート集・文献集の保存フォルダーは、デフォルトではマイドキュメントに設定されています。\r\n空き容量が少ない場合、保存フォルダーを変更することができます。";
			// 
			// SFPathLabelEx
			// 
			this.SFPathLabelEx.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SFPathLabelEx.ForeColor = System.Drawing.Color.Black;
			this.SFPathLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.SFPathLabelEx.LeftColor = System.Drawing.Color.Empty;
			this.SFPathLabelEx.Location = new System.Drawing.Point(6, 39);
			this.SFPathLabelEx.MoneyFlag = false;
			this.SFPathLabelEx.Name = "SFPathLabelEx";
			this.SFPathLabelEx.NumText = "";
			this.SFPathLabelEx.PasswordEnable = false;
			this.SFPathLabelEx.RightColor = System.Drawing.Color.Empty;
			this.SFPathLabelEx.SelectFlag = false;
			this.SFPathLabelEx.Size = new System.Drawing.Size(339, 40);
			this.SFPathLabelEx.TabIndex = 4;
			this.SFPathLabelEx.Text = "C:\\Users\\sampleuser\\Documents\\Copypelna\\Subjects";
			// 
			// labelEx14
			// 
			this.labelEx14.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx14.ForeColor = System.Drawing.Color.Black;
			this.labelEx14.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx14.LeftColor = System.Drawing.Color.Empty;
			this.labelEx14.Location = new System.Drawing.Point(6, 21);
			this.labelEx14.MoneyFlag = false;
			this.labelEx14.Name = "labelEx14";
			this.labelEx14.NumText = "";
			this.labelEx14.PasswordEnable = false;
			this.labelEx14.RightColor = System.Drawing.Color.Empty;
			this.labelEx14.SelectFlag = false;
			this.labelEx14.Size = new System.Drawing.Size(78, 16);
			this.labelEx14.TabIndex = 2;
			this.labelEx14.Text = "現在の場所：";
			// 
			// SFChangeButton
			// 
			this.SFChangeButton.ButtonHoverColor = System.Drawing.Color.White;
			this.SFChangeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SFChangeButton.Curvature = 2;
			this.SFChangeButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.SFChangeButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SFChangeButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.SFChangeButton.Location = new System.Drawing.Point(351, 54);
			this.SFChangeButton.Name = "SFChangeButton";
			this.SFChangeButton.Size = new System.Drawing.Size(140, 25);
			this.SFChangeButton.TabIndex = 1;
			this.SFChangeButton.Text = "フォルダー変更...";
			this.SFChangeButton.TransparentColor = System.Drawing.Color.Transparent;
			this.SFChangeButton.Click += new System.EventHandler(this.SFChangeButton_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.White;
			this.tabPage2.Controls.Add(this.groupBox13);
			this.tabPage2.Controls.Add(this.groupBox6);
			this.tabPage2.Location = new System.Drawing.Point(4, 27);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(515, 323);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "プロキシ";
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.labelEx25);
			this.groupBox13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox13.Location = new System.Drawing.Point(6, 147);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(502, 168);
			this.groupBox13.TabIndex = 1;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "注意";
			// 
			// labelEx25
			// 
			this.labelEx25.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelEx25.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx25.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx25.Location = new System.Drawing.Point(6, 21);
			this.labelEx25.MoneyFlag = false;
			this.labelEx25.Name = "labelEx25";
			this.labelEx25.NumText = "";
			this.labelEx25.PasswordEnable = false;
			this.labelEx25.RightColor = System.Drawing.Color.Transparent;
			this.labelEx25.SelectFlag = false;
			this.labelEx25.Size = new System.Drawing.Size(485, 143);
			this.labelEx25.TabIndex = 3;
			this.labelEx25.Text = resources.GetString("labelEx25.Text");
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.PXUserPassButton);
			this.groupBox6.Controls.Add(this.labelEx29);
			this.groupBox6.Controls.Add(this.IEOptionButton);
			this.groupBox6.Controls.Add(this.labelEx13);
			this.groupBox6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox6.Location = new System.Drawing.Point(6, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(502, 142);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "プロキシ設定";
			// 
			// PXUserPassButton
			// 
			this.PXUserPassButton.ButtonHoverColor = System.Drawing.Color.White;
			this.PXUserPassButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PXUserPassButton.Curvature = 2;
			this.PXUserPassButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.PXUserPassButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.PXUserPassButton.ForeColor = System.Drawing.Color.Black;
			this.PXUserPassButton.Location = new System.Drawing.Point(290, 106);
			this.PXUserPassButton.Name = "PXUserPassButton";
			this.PXUserPassButton.Size = new System.Drawing.Size(201, 25);
			this.PXUserPassButton.TabIndex = 5;
			this.PXUserPassButton.Text = "ユーザー、パスワード設定...";
			this.PXUserPassButton.TransparentColor = System.Drawing.Color.Transparent;
			this.PXUserPassButton.Click += new System.EventHandler(this.PXUserPassButton_Click);
			// 
			// labelEx29
			// 
			this.labelEx29.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx29.ForeColor = System.Drawing.Color.Black;
			this.labelEx29.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx29.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx29.Location = new System.Drawing.Point(6, 82);
			this.labelEx29.MoneyFlag = false;
			this.labelEx29.Name = "labelEx29";
			this.labelEx29.NumText = "";
			this.labelEx29.PasswordEnable = false;
			this.labelEx29.RightColor = System.Drawing.Color.Transparent;
			this.labelEx29.SelectFlag = false;
			this.labelEx29.Size = new System.Drawing.Size(485, 35);
			this.labelEx29.TabIndex = 4;
			this.labelEx29.Text = "認証が必要なプロキシサーバーをご使用の際は、ユーザー、パスワード\r\nを設定してください。";
			// 
			// IEOptionButton
			// 
			this.IEOptionButton.ButtonHoverColor = System.Drawing.Color.White;
			this.IEOptionButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.IEOptionButton.Curvature = 2;
			this.IEOptionButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IEOptionButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.IEOptionButton.ForeColor = System.Drawing.Color.Black;
			this.IEOptionButton.Location = new System.Drawing.Point(290, 46);
			this.IEOptionButton.Name = "IEOptionButton";
			this.IEOptionButton.Size = new System.Drawing.Size(201, 25);
			this.IEOptionButton.TabIndex = 1;
			this.IEOptionButton.Text = "インターネット オプション...";
			this.IEOptionButton.TransparentColor = System.Drawing.Color.Transparent;
			this.IEOptionButton.Click += new System.EventHandler(this.IEOptionButton_Click);
			// 
			// labelEx13
			// 
			this.labelEx13.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx13.ForeColor = System.Drawing.Color.Black;
			this.labelEx13.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx13.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx13.Location = new System.Drawing.Point(6, 23);
			this.labelEx13.MoneyFlag = false;
			this.labelEx13.Name = "labelEx13";
			this.labelEx13.NumText = "";
			this.labelEx13.PasswordEnable = false;
			this.labelEx13.RightColor = System.Drawing.Color.Transparent;
			this.labelEx13.SelectFlag = false;
			this.labelEx13.Size = new System.Drawing.Size(485, 35);
			this.labelEx13.TabIndex = 3;
			this.labelEx13.Text = "Internet Explorer で指定したプロキシ設定を使用して、\r\nインターネット接続が行われます。\r\n";
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.White;
			this.tabPage3.Controls.Add(this.groupBox15);
			this.tabPage3.Controls.Add(this.groupBox5);
			this.tabPage3.Controls.Add(this.groupBox4);
			this.tabPage3.Controls.Add(this.groupBox3);
			this.tabPage3.Location = new System.Drawing.Point(4, 27);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(515, 323);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "ヘルプ";
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.ErrorLog_Button);
			this.groupBox15.Controls.Add(this.labelEx30);
			this.groupBox15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox15.Location = new System.Drawing.Point(6, 131);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(502, 62);
			this.groupBox15.TabIndex = 3;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "ログ";
			// 
			// ErrorLog_Button
			// 
			this.ErrorLog_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.ErrorLog_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ErrorLog_Button.Curvature = 2;
			this.ErrorLog_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ErrorLog_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ErrorLog_Button.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ErrorLog_Button.Location = new System.Drawing.Point(356, 31);
			this.ErrorLog_Button.Name = "ErrorLog_Button";
			this.ErrorLog_Button.Size = new System.Drawing.Size(140, 25);
			this.ErrorLog_Button.TabIndex = 1;
			this.ErrorLog_Button.Text = "ログの表示...";
			this.ErrorLog_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.ErrorLog_Button.Click += new System.EventHandler(this.ErrorLog_Button_Click);
			// 
			// labelEx30
			// 
			this.labelEx30.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx30.ForeColor = System.Drawing.Color.Black;
			this.labelEx30.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx30.LeftColor = System.Drawing.Color.Empty;
			this.labelEx30.Location = new System.Drawing.Point(38, 21);
			this.labelEx30.MoneyFlag = false;
			this.labelEx30.Name = "labelEx30";
			this.labelEx30.NumText = "";
			this.labelEx30.PasswordEnable = false;
			this.labelEx30.RightColor = System.Drawing.Color.Empty;
			this.labelEx30.SelectFlag = false;
			this.labelEx30.Size = new System.Drawing.Size(312, 18);
			this.labelEx30.TabIndex = 1;
			this.labelEx30.Text = "トレースログと最近のエラーログ情表示します。";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.Version_Button);
			this.groupBox5.Controls.Add(this.labelEx12);
			this.groupBox5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox5.Location = new System.Drawing.Point(6, 196);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(502, 62);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "バージョン情報";
			// 
			// Version_Button
			// 
			this.Version_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Version_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Version_Button.Curvature = 2;
			this.Version_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.Version_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Version_Button.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Version_Button.Location = new System.Drawing.Point(356, 31);
			this.Version_Button.Name = "Version_Button";
			this.Version_Button.Size = new System.Drawing.Size(140, 25);
			this.Version_Button.TabIndex = 1;
			this.Version_Button.Text = "バージョン情報...";
			this.Version_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.Version_Button.Click += new System.EventHandler(this.Version_Button_Click);
			// 
			// labelEx12
			// 
			this.labelEx12.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx12.ForeColor = System.Drawing.Color.Black;
			this.labelEx12.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx12.LeftColor = System.Drawing.Color.Empty;
			this.labelEx12.Location = new System.Drawing.Point(38, 21);
			this.labelEx12.MoneyFlag = false;
			this.labelEx12.Name = "labelEx12";
			this.labelEx12.NumText = "";
			this.labelEx12.PasswordEnable = false;
			this.labelEx12.RightColor = System.Drawing.Color.Empty;
			this.labelEx12.SelectFlag = false;
			this.labelEx12.Size = new System.Drawing.Size(218, 18);
			this.labelEx12.TabIndex = 1;
			this.labelEx12.Text = "バージョン情報を表示します。";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.Serial_Button);
			this.groupBox4.Controls.Add(this.labelEx11);
			this.groupBox4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox4.Location = new System.Drawing.Point(6, 69);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(502, 62);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "シリアルナンバー";
			// 
			// Serial_Button
			// 
			this.Serial_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Serial_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Serial_Button.Curvature = 2;
			this.Serial_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.Serial_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Serial_Button.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Serial_Button.Location = new System.Drawing.Point(356, 31);
			this.Serial_Button.Name = "Serial_Button";
			this.Serial_Button.Size = new System.Drawing.Size(140, 25);
			this.Serial_Button.TabIndex = 1;
			this.Serial_Button.Text = "登録...";
			this.Serial_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.Serial_Button.Click += new System.EventHandler(this.Serial_Button_Click);
			// 
			// labelEx11
			// 
			this.labelEx11.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx11.ForeColor = System.Drawing.Color.Black;
			this.labelEx11.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx11.LeftColor = System.Drawing.Color.Empty;
			this.labelEx11.Location = new System.Drawing.Point(38, 21);
			this.labelEx11.MoneyFlag = false;
			this.labelEx11.Name = "labelEx11";
			this.labelEx11.NumText = "";
			this.labelEx11.PasswordEnable = false;
			this.labelEx11.RightColor = System.Drawing.Color.Empty;
			this.labelEx11.SelectFlag = false;
			this.labelEx11.Size = new System.Drawing.Size(240, 26);
			this.labelEx11.TabIndex = 1;
			this.labelEx11.Text = "シリアルナンバー登録画面を表示します。";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.Help_Button);
			this.groupBox3.Controls.Add(this.labelEx10);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox3.Location = new System.Drawing.Point(6, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(502, 62);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "マニュアル";
			// 
			// Help_Button
			// 
			this.Help_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Help_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Help_Button.Curvature = 2;
			this.Help_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.Help_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Help_Button.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Help_Button.Location = new System.Drawing.Point(356, 31);
			this.Help_Button.Name = "Help_Button";
			this.Help_Button.Size = new System.Drawing.Size(140, 25);
			this.Help_Button.TabIndex = 1;
			this.Help_Button.Text = "マニュアル...";
			this.Help_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.Help_Button.Click += new System.EventHandler(this.Help_Button_Click);
			// 
			// labelEx10
			// 
			this.labelEx10.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx10.ForeColor = System.Drawing.Color.Black;
			this.labelEx10.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx10.LeftColor = System.Drawing.Color.Empty;
			this.labelEx10.Location = new System.Drawing.Point(38, 21);
			this.labelEx10.MoneyFlag = false;
			this.labelEx10.Name = "labelEx10";
			this.labelEx10.NumText = "";
			this.labelEx10.PasswordEnable = false;
			this.labelEx10.RightColor = System.Drawing.Color.Empty;
			this.labelEx10.SelectFlag = false;
			this.labelEx10.Size = new System.Drawing.Size(218, 18);
			this.labelEx10.TabIndex = 1;
			this.labelEx10.Text = "オンラインマニュアルを表示します。";
			// 
			// ApplyButton
			// 
			this.ApplyButton.ButtonHoverColor = System.Drawing.Color.White;
			this.ApplyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ApplyButton.Curvature = 2;
			this.ApplyButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ApplyButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ApplyButton.Location = new System.Drawing.Point(404, 377);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(90, 28);
			this.ApplyButton.TabIndex = 5;
			this.ApplyButton.Text = "適用";
			this.ApplyButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Cancel_Button.Curvature = 2;
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Cancel_Button.Location = new System.Drawing.Point(223, 377);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
			this.Cancel_Button.TabIndex = 4;
			this.Cancel_Button.Text = "キャンセル";
			this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// OK_Button
			// 
			this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OK_Button.Curvature = 2;
			this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.OK_Button.Location = new System.Drawing.Point(42, 377);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new System.Drawing.Size(90, 28);
			this.OK_Button.TabIndex = 3;
			this.OK_Button.Text = "OK";
			this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
			// 
			// CPSettingForm
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.Cancel_Button;
			this.ClientSize = new System.Drawing.Size(537, 412);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CPSettingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "オプション";
			this.Load += new System.EventHandler(this.CPSettingForm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DomainNumUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PDFNumUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HTMLNumUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CPUAnalysieUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CPUCopypeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CPUWebUpDown)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox15.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
