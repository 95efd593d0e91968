/*
 * Collects a serial number and registration name, validates them through SerialCheckClass, and
 * saves them through RegistryClass.SetRegistryValue. For an upgrade grade, the older Ver1 and Ver2
 * registrations and then SerialCheckForm can stand in for proof of an earlier licence. On load,
 * the form either shows the stored Ver4 registration or computes the remaining trial days from the
 * registry's first-use date. The constructor converts both input fonts to pixel units once the
 * designer has built the controls. OK closes the dialog only after a successful save, because the
 * click handler sets DialogResult itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace LorsaZo
{
    /// <summary>
    /// Registration dialog. It checks a Ver4 serial and name, accepts upgrades from older
    /// registrations, and saves the pair. "試用する" closes with Cancel to continue on trial.
    /// </summary>
    public class SerialNumberInputForm : Form
    {
        private System.ComponentModel.IContainer components;

        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private SerialCtlV3 serialCtl1;
        private System.Windows.Forms.TextBox textBox1;
        private LorsaZo.ImageButton OK_Button;
        private LorsaZo.ImageButton Cancel_Button;
        private LorsaZo.LabelEx labelEx4;
        private LorsaZo.LabelEx labelEx5;
        private LabelEx labelEx3;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberInputForm));
            this.labelEx1 = new LorsaZo.LabelEx();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.serialCtl1 = new LorsaZo.SerialCtlV3();
            this.labelEx3 = new LorsaZo.LabelEx();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.OK_Button = new LorsaZo.ImageButton();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.labelEx4 = new LorsaZo.LabelEx();
            this.labelEx5 = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(260, 23);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "シリアルナンバーを入力してください。";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Empty;
            this.labelEx2.Location = new System.Drawing.Point(12, 38);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Empty;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(104, 18);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "シリアルナンバー";
            // 
            // serialCtl1
            // 
            this.serialCtl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.serialCtl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.serialCtl1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.serialCtl1.Location = new System.Drawing.Point(122, 38);
            this.serialCtl1.Name = "serialCtl1";
            this.serialCtl1.SerialNumber = "";
            this.serialCtl1.Size = new System.Drawing.Size(332, 19);
            this.serialCtl1.TabIndex = 2;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Empty;
            this.labelEx3.Location = new System.Drawing.Point(12, 79);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Empty;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(80, 18);
            this.labelEx3.TabIndex = 3;
            this.labelEx3.Text = "お客様登録名";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new System.Drawing.Point(122, 79);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(186, 19);
            this.textBox1.TabIndex = 4;
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(278, 129);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(85, 28);
            this.OK_Button.TabIndex = 5;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(369, 129);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(85, 28);
            this.Cancel_Button.TabIndex = 6;
            this.Cancel_Button.Text = "試用する";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelEx4
            // 
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx4.LeftColor = System.Drawing.Color.Empty;
            this.labelEx4.Location = new System.Drawing.Point(12, 114);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Empty;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(246, 42);
            this.labelEx4.TabIndex = 7;
            this.labelEx4.Text = "※ シリアルナンバーを登録しない場合、\r\n　 残り20日間は利用することができます。\r\n";
            // 
            // labelEx5
            // 
            this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx5.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx5.LeftColor = System.Drawing.Color.Empty;
            this.labelEx5.Location = new System.Drawing.Point(128, 58);
            this.labelEx5.MoneyFlag = false;
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.NumText = "";
            this.labelEx5.PasswordEnable = false;
            this.labelEx5.RightColor = System.Drawing.Color.Empty;
            this.labelEx5.SelectFlag = false;
            this.labelEx5.Size = new System.Drawing.Size(326, 16);
            this.labelEx5.TabIndex = 8;
            this.labelEx5.Text = "※ 「-」は自動的に入力されます。";
            // 
            // SerialNumberInputForm
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(466, 165);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.serialCtl1);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberInputForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4 - シリアルナンバー入力";
            this.Load += new System.EventHandler(this.SerialNumberInputForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 
        #region GetDpiFont
        /// <summary>
        /// A null argument falls back to the form's own Font. Each call returns a new Font instance
        /// rather than changing the one passed in.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // Converts points to pixels at 96 DPI, e.g. 9 pt * 96 / 72 = 12 px. Building the font
            // in GraphicsUnit.Pixel keeps it the same pixel size whatever the system DPI, matching
            // AutoScaleMode.None.
            float old_dpi = (oldFont.SizeInPoints * 96 / 72);
            Font newFont = new Font(oldFont.FontFamily,
                old_dpi,
                oldFont.Style, GraphicsUnit.Pixel);
            return newFont;
        }
        #endregion

        /// <summary>
        /// The designer sets the input fonts in points, so they are replaced only after
        /// InitializeComponent has created the controls.
        /// </summary>
        public SerialNumberInputForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // One font instance is shared by both input controls.
            Font SetFont = GetDpiFont(textBox1.Font);

            textBox1.Font = SetFont;
            serialCtl1.Font = SetFont;

        }

        /// <summary>
        /// The typed pair is always validated as Ver4 first. The older editions matter only when
        /// that passes with an upgrade grade. Whatever the path, the dialog closes only when
        /// DialogResult is left at OK at the end of this handler.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            string strSerial = serialCtl1.Text;
            string strUserName = textBox1.Text;
            string strSerialResult = "";
            string strGrade = "";
            string strError = "";
            bool bFlag = false;

            RegistryClass regSerial = new RegistryClass();

            SerialCheckClass serialCheck = new SerialCheckClass("Ver4");
            // strGrade is what decides whether the upgrade path below runs. A failed check skips
            // straight to the input error message.
            bool bSerialResult = serialCheck.CheckSerialNumber(strSerial, strUserName, out strSerialResult, out strGrade);

            if (bSerialResult == true)
            {
                string strSerialNumber;
                string strDefiniteUserName;
                // bFlag records whether a Ver4 registration already exists. The stored serial is
                // compared without hyphens, so typed "ABCD-EFGH" matches a stored "ABCDEFGH".
                bFlag = regSerial.RegistryCheck(out strSerialNumber, out strDefiniteUserName, "Ver4");
                // The typed serial is compared with hyphens removed against the stored Ver4
                // serial. Older editions are consulted only for an upgrade grade ("バージョンアップ")
                // whose serial or name differs from what is already stored as Ver4.
                if ((strSerial.Replace("-", "") != strSerialNumber || strUserName != strDefiniteUserName) && strGrade == "バージョンアップ")
                {
                    string strSerialVer1;
                    string strDefiniteUserNameVer1;
                    // The stored Ver1 serial and name are re-validated with a Ver1 checker, not
                    // the typed values.
                    bSerialResult = regSerial.RegistryCheck(out strSerialVer1, out strDefiniteUserNameVer1, "Ver1");
                    // The Ver1 checker runs only if a Ver1 registration was read. Otherwise
                    // bSerialResult stays false and the Ver2 step follows.
                    if (bSerialResult == true)
                    {
                        serialCheck = new SerialCheckClass("Ver1");
                        bSerialResult = serialCheck.CheckSerialNumber(strSerialVer1, strDefiniteUserNameVer1, out strSerialResult, out strGrade);
                    }
                    if (bSerialResult != true)
                    {
                        // The Ver2 registration is tried only when Ver1 did not validate.
                        string strSerialVer2;
                        string strDefiniteUserNameVer2;
                        // The RegistryCheck return value is replaced on the next line, so only the
                        // Ver2 checker's verdict on the out values decides bSerialResult.
                        bSerialResult = regSerial.RegistryCheck(out strSerialVer2, out strDefiniteUserNameVer2, "Ver2");
                        serialCheck = new SerialCheckClass("Ver2");
                        bSerialResult = serialCheck.CheckSerialNumber(strSerialVer2, strDefiniteUserNameVer2, out strSerialResult, out strGrade);
                    }
                    if (bSerialResult != true)
                    {
                        // SerialCheckForm is the last resort. Any result other than OK leaves
                        // bSerialResult false, so nothing is saved, no message is shown and the
                        // dialog stays open.
                        SerialCheckForm SerialCheckForm = new SerialCheckForm();
                        if (SerialCheckForm.ShowDialog() == DialogResult.OK)
                        {
                            // Even an OK from SerialCheckForm counts only if its Ver1SerialCheck
                            // property is true.
                            bSerialResult = SerialCheckForm.Ver1SerialCheck;
                        }
                        SerialCheckForm.Dispose();
                    }
                }
            }
            else
            {
                strError = "シリアルナンバー、お客様登録名を正しく入力してください。";
            }

            if (bSerialResult == true)
            {
                // The typed serial and name are what get saved, even when the upgrade was proven
                // through a Ver1, Ver2 or SerialCheckForm check.
                if (regSerial.SetRegistryValue(strSerial, strUserName) == true)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    strError = "シリアルナンバーの登録に失敗しました。";
                }
                // A stored Ver4 registration also sets OK here. The error block below still resets
                // it to None when saving failed.
                if (bFlag == true)
                {
                    DialogResult = DialogResult.OK;
                }
            }

            if (strError.Length > 0)
            {
                MessageBox.Show(strError, "シリアルナンバー入力", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // OK_Button.DialogResult is None, so resetting here keeps the dialog open after
                // the message.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Runs once when the form first loads. It fills the inputs when a Ver4 registration
        /// exists, and otherwise rewrites only the trial notice in labelEx4.
        /// </summary>
        private void SerialNumberInputForm_Load(object sender, EventArgs e)
        {
            RegistryClass regSerial = new RegistryClass();
            string strSerialNumber;
            string strDefiniteUserName;

            // Prefilling lets an already registered user confirm or change the pair. Clicking OK
            // then takes the upgrade branch only if the serial or name differs from what is
            // stored.
            bool bRegFlag = regSerial.RegistryCheck(out strSerialNumber, out strDefiniteUserName, "Ver4");
            if (bRegFlag == true)
            {
                serialCtl1.Text = strSerialNumber;
                textBox1.Text = strDefiniteUserName;
            }
            else
            {
                // An empty string is treated as no recorded first use.
                string strFirstDay = regSerial.GetFirstDay();
                if (strFirstDay.Length > 0)
                {
                    DateTime dtStartDay = DateTime.MinValue;
                    // An unparsable first day leaves the designer text unchanged.
                    if (DateTime.TryParse(strFirstDay, out dtStartDay))
                    {
                        DateTime dtNowDate = DateTime.Now;
                        TimeSpan ts = dtNowDate - dtStartDay;

                        // Whole elapsed days are subtracted, since ts.Days truncates. E.g. with
                        // SerialFreeDay 20 and a first day 5 days and 10 hours ago, 15 days
                        // remain.
                        int iFreeDay = AppEnvironment.SerialFreeDay - ts.Days;
                        // Together the two branches cover every integer. A first day exactly 20
                        // days ago gives 0, so the notice says the trial cannot be used. One 19
                        // days ago gives 1 remaining day.
                        if (iFreeDay > 0)
                        {
                            labelEx4.Text = "※ シリアルナンバーを登録しない場合、\n　 残り" + iFreeDay + "日間は利用することができます。";
                        }
                        else if (iFreeDay < 1)
                        {
                            labelEx4.Text = "※ シリアルナンバーを登録しない場合、\n　 利用することができません。";
                        }
                    }
                }
                else
                {
                    // With no recorded first day, the notice says the trial cannot be used.
                    labelEx4.Text = "※ シリアルナンバーを登録しない場合、\n　 利用することができません。";
                }
            }
        }

    }

}
