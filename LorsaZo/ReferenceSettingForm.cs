/*
 * Lets the user edit, for each language, the quotation marks, the reference-number format and the
 * start and end title strings that mark quoted text, and previews the result in sample labels.
 * Each language's values live in a ReferenceTextSetting object cached in m_dtReferene and keyed by
 * language name. The controls show one language at a time. Switching languages first writes the
 * controls back into the outgoing language's object and then loads the incoming one. The
 * radio-button and text-box handlers only redraw the preview. OK and Apply flush the controls and
 * save every cached object.
 */
namespace LorsaZo
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public partial class ReferenceSettingForm : Form
	{
		/// <summary>
		/// Builds the cache before InitializeComponent, then replaces the designer fonts with
		/// pixel-sized copies made by GetDpiFont. One font instance is shared by all eleven radio
		/// buttons, and the two title boxes reuse the combo box's font.
		/// </summary>
		public ReferenceSettingForm()
		{
			m_dtReferene = new System.Collections.Hashtable();

			InitializeComponent();

			Font dpifont = GetDpiFont(this.panel1.Font);

			panel1.Font = dpifont;
			Font dpifont2 = GetDpiFont(this.LangComboBox.Font);

			LangComboBox.Font = dpifont2;
			Font dpifont3 = GetDpiFont(this.MarkRadioButton1.Font);

			MarkRadioButton1.Font = dpifont3;
			this.MarkRadioButton2.Font = dpifont3;
			this.MarkRadioButton3.Font = dpifont3;
			this.MarkRadioButton4.Font = dpifont3;
			this.MarkRadioButton5.Font = dpifont3;
			this.MarkRadioButton6.Font = dpifont3;
			this.MarkRadioButton7.Font = dpifont3;

			this.NumRadioButton1.Font = dpifont3;
			this.NumRadioButton2.Font = dpifont3;
			this.NumRadioButton3.Font = dpifont3;
			this.NumRadioButton4.Font = dpifont3;
			StartTitleTextBox.Font = dpifont2;
			this.EndTitleTextBox.Font = dpifont2;
		}

		/// <summary>
		/// Converts a point size to a pixel size at 96 pixels per 72 points, so a 9pt font becomes
		/// 9 * 96 / 72 = 12px. The font is created with GraphicsUnit.Pixel, so its on-screen size
		/// stays fixed whatever the system DPI is. A null font falls back to the form's own font.
		/// </summary>
		private Font GetDpiFont(Font oldFont)
		{
			if (oldFont == null)
			{
				oldFont = this.Font;
			}
			float dpi_size = oldFont.SizeInPoints * 96.0f / 72.0f;
			Font dpi_Font = new Font(oldFont.FontFamily, dpi_size, oldFont.Style, GraphicsUnit.Pixel);
			return dpi_Font;
		}

		/// <summary>
		/// Names the language whose values the controls currently hold, which is the key
		/// SetCurrentSetting writes back to. It starts as 日本語 to match the language that the Load
		/// handler selects.
		/// </summary>
		private string m_strCurrentLangName = "日本語";
		/// <summary>
		/// Language name to ReferenceTextSetting. Entries are added on first access and never
		/// removed, so edits to a language survive switching away and back until the dialog saves
		/// them.
		/// </summary>
		private Hashtable m_dtReferene;

		/// <summary>
		/// フォームロード
		/// </summary>
		private void ReferenceSettingForm_Load(object sender, EventArgs e)
		{
			CopypelnaSetting stConfigSetting = new CopypelnaSetting();
			DataTable dt = stConfigSetting.LanguageData;

			// With no language rows the combo box stays empty, no setting is loaded, and the
			// controls keep their designer defaults.
			if (dt != null && dt.Rows.Count > 0)
			{
				LangComboBox.Items.Clear();
				foreach (DataRow rw in dt.Rows)
				{
					LangComboBox.Items.Add(rw["LangName"].ToString());
				}

				// The controls are loaded before the Text assignment. Setting Text can raise
				// SelectedIndexChanged, which writes the controls back into 日本語 and reloads them,
				// so at that point they must already hold that language's values.
				InitCtl("日本語");
				LangComboBox.Text = "日本語";
			}
		}

		/// <summary>
		/// コントロール初期化
		/// </summary>
		/// <param name="strLangName"></param>
		private void InitCtl(string strLangName)
		{
			// An empty name is ignored and leaves the controls unchanged. Each Checked or Text
			// assignment below raises its change handler, which refreshes the preview labels.
			if (strLangName == "")
			{
				return;
			}

			ReferenceTextSetting rtSetting = GetCurrentReferenceTextSetting(strLangName);
			if (rtSetting != null)
			{
				string strStartText = rtSetting.RefStartText;
				string strEndText = rtSetting.RefEndText;

				// Only an exact start/end pair selects a mark button. A mismatched or unknown
				// pair, such as 『 with ), falls through to MarkRadioButton1 (なし).
				if (strStartText == "『" &&
					strEndText == "』")
				{
					MarkRadioButton2.Checked = true;
				}
				else if (strStartText == "「" &&
					strEndText == "」")
				{
					MarkRadioButton3.Checked = true;
				}
				else if (strStartText == "【" &&
				strEndText == "】")
				{
					MarkRadioButton4.Checked = true;
				}
				else if (strStartText == "[" &&
				strEndText == "]")
				{
					MarkRadioButton5.Checked = true;
				}
				else if (strStartText == "<" &&
				strEndText == ">")
				{
					MarkRadioButton6.Checked = true;
				}
				else if (strStartText == "(" &&
				strEndText == ")")
				{
					MarkRadioButton7.Checked = true;
				}
				else
				{
					MarkRadioButton1.Checked = true;
				}

				string strStartNumText = rtSetting.RefStartNumText;
				string strEndNumText = rtSetting.RefEndNumText;

				// The number prefix keeps the asterisk, so "(*" with ")" selects NumRadioButton2,
				// whose example reads (*1). Any other pair selects NumRadioButton1.
				if (strStartNumText == "(*" &&
					strEndNumText == ")")
				{
					NumRadioButton2.Checked = true;
				}
				else if (strStartNumText == "[*" &&
					strEndNumText == "]")
				{
					NumRadioButton3.Checked = true;
				}
				else if (strStartNumText == "<*" &&
					strEndNumText == ">")
				{
					NumRadioButton4.Checked = true;
				}
				else
				{
					NumRadioButton1.Checked = true;
				}

				StartTitleTextBox.Text = rtSetting.RefStartTitle;
				string strEndTitle = rtSetting.RefEndTitle;
				EndTitleTextBox.Text = strEndTitle;
			}
		}

		/// <summary>
		/// 現在のコントロールの状態を保存
		/// </summary>
		/// <param name="strLangName"></param>
		private void SetCurrentSetting(string strLangName)
		{
			// Reverses the mapping in InitCtl, writing the checked buttons and both title texts
			// into the cached object for strLangName. If no button in a group is checked, that
			// group's fields are left as they were. Titles are stored exactly as typed, untrimmed,
			// while the preview shows them trimmed.
			if (strLangName == "")
			{
				return;
			}

			ReferenceTextSetting rtSetting = GetCurrentReferenceTextSetting(strLangName);
			if (rtSetting != null)
			{
				if (MarkRadioButton1.Checked)
				{
					rtSetting.RefStartText = "";
					rtSetting.RefEndText = "";
				}
				else if (MarkRadioButton2.Checked)
				{
					rtSetting.RefStartText = "『";
					rtSetting.RefEndText = "』";
				}
				else if (MarkRadioButton3.Checked)
				{
					rtSetting.RefStartText = "「";
					rtSetting.RefEndText = "」";
				}
				else if (MarkRadioButton4.Checked)
				{
					rtSetting.RefStartText = "【";
					rtSetting.RefEndText = "】";
				}
				else if (MarkRadioButton5.Checked)
				{
					rtSetting.RefStartText = "[";
					rtSetting.RefEndText = "]";
				}
				else if (MarkRadioButton6.Checked)
				{
					rtSetting.RefStartText = "<";
					rtSetting.RefEndText = ">";
				}
				else if (MarkRadioButton7.Checked)
				{
					rtSetting.RefStartText = "(";
					rtSetting.RefEndText = ")";
				}

				if (NumRadioButton1.Checked)
				{
					rtSetting.RefStartNumText = "";
					rtSetting.RefEndNumText = "";
				}
				else if (NumRadioButton2.Checked)
				{
					rtSetting.RefStartNumText = "(*";
					rtSetting.RefEndNumText = ")";
				}
				else if (NumRadioButton3.Checked)
				{
					rtSetting.RefStartNumText = "[*";
					rtSetting.RefEndNumText = "]";
				}
				else if (NumRadioButton4.Checked)
				{
					rtSetting.RefStartNumText = "<*";
					rtSetting.RefEndNumText = ">";
				}

				rtSetting.RefStartTitle = StartTitleTextBox.Text;
				rtSetting.RefEndTitle = EndTitleTextBox.Text;
			}
		}

		/// <summary>
		/// Returns the cached object for the language, or constructs one with
		/// ReferenceTextSetting(strLangName) and caches it, so each language is constructed at most
		/// once per dialog. Null is returned only for an empty name. A null table is recreated
		/// here.
		/// </summary>
		private ReferenceTextSetting GetCurrentReferenceTextSetting(string strLangName)
		{
			ReferenceTextSetting rtSetting = null;
			if (strLangName == "")
			{
				return null;
			}

			if (m_dtReferene == null)
			{
				m_dtReferene = new Hashtable();
			}

			if (m_dtReferene.ContainsKey(strLangName) == false)
			{
				rtSetting = new ReferenceTextSetting(strLangName);
				m_dtReferene.Add(strLangName, rtSetting);
			}
			else
			{
				rtSetting = ((ReferenceTextSetting)m_dtReferene[strLangName]);
			}
			return rtSetting;
		}

		/// <summary>
		/// クリック時
		/// </summary>
		private void MarkRadioButton1_Click(object sender, EventArgs e)
		{

		}

		private void NumRadioButton1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Both marks come back as empty strings when MarkRadioButton1 or no mark button is
		/// checked.
		/// </summary>
		private void GetMarkString(out string strStartMark, out string strEndMark)
		{
			strStartMark = "";
			strEndMark = "";
			if (MarkRadioButton2.Checked)
			{
				strStartMark = "『";
				strEndMark = "』";
			}
			else if (MarkRadioButton3.Checked)
			{
				strStartMark = "「";
				strEndMark = "」";
			}
			else if (MarkRadioButton4.Checked)
			{
				strStartMark = "【";
				strEndMark = "】";
			}
			else if (MarkRadioButton5.Checked)
			{
				strStartMark = "[";
				strEndMark = "]";
			}
			else if (MarkRadioButton6.Checked)
			{
				strStartMark = "<";
				strEndMark = ">";
			}
			else if (MarkRadioButton7.Checked)
			{
				strStartMark = "(";
				strEndMark = ")";
			}
		}
		/// <summary>
		/// Builds the reference suffix for an example number. For instance, NumRadioButton3 with
		/// iNum 2 gives "[*2]". NumRadioButton1 yields an empty string.
		/// </summary>
		private string GetNumString(int iNum)
		{
			string strNum = "";
			if (NumRadioButton2.Checked)
			{
				strNum = "(*" + iNum.ToString() + ")";
			}
			else if (NumRadioButton3.Checked)
			{
				strNum = "[*" + iNum.ToString() + "]";
			}
			else if (NumRadioButton4.Checked)
			{
				strNum = "<*" + iNum.ToString() + ">";
			}
			return strNum;
		}

		private void StartTitleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			string strTitle = StartTitleTextBox.Text;
			// Both the ASCII space and the full-width space are trimmed from each end.
			string strTarget = " 　";
			strTitle = strTitle.TrimStart(strTarget.ToCharArray());
			strTitle = strTitle.TrimEnd(strTarget.ToCharArray());
			this.StartTitleLabelEx.Text = strTitle;
			// With an empty start title nothing in the example counts as quoted text by title, so
			// every title-related example label turns black.
			if (strTitle.Length == 0)
			{
				StartTitleLabelEx.ForeColor = System.Drawing.Color.Black;
				this.NumLableEx1.ForeColor = System.Drawing.Color.Black;
				this.NumLableEx2.ForeColor = System.Drawing.Color.Black;
				this.EndTitleLabelEx.ForeColor = System.Drawing.Color.Black;
				this.EndlabelEx.ForeColor = System.Drawing.Color.Black;
				return;
			}

			string strEndTitle = EndTitleTextBox.Text;
			strEndTitle = strEndTitle.TrimStart(strTarget.ToCharArray());
			strEndTitle = strEndTitle.TrimEnd(strTarget.ToCharArray());
			this.EndTitleLabelEx.Text = strEndTitle;

			StartTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.NumLableEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.NumLableEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.EndTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);

			// A non-empty end title closes the quoted block, so the text after it (EndlabelEx)
			// stays black.
			if (strEndTitle.Length > 0)
			{
				this.EndlabelEx.ForeColor = System.Drawing.Color.Black;
				return;
			}
			// An empty end title means the block runs to the end of the document. A placeholder is
			// shown and the trailing line is drawn red as well.
			this.EndTitleLabelEx.Text = "○○";
			this.EndlabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
		}

		/// <summary>
		/// Shares the colouring rules of StartTitleTextBox_TextChanged, but when the trimmed start
		/// title is empty it only refreshes StartTitleLabelEx.Text and leaves every colour and the
		/// end-title label unchanged.
		/// </summary>
		private void EndTitleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			string strTitle = StartTitleTextBox.Text;
			string strTarget = " 　";
			strTitle = strTitle.TrimStart(strTarget.ToCharArray());
			strTitle = strTitle.TrimEnd(strTarget.ToCharArray());
			this.StartTitleLabelEx.Text = strTitle;
			if (strTitle.Length > 0)
			{
				StartTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.NumLableEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.NumLableEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.EndTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);

				string strEndTitle = EndTitleTextBox.Text;
				strEndTitle = strEndTitle.TrimStart(strTarget.ToCharArray());
				strEndTitle = strEndTitle.TrimEnd(strTarget.ToCharArray());
				this.EndTitleLabelEx.Text = strEndTitle;

				if (strEndTitle.Length == 0)
				{
					this.EndlabelEx.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
					this.EndTitleLabelEx.Text = "○○";
					return;
				}
				this.EndlabelEx.ForeColor = System.Drawing.Color.Black;
			}
		}

		private void LangComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string strLangName = LangComboBox.Text;
			// The outgoing language must be written back before InitCtl overwrites the controls,
			// and m_strCurrentLangName is updated only afterwards. Reordering these steps would
			// store one language's values under another's name.
			SetCurrentSetting(m_strCurrentLangName);
			if (strLangName == "日本語")
			{
				MarkRadioButton2.Enabled = true;
				MarkRadioButton3.Enabled = true;
				MarkRadioButton4.Enabled = true;
			}
			else
			{
				// Only 日本語 enables the three full-width mark buttons (2–4). InitCtl can still
				// check one of them if the stored marks match.
				MarkRadioButton2.Enabled = false;
				MarkRadioButton3.Enabled = false;
				MarkRadioButton4.Enabled = false;
			}
			InitCtl(strLangName);
			m_strCurrentLangName = strLangName;
		}

		/// <summary>
		/// Every mark button in the group is wired here, so it runs for both the button losing and
		/// the button gaining the check. When なし is checked, the number panel is disabled and the
		/// examples turn black with fixed (*n) text, whatever number style is selected.
		/// </summary>
		private void MarkRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (MarkRadioButton1.Checked)
			{
				this.panel3.Enabled = false;
				this.MarkLabelEx1.Text = "『○○○○○○』(*1)";
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
				this.MarkLabelEx2.Text = "『○○○○○○○○○○』(*2)";
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			}
			else if (MarkRadioButton2.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "『○○○○○○』" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "『○○○○○○○○○○』" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
			else if (MarkRadioButton3.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "「○○○○○○」" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "「○○○○○○○○○○」" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
			else if (MarkRadioButton4.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "【○○○○○○】" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "【○○○○○○○○○○】" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
			else if (MarkRadioButton5.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "[○○○○○○]" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "[○○○○○○○○○○]" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
			else if (MarkRadioButton6.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "<○○○○○○>" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "<○○○○○○○○○○>" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
			else if (MarkRadioButton7.Checked)
			{
				this.panel3.Enabled = true;
				this.MarkLabelEx1.Text = "(○○○○○○)" + GetNumString(1);
				this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
				this.MarkLabelEx2.Text = "(○○○○○○○○○○)" + GetNumString(2);
				this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			}
		}

		private void NumRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			string strStartMark = "";
			string strEndMark = "";
			GetMarkString(out strStartMark, out strEndMark);

			// With no mark selected the example falls back to 『』 so that the number format still
			// has something to attach to. This handler changes only text, never colour.
			if (strStartMark.Length == 0)
			{
				strStartMark = "『";
			}
			if (strEndMark.Length == 0)
			{
				strEndMark = "』";
			}


			if (NumRadioButton1.Checked)
			{
				this.MarkLabelEx1.Text = strStartMark + "○○○○○○" + strEndMark;
				this.MarkLabelEx2.Text = strStartMark + "○○○○○○○○○○" + strEndMark;
			}
			else if (this.NumRadioButton2.Checked)
			{
				this.MarkLabelEx1.Text = strStartMark + "○○○○○○" + strEndMark + "(*1)";
				this.MarkLabelEx2.Text = strStartMark + "○○○○○○○○○○" + strEndMark + "(*2)";
			}
			else if (NumRadioButton3.Checked)
			{
				this.MarkLabelEx1.Text = strStartMark + "○○○○○○" + strEndMark + "[*1]";
				this.MarkLabelEx2.Text = strStartMark + "○○○○○○○○○○" + strEndMark + "[*2]";
			}
			else if (NumRadioButton4.Checked)
			{
				this.MarkLabelEx1.Text = strStartMark + "○○○○○○" + strEndMark + "<*1>";
				this.MarkLabelEx2.Text = strStartMark + "○○○○○○○○○○" + strEndMark + "<*2>";
			}
		}
		private void OK_Button_Click(object sender, EventArgs e)
		{
			// DialogResult is set only on success, which closes the modal dialog. OK_Button's own
			// DialogResult is None, so a failed save leaves the dialog open.
			bool b = SaveSetting();
			if (b == false)
			{
				MessageBox.Show("設定の保存に失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			// Saves without closing, and a failure only shows a message.
			bool b = SaveSetting();
			if (b == false)
			{
				MessageBox.Show("設定の保存に失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool SaveSetting()
		{
			bool bRet = false;
			// The controls are flushed into the current language first, or the latest edits would
			// not be saved.
			SetCurrentSetting(m_strCurrentLangName);

			if (m_dtReferene != null && m_dtReferene.Count > 0)
			{
				bool bOK = true;
				// Every cached language is saved, including ones that were only viewed. A failure
				// does not stop the loop, so the remaining languages are still attempted.
				foreach (ReferenceTextSetting rtSetting in m_dtReferene.Values)
				{
					if (rtSetting.SaveSetting() == false)
					{
						bOK = false;
					}
				}
				// The result is true only when the cache is non-empty and every save succeeded.
				bRet = bOK;
			}
			return bRet;
		}
	}
}
