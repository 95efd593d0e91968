namespace LorsaZo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public partial class ReferenceSettingForm : Form
	{
		/// <summary>
		/// Container for non-control components; released in Dispose.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Language selector; its SelectedIndexChanged handler saves the outgoing language's
		/// choices before loading the new one.
		/// </summary>
		private ComboBox LangComboBox;
		private LabelEx labelEx17;

		private Panel panel1;
		private GroupBox groupBox3;
		private GroupBox groupBox2;
		private LabelEx labelEx1;
		private TextBox EndTitleTextBox;
		private TextBox StartTitleTextBox;
		private LabelEx labelEx10;
		private LabelEx labelEx9;
		private GroupBox groupBox1;
		private Panel panel3;
		private RadioButton NumRadioButton4;
		private RadioButton NumRadioButton3;
		private RadioButton NumRadioButton2;
		private RadioButton NumRadioButton1;
		private LabelEx labelEx8;
		private Panel panel2;
		private RadioButton MarkRadioButton2;
		private RadioButton MarkRadioButton1;
		private RadioButton MarkRadioButton3;
		private LabelEx labelEx6;
		private RadioButton MarkRadioButton4;
		private RadioButton MarkRadioButton7;
		private LabelEx labelEx3;
		private RadioButton MarkRadioButton5;
		private RadioButton MarkRadioButton6;
		private Panel panel4;
		private LabelEx EndlabelEx;
		private LabelEx EndTitleLabelEx;
		private LabelEx NumLableEx2;
		private LabelEx NumLableEx1;
		private LabelEx StartTitleLabelEx;
		private LabelEx labelEx18;
		private LabelEx MarkLabelEx2;
		private LabelEx labelEx15;
		private LabelEx MarkLabelEx1;
		private LabelEx labelEx13;
		private LabelEx labelEx12;
		private LabelEx labelEx11;

		/// <summary>
		/// ImageButton instances; OK and Apply save through their Click handlers, while Cancel
		/// closes only through its DialogResult and CancelButton.
		/// </summary>
		private ImageButton ApplyButton;
		private ImageButton Cancel_Button;
		private ImageButton OK_Button;

		/// <summary>
		/// Releases the component container only when disposing from code, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Windows フォーム デザイナで必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceSettingForm));
			this.LangComboBox = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.EndlabelEx = new LorsaZo.LabelEx();
			this.EndTitleLabelEx = new LorsaZo.LabelEx();
			this.NumLableEx2 = new LorsaZo.LabelEx();
			this.NumLableEx1 = new LorsaZo.LabelEx();
			this.StartTitleLabelEx = new LorsaZo.LabelEx();
			this.labelEx18 = new LorsaZo.LabelEx();
			this.MarkLabelEx2 = new LorsaZo.LabelEx();
			this.labelEx15 = new LorsaZo.LabelEx();
			this.MarkLabelEx1 = new LorsaZo.LabelEx();
			this.labelEx13 = new LorsaZo.LabelEx();
			this.labelEx12 = new LorsaZo.LabelEx();
			this.labelEx11 = new LorsaZo.LabelEx();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelEx1 = new LorsaZo.LabelEx();
			this.EndTitleTextBox = new System.Windows.Forms.TextBox();
			this.StartTitleTextBox = new System.Windows.Forms.TextBox();
			this.labelEx10 = new LorsaZo.LabelEx();
			this.labelEx9 = new LorsaZo.LabelEx();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.NumRadioButton4 = new System.Windows.Forms.RadioButton();
			this.NumRadioButton3 = new System.Windows.Forms.RadioButton();
			this.NumRadioButton2 = new System.Windows.Forms.RadioButton();
			this.NumRadioButton1 = new System.Windows.Forms.RadioButton();
			this.labelEx8 = new LorsaZo.LabelEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.MarkRadioButton2 = new System.Windows.Forms.RadioButton();
			this.MarkRadioButton1 = new System.Windows.Forms.RadioButton();
			this.MarkRadioButton3 = new System.Windows.Forms.RadioButton();
			this.labelEx6 = new LorsaZo.LabelEx();
			this.MarkRadioButton4 = new System.Windows.Forms.RadioButton();
			this.MarkRadioButton7 = new System.Windows.Forms.RadioButton();
			this.labelEx3 = new LorsaZo.LabelEx();
			this.MarkRadioButton5 = new System.Windows.Forms.RadioButton();
			this.MarkRadioButton6 = new System.Windows.Forms.RadioButton();
			this.ApplyButton = new LorsaZo.ImageButton();
			this.Cancel_Button = new LorsaZo.ImageButton();
			this.OK_Button = new LorsaZo.ImageButton();
			this.labelEx17 = new LorsaZo.LabelEx();
			this.panel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// LangComboBox
			// 
			this.LangComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LangComboBox.FormattingEnabled = true;
			this.LangComboBox.Location = new System.Drawing.Point(54, 9);
			this.LangComboBox.Name = "LangComboBox";
			this.LangComboBox.Size = new System.Drawing.Size(121, 20);
			this.LangComboBox.TabIndex = 0;
			this.LangComboBox.SelectedIndexChanged += new System.EventHandler(this.LangComboBox_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.panel1.Location = new System.Drawing.Point(8, 33);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(551, 333);
			this.panel1.TabIndex = 1;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.panel4);
			this.groupBox3.Controls.Add(this.labelEx11);
			this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox3.Location = new System.Drawing.Point(283, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(258, 307);
			this.groupBox3.TabIndex = 35;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "引用除外例";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.EndlabelEx);
			this.panel4.Controls.Add(this.EndTitleLabelEx);
			this.panel4.Controls.Add(this.NumLableEx2);
			this.panel4.Controls.Add(this.NumLableEx1);
			this.panel4.Controls.Add(this.StartTitleLabelEx);
			this.panel4.Controls.Add(this.labelEx18);
			this.panel4.Controls.Add(this.MarkLabelEx2);
			this.panel4.Controls.Add(this.labelEx15);
			this.panel4.Controls.Add(this.MarkLabelEx1);
			this.panel4.Controls.Add(this.labelEx13);
			this.panel4.Controls.Add(this.labelEx12);
			this.panel4.Location = new System.Drawing.Point(8, 57);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(244, 239);
			this.panel4.TabIndex = 16;
			// 
			// EndlabelEx
			// 
			this.EndlabelEx.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.EndlabelEx.ForeColor = System.Drawing.Color.Black;
			this.EndlabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.EndlabelEx.LeftColor = System.Drawing.Color.Transparent;
			this.EndlabelEx.Location = new System.Drawing.Point(3, 214);
			this.EndlabelEx.MoneyFlag = false;
			this.EndlabelEx.Name = "EndlabelEx";
			this.EndlabelEx.NumText = "";
			this.EndlabelEx.PasswordEnable = false;
			this.EndlabelEx.RightColor = System.Drawing.Color.Transparent;
			this.EndlabelEx.SelectFlag = false;
			this.EndlabelEx.Size = new System.Drawing.Size(236, 15);
			this.EndlabelEx.TabIndex = 25;
			this.EndlabelEx.Text = "○○○○○○○";
			// 
			// EndTitleLabelEx
			// 
			this.EndTitleLabelEx.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.EndTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.EndTitleLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.EndTitleLabelEx.LeftColor = System.Drawing.Color.Transparent;
			this.EndTitleLabelEx.Location = new System.Drawing.Point(3, 194);
			this.EndTitleLabelEx.MoneyFlag = false;
			this.EndTitleLabelEx.Name = "EndTitleLabelEx";
			this.EndTitleLabelEx.NumText = "";
			this.EndTitleLabelEx.PasswordEnable = false;
			this.EndTitleLabelEx.RightColor = System.Drawing.Color.Transparent;
			this.EndTitleLabelEx.SelectFlag = false;
			this.EndTitleLabelEx.Size = new System.Drawing.Size(236, 15);
			this.EndTitleLabelEx.TabIndex = 24;
			this.EndTitleLabelEx.Text = "以上";
			// 
			// NumLableEx2
			// 
			this.NumLableEx2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumLableEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.NumLableEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.NumLableEx2.LeftColor = System.Drawing.Color.Transparent;
			this.NumLableEx2.Location = new System.Drawing.Point(3, 173);
			this.NumLableEx2.MoneyFlag = false;
			this.NumLableEx2.Name = "NumLableEx2";
			this.NumLableEx2.NumText = "";
			this.NumLableEx2.PasswordEnable = false;
			this.NumLableEx2.RightColor = System.Drawing.Color.Transparent;
			this.NumLableEx2.SelectFlag = false;
			this.NumLableEx2.Size = new System.Drawing.Size(236, 15);
			this.NumLableEx2.TabIndex = 23;
			this.NumLableEx2.Text = "*2 ○○○○○○○○○○○";
			// 
			// NumLableEx1
			// 
			this.NumLableEx1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumLableEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.NumLableEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.NumLableEx1.LeftColor = System.Drawing.Color.Transparent;
			this.NumLableEx1.Location = new System.Drawing.Point(3, 152);
			this.NumLableEx1.MoneyFlag = false;
			this.NumLableEx1.Name = "NumLableEx1";
			this.NumLableEx1.NumText = "";
			this.NumLableEx1.PasswordEnable = false;
			this.NumLableEx1.RightColor = System.Drawing.Color.Transparent;
			this.NumLableEx1.SelectFlag = false;
			this.NumLableEx1.Size = new System.Drawing.Size(236, 15);
			this.NumLableEx1.TabIndex = 22;
			this.NumLableEx1.Text = "*1 ○○○○○○○";
			// 
			// StartTitleLabelEx
			// 
			this.StartTitleLabelEx.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.StartTitleLabelEx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.StartTitleLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.StartTitleLabelEx.LeftColor = System.Drawing.Color.Transparent;
			this.StartTitleLabelEx.Location = new System.Drawing.Point(3, 131);
			this.StartTitleLabelEx.MoneyFlag = false;
			this.StartTitleLabelEx.Name = "StartTitleLabelEx";
			this.StartTitleLabelEx.NumText = "";
			this.StartTitleLabelEx.PasswordEnable = false;
			this.StartTitleLabelEx.RightColor = System.Drawing.Color.Transparent;
			this.StartTitleLabelEx.SelectFlag = false;
			this.StartTitleLabelEx.Size = new System.Drawing.Size(236, 15);
			this.StartTitleLabelEx.TabIndex = 21;
			this.StartTitleLabelEx.Text = "■出典";
			// 
			// labelEx18
			// 
			this.labelEx18.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx18.ForeColor = System.Drawing.Color.Black;
			this.labelEx18.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx18.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx18.Location = new System.Drawing.Point(3, 110);
			this.labelEx18.MoneyFlag = false;
			this.labelEx18.Name = "labelEx18";
			this.labelEx18.NumText = "";
			this.labelEx18.PasswordEnable = false;
			this.labelEx18.RightColor = System.Drawing.Color.Transparent;
			this.labelEx18.SelectFlag = false;
			this.labelEx18.Size = new System.Drawing.Size(236, 15);
			this.labelEx18.TabIndex = 20;
			this.labelEx18.Text = "○○○○○○○";
			// 
			// MarkLabelEx2
			// 
			this.MarkLabelEx2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkLabelEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.MarkLabelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.MarkLabelEx2.LeftColor = System.Drawing.Color.Transparent;
			this.MarkLabelEx2.Location = new System.Drawing.Point(3, 89);
			this.MarkLabelEx2.MoneyFlag = false;
			this.MarkLabelEx2.Name = "MarkLabelEx2";
			this.MarkLabelEx2.NumText = "";
			this.MarkLabelEx2.PasswordEnable = false;
			this.MarkLabelEx2.RightColor = System.Drawing.Color.Transparent;
			this.MarkLabelEx2.SelectFlag = false;
			this.MarkLabelEx2.Size = new System.Drawing.Size(236, 15);
			this.MarkLabelEx2.TabIndex = 19;
			this.MarkLabelEx2.Text = "『○○○○○○○○○○』(*2)";
			// 
			// labelEx15
			// 
			this.labelEx15.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx15.ForeColor = System.Drawing.Color.Black;
			this.labelEx15.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx15.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx15.Location = new System.Drawing.Point(3, 68);
			this.labelEx15.MoneyFlag = false;
			this.labelEx15.Name = "labelEx15";
			this.labelEx15.NumText = "";
			this.labelEx15.PasswordEnable = false;
			this.labelEx15.RightColor = System.Drawing.Color.Transparent;
			this.labelEx15.SelectFlag = false;
			this.labelEx15.Size = new System.Drawing.Size(236, 15);
			this.labelEx15.TabIndex = 18;
			this.labelEx15.Text = "○○○○○○○○○○○○○○○○○";
			// 
			// MarkLabelEx1
			// 
			this.MarkLabelEx1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkLabelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.MarkLabelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.MarkLabelEx1.LeftColor = System.Drawing.Color.Transparent;
			this.MarkLabelEx1.Location = new System.Drawing.Point(3, 47);
			this.MarkLabelEx1.MoneyFlag = false;
			this.MarkLabelEx1.Name = "MarkLabelEx1";
			this.MarkLabelEx1.NumText = "";
			this.MarkLabelEx1.PasswordEnable = false;
			this.MarkLabelEx1.RightColor = System.Drawing.Color.Transparent;
			this.MarkLabelEx1.SelectFlag = false;
			this.MarkLabelEx1.Size = new System.Drawing.Size(236, 15);
			this.MarkLabelEx1.TabIndex = 17;
			this.MarkLabelEx1.Text = "『○○○○○○』(*1)";
			// 
			// labelEx13
			// 
			this.labelEx13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx13.ForeColor = System.Drawing.Color.Black;
			this.labelEx13.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx13.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx13.Location = new System.Drawing.Point(3, 26);
			this.labelEx13.MoneyFlag = false;
			this.labelEx13.Name = "labelEx13";
			this.labelEx13.NumText = "";
			this.labelEx13.PasswordEnable = false;
			this.labelEx13.RightColor = System.Drawing.Color.Transparent;
			this.labelEx13.SelectFlag = false;
			this.labelEx13.Size = new System.Drawing.Size(236, 15);
			this.labelEx13.TabIndex = 16;
			this.labelEx13.Text = "○○○○○○○○○○○○";
			// 
			// labelEx12
			// 
			this.labelEx12.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx12.ForeColor = System.Drawing.Color.Black;
			this.labelEx12.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx12.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx12.Location = new System.Drawing.Point(3, 5);
			this.labelEx12.MoneyFlag = false;
			this.labelEx12.Name = "labelEx12";
			this.labelEx12.NumText = "";
			this.labelEx12.PasswordEnable = false;
			this.labelEx12.RightColor = System.Drawing.Color.Transparent;
			this.labelEx12.SelectFlag = false;
			this.labelEx12.Size = new System.Drawing.Size(236, 15);
			this.labelEx12.TabIndex = 15;
			this.labelEx12.Text = "○○○○○○";
			// 
			// labelEx11
			// 
			this.labelEx11.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx11.ForeColor = System.Drawing.Color.Black;
			this.labelEx11.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx11.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx11.Location = new System.Drawing.Point(6, 20);
			this.labelEx11.MoneyFlag = false;
			this.labelEx11.Name = "labelEx11";
			this.labelEx11.NumText = "";
			this.labelEx11.PasswordEnable = false;
			this.labelEx11.RightColor = System.Drawing.Color.Transparent;
			this.labelEx11.SelectFlag = false;
			this.labelEx11.Size = new System.Drawing.Size(246, 38);
			this.labelEx11.TabIndex = 35;
			this.labelEx11.Text = "赤文字部分が引用文として判定され、コピペ判定から除外されます。";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.labelEx1);
			this.groupBox2.Controls.Add(this.EndTitleTextBox);
			this.groupBox2.Controls.Add(this.StartTitleTextBox);
			this.groupBox2.Controls.Add(this.labelEx10);
			this.groupBox2.Controls.Add(this.labelEx9);
			this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox2.Location = new System.Drawing.Point(7, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(270, 143);
			this.groupBox2.TabIndex = 30;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "正規引用元一覧";
			// 
			// labelEx1
			// 
			this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx1.ForeColor = System.Drawing.Color.Black;
			this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx1.Location = new System.Drawing.Point(19, 114);
			this.labelEx1.MoneyFlag = false;
			this.labelEx1.Name = "labelEx1";
			this.labelEx1.NumText = "";
			this.labelEx1.PasswordEnable = false;
			this.labelEx1.RightColor = System.Drawing.Color.Transparent;
			this.labelEx1.SelectFlag = false;
			this.labelEx1.Size = new System.Drawing.Size(236, 17);
			this.labelEx1.TabIndex = 26;
			this.labelEx1.Text = "(空文字の場合ドキュメントの最後まで)";
			// 
			// EndTitleTextBox
			// 
			this.EndTitleTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.EndTitleTextBox.Location = new System.Drawing.Point(18, 92);
			this.EndTitleTextBox.MaxLength = 100;
			this.EndTitleTextBox.Name = "EndTitleTextBox";
			this.EndTitleTextBox.Size = new System.Drawing.Size(246, 19);
			this.EndTitleTextBox.TabIndex = 32;
			this.EndTitleTextBox.Text = "以上";
			this.EndTitleTextBox.TextChanged += new System.EventHandler(this.EndTitleTextBox_TextChanged);
			// 
			// StartTitleTextBox
			// 
			this.StartTitleTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.StartTitleTextBox.Location = new System.Drawing.Point(18, 46);
			this.StartTitleTextBox.MaxLength = 100;
			this.StartTitleTextBox.Name = "StartTitleTextBox";
			this.StartTitleTextBox.Size = new System.Drawing.Size(246, 19);
			this.StartTitleTextBox.TabIndex = 31;
			this.StartTitleTextBox.Text = "■出典";
			this.StartTitleTextBox.TextChanged += new System.EventHandler(this.StartTitleTextBox_TextChanged);
			// 
			// labelEx10
			// 
			this.labelEx10.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx10.ForeColor = System.Drawing.Color.Black;
			this.labelEx10.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx10.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx10.Location = new System.Drawing.Point(6, 70);
			this.labelEx10.MoneyFlag = false;
			this.labelEx10.Name = "labelEx10";
			this.labelEx10.NumText = "";
			this.labelEx10.PasswordEnable = false;
			this.labelEx10.RightColor = System.Drawing.Color.Transparent;
			this.labelEx10.SelectFlag = false;
			this.labelEx10.Size = new System.Drawing.Size(258, 17);
			this.labelEx10.TabIndex = 16;
			this.labelEx10.Text = "◆終了文字列 (100文字まで)";
			// 
			// labelEx9
			// 
			this.labelEx9.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx9.ForeColor = System.Drawing.Color.Black;
			this.labelEx9.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx9.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx9.Location = new System.Drawing.Point(6, 24);
			this.labelEx9.MoneyFlag = false;
			this.labelEx9.Name = "labelEx9";
			this.labelEx9.NumText = "";
			this.labelEx9.PasswordEnable = false;
			this.labelEx9.RightColor = System.Drawing.Color.Transparent;
			this.labelEx9.SelectFlag = false;
			this.labelEx9.Size = new System.Drawing.Size(258, 17);
			this.labelEx9.TabIndex = 15;
			this.labelEx9.Text = "◆タイトル文字列 (100文字まで)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panel3);
			this.groupBox1.Controls.Add(this.panel2);
			this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(43)))), ((int)(((byte)(179)))));
			this.groupBox1.Location = new System.Drawing.Point(7, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(270, 158);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "引用を表す記号および参照番号";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.NumRadioButton4);
			this.panel3.Controls.Add(this.NumRadioButton3);
			this.panel3.Controls.Add(this.NumRadioButton2);
			this.panel3.Controls.Add(this.NumRadioButton1);
			this.panel3.Controls.Add(this.labelEx8);
			this.panel3.Location = new System.Drawing.Point(3, 93);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(261, 54);
			this.panel3.TabIndex = 4;
			// 
			// NumRadioButton4
			// 
			this.NumRadioButton4.AutoSize = true;
			this.NumRadioButton4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumRadioButton4.ForeColor = System.Drawing.Color.Black;
			this.NumRadioButton4.Location = new System.Drawing.Point(175, 29);
			this.NumRadioButton4.Name = "NumRadioButton4";
			this.NumRadioButton4.Size = new System.Drawing.Size(47, 16);
			this.NumRadioButton4.TabIndex = 20;
			this.NumRadioButton4.TabStop = true;
			this.NumRadioButton4.Text = "<*1>";
			this.NumRadioButton4.UseVisualStyleBackColor = true;
			this.NumRadioButton4.CheckedChanged += new System.EventHandler(this.NumRadioButton1_CheckedChanged);
			this.NumRadioButton4.Click += new System.EventHandler(this.NumRadioButton1_Click);
			// 
			// NumRadioButton3
			// 
			this.NumRadioButton3.AutoSize = true;
			this.NumRadioButton3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumRadioButton3.ForeColor = System.Drawing.Color.Black;
			this.NumRadioButton3.Location = new System.Drawing.Point(95, 29);
			this.NumRadioButton3.Name = "NumRadioButton3";
			this.NumRadioButton3.Size = new System.Drawing.Size(43, 16);
			this.NumRadioButton3.TabIndex = 19;
			this.NumRadioButton3.TabStop = true;
			this.NumRadioButton3.Text = "[*1]";
			this.NumRadioButton3.UseVisualStyleBackColor = true;
			this.NumRadioButton3.CheckedChanged += new System.EventHandler(this.NumRadioButton1_CheckedChanged);
			this.NumRadioButton3.Click += new System.EventHandler(this.NumRadioButton1_Click);
			// 
			// NumRadioButton2
			// 
			this.NumRadioButton2.AutoSize = true;
			this.NumRadioButton2.Checked = true;
			this.NumRadioButton2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumRadioButton2.ForeColor = System.Drawing.Color.Black;
			this.NumRadioButton2.Location = new System.Drawing.Point(15, 29);
			this.NumRadioButton2.Name = "NumRadioButton2";
			this.NumRadioButton2.Size = new System.Drawing.Size(43, 16);
			this.NumRadioButton2.TabIndex = 18;
			this.NumRadioButton2.TabStop = true;
			this.NumRadioButton2.Text = "(*1)";
			this.NumRadioButton2.UseVisualStyleBackColor = true;
			this.NumRadioButton2.CheckedChanged += new System.EventHandler(this.NumRadioButton1_CheckedChanged);
			this.NumRadioButton2.Click += new System.EventHandler(this.NumRadioButton1_Click);
			// 
			// NumRadioButton1
			// 
			this.NumRadioButton1.AutoSize = true;
			this.NumRadioButton1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NumRadioButton1.ForeColor = System.Drawing.Color.Black;
			this.NumRadioButton1.Location = new System.Drawing.Point(77, 7);
			this.NumRadioButton1.Name = "NumRadioButton1";
			this.NumRadioButton1.Size = new System.Drawing.Size(42, 16);
			this.NumRadioButton1.TabIndex = 17;
			this.NumRadioButton1.TabStop = true;
			this.NumRadioButton1.Text = "なし";
			this.NumRadioButton1.UseVisualStyleBackColor = true;
			this.NumRadioButton1.CheckedChanged += new System.EventHandler(this.NumRadioButton1_CheckedChanged);
			this.NumRadioButton1.Click += new System.EventHandler(this.NumRadioButton1_Click);
			// 
			// labelEx8
			// 
			this.labelEx8.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx8.ForeColor = System.Drawing.Color.Black;
			this.labelEx8.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx8.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx8.Location = new System.Drawing.Point(3, 8);
			this.labelEx8.MoneyFlag = false;
			this.labelEx8.Name = "labelEx8";
			this.labelEx8.NumText = "";
			this.labelEx8.PasswordEnable = false;
			this.labelEx8.RightColor = System.Drawing.Color.Transparent;
			this.labelEx8.SelectFlag = false;
			this.labelEx8.Size = new System.Drawing.Size(72, 15);
			this.labelEx8.TabIndex = 16;
			this.labelEx8.Text = "◆参照番号";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.MarkRadioButton2);
			this.panel2.Controls.Add(this.MarkRadioButton1);
			this.panel2.Controls.Add(this.MarkRadioButton3);
			this.panel2.Controls.Add(this.labelEx6);
			this.panel2.Controls.Add(this.MarkRadioButton4);
			this.panel2.Controls.Add(this.MarkRadioButton7);
			this.panel2.Controls.Add(this.labelEx3);
			this.panel2.Controls.Add(this.MarkRadioButton5);
			this.panel2.Controls.Add(this.MarkRadioButton6);
			this.panel2.Location = new System.Drawing.Point(3, 18);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(261, 75);
			this.panel2.TabIndex = 3;
			// 
			// MarkRadioButton2
			// 
			this.MarkRadioButton2.AutoSize = true;
			this.MarkRadioButton2.Checked = true;
			this.MarkRadioButton2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton2.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton2.Location = new System.Drawing.Point(15, 28);
			this.MarkRadioButton2.Name = "MarkRadioButton2";
			this.MarkRadioButton2.Size = new System.Drawing.Size(71, 16);
			this.MarkRadioButton2.TabIndex = 11;
			this.MarkRadioButton2.TabStop = true;
			this.MarkRadioButton2.Text = "『』 (全角)";
			this.MarkRadioButton2.UseVisualStyleBackColor = true;
			this.MarkRadioButton2.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton2.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// MarkRadioButton1
			// 
			this.MarkRadioButton1.AutoSize = true;
			this.MarkRadioButton1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton1.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton1.Location = new System.Drawing.Point(77, 6);
			this.MarkRadioButton1.Name = "MarkRadioButton1";
			this.MarkRadioButton1.Size = new System.Drawing.Size(42, 16);
			this.MarkRadioButton1.TabIndex = 10;
			this.MarkRadioButton1.TabStop = true;
			this.MarkRadioButton1.Text = "なし";
			this.MarkRadioButton1.UseVisualStyleBackColor = true;
			this.MarkRadioButton1.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton1.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// MarkRadioButton3
			// 
			this.MarkRadioButton3.AutoSize = true;
			this.MarkRadioButton3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton3.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton3.Location = new System.Drawing.Point(95, 28);
			this.MarkRadioButton3.Name = "MarkRadioButton3";
			this.MarkRadioButton3.Size = new System.Drawing.Size(71, 16);
			this.MarkRadioButton3.TabIndex = 12;
			this.MarkRadioButton3.TabStop = true;
			this.MarkRadioButton3.Text = "「」 (全角)";
			this.MarkRadioButton3.UseVisualStyleBackColor = true;
			this.MarkRadioButton3.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton3.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// labelEx6
			// 
			this.labelEx6.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx6.ForeColor = System.Drawing.Color.Black;
			this.labelEx6.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx6.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx6.Location = new System.Drawing.Point(3, 6);
			this.labelEx6.MoneyFlag = false;
			this.labelEx6.Name = "labelEx6";
			this.labelEx6.NumText = "";
			this.labelEx6.PasswordEnable = false;
			this.labelEx6.RightColor = System.Drawing.Color.Transparent;
			this.labelEx6.SelectFlag = false;
			this.labelEx6.Size = new System.Drawing.Size(72, 15);
			this.labelEx6.TabIndex = 14;
			this.labelEx6.Text = "◆引用記号";
			// 
			// MarkRadioButton4
			// 
			this.MarkRadioButton4.AutoSize = true;
			this.MarkRadioButton4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton4.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton4.Location = new System.Drawing.Point(175, 28);
			this.MarkRadioButton4.Name = "MarkRadioButton4";
			this.MarkRadioButton4.Size = new System.Drawing.Size(71, 16);
			this.MarkRadioButton4.TabIndex = 13;
			this.MarkRadioButton4.TabStop = true;
			this.MarkRadioButton4.Text = "【】 (全角)";
			this.MarkRadioButton4.UseVisualStyleBackColor = true;
			this.MarkRadioButton4.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton4.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// MarkRadioButton7
			// 
			this.MarkRadioButton7.AutoSize = true;
			this.MarkRadioButton7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton7.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton7.Location = new System.Drawing.Point(175, 54);
			this.MarkRadioButton7.Name = "MarkRadioButton7";
			this.MarkRadioButton7.Size = new System.Drawing.Size(67, 16);
			this.MarkRadioButton7.TabIndex = 16;
			this.MarkRadioButton7.TabStop = true;
			this.MarkRadioButton7.Text = "() (半角)";
			this.MarkRadioButton7.UseVisualStyleBackColor = true;
			this.MarkRadioButton7.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton7.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// labelEx3
			// 
			this.labelEx3.AutoSize = true;
			this.labelEx3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx3.ForeColor = System.Drawing.Color.Black;
			this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx3.LeftColor = System.Drawing.Color.Transparent;
			this.labelEx3.Location = new System.Drawing.Point(53, 59);
			this.labelEx3.MoneyFlag = false;
			this.labelEx3.Name = "labelEx3";
			this.labelEx3.NumText = "";
			this.labelEx3.PasswordEnable = false;
			this.labelEx3.RightColor = System.Drawing.Color.Transparent;
			this.labelEx3.SelectFlag = false;
			this.labelEx3.Size = new System.Drawing.Size(0, 12);
			this.labelEx3.TabIndex = 11;
			// 
			// MarkRadioButton5
			// 
			this.MarkRadioButton5.AutoSize = true;
			this.MarkRadioButton5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton5.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton5.Location = new System.Drawing.Point(15, 54);
			this.MarkRadioButton5.Name = "MarkRadioButton5";
			this.MarkRadioButton5.Size = new System.Drawing.Size(67, 16);
			this.MarkRadioButton5.TabIndex = 14;
			this.MarkRadioButton5.TabStop = true;
			this.MarkRadioButton5.Text = "[] (半角)";
			this.MarkRadioButton5.UseVisualStyleBackColor = true;
			this.MarkRadioButton5.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton5.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// MarkRadioButton6
			// 
			this.MarkRadioButton6.AutoSize = true;
			this.MarkRadioButton6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MarkRadioButton6.ForeColor = System.Drawing.Color.Black;
			this.MarkRadioButton6.Location = new System.Drawing.Point(95, 54);
			this.MarkRadioButton6.Name = "MarkRadioButton6";
			this.MarkRadioButton6.Size = new System.Drawing.Size(71, 16);
			this.MarkRadioButton6.TabIndex = 15;
			this.MarkRadioButton6.TabStop = true;
			this.MarkRadioButton6.Text = "<> (半角)";
			this.MarkRadioButton6.UseVisualStyleBackColor = true;
			this.MarkRadioButton6.CheckedChanged += new System.EventHandler(this.MarkRadioButton1_CheckedChanged);
			this.MarkRadioButton6.Click += new System.EventHandler(this.MarkRadioButton1_Click);
			// 
			// ApplyButton
			// 
			this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ApplyButton.ButtonHoverColor = System.Drawing.Color.White;
			this.ApplyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ApplyButton.Curvature = 2;
			this.ApplyButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ApplyButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ApplyButton.Location = new System.Drawing.Point(437, 375);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(90, 28);
			this.ApplyButton.TabIndex = 42;
			this.ApplyButton.Text = "適用";
			this.ApplyButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Cancel_Button.Curvature = 2;
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Cancel_Button.Location = new System.Drawing.Point(239, 375);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
			this.Cancel_Button.TabIndex = 41;
			this.Cancel_Button.Text = "キャンセル";
			this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// OK_Button
			// 
			this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OK_Button.Curvature = 2;
			this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.OK_Button.Location = new System.Drawing.Point(41, 375);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new System.Drawing.Size(90, 28);
			this.OK_Button.TabIndex = 40;
			this.OK_Button.Text = "OK";
			this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
			this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
			// 
			// labelEx17
			// 
			this.labelEx17.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx17.ForeColor = System.Drawing.Color.Black;
			this.labelEx17.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx17.LeftColor = System.Drawing.Color.Empty;
			this.labelEx17.Location = new System.Drawing.Point(12, 9);
			this.labelEx17.MoneyFlag = false;
			this.labelEx17.Name = "labelEx17";
			this.labelEx17.NumText = "";
			this.labelEx17.PasswordEnable = false;
			this.labelEx17.RightColor = System.Drawing.Color.Empty;
			this.labelEx17.SelectFlag = false;
			this.labelEx17.Size = new System.Drawing.Size(51, 17);
			this.labelEx17.TabIndex = 5;
			this.labelEx17.Text = "言語：";
			// 
			// ReferenceSettingForm
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.Cancel_Button;
			this.ClientSize = new System.Drawing.Size(568, 411);
			this.Controls.Add(this.ApplyButton);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.OK_Button);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.LangComboBox);
			this.Controls.Add(this.labelEx17);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReferenceSettingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "引用符設定";
			this.Load += new System.EventHandler(this.ReferenceSettingForm_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
