/*
 * A keyword-picking dialog. Callers set PickKeywords to fill the candidate list and SelectedItems
 * to preset the confirmed list, then read SelectedItems back. Selected candidates are joined into
 * InputKeyTextBox, and AddButton moves that text into FixKeyListBox. DelButton sends a confirmed
 * keyword back to the text box. The handlers enable AddButton, KeyCopyButton and DelButton from
 * the text and the current selections, and each click handler disables its own button again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorsaZo
{
	/// <summary>
	/// Dialog that builds the keyword list in FixKeyListBox from typed text and from candidates in
	/// KeyListBox.
	/// </summary>
	public class MultiSelectCtlExKeyPopup : System.Windows.Forms.Form
	{
		private LabelEx labelEx1;
		private System.Windows.Forms.TextBox InputKeyTextBox;
		private LabelEx labelEx2;
		private LabelEx labelEx3;
		private LabelEx labelEx4;
		private System.Windows.Forms.ListBox KeyListBox;
		private LabelEx labelEx5;
		private System.Windows.Forms.ListBox FixKeyListBox;
		private LabelEx labelEx6;
		private LabelEx labelEx7;
		private LabelEx labelEx8;
		private System.Windows.Forms.GroupBox groupBox1;
		private LabelEx labelEx9;
		/// <summary>
		/// Holds only the last array assigned, while KeyListBox may hold items from earlier
		/// assignments too.
		/// </summary>
		private string[] m_strPickKeywords = null;
		private ImageButton OK_Button;
		private ImageButton Cancel_Button;
		private ImageButton AddButton;
		private ImageButton KeyCopyButton;
		private ImageButton DelButton;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Adding is refused only once the count exceeds this value. With the default 5, six
		/// keywords fit and the warning quotes 6. SelectedItems ignores the limit.
		/// </summary>
		private int m_iLimitItem = 5;

		public int LimitItem
		{
			get
			{
				return (m_iLimitItem);
			}
			set
			{
				m_iLimitItem = value;
			}
		}

		public string[] PickKeywords
		{
			get
			{
				return (m_strPickKeywords);
			}
			set
			{
				// Appends without clearing KeyListBox, so setting this twice keeps both sets.
				m_strPickKeywords = value;
				if(m_strPickKeywords != null)
					KeyListBox.Items.AddRange(m_strPickKeywords);				
			}
		}

		/// <summary>
		/// The getter returns a new array and never null, so with no keywords it is empty. The
		/// setter replaces the whole list with no limit or duplicate check, and null or empty input
		/// just clears it.
		/// </summary>
		public string[] SelectedItems
		{
			get
			{
				ArrayList arList = new ArrayList();
				if(FixKeyListBox.Items != null)
				{
					if(FixKeyListBox.Items.Count > 0)
					{
						arList.AddRange(FixKeyListBox.Items);
					}
				}
				return ((string[])arList.ToArray(typeof(string)));
			}
			set
			{
				string[] strList = value;
				FixKeyListBox.Items.Clear();
				if(strList != null)
				{
					if(strList.Length > 0)
						FixKeyListBox.Items.AddRange(strList);
				}
			}
		}

		/// <summary>
		/// Converts points to pixels at 96 DPI, so 9pt becomes 12px at every system DPI. A null
		/// font falls back to the form font.
		/// </summary>
		private Font GetDpiFont(Font oldFont)
		{
			if(oldFont == null) oldFont = this.Font;

			float size = oldFont.SizeInPoints * (96 / 72f);
			Font newFont = new Font(oldFont.FontFamily, size, oldFont.Style, GraphicsUnit.Pixel);
			return newFont;
		}

		public MultiSelectCtlExKeyPopup()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// One Font instance is shared by all three controls.
			Font newFont = GetDpiFont(this.Font);

			KeyListBox.Font = newFont;
			FixKeyListBox.Font = newFont;
			InputKeyTextBox.Font = newFont;

			// The old font must be captured before the group box is given its new one, because the
			// restore below relies on it.
			Font oldFont = groupBox1.Font;
			Font grFont = GetDpiFont(groupBox1.Font);
			groupBox1.Font = grFont;
			// labelEx9 would otherwise inherit the group box's new font, so it gets the old one
			// back.
			labelEx9.Font = oldFont;
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiSelectCtlExKeyPopup));
            this.InputKeyTextBox = new System.Windows.Forms.TextBox();
            this.KeyListBox = new System.Windows.Forms.ListBox();
            this.FixKeyListBox = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelEx9 = new LabelEx();
            this.OK_Button = new ImageButton();
            this.Cancel_Button = new ImageButton();
            this.labelEx8 = new LabelEx();
            this.labelEx7 = new LabelEx();
            this.labelEx6 = new LabelEx();
            this.labelEx5 = new LabelEx();
            this.labelEx4 = new LabelEx();
            this.labelEx3 = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.AddButton = new ImageButton();
            this.KeyCopyButton = new ImageButton();
            this.DelButton = new ImageButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // InputKeyTextBox
            // 
            this.InputKeyTextBox.Location = new System.Drawing.Point(14, 28);
            this.InputKeyTextBox.Name = "InputKeyTextBox";
            this.InputKeyTextBox.Size = new System.Drawing.Size(223, 19);
            this.InputKeyTextBox.TabIndex = 1;
            this.InputKeyTextBox.TextChanged += new System.EventHandler(this.InputKeyTextBox_TextChanged);
            // 
            // KeyListBox
            // 
            this.KeyListBox.FormattingEnabled = true;
            this.KeyListBox.ItemHeight = 12;
            this.KeyListBox.Location = new System.Drawing.Point(14, 137);
            this.KeyListBox.Name = "KeyListBox";
            this.KeyListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.KeyListBox.Size = new System.Drawing.Size(223, 88);
            this.KeyListBox.TabIndex = 8;
            this.KeyListBox.SelectedIndexChanged += new System.EventHandler(this.KeyListBox_SelectedIndexChanged);
            // 
            // FixKeyListBox
            // 
            this.FixKeyListBox.FormattingEnabled = true;
            this.FixKeyListBox.ItemHeight = 12;
            this.FixKeyListBox.Location = new System.Drawing.Point(321, 46);
            this.FixKeyListBox.Name = "FixKeyListBox";
            this.FixKeyListBox.Size = new System.Drawing.Size(221, 136);
            this.FixKeyListBox.TabIndex = 13;
            this.FixKeyListBox.SelectedIndexChanged += new System.EventHandler(this.FixKeyListBox_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelEx9);
            this.groupBox1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(299, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 103);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "キーワード指定の例 ";
            // 
            // labelEx9
            // 
            this.labelEx9.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx9.LeftColor = System.Drawing.Color.Empty;
            this.labelEx9.Location = new System.Drawing.Point(6, 20);
            this.labelEx9.MoneyFlag = false;
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.NumText = "";
            this.labelEx9.PasswordEnable = false;
            this.labelEx9.RightColor = System.Drawing.Color.Empty;
            this.labelEx9.SelectFlag = false;
            this.labelEx9.Size = new System.Drawing.Size(230, 80);
            this.labelEx9.TabIndex = 0;
            this.labelEx9.Text = "デジタルコンテンツビジネス\r\nデジタルコンテンツ産業\r\nデジタルコンテンツ ビジネス\r\nデジタルコンテンツ ビジネス 未来";
            // 
            // OK_Button
            // 
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(356, 339);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 28);
            this.OK_Button.TabIndex = 17;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(452, 339);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 18;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelEx8
            // 
            this.labelEx8.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx8.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx8.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(12, 239);
            this.labelEx8.MoneyFlag = false;
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.NumText = "";
            this.labelEx8.PasswordEnable = false;
            this.labelEx8.RightColor = System.Drawing.Color.Transparent;
            this.labelEx8.SelectFlag = false;
            this.labelEx8.Size = new System.Drawing.Size(269, 94);
            this.labelEx8.TabIndex = 15;
            this.labelEx8.Text = "コピペ元のWebページを見つけるために、適切なキーワードを指定する必要があります。例えば「デジタルコンテンツビジネスの未来" +
    "像」というタイトルのレポートであれば、右のように指定します。";
            // 
            // labelEx7
            // 
            this.labelEx7.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx7.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx7.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(322, 184);
            this.labelEx7.MoneyFlag = false;
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.NumText = "";
            this.labelEx7.PasswordEnable = false;
            this.labelEx7.RightColor = System.Drawing.Color.Transparent;
            this.labelEx7.SelectFlag = false;
            this.labelEx7.Size = new System.Drawing.Size(220, 31);
            this.labelEx7.TabIndex = 14;
            this.labelEx7.Text = "各行のキーワードで検索を行います。";
            // 
            // labelEx6
            // 
            this.labelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx6.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx6.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx6.LeftColor = System.Drawing.Color.White;
            this.labelEx6.Location = new System.Drawing.Point(321, 27);
            this.labelEx6.MoneyFlag = false;
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.NumText = "";
            this.labelEx6.PasswordEnable = false;
            this.labelEx6.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx6.SelectFlag = false;
            this.labelEx6.Size = new System.Drawing.Size(221, 20);
            this.labelEx6.TabIndex = 12;
            this.labelEx6.Text = "  キーワード";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx5
            // 
            this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx5.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx5.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(318, 9);
            this.labelEx5.MoneyFlag = false;
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.NumText = "";
            this.labelEx5.PasswordEnable = false;
            this.labelEx5.RightColor = System.Drawing.Color.Transparent;
            this.labelEx5.SelectFlag = false;
            this.labelEx5.Size = new System.Drawing.Size(132, 14);
            this.labelEx5.TabIndex = 11;
            this.labelEx5.Text = "確定したキーワード";
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx4.LeftColor = System.Drawing.Color.White;
            this.labelEx4.Location = new System.Drawing.Point(14, 118);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(223, 20);
            this.labelEx4.TabIndex = 7;
            this.labelEx4.Text = "  キーワード候補";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx3
            // 
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(12, 97);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Transparent;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(84, 14);
            this.labelEx3.TabIndex = 3;
            this.labelEx3.Text = "候補ワード";
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(12, 48);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(225, 42);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "スペースで区切って入力すると、\r\nすべての語句を含むページを検索します。";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(97, 16);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "キーワード入力";
            // 
            // AddButton
            // 
            this.AddButton.ButtonHoverColor = System.Drawing.Color.White;
            this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddButton.Curvature = 2;
            this.AddButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddButton.Enabled = false;
            this.AddButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddButton.Location = new System.Drawing.Point(243, 27);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(69, 24);
            this.AddButton.TabIndex = 9;
            this.AddButton.Text = "追加 →";
            this.AddButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // KeyCopyButton
            // 
            this.KeyCopyButton.ButtonHoverColor = System.Drawing.Color.White;
            this.KeyCopyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyCopyButton.Curvature = 2;
            this.KeyCopyButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.KeyCopyButton.Enabled = false;
            this.KeyCopyButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyCopyButton.Location = new System.Drawing.Point(90, 91);
            this.KeyCopyButton.Name = "KeyCopyButton";
            this.KeyCopyButton.Size = new System.Drawing.Size(147, 23);
            this.KeyCopyButton.TabIndex = 4;
            this.KeyCopyButton.Text = "↑キーワードにコピー";
            this.KeyCopyButton.TransparentColor = System.Drawing.Color.Transparent;
            this.KeyCopyButton.Click += new System.EventHandler(this.KeyCopyButton_Click);
            // 
            // DelButton
            // 
            this.DelButton.ButtonHoverColor = System.Drawing.Color.White;
            this.DelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DelButton.Curvature = 2;
            this.DelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DelButton.Enabled = false;
            this.DelButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DelButton.Location = new System.Drawing.Point(243, 54);
            this.DelButton.Name = "DelButton";
            this.DelButton.Size = new System.Drawing.Size(69, 24);
            this.DelButton.TabIndex = 10;
            this.DelButton.Text = "← 削除";
            this.DelButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
            // 
            // MultiSelectCtlExKeyPopup
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(554, 372);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelEx8);
            this.Controls.Add(this.labelEx7);
            this.Controls.Add(this.FixKeyListBox);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.DelButton);
            this.Controls.Add(this.KeyListBox);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.KeyCopyButton);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.InputKeyTextBox);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiSelectCtlExKeyPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "キーワード選択";
            this.Load += new System.EventHandler(this.MultiSelectCtlExPopup_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void MultiSelectCtlExPopup_Load(object sender, System.EventArgs e)
		{
		}

		private void OK_Button_Click(object sender, System.EventArgs e)
		{
			// OK_Button has DialogResult None, so this assignment is what ends the dialog with OK,
			// by a click or by Enter through AcceptButton.
			this.DialogResult = DialogResult.OK;
		}

		private void KeyListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(KeyListBox.SelectedIndices != null)
			{
				if(KeyListBox.SelectedIndices.Count > 0)
				{
					// This only enables the button; KeyCopyButton_Click disables it again.
					this.KeyCopyButton.Enabled = true;
				}
			}
		}

		private void InputKeyTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Any non-empty text enables adding, including whitespace only.
			if(InputKeyTextBox.Text.Length > 0)
				this.AddButton.Enabled = true;
			else
				this.AddButton.Enabled = false;
		}

		/// <summary>
		/// Clearing the selection does not disable DelButton here; only DelButton_Click does.
		/// </summary>
		private void FixKeyListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.FixKeyListBox.SelectedIndices != null)
			{
				if(FixKeyListBox.SelectedIndices.Count > 0)
				{
					DelButton.Enabled = true;
				}
			}
		}

		private void KeyCopyButton_Click(object sender, System.EventArgs e)
		{
			if(KeyListBox.SelectedItems != null)
			{
				string strAllText = "";
				
				// Each item is cast to string, so candidates are expected to be strings from
				// PickKeywords.
				foreach(object o in KeyListBox.SelectedItems)
				{
					string strText = (string)o;
					if(strAllText.Length > 0)
						strAllText += " ";
					strAllText += strText;
				}

				// Terms are joined with spaces, which searches for all of them. Input "X" plus
				// selected "A" and "B" gives "X A B".
				if(InputKeyTextBox.Text.Length > 0)
					InputKeyTextBox.Text = InputKeyTextBox.Text + " " + strAllText;
				else
					InputKeyTextBox.Text = strAllText;
				// Clearing the selection raises SelectedIndexChanged with no indices, which leaves
				// the button state alone, so the line below still disables it.
				this.KeyListBox.SelectedIndex = -1;
			}
			this.KeyCopyButton.Enabled = false;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if(InputKeyTextBox.Text.Length > 0)
			{
				// The text is stored as typed, untrimmed, so "A" and "A " count as different
				// keywords.
				string strInputKey = InputKeyTextBox.Text;
				
				if(FixKeyListBox.Items != null)
				{
					// With an empty list both checks are skipped, so the first keyword is always
					// accepted whatever LimitItem is.
					if(this.FixKeyListBox.Items.Count > 0)
					{
						// The limit is checked before duplicates. The duplicate match is exact and
						// case-sensitive.
						if(FixKeyListBox.Items.Count > m_iLimitItem)
						{
							int iLimit = m_iLimitItem + 1;
							System.Windows.Forms.MessageBox.Show("キーワードには" + iLimit.ToString() + "つ以上登録できません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}

						foreach(object o in FixKeyListBox.Items)
						{
							string strKey = (string)o;
							if(strKey == strInputKey)
							{
								System.Windows.Forms.MessageBox.Show("「" + strInputKey + "」は既にキーワードに登録されています。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
					}
				}

				FixKeyListBox.Items.Add(strInputKey);
				// Selecting the new item enables DelButton through
				// FixKeyListBox_SelectedIndexChanged.
				FixKeyListBox.SelectedItem = strInputKey;
				
				// Clearing the text raises TextChanged, which already disables AddButton.
				InputKeyTextBox.Text = "";
			}
			this.AddButton.Enabled = false;
		}

		private void DelButton_Click(object sender, System.EventArgs e)
		{
			// SelectedItem is null when nothing is selected, which skips the removal.
			string strKey = (string)FixKeyListBox.SelectedItem;
			if(strKey != null)
			{
				if(strKey.Length > 0)
				{
					// The removed keyword goes back into the input box so it can be edited and
					// added again.
					InputKeyTextBox.Text = strKey;
					// Remove drops the first item equal to the text.
					FixKeyListBox.Items.Remove(strKey);
				}
			}
			DelButton.Enabled = false;
		}
	}
}
