/*
 * Shows a list of domains bound to a DataTable, with a check box column, a hidden URL column and a
 * button that opens an edit popup. Reading the checked domains scans the grid rows and collects
 * the URL of each checked row. Setting them stores the array and starts a 10 ms timer, and the
 * timer's tick applies the checks to the grid, so they land after binding has produced rows. After
 * the popup closes, the button handler reloads the table from a settings object for the current
 * language name and reapplies the checks captured beforehand.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo.Ctls
{
    /// <summary>
    /// 特定ドメインリストコントロールの定義クラスです。
    /// </summary>
    public class DomainsListCtl : UserControl
    {
        /// <summary>
        /// Created on the first set of CheckedDomains; it is not added to components, so Dispose
        /// releases it separately.
        /// </summary>
        private Timer m_Timer;
        private DataTable m_dtDomains;
        /// <summary>
        /// Pending array for the next timer tick; it stays stored after being applied.
        /// </summary>
        private string[] m_strCheckedDomains;
        private IContainer components;
        private DataGridView DomainsDataGridView;
        private ImageButton imageButton1;
        private DataGridViewCheckBoxColumn CheckColumn;
        private DataGridViewTextBoxColumn DomainName;
        private DataGridViewTextBoxColumn DomainUrl;

        /// <summary>
        /// 設定用/取得用ドメインリストテーブル
        /// </summary>
        public DataTable DomainsTable
        {
            get
            {
                return m_dtDomains;
            }
            set
            {
                m_dtDomains = value;
                // Clearing the source first means a null value leaves the grid empty and a
                // non-null value is bound afresh.
                DomainsDataGridView.DataSource = null;
                if (m_dtDomains != null)
                {
                    DomainsDataGridView.DataSource = m_dtDomains;
                }
            }
        }

        private string m_strLangName="日本語";

        /// <summary>
        /// 言語名
        /// </summary>
        public string LangName
        {
            get { return m_strLangName; }
            set
            {
                m_strLangName = value;
            }
        }

        /// <summary>
        /// チェックされたドメインリスト = ドメインURLテーブルのみ
        /// </summary>
        public string[] CheckedDomains
        {
            get
            {
                return GetCheckedDomains();
            }
            set
            {
                // Repeated sets before a tick overwrite the pending array and restart the timer,
                // so only the last array is applied.
                if (m_Timer == null)
                {
                    m_Timer = new Timer();
                    m_Timer.Interval = 10;
                    m_Timer.Tick += new EventHandler(m_Timer_Tick);
                }
                m_strCheckedDomains = value;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// 設定用タイマー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopped at once so each set applies its checks a single time.
            m_Timer.Stop();
            //チェックを設定する
            SetCheckedDomains(m_strCheckedDomains);
        }

        /// <summary>
        /// DPIに合わせたフォントを返すロジック
        /// </summary>
        /// <param name="oldFont"></param>
        /// <returns></returns>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // Converts points to pixels at a fixed 96 DPI, e.g. 9 pt becomes 9 × 96 / 72 = 12 px,
            // so the cell text keeps one pixel size at any system DPI, matching
            // AutoScaleMode.None.
            float strFontSize = oldFont.SizeInPoints * 96f / 72f;
            Font renFont = new Font(oldFont.FontFamily, strFontSize, oldFont.Style, GraphicsUnit.Pixel);

            return renFont;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DomainsListCtl()
        {
            InitializeComponent();

            // The designer columns map to the table through DataPropertyName, and turning off auto
            // generation keeps extra columns from being added for the table's fields.
            DomainsDataGridView.AutoGenerateColumns = false;

            Font renNewFont = GetDpiFont(DomainsDataGridView.DefaultCellStyle.Font);
            DomainsDataGridView.DefaultCellStyle.Font = renNewFont;
        }

        /// <summary>
        /// チェックされたドメインリストを設定する
        /// </summary>
        /// <param name="strDomains">チェック領域</param>
        private void SetCheckedDomains(string[] strDomains)
        {
            // A null or empty array returns here, so it leaves the existing checks as they are
            // rather than clearing them.
            if (strDomains == null)
            {
                return;
            }
            if (strDomains.Length == 0)
            {
                return;
            }
            // If the grid is unbound or has no rows, nothing is applied and the pending array is
            // not retried.
            if (DomainsDataGridView.DataSource != null && DomainsDataGridView.Rows.Count > 0)
            {
                DataGridViewRowCollection rows = DomainsDataGridView.Rows;
                if (rows != null)
                {
                    foreach (DataGridViewRow row in rows)
                    {
                        // Every check is cleared first, so only the listed domains end up checked.
                        row.Cells["CheckColumn"].Value = false;
                    }
                    string strDomain;
                    string strRowDomain;
                    foreach (string strDomain1 in strDomains)
                    {
                        // Both sides are lowercased, so "Example.COM" matches a row "example.com";
                        // the break means only the first matching row is checked.
                        strDomain = strDomain1.ToLower();
                        foreach (DataGridViewRow row in rows)
                        {
                            strRowDomain = row.Cells["DomainUrl"].Value.ToString().ToLower();
                            //一致を確認
                            if (strDomain == strRowDomain)
                            {
                                row.Cells["CheckColumn"].Value = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// チェックされた項目行を検索して返す。
        /// </summary>
        /// <returns></returns>
        private string[] GetCheckedDomains()
        {
            ArrayList lstTmp = new ArrayList();
            if (DomainsDataGridView.DataSource != null && DomainsDataGridView.Rows.Count > 0)
            {
                DataGridViewRowCollection rows = DomainsDataGridView.Rows;
                if (rows != null)
                {
                    foreach (DataGridViewRow row in rows)
                    {
                        // A check cell that was never set holds null and counts as unchecked.
                        if (row.Cells["CheckColumn"].Value != null && (bool)row.Cells["CheckColumn"].Value)
                        {
                            lstTmp.Add(row.Cells["DomainUrl"].Value.ToString());
                        }
                    }
                }
            }
            // Returns an empty array rather than null when nothing is checked or the grid is
            // unbound.
            return (string[])lstTmp.ToArray(typeof(string));
        }


        /// <summary>
        /// 使用リソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false で、ア ンマネージ リソースだけを解放します。 </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Dispose();
                m_Timer = null;
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DomainsDataGridView = new DataGridView();
            CheckColumn = new DataGridViewCheckBoxColumn();
            DomainName = new DataGridViewTextBoxColumn();
            DomainUrl = new DataGridViewTextBoxColumn();
            imageButton1 = new ImageButton();
            ((ISupportInitialize)(DomainsDataGridView)).BeginInit();
            SuspendLayout();
            // 
            // DomainsDataGridView
            // 
            DomainsDataGridView.AllowUserToAddRows = false;
            DomainsDataGridView.AllowUserToDeleteRows = false;
            DomainsDataGridView.AllowUserToResizeColumns = false;
            DomainsDataGridView.AllowUserToResizeRows = false;
            DomainsDataGridView.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right);
            DomainsDataGridView.BackgroundColor = Color.White;
            DomainsDataGridView.BorderStyle = BorderStyle.Fixed3D;
            DomainsDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            DomainsDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DomainsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DomainsDataGridView.ColumnHeadersVisible = false;
            DomainsDataGridView.Columns.AddRange(new DataGridViewColumn[]
                                                     {
                                                         CheckColumn, DomainName, DomainUrl
                                                     });
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(63, 92, 150);
            dataGridViewCellStyle4.SelectionForeColor = Color.White;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            DomainsDataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            DomainsDataGridView.EnableHeadersVisualStyles = false;
            DomainsDataGridView.GridColor = Color.Silver;
            DomainsDataGridView.Location = new Point(0, 0);
            DomainsDataGridView.MultiSelect = false;
            DomainsDataGridView.Name = "DomainsDataGridView";
            DomainsDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DomainsDataGridView.RowHeadersVisible = false;
            DomainsDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            DomainsDataGridView.RowTemplate.Height = 21;
            DomainsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DomainsDataGridView.Size = new Size(141, 66);
            DomainsDataGridView.TabIndex = 0;
            // 
            // CheckColumn
            // 
            CheckColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            CheckColumn.FillWeight = 28.4264F;
            CheckColumn.HeaderText = "";
            CheckColumn.Name = "CheckColumn";
            // 
            // DomainName
            // 
            DomainName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DomainName.DataPropertyName = "DomainName";
            DomainName.FillWeight = 111.5736F;
            DomainName.HeaderText = "ドメインサイト名";
            DomainName.Name = "DomainName";
            DomainName.ReadOnly = true;
            // 
            // DomainUrl
            // 
            DomainUrl.DataPropertyName = "DomainUrl";
            DomainUrl.HeaderText = "ドメインURL";
            DomainUrl.Name = "DomainUrl";
            DomainUrl.ReadOnly = true;
            DomainUrl.Visible = false;
            // 
            // imageButton1
            // 
            imageButton1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            imageButton1.ButtonHoverColor = Color.White;
            imageButton1.Cursor = Cursors.Hand;
            imageButton1.Curvature = 2;
            imageButton1.DialogResult = DialogResult.None;
            imageButton1.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            imageButton1.Location = new Point(147, 0);
            imageButton1.Name = "imageButton1";
            imageButton1.Size = new Size(24, 24);
            imageButton1.TabIndex = 1;
            imageButton1.Text = "...";
            imageButton1.TransparentColor = Color.Transparent;
            imageButton1.Click += imageButton1_Click;
            // 
            // DomainsListCtl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(imageButton1);
            Controls.Add(DomainsDataGridView);
            Name = "DomainsListCtl";
            Size = new Size(174, 66);
            ((ISupportInitialize)(DomainsDataGridView)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// ボタンがクリックされました。特定ドメインリストの編集ポップアップを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageButton1_Click(object sender, EventArgs e)
        {
            // Captured before the table is replaced, because rebinding discards the values of the
            // unbound check column.
            string[] strChecked = CheckedDomains;
            DomainListPopup listPopup;
            listPopup = new DomainListPopup();
            listPopup.LangName = m_strLangName;
            listPopup.ShowDialog();
            listPopup.Dispose();
            CopypelnaSetting setting = new CopypelnaSetting();
            setting.CurrentLangName = m_strLangName;
            // Assigning the table rebinds the grid from a new settings object for the current
            // language.
            DomainsTable = setting.DefaultDomains;
            // Reapplied through the timer; URLs no longer in the table match no row and are
            // dropped.
            CheckedDomains = strChecked;
        }
    }
}
