/*
 * Shows a report file in a window that holds one ReportListCtl filling the client area. The
 * constructor only stores the path. The file is read in OnLoad, and the list control then sets the
 * window title back through MainTitle.
 */
using System;
using System.Windows.Forms;
using LorsaZo;

namespace CopypelnaViewer
{
    /// <summary>
    /// 判定結果ビューアのメインフォーム（判定結果一覧コントロールを載せる）
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// <para>判定結果一覧コントロール</para>
        /// </summary>
        private ReportListCtl reportListCtl1;

        /// <summary>
        /// <para>表示する判定結果ファイルのパス</para>
        /// </summary>
        private string m_strFilePath = "";

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        /// <param name="strFilePath">判定結果ファイルのパス</param>
        public MainForm(string strFilePath)
        {
            m_strFilePath = strFilePath;

            this.reportListCtl1 = new ReportListCtl();
            this.reportListCtl1.Dock = DockStyle.Fill;
            // The form is sized to the control's own size, so the list opens at its designed
            // dimensions.
            this.ClientSize = this.reportListCtl1.Size;
            this.Controls.Add(this.reportListCtl1);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// <para>タイトルの取得/設定（判定結果一覧コントロールが判定結果名を設定する）</para>
        /// </summary>
        public string MainTitle
        {
            get
            {
                return (this.Text);
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// <para>フォーム表示時に判定結果ファイルを読み込む</para>
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This is called here, after the control is a child of this form, because
            // SetReportFilePath casts its Parent to MainForm.
            this.reportListCtl1.SetReportFilePath(m_strFilePath);
        }
    }
}
