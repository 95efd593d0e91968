/*
 * Shows a modal list of site names and URLs for one language and lets the user add, edit and
 * delete entries. The caller sets LangName before ShowDialog; Load then creates a settings object,
 * sets its language and binds its DefaultDomains table to the grid. Add and edit both open
 * DomainNewForm, and the Edit button and a row double-click both go through ShowEditForm. Every
 * confirmed change updates the bound table and then calls SaveCpSetting on that same settings
 * object.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 特定ドメインリストポップアップの定義クラスです。
    /// </summary>
    public class DomainListPopup : Form
    {
        private System.ComponentModel.IContainer components;
        private LabelEx labelEx1;
        private DataGridView DomainDataGridView;
        private ImageButton New_Button;
        private ImageButton Edit_Button;
        private ImageButton Delete_Button;
        private ImageButton Close_Button;
        private LabelEx labelEx3;
        private DataGridViewTextBoxColumn IDColumn;
        private DataGridViewTextBoxColumn DomainNameColumn;
        private DataGridViewTextBoxColumn DomainUrlColumn;
        private LabelEx labelEx2;
        private LabelEx LangLabelEx;
        /// <summary>
        /// Table read from the settings object in Load and bound to the grid; it stays null until
        /// Load has run.
        /// </summary>
        private DataTable m_dtDomains;
        /// <summary>
        /// Created in Load and kept for the life of the form, so every later save goes through the
        /// object that owns the bound table.
        /// </summary>
        private CopypelnaSetting m_CopypelnaSetting;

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
            base.Dispose(disposing);
        }

        #region

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DomainListPopup));
            this.DomainDataGridView = new System.Windows.Forms.DataGridView();
            this.IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DomainNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DomainUrlColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LangLabelEx = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.labelEx3 = new LabelEx();
            this.Close_Button = new ImageButton();
            this.Delete_Button = new ImageButton();
            this.Edit_Button = new ImageButton();
            this.New_Button = new ImageButton();
            this.labelEx1 = new LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.DomainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // DomainDataGridView
            // 
            this.DomainDataGridView.AllowUserToAddRows = false;
            this.DomainDataGridView.AllowUserToDeleteRows = false;
            this.DomainDataGridView.AllowUserToOrderColumns = true;
            this.DomainDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
            this.DomainDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DomainDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.DomainDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DomainDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DomainDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DomainDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DomainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DomainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDColumn,
            this.DomainNameColumn,
            this.DomainUrlColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DomainDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.DomainDataGridView.Location = new System.Drawing.Point(0, 28);
            this.DomainDataGridView.MultiSelect = false;
            this.DomainDataGridView.Name = "DomainDataGridView";
            this.DomainDataGridView.ReadOnly = true;
            this.DomainDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DomainDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DomainDataGridView.RowHeadersVisible = false;
            this.DomainDataGridView.RowTemplate.Height = 21;
            this.DomainDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DomainDataGridView.Size = new System.Drawing.Size(504, 191);
            this.DomainDataGridView.TabIndex = 2;
            this.DomainDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DomainDataGridView_CellDoubleClick);
            this.DomainDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DomainDataGridView_CellMouseDoubleClick);
            // 
            // IDColumn
            // 
            this.IDColumn.DataPropertyName = "Domains_ID";
            this.IDColumn.HeaderText = "ID";
            this.IDColumn.Name = "IDColumn";
            this.IDColumn.ReadOnly = true;
            this.IDColumn.Visible = false;
            // 
            // DomainNameColumn
            // 
            this.DomainNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DomainNameColumn.DataPropertyName = "DomainName";
            this.DomainNameColumn.HeaderText = "Webサイト名";
            this.DomainNameColumn.Name = "DomainNameColumn";
            this.DomainNameColumn.ReadOnly = true;
            // 
            // DomainUrlColumn
            // 
            this.DomainUrlColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DomainUrlColumn.DataPropertyName = "DomainUrl";
            this.DomainUrlColumn.HeaderText = "WebサイトのURL (ドメインURL)";
            this.DomainUrlColumn.Name = "DomainUrlColumn";
            this.DomainUrlColumn.ReadOnly = true;
            // 
            // LangLabelEx
            // 
            this.LangLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LangLabelEx.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.LangLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.LangLabelEx.Location = new System.Drawing.Point(296, 7);
            this.LangLabelEx.MoneyFlag = false;
            this.LangLabelEx.Name = "LangLabelEx";
            this.LangLabelEx.NumText = "";
            this.LangLabelEx.PasswordEnable = false;
            this.LangLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.LangLabelEx.SelectFlag = false;
            this.LangLabelEx.Size = new System.Drawing.Size(139, 14);
            this.LangLabelEx.TabIndex = 10;
            // 
            // labelEx2
            // 
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(256, 7);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Transparent;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(44, 14);
            this.labelEx2.TabIndex = 9;
            this.labelEx2.Text = "言語：";
            // 
            // labelEx3
            // 
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.WhiteSmoke;
            this.labelEx3.Location = new System.Drawing.Point(0, 220);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Gray;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(504, 5);
            this.labelEx3.TabIndex = 8;
            // 
            // Close_Button
            // 
            this.Close_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close_Button.Curvature = 2;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_Button.Location = new System.Drawing.Point(407, 231);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(90, 30);
            this.Close_Button.TabIndex = 6;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
            // 
            // Delete_Button
            // 
            this.Delete_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Delete_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Delete_Button.Curvature = 2;
            this.Delete_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Delete_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Delete_Button.Location = new System.Drawing.Point(204, 231);
            this.Delete_Button.Name = "Delete_Button";
            this.Delete_Button.Size = new System.Drawing.Size(90, 30);
            this.Delete_Button.TabIndex = 5;
            this.Delete_Button.Text = "削除...";
            this.Delete_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Delete_Button.Click += new System.EventHandler(this.Delete_Button_Click);
            // 
            // Edit_Button
            // 
            this.Edit_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Edit_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Edit_Button.Curvature = 2;
            this.Edit_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Edit_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Edit_Button.Location = new System.Drawing.Point(108, 231);
            this.Edit_Button.Name = "Edit_Button";
            this.Edit_Button.Size = new System.Drawing.Size(90, 30);
            this.Edit_Button.TabIndex = 4;
            this.Edit_Button.Text = "編集...";
            this.Edit_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Edit_Button.Click += new System.EventHandler(this.Edit_Button_Click);
            // 
            // New_Button
            // 
            this.New_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.New_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.New_Button.Curvature = 2;
            this.New_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.New_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.New_Button.Location = new System.Drawing.Point(12, 231);
            this.New_Button.Name = "New_Button";
            this.New_Button.Size = new System.Drawing.Size(90, 30);
            this.New_Button.TabIndex = 3;
            this.New_Button.Text = "追加...";
            this.New_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.New_Button.Click += new System.EventHandler(this.New_Button_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(12, 7);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(248, 14);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "現在登録されている特定ドメイン";
            // 
            // DomainListPopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Close_Button;
            this.ClientSize = new System.Drawing.Size(504, 266);
            this.Controls.Add(this.LangLabelEx);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.Delete_Button);
            this.Controls.Add(this.Edit_Button);
            this.Controls.Add(this.New_Button);
            this.Controls.Add(this.DomainDataGridView);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DomainListPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "特定ドメインリスト";
            this.Load += new System.EventHandler(this.DomainListPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DomainDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 言語名
        /// </summary>
        public string LangName
        {
            // The language name lives only in the label text, so it must be set before Load reads
            // it.
            get { return LangLabelEx.Text; }
            set { LangLabelEx.Text = value; }
        }

        /// <summary>
        /// DPIに合わせたフォントを返すロジック
        /// </summary>
        /// <param name="oldFont"></param>
        /// <returns></returns>
        private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
        {
            // A style without its own font falls back to the form's font, so it still gets a
            // pixel-sized copy.
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            // Same points-to-pixels step as the list control uses: a 9pt font becomes 12px, so
            // grid text keeps its pixel size under display scaling.
            float strFontSize = oldFont.SizeInPoints * 96f / 72f;
            // Family and style are kept; only the unit and size change.
            System.Drawing.Font renFont = new System.Drawing.Font(oldFont.FontFamily, strFontSize, oldFont.Style, System.Drawing.GraphicsUnit.Pixel);

            return renFont;
        }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public DomainListPopup()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Each of the three grid styles carries its own font, so each is converted separately
            // from points to 96-DPI pixels.
            System.Drawing.Font renNewFont = GetDpiFont(DomainDataGridView.ColumnHeadersDefaultCellStyle.Font);
            DomainDataGridView.ColumnHeadersDefaultCellStyle.Font = renNewFont;
            renNewFont = GetDpiFont(DomainDataGridView.DefaultCellStyle.Font);
            DomainDataGridView.DefaultCellStyle.Font = renNewFont;
            renNewFont = GetDpiFont(DomainDataGridView.RowHeadersDefaultCellStyle.Font);
            DomainDataGridView.RowHeadersDefaultCellStyle.Font = renNewFont;
        }
        /// <summary>
        /// Runs when ShowDialog first shows the form, which is after the caller has set LangName.
        /// </summary>
        private void DomainListPopup_Load(object sender, EventArgs e)
        {
            // Set before binding so only the designer columns appear and the LangName column of
            // the table is not shown.
            DomainDataGridView.AutoGenerateColumns = false;

            m_CopypelnaSetting = new CopypelnaSetting();
            // CurrentLangName is set before DefaultDomains is read so the table holds the sites
            // for this language.
            m_CopypelnaSetting.CurrentLangName = LangName;
            m_dtDomains = m_CopypelnaSetting.DefaultDomains;
            // The grid reads rows through the table's default view, which hides rows marked
            // deleted.
            DomainDataGridView.DataSource = m_dtDomains;
        }

        /// <summary>
        /// 新規ドメインの登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void New_Button_Click(object sender, EventArgs e)
        {
            DomainNewForm dnPop = new DomainNewForm();
            dnPop.Text = "特定ドメインの追加";
            // Only OK adds a row; Cancel or closing the dialog leaves the table and the saved
            // settings untouched.
            if (dnPop.ShowDialog() == DialogResult.OK)
            {
                // A null table means nothing was loaded, and the add is dropped without a message.
                if (m_dtDomains != null)
                {
                    // NewRow gives a row with the table's columns but outside the table until
                    // Rows.Add.
                    DataRow row = m_dtDomains.NewRow();
                    row.BeginEdit();
                    row["DomainName"] = dnPop.SiteName;
                    row["DomainUrl"] = dnPop.SiteURL;
                    // The new row is tagged with the dialog's language so it is saved under the
                    // current language.
                    row["LangName"] = LangName;
                    row.EndEdit();
                    // Appending to the bound table makes the grid show the new row at once.
                    m_dtDomains.Rows.Add(row);
                    // Each change is saved at once through the same settings object whose table is
                    // bound to the grid; closing the dialog does not save.
                    m_CopypelnaSetting.SaveCpSetting();
                }
            }
            // The dialog is disposed whichever result it returned.
            dnPop.Dispose();
        }

        /// <summary>
        /// 編集ドメイン情報の編集/変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Edit_Button_Click(object sender, EventArgs e)
        {
            ShowEditForm();
        }

        /// <summary>
        /// 特定ドメインの削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Button_Click(object sender, EventArgs e)
        {
            // Selection is by whole row because the grid uses FullRowSelect.
            DataGridViewSelectedRowCollection drc = DomainDataGridView.SelectedRows;
            if (drc == null)
            {
                MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (drc.Count == 0)
            {
                MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            DataRowView drv = (DataRowView)drc[0].DataBoundItem;
            // DataBoundItem is the row's DataRowView; its Row is the table row itself, so the
            // delete below changes the bound table.
            DataRow dr = drv.Row;
            string strDomainName = dr["DomainName"].ToString();

            // The name in the prompt comes from the table row, not from the grid cell.
            if (MessageBox.Show("「" + strDomainName + "」を削除してよろしいですか？", "コピペルナーV4", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Delete marks the row as deleted and it drops out of the bound view; the save
                // that follows writes the table without it.
                dr.Delete();
                // Nothing is written if the user cancels the prompt.
                m_CopypelnaSetting.SaveCpSetting();
            }
        }

        /// <summary>
        /// ポップアップの閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Button_Click(object sender, EventArgs e)
        {
            //処理なしでリターンする
            this.DialogResult = DialogResult.OK;
        }

        private void DomainDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// ドメイン編集オブジェクトを呼び出します。
        /// </summary>
        private void ShowEditForm()
        {
            // Same two selection checks as in Delete_Button_Click, each showing the same message.
            DataGridViewSelectedRowCollection drc = DomainDataGridView.SelectedRows;
            if (drc == null)
            {
                MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (drc.Count == 0)
            {
                MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRowView drv = (DataRowView)drc[0].DataBoundItem;
            // Working on the underlying DataRow means the grid reflects the edit through binding.
            DataRow dr = drv.Row;
            string strDomainName = dr["DomainName"].ToString();
            string strDomainUrl = dr["DomainUrl"].ToString();
            // The form opens prefilled with the current name and URL so the user changes only what
            // they need.
            DomainNewForm dnPop = new DomainNewForm();
            dnPop.Text = "特定ドメインの編集";
            dnPop.SiteName = strDomainName;
            dnPop.SiteURL = strDomainUrl;
            // On Cancel the row keeps its old values and nothing is saved.
            if (dnPop.ShowDialog() == DialogResult.OK)
            {
                // Editing writes straight into the bound row, so the grid updates without a
                // reload.
                dr["DomainName"] = dnPop.SiteName;
                // Name and URL are stored as the dialog returns them, with no lower-casing; the
                // list control lower-cases both sides only when it matches.
                dr["DomainUrl"] = dnPop.SiteURL;
                // The language is rewritten on edit, so the row belongs to the language shown in
                // this dialog.
                dr["LangName"] = LangName;
                m_CopypelnaSetting.SaveCpSetting();
            }
            dnPop.Dispose();
        }

        /// <summary>
        /// Double-clicking a data row is a shortcut for the Edit button.
        /// </summary>
        private void DomainDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header; a double-click there does not open the edit form.
            if (e.RowIndex != -1)
            {
                // ShowEditForm uses the selected row rather than e.RowIndex; with FullRowSelect
                // the first click of the double-click has already selected the row that was
                // clicked.
                ShowEditForm();
            }
        }
    }
}
