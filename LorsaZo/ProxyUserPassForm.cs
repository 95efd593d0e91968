/*
 * Asks for the user name and password of an authenticating proxy. On load, both boxes are filled
 * from a new ProxySetting. The OK button has DialogResult None, so it does not close the dialog by
 * itself: its handler validates both boxes, copies them into a ProxySetting and only then sets
 * DialogResult to OK. The cancel button closes the dialog with Cancel without touching the
 * setting.
 */
using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class ProxyUserPassForm : System.Windows.Forms.Form
    {

        //Form は Dispose をオーバーライドしてコンポーネント一覧を消去します。
        private System.ComponentModel.IContainer components;
        private ImageButton Cancel_Button;
        private ImageButton OK_Button;
        private System.Windows.Forms.TextBox PassTextBox;
        private System.Windows.Forms.TextBox UserTextBox;
        private LabelEx PassLabelEx;
        private LabelEx UserLabelEx;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //Windows フォーム デザイナで必要です。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyUserPassForm));
            this.PassTextBox = new System.Windows.Forms.TextBox();
            this.UserTextBox = new System.Windows.Forms.TextBox();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.OK_Button = new LorsaZo.ImageButton();
            this.PassLabelEx = new LorsaZo.LabelEx();
            this.UserLabelEx = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // PassTextBox
            // 
            this.PassTextBox.Location = new System.Drawing.Point(88, 39);
            this.PassTextBox.MaxLength = 256;
            this.PassTextBox.Name = "PassTextBox";
            this.PassTextBox.Size = new System.Drawing.Size(274, 19);
            this.PassTextBox.TabIndex = 11;
            this.PassTextBox.UseSystemPasswordChar = true;
            // 
            // UserTextBox
            // 
            this.UserTextBox.Location = new System.Drawing.Point(88, 10);
            this.UserTextBox.MaxLength = 256;
            this.UserTextBox.Name = "UserTextBox";
            this.UserTextBox.Size = new System.Drawing.Size(274, 19);
            this.UserTextBox.TabIndex = 10;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(270, 68);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 13;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OK_Button
            // 
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(174, 68);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 28);
            this.OK_Button.TabIndex = 12;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // PassLabelEx
            // 
            this.PassLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PassLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.PassLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.PassLabelEx.Location = new System.Drawing.Point(9, 41);
            this.PassLabelEx.MoneyFlag = false;
            this.PassLabelEx.Name = "PassLabelEx";
            this.PassLabelEx.NumText = "";
            this.PassLabelEx.PasswordEnable = false;
            this.PassLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.PassLabelEx.SelectFlag = false;
            this.PassLabelEx.Size = new System.Drawing.Size(79, 14);
            this.PassLabelEx.TabIndex = 9;
            this.PassLabelEx.Text = "パスワード:";
            // 
            // UserLabelEx
            // 
            this.UserLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UserLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.UserLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.UserLabelEx.Location = new System.Drawing.Point(9, 12);
            this.UserLabelEx.MoneyFlag = false;
            this.UserLabelEx.Name = "UserLabelEx";
            this.UserLabelEx.NumText = "";
            this.UserLabelEx.PasswordEnable = false;
            this.UserLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.UserLabelEx.SelectFlag = false;
            this.UserLabelEx.Size = new System.Drawing.Size(73, 14);
            this.UserLabelEx.TabIndex = 8;
            this.UserLabelEx.Text = "ユーザー:";
            // 
            // ProxyUserPassForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(374, 105);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.PassTextBox);
            this.Controls.Add(this.UserTextBox);
            this.Controls.Add(this.PassLabelEx);
            this.Controls.Add(this.UserLabelEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyUserPassForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "認証プロキシのユーザー、パスワード設定";
            this.Load += new System.EventHandler(this.ProxyUserPassForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region  コンストラクタ 
        /// <summary>
        /// DPIに幅を合わせたフォントを返す
        /// </summary>
        /// <param name="oldFont">現在のフォント</param>
        /// <returns></returns>
        private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
        {
            if ((oldFont == null))
            {
                oldFont = this.Font;
            }

            // Converts points to pixels at 96 pixels and 72 points per inch, so a 9-point font
            // becomes 9*96/72 = 12 pixels; because the new font uses GraphicsUnit.Pixel, its size
            // no longer follows the screen DPI.
            float newSize = (oldFont.SizeInPoints * 96) / 72;

            System.Drawing.Font newFont = new System.Drawing.Font(oldFont.FontFamily, newSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);

            return newFont;
        }

        public ProxyUserPassForm()
        {

            //この呼び出しは Windows フォーム デザイナで必要です。
            InitializeComponent();

            //フォントのDPI対応
            System.Drawing.Font dpiFont = GetDpiFont(this.Font);
            // Must run after InitializeComponent has created the boxes; both share one Font
            // instance.
            this.UserTextBox.Font = dpiFont;
            this.PassTextBox.Font = dpiFont;
            
        }
        #endregion

        #region "OKボタンクリック"
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            try
            {
                //チェック
                if (CheckInputData() == false)
                {
                    return;
                }
                // Reached only when validation passes; on failure the method returns earlier with
                // DialogResult unset, so the dialog stays open with the typed values.
                ProxySetting proxySetting = new ProxySetting();
                proxySetting.ProxyUser = this.UserTextBox.Text;
                proxySetting.ProxyPass = this.PassTextBox.Text;
                // For a form shown with ShowDialog this closes it with OK; if anything above
                // throws, the exception is only logged and the dialog stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>入力が正しい場合はtrue</returns>
        private bool CheckInputData()
        {
            // Both boxes are checked even when the first fails, so with both empty one message box
            // shows the two texts joined by CRLF and the result is false.
            bool retb = true;
            string strErr = "";

            // Only a zero length fails, so a value made of spaces passes.
            if (this.UserTextBox.Text.Length == 0)
            {
                strErr = "ユーザーを設定してください。";
                retb = false;
            }

            if (this.PassTextBox.Text.Length == 0)
            {
                if (strErr.Length > 0)
                {
                    strErr = strErr + "\r\n";
                }

                strErr = strErr + "パスワードを設定してください。";
                retb = false;
            }

            if (strErr.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show(strErr, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retb;
        }
        #endregion

        private void ProxyUserPassForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Prefills the boxes from a fresh ProxySetting; a failure is logged and leaves the
                // boxes as they were.
                ProxySetting proxySetting = new ProxySetting();
                this.UserTextBox.Text = proxySetting.ProxyUser;
                this.PassTextBox.Text = proxySetting.ProxyPass;
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData (ex);
            }
        }
    }
}
