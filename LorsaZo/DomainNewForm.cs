/*
 * Collects a Web site name and URL in a small modal dialog. Callers preset and read the two values
 * through SiteName and SiteURL, which pass straight through to the text boxes. OK_Button_Click
 * closes the dialog with OK only when both fields hold more than spaces, while the Cancel button
 * closes it through its designer-set Cancel result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaZo
{
    /// <summary>
    /// ドメイン入力フォーム
    /// </summary>
    public partial class DomainNewForm : Form
    {
        /// <summary>
        /// Webサイト名
        /// </summary>
        public string SiteName
        {
            get
            {
                return SiteNameTextBox.Text;
            }
            set
            {
                SiteNameTextBox.Text = value;
            }
        }
        /// <summary>
        /// WebサイトURL
        /// </summary>
        public string SiteURL
        {
            get
            {
                return SiteURLTextBox.Text;
            }
            set
            {
                SiteURLTextBox.Text = value;
            }
        }
        /// <summary>
        /// DPI指定のフォント取得
        /// </summary>
        /// <param name="oldFont">旧フォント</param>
        /// <returns>新フォント</returns>
        private Font GetDpiFont(Font oldFont)
        {
            // A null argument falls back to the form's own font.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // Converts points to pixels at 96 DPI, for example 9 pt * 96 / 72 = 12 px; a
            // pixel-unit font then keeps that size whatever DPI the display uses.
            float emsize = oldFont.SizeInPoints * 96 / 72;

            Font newFont = new Font(oldFont.FontFamily, emsize, oldFont.Style, GraphicsUnit.Pixel);

            return newFont;
        }

        /// <summary>
        /// フォームコンストラクタ
        /// </summary>
        public DomainNewForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer font is in place; both text boxes
            // share the one converted Font instance.
            Font dpiFont = GetDpiFont(this.Font);
            SiteNameTextBox.Font = dpiFont;
            SiteURLTextBox.Font = dpiFont;
        }
        /// <summary>
        /// OKボタンのクリックイベント
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            string strSiteName = SiteNameTextBox.Text;
            // The ASCII space and the full-width ideographic space; only these two characters are
            // trimmed, not tabs or line breaks.
            string strWhiteSpace = " 　";
            strSiteName = strSiteName.Trim(strWhiteSpace.ToCharArray());

            string strSiteURL = SiteURLTextBox.Text;
            strSiteURL = strSiteURL.Trim(strWhiteSpace.ToCharArray());

            string strMessage = "";
            if (strSiteName.Length == 0)
            {
                strMessage = "Webサイト名を入力して下さい。";
            }
            if (strSiteURL.Length == 0)
            {
                // When both fields are empty, both messages are shown on separate lines.
                if (strMessage.Length > 0)
                {
                    strMessage += "\r\n";
                }
                strMessage += "WebサイトのURLを入力して下さい。";
            }

            if (strMessage.Length > 0)
            {
                MessageBox.Show(strMessage, "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning leaves DialogResult at None, so the dialog stays open for correction;
                // the text boxes keep their untrimmed input, and the properties return it
                // untrimmed.
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
