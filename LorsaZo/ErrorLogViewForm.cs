/*
 * Shows a read-only dialog with the trace log, followed by last month's and this month's exception
 * logs, read as Shift-JIS from a log folder under the user's local application data folder. Each
 * file is read in its own try block, so a missing or unreadable file is skipped silently and the
 * rest still appear. The text can be copied to the clipboard, and OK closes the dialog with an OK
 * result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LorsaZo
{
    public class ErrorLogViewForm : Form
    {
        // 必要なデザイナ変数です。
        private System.ComponentModel.IContainer components;
        // GetDpiFont　フォントサイズを調整する
        private Font GetDpiFont(Font oldFont)
        {
            // default Font.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            // fonr size that adjust DPI.
            float _adjust = oldFont.SizeInPoints * 96.0f / 72.0f;
            // font of adjusted
            Font newFont = new Font(oldFont.FontFamily, _adjust,
                oldFont.Style, GraphicsUnit.Pixel);
            // Uses the same 96 dpi point-to-pixel conversion as the rate control, so the 9 pt log
            // font is drawn at 12 px.
            return newFont;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorLogViewForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            //フォント生成
            Font newFont = GetDpiFont(textBoxErrorLog.Font);
            //フォーム設定
            textBoxErrorLog.Font = newFont;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void ClipboardCopy_Button_Click(object sender, EventArgs e)
        {
            // Passing true keeps the copied text on the clipboard after the application exits.
            Clipboard.SetDataObject(textBoxErrorLog.Text, true);
        }

        private void ErrorLogViewForm_Load(object sender, EventArgs e)
        {
            StreamReader srTrc = null;
            StreamReader srErr1 = null;
            StreamReader srErr2 = null;
            try
            {
                string strErrLog = "";
                string strDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // A trailing separator is added only if the folder exists, so the log subfolder
                // path joins correctly.
                strDir = PathEndAddSeparator(strDir);
                strDir += "Fabrikam\\Copypelna\\Log\\";
                // Without the folder, no file is attempted and a fixed message is shown instead.
                if (!Directory.Exists(strDir))
                {
                    textBoxErrorLog.Text = "ログは存在しません。";
                    // Places the caret at the start, so the text opens at the top with nothing
                    // selected.
                    textBoxErrorLog.Select(0, 0);

                    return;
                }
                string strLogPath = "";
                //トレースログ
                try
                {
                    strLogPath = strDir + "LatestTrace.log";
                    //テキストファイルの中身をすべて読み込む
                    srTrc = new StreamReader(strLogPath, System.Text.Encoding.GetEncoding("shift-jis"));

                    strErrLog = srTrc.ReadToEnd();
                    // The separator heading is added only when the trace log was read
                    // successfully.
                    strErrLog += "\r\n-------- エラーログ ---------\r\n";
                }
                catch { }
                finally
                {
                    if (srTrc != null) srTrc.Close();
                }
                //先月のログ
                try
                {
                    // AddMonths(-1) crosses the year boundary, so in January this names December
                    // of the previous year.
                    strLogPath = strDir + "Exception_" + DateTime.Today.AddMonths(-1).ToString("yyyyMM") + ".log";
                    //テキストファイルの中身をすべて読み込む
                    srErr1 = new StreamReader(strLogPath, System.Text.Encoding.GetEncoding("shift-jis"));

                    strErrLog += srErr1.ReadToEnd();
                }
                catch { }
                finally
                {
                    if (srErr1 != null) srErr1.Close();
                }

                //今月のログ
                try
                {
                    strLogPath = strDir + "Exception_" + DateTime.Today.ToString("yyyyMM") + ".log";
                    //テキストファイルの中身をすべて読み込む
                    srErr2 = new StreamReader(strLogPath, System.Text.Encoding.GetEncoding("shift-jis"));

                    // This month's log is always preceded by a line break, so the text is
                    // non-empty whenever this file was read, even if the file itself is empty.
                    strErrLog += "\r\n" + srErr2.ReadToEnd();
                }
                catch { }
                finally
                {
                    if (srErr2 != null) srErr2.Close();
                }

                // The text is empty only when neither the trace log nor this month's log could be
                // read and last month's log was missing or empty.
                if (strErrLog == "") strErrLog = "ログはありませんでした。";

                textBoxErrorLog.Text = strErrLog;

                textBoxErrorLog.Select(0, 0);
            }
            catch
            {
                textBoxErrorLog.Text = "エラーログの取得に失敗しました。";
                textBoxErrorLog.Select(0, 0);
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 最後にスラッシュ付けたす
        /// </summary>
        /// <param name="strPath">対象のパス</param>
        public static string PathEndAddSeparator(string strPath)
        {
            string strRtn = strPath;

            // A missing or empty path is returned unchanged. The existence check also keeps the
            // last-character index from running on an empty string.
            if (System.IO.Directory.Exists(strPath))
            {
                if (strPath[strPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {

                    strRtn = strPath + System.IO.Path.DirectorySeparatorChar;
                }
            }
            return strRtn;
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorLogViewForm));
            this.labelEx1 = new LorsaZo.LabelEx();
            this.textBoxErrorLog = new System.Windows.Forms.TextBox();
            this.OK_Button = new LorsaZo.ImageButton();
            this.ClipboardCopy_Button = new LorsaZo.ImageButton();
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
            this.labelEx1.Size = new System.Drawing.Size(390, 23);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "トレースログ、および先月と今月に出力されたエラーログ：";
            // 
            // textBoxErrorLog
            // 
            this.textBoxErrorLog.AcceptsReturn = true;
            this.textBoxErrorLog.AcceptsTab = true;
            this.textBoxErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxErrorLog.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxErrorLog.Location = new System.Drawing.Point(15, 35);
            this.textBoxErrorLog.MaxLength = 0;
            this.textBoxErrorLog.Multiline = true;
            this.textBoxErrorLog.Name = "textBoxErrorLog";
            this.textBoxErrorLog.ReadOnly = true;
            this.textBoxErrorLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxErrorLog.Size = new System.Drawing.Size(439, 287);
            this.textBoxErrorLog.TabIndex = 4;
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(369, 328);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(85, 28);
            this.OK_Button.TabIndex = 6;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // ClipboardCopy_Button
            // 
            this.ClipboardCopy_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClipboardCopy_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.ClipboardCopy_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ClipboardCopy_Button.Curvature = 2;
            this.ClipboardCopy_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ClipboardCopy_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClipboardCopy_Button.Location = new System.Drawing.Point(180, 328);
            this.ClipboardCopy_Button.Name = "ClipboardCopy_Button";
            this.ClipboardCopy_Button.Size = new System.Drawing.Size(183, 28);
            this.ClipboardCopy_Button.TabIndex = 5;
            this.ClipboardCopy_Button.Text = "クリップボードにコピー";
            this.ClipboardCopy_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.ClipboardCopy_Button.Click += new System.EventHandler(this.ClipboardCopy_Button_Click);
            // 
            // ErrorLogViewForm
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(466, 365);
            this.Controls.Add(this.ClipboardCopy_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.textBoxErrorLog);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorLogViewForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "最新のログ";
            this.Load += new System.EventHandler(this.ErrorLogViewForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LabelEx labelEx1;
        private System.Windows.Forms.TextBox textBoxErrorLog;
        private ImageButton OK_Button;
        private ImageButton ClipboardCopy_Button;
    }
}
