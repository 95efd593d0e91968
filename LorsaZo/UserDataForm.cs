/*
 * This form shows and edits the UserData table of the settings database, which pairs a student or
 * employee ID with a name and its reading. On Load the whole table is read into m_dtUserData and
 * bound to the grid. The add, edit and delete handlers change that one shared DataTable, then
 * write its pending row changes back through UpdateUserData. Add and CSV import then reload the
 * table from the database. Export writes the rows in the grid's current order to a new CSV file in
 * a folder the user picks. The constructor rebuilds the grid fonts in pixel units so text size
 * does not follow display scaling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Data;
using System.Windows.Forms;

namespace LorsaZo
{
	/// <summary>
	/// UserDataForm の概要の説明です。
	/// </summary>
	public class UserDataForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private LabelEx labelEx16;
		private System.Windows.Forms.DataGridView UserDataGridView;
		private ImageButton AddButton;
		private ImageButton ModifyButton;
		private ImageButton DeleteButton;
		private ImageButton CSVImportButton;
		private ImageButton CSVOutputButton;
		private ImageButton Close_Button;
		private PanelEx panel1;
		private DataGridViewTextBoxColumn UserData_IDColumn;
		private DataGridViewTextBoxColumn UserIDColumn;
		private DataGridViewTextBoxColumn UserNameColumn;
		private DataGridViewTextBoxColumn UserKanaColumn;

		/// <summary>
		/// コピペルナー設定ファイル
		/// </summary>
		private string m_strCopypelnaSettingPath = "";

		/// <summary>
		/// ユーザーデータテーブルの内容
		/// </summary>
		private DataTable m_dtUserData;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only when Dispose() is called directly, so the designer components
			// are released only then, never from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form is disposed on both paths, so its window handle and child controls are
			// released even when disposing is false.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDataForm));
			this.UserDataGridView = new System.Windows.Forms.DataGridView();
			this.UserData_IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserKanaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new LorsaZo.PanelEx();
			this.AddButton = new LorsaZo.ImageButton();
			this.ModifyButton = new LorsaZo.ImageButton();
			this.CSVOutputButton = new LorsaZo.ImageButton();
			this.DeleteButton = new LorsaZo.ImageButton();
			this.CSVImportButton = new LorsaZo.ImageButton();
			this.Close_Button = new LorsaZo.ImageButton();
			this.labelEx16 = new LorsaZo.LabelEx();
			((System.ComponentModel.ISupportInitialize)(this.UserDataGridView)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// UserDataGridView
			// 
			this.UserDataGridView.AllowUserToAddRows = false;
			this.UserDataGridView.AllowUserToDeleteRows = false;
			this.UserDataGridView.AllowUserToOrderColumns = true;
			this.UserDataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(222)))), ((int)(((byte)(229)))));
			this.UserDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.UserDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.UserDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.UserDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.UserDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.UserDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.UserDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserData_IDColumn,
            this.UserIDColumn,
            this.UserNameColumn,
            this.UserKanaColumn});
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(92)))), ((int)(((byte)(150)))));
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.UserDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
			this.UserDataGridView.Location = new System.Drawing.Point(-1, 33);
			this.UserDataGridView.Name = "UserDataGridView";
			this.UserDataGridView.ReadOnly = true;
			this.UserDataGridView.RowHeadersVisible = false;
			this.UserDataGridView.RowTemplate.Height = 21;
			this.UserDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.UserDataGridView.Size = new System.Drawing.Size(556, 219);
			this.UserDataGridView.TabIndex = 5;
			this.UserDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UserDataGridView_CellMouseDoubleClick);
			// 
			// UserData_IDColumn
			// 
			this.UserData_IDColumn.DataPropertyName = "UserData_ID";
			this.UserData_IDColumn.HeaderText = "UserData_ID";
			this.UserData_IDColumn.Name = "UserData_IDColumn";
			this.UserData_IDColumn.ReadOnly = true;
			this.UserData_IDColumn.Visible = false;
			// 
			// UserIDColumn
			// 
			this.UserIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.UserIDColumn.DataPropertyName = "UserID";
			this.UserIDColumn.HeaderText = "学生/社員ID";
			this.UserIDColumn.Name = "UserIDColumn";
			this.UserIDColumn.ReadOnly = true;
			// 
			// UserNameColumn
			// 
			this.UserNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.UserNameColumn.DataPropertyName = "UserName";
			this.UserNameColumn.HeaderText = "名前(漢字)";
			this.UserNameColumn.Name = "UserNameColumn";
			this.UserNameColumn.ReadOnly = true;
			// 
			// UserKanaColumn
			// 
			this.UserKanaColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.UserKanaColumn.DataPropertyName = "UserKana";
			this.UserKanaColumn.HeaderText = "フリガナ";
			this.UserKanaColumn.Name = "UserKanaColumn";
			this.UserKanaColumn.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BottomRightColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.AddButton);
			this.panel1.Controls.Add(this.ModifyButton);
			this.panel1.Controls.Add(this.CSVOutputButton);
			this.panel1.Controls.Add(this.DeleteButton);
			this.panel1.Controls.Add(this.CSVImportButton);
			this.panel1.GraSize = 50;
			this.panel1.HorizontalorVertical = LorsaZo.PanelEx.HorV.Vertical;
			this.panel1.Location = new System.Drawing.Point(-1, 247);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(556, 36);
			this.panel1.TabIndex = 12;
			this.panel1.TopLeftColor = System.Drawing.Color.White;
			// 
			// AddButton
			// 
			this.AddButton.ButtonHoverColor = System.Drawing.Color.White;
			this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddButton.Curvature = 2;
			this.AddButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.AddButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.AddButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.AddButton.Location = new System.Drawing.Point(3, 3);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(67, 26);
			this.AddButton.TabIndex = 6;
			this.AddButton.Text = "追加...";
			this.AddButton.TransparentColor = System.Drawing.Color.Transparent;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// ModifyButton
			// 
			this.ModifyButton.ButtonHoverColor = System.Drawing.Color.White;
			this.ModifyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ModifyButton.Curvature = 2;
			this.ModifyButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ModifyButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ModifyButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ModifyButton.Location = new System.Drawing.Point(76, 3);
			this.ModifyButton.Name = "ModifyButton";
			this.ModifyButton.Size = new System.Drawing.Size(67, 26);
			this.ModifyButton.TabIndex = 7;
			this.ModifyButton.Text = "編集...";
			this.ModifyButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			// 
			// CSVOutputButton
			// 
			this.CSVOutputButton.ButtonHoverColor = System.Drawing.Color.White;
			this.CSVOutputButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CSVOutputButton.Curvature = 2;
			this.CSVOutputButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.CSVOutputButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CSVOutputButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CSVOutputButton.Location = new System.Drawing.Point(435, 3);
			this.CSVOutputButton.Name = "CSVOutputButton";
			this.CSVOutputButton.Size = new System.Drawing.Size(116, 26);
			this.CSVOutputButton.TabIndex = 10;
			this.CSVOutputButton.Text = "CSVに出力...";
			this.CSVOutputButton.TransparentColor = System.Drawing.Color.Transparent;
			this.CSVOutputButton.Click += new System.EventHandler(this.CSVOutputButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.ButtonHoverColor = System.Drawing.Color.White;
			this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DeleteButton.Curvature = 2;
			this.DeleteButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.DeleteButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.DeleteButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.DeleteButton.Location = new System.Drawing.Point(149, 3);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(67, 26);
			this.DeleteButton.TabIndex = 8;
			this.DeleteButton.Text = "削除...";
			this.DeleteButton.TransparentColor = System.Drawing.Color.Transparent;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// CSVImportButton
			// 
			this.CSVImportButton.ButtonHoverColor = System.Drawing.Color.White;
			this.CSVImportButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CSVImportButton.Curvature = 2;
			this.CSVImportButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.CSVImportButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CSVImportButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CSVImportButton.Location = new System.Drawing.Point(313, 3);
			this.CSVImportButton.Name = "CSVImportButton";
			this.CSVImportButton.Size = new System.Drawing.Size(116, 26);
			this.CSVImportButton.TabIndex = 9;
			this.CSVImportButton.Text = "CSVで一括登録...";
			this.CSVImportButton.TransparentColor = System.Drawing.Color.Transparent;
			this.CSVImportButton.Click += new System.EventHandler(this.CSVImportButton_Click);
			// 
			// Close_Button
			// 
			this.Close_Button.ButtonHoverColor = System.Drawing.Color.White;
			this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Close_Button.Curvature = 2;
			this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Close_Button.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Close_Button.Location = new System.Drawing.Point(232, 289);
			this.Close_Button.Name = "Close_Button";
			this.Close_Button.Size = new System.Drawing.Size(90, 28);
			this.Close_Button.TabIndex = 11;
			this.Close_Button.Text = "閉じる";
			this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelEx16
			// 
			this.labelEx16.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelEx16.ForeColor = System.Drawing.Color.Black;
			this.labelEx16.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
			this.labelEx16.LeftColor = System.Drawing.Color.Empty;
			this.labelEx16.Location = new System.Drawing.Point(12, 7);
			this.labelEx16.MoneyFlag = false;
			this.labelEx16.Name = "labelEx16";
			this.labelEx16.NumText = "";
			this.labelEx16.PasswordEnable = false;
			this.labelEx16.RightColor = System.Drawing.Color.Empty;
			this.labelEx16.SelectFlag = false;
			this.labelEx16.Size = new System.Drawing.Size(535, 19);
			this.labelEx16.TabIndex = 4;
			this.labelEx16.Text = "IDと名前を登録することにより、ファイル名のID部分と名前を関連付けすることが出来ます。 ";
			// 
			// UserDataForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.Close_Button;
			this.ClientSize = new System.Drawing.Size(554, 321);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Close_Button);
			this.Controls.Add(this.UserDataGridView);
			this.Controls.Add(this.labelEx16);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDataForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IDと名前の関連付け";
			this.Load += new System.EventHandler(this.UserDataForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.UserDataGridView)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the settings path is read and the fonts are set here; the database is not opened
		/// until the Load event.
		/// </summary>
		public UserDataForm()
		{
			// The settings path is read before the designer runs. An empty path makes
			// GetUserDataTable return null, which the buttons report as a database failure.
			m_strCopypelnaSettingPath = AppEnvironment.GetCopypelnaSettingcylsFilePath();
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Each grid style font is replaced after InitializeComponent, because the designer
			// sets them in points.
			Font newFont1 = this.GetDpiFont(this.UserDataGridView.ColumnHeadersDefaultCellStyle.Font);
			this.UserDataGridView.ColumnHeadersDefaultCellStyle.Font = newFont1;

			Font newFont2 = this.GetDpiFont(this.UserDataGridView.DefaultCellStyle.Font);
			this.UserDataGridView.DefaultCellStyle.Font = newFont2;

			Font newFont3 = this.GetDpiFont(this.UserDataGridView.RowHeadersDefaultCellStyle.Font);
			this.UserDataGridView.RowHeadersDefaultCellStyle.Font = newFont3;
		}

		/// <summary>
		/// Rebuilds a point-size font as a pixel font at 96 DPI, so grid text stays the same pixel
		/// size at any screen scaling. For example, 9 pt × 96 / 72 = 12 px.
		/// </summary>
		private Font GetDpiFont(Font oldFont)
		{
			// A style with no font of its own falls back to the form font, so the null is never
			// passed to Font.
			if( oldFont == null )
			{
				oldFont = this.Font;
			}
			float newSize = ( oldFont.SizeInPoints * 96.0f / 72.0f );
			// The family and style of the old font are kept; only the size and the unit change.
			Font newFont = new Font( oldFont.FontFamily, newSize, oldFont.Style, GraphicsUnit.Pixel );
			return newFont;
		}
		
		/// <summary>
		/// Loading here instead of in the constructor means the database is read only when the form
		/// is first shown.
		/// </summary>
		private void UserDataForm_Load(object sender, System.EventArgs e)
		{
			m_dtUserData = GetUserDataTable();
			// With column generation off, only the four designer columns appear, matched to table
			// columns by their DataPropertyName values.
			UserDataGridView.AutoGenerateColumns = false;
			// If the read failed, the null DataSource leaves the grid empty, and the add, edit and
			// delete buttons then refuse to run.
			UserDataGridView.DataSource = m_dtUserData;
		}

		/// <summary>
		/// UserDataテーブルの内容をすべて取得する
		/// </summary>
		private DataTable GetUserDataTable()
		{
			DataTable dtUserData = null;

			// No SDFAccess is created when the path is empty, so nothing is opened or logged.
			if( m_strCopypelnaSettingPath == "" )
			{
				return dtUserData;
			}

			SDFAccess sdfAccess = null;
			try
			{
				sdfAccess = new SDFAccess( m_strCopypelnaSettingPath );
				// Rows come back ordered by UserData_ID. Any failure below is logged and leaves
				// the table null, which every button treats as no database access.
				dtUserData = sdfAccess.GetTableDataTable("SELECT * FROM UserData Order by UserData_ID");
			}
			catch( Exception ex )
			{
				OutputLog.WriteLogData(ex);
				dtUserData = null;
			}
			finally
			{
				if( sdfAccess != null )
				{
					// Each call opens and closes its own SDFAccess, so no connection stays open
					// between the form's methods.
					sdfAccess.Close();
				}
			}
			return dtUserData;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			if( m_dtUserData == null )
			{
				MessageBox.Show("データベースへのアクセスに失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			UserDataNewForm dlg = new UserDataNewForm();
			dlg.TitleText = "ID、名前の追加";
			// The same DataTable instance is handed to the dialog, so it sees the current rows,
			// including any unsaved changes.
			dlg.UserDataTable = m_dtUserData;
			if( dlg.ShowDialog() == DialogResult.OK )
			{				
				string strId = dlg.UserID;

				string strName = dlg.UserName;

				string strKana = dlg.UserKana;

				// 新規行の追加
				DataRow newRow = m_dtUserData.NewRow();
				// UserData_ID is not set here; the row leaves it to the table or the database to
				// fill in.
				newRow.BeginEdit();
				newRow["UserID"] = strId;
				newRow["UserName"] = strName;
				newRow["UserKana"] = strKana;
				newRow.EndEdit();

				// Adding the row puts it in the Added state, which is what UpdateUserData sends as
				// an insert.
				m_dtUserData.Rows.Add(newRow);

				// データベースの更新
				UpdateUserData(m_dtUserData);
				// 採番された UserData_ID を持たせるため読み直す（持たない行は後の編集・削除で更新できない）
				m_dtUserData = GetUserDataTable();
				// The reload runs whether or not UpdateUserData succeeded, so the grid shows what
				// the database holds. AutoGenerateColumns is still false from Load.
				UserDataGridView.DataSource = m_dtUserData;
			}
			// The dialog is disposed after both OK and cancel.
			dlg.Dispose();
		}

		/// <summary>
		/// 指定されたテーブルの更新
		/// </summary>
		private bool UpdateUserData(DataTable dtUserData)
		{
			// Returns true only when InsertUpdateTable reports success. A null table returns false
			// with no message. An exception is logged and also shown to the user.
			bool bRet = false;

			if (dtUserData == null)
			{
				return bRet;
			}

			SDFAccess sdfAccess = null;
			try
			{
				sdfAccess = new SDFAccess(m_strCopypelnaSettingPath);
				// The query with UserData_ID = -1 matches no rows, so it only supplies the schema
				// for InsertUpdateTable. The pending row changes in dtUserData are what get saved.
				bRet = sdfAccess.InsertUpdateTable(dtUserData, "select * from UserData Where UserData_ID = -1");
				// AcceptChanges runs only if the save succeeded. If the save fails, the rows
				// keep their changed state and go out again on the next update.
				if (bRet)
				{
					dtUserData.AcceptChanges();
				}
			}
			catch( Exception ex )
			{
				// The exception is logged before the message box, so the log entry exists even if
				// the user never dismisses the box.
				OutputLog.WriteLogData(ex);
				MessageBox.Show("データベースの更新に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				bRet = false;
			}
			finally
			{
				if (sdfAccess != null)
				{
					sdfAccess.Close();
				}
			}
			return bRet;
		}

		/// <summary>
		/// 学生データの編集ボタンクリック
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			ModifyUserData();
		}

		/// <summary>
		/// 学生データの修正
		/// </summary>
		private bool ModifyUserData()
		{
			bool bRet = false;
			if( m_dtUserData == null )
			{
				MessageBox.Show("データベースへのアクセスに失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			// Because the grid uses FullRowSelect, each selected cell selects its whole row, so
			// SelectedRows reflects what the user clicked.
			DataGridViewSelectedRowCollection selectRow = UserDataGridView.SelectedRows;
			// An empty selection and a null selection get the same message. Editing needs exactly
			// one row.
			if (selectRow == null)
			{
				MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			if (selectRow.Count == 0)
			{
				MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			if (selectRow.Count > 1)
			{
				MessageBox.Show("複数のデータが選択されています。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}

			// Changes go through the bound DataRow, so the grid and m_dtUserData stay in step.
			DataRowView view = (DataRowView)selectRow[0].DataBoundItem;
			// DataBoundItem is a DataRowView because the grid is bound to a DataTable. Its Row is
			// the same DataRow held in m_dtUserData.
			DataRow clickedRow = view.Row;

			UserDataNewForm dlg = new UserDataNewForm();
			dlg.TitleText = "ID、名前の編集";
			dlg.NewTypeMode = false;
			dlg.UserID = clickedRow["UserID"].ToString();
			dlg.UserName = clickedRow["UserName"].ToString();
			dlg.UserKana = clickedRow["UserKana"].ToString();
			// The dialog receives the whole table, so it can check the entered values against the
			// existing rows.
			dlg.UserDataTable = m_dtUserData;
			if( dlg.ShowDialog() == DialogResult.OK )
			{
				string strId = dlg.UserID;
				string strName = dlg.UserName;
				string strKana = dlg.UserKana;

				// Setting the fields marks the row Modified, which UpdateUserData turns into an
				// update. No reload is needed because the row already has its UserData_ID.
				clickedRow["UserID"] = strId;
				clickedRow["UserName"] = strName;
				clickedRow["UserKana"] = strKana;

				bRet = UpdateUserData(m_dtUserData);
			}
			dlg.Dispose();
			return bRet;
		}

		/// <summary>
		/// 学生削除ボタンクリック
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			DeleteUserData();
		}

		/// <summary>
		/// 選択されたデータを削除する
		/// </summary>
		private bool DeleteUserData()
		{
			bool bRet = false;

			if (m_dtUserData == null)
			{
				MessageBox.Show("データベースへのアクセスに失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			DataGridViewSelectedRowCollection selectRow = UserDataGridView.SelectedRows;
			if (selectRow == null)
			{
				MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			if (selectRow.Count == 0)
			{
				MessageBox.Show("対象データを選択してください。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}

			string deleteMessage = "以下のデータを削除します。よろしいですか？\r\n\r\n";
			// Up to 10 selected rows are listed by name. With more, only the count is shown, to
			// keep the confirmation box small.
			if (selectRow.Count <= 10)
			{
				// The list is built from the last selected row to the first. For example, three
				// selected rows give three bullet lines after the question.
				for (int i = selectRow.Count - 1; i >= 0; i--)
				{
					DataRowView view = (DataRowView)selectRow[i].DataBoundItem;
					DataRow clickedRow = view.Row;
					deleteMessage += "・「" + clickedRow["UserName"].ToString() + "」\r\n";
				}
			}
			else
			{
				// For eleven or more rows the name list is replaced, not extended, so the message
				// holds only the count, such as 11.
				deleteMessage = "選択された" + selectRow.Count.ToString() + "件のデータを削除しますが、よろしいですか？";
			}

			// Choosing No leaves every row untouched and returns false.
			if (MessageBox.Show(deleteMessage, "コピペルナーV4", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Delete only marks each row, so the SelectedRows indexes stay valid during the
				// loop. The actual removal happens when UpdateUserData accepts the changes.
				for (int i = selectRow.Count - 1; i >= 0; i--)
				{
					DataRowView view = (DataRowView)selectRow[i].DataBoundItem;
					DataRow clickedRow = view.Row;
					// Rows loaded from the database become Deleted rather than disappearing, so
					// UpdateUserData can send a delete for each one.
					clickedRow.Delete();
				}
				// データベースの更新
				bRet = UpdateUserData(m_dtUserData);
			}
			return bRet;
		}

		/// <summary>
		/// CSVで一括登録ボタンクリック
		/// </summary>
		private void CSVImportButton_Click(object sender, System.EventArgs e)
		{
			// The import dialog works on its own, and afterwards the table is reloaded from the
			// database so the grid shows whatever was saved.
			UserDataImportForm importForm = new UserDataImportForm(m_dtUserData);
			// The import dialog is modal, so the reload below waits until the user closes it.
			importForm.ShowDialog();
			importForm.Dispose();
			// The reload discards the old table, so any unsaved state in it is dropped and the
			// grid matches the database.
			m_dtUserData = GetUserDataTable();
			UserDataGridView.AutoGenerateColumns = false;
			UserDataGridView.DataSource = m_dtUserData;
		}

		/// <summary>
		/// CSVに出力ボタンクリック
		/// </summary>
		private void CSVOutputButton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "CSVを出力するフォルダーを指定してください。";
			// Cancelling the folder dialog returns silently without writing a file.
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string strFolderPath = dlg.SelectedPath;
			string strFileName = "";
			bool result = CSVOutput(strFolderPath, out strFileName);
			// On failure CSVOutput has already shown its own message, so nothing more is shown
			// here.
			if (result == true)
			{
				MessageBox.Show("「" + strFileName + "」のファイル名で、\r\nCSVが出力されました。",
					"コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// CSVを出力する
		/// </summary>
		private bool CSVOutput(string strFolderPath, out string strFileName)
		{
			bool bRet = false;
			strFileName = "";
			// An empty path is rejected before Directory.Exists is called.
			if (strFolderPath.Length == 0)
			{
				MessageBox.Show("ファイルが選択されていません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			if (Directory.Exists(strFolderPath) == false)
			{
				MessageBox.Show("指定されたフォルダが存在しません。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return bRet;
			}
			// A trailing separator is appended so that adding the file name below yields a valid
			// path.
			strFolderPath = AppEnvironment.PathEndAddSeparator(strFolderPath);

			// 出力ファイル名を生成
			strFileName = CreateFileName(strFolderPath);

			// From here on strFolderPath holds the full file path, not the folder.
			strFolderPath = strFolderPath + strFileName;

			StreamWriter sw = null;
			try
			{
				// Writes in Shift_JIS with CRLF line breaks. Fields are written without quotes, so
				// a comma inside a value splits that field when the file is read back.
				sw = new StreamWriter(strFolderPath, false, Encoding.GetEncoding("Shift_JIS"));
				// タイトル行の出力
				sw.Write("学生/社員ID,名前,フリガナ\r\n");

				StringBuilder strbData = new StringBuilder();
				// The export follows the grid rows, so the order matches the current column sort
				// the user sees.
				DataGridViewRowCollection dgvRows = UserDataGridView.Rows;
				if (dgvRows != null && dgvRows.Count > 0)
				{
					for (int i = 0; i < dgvRows.Count; i++)
					{
						// Rows are joined with CRLF, so the last line has no trailing newline and
						// an empty table writes only the header.
						if (strbData.Length > 0)
						{
							strbData.Append("\r\n");
						}
						// The cast relies on every grid row being bound to a DataRowView. The grid
						// does not allow users to add rows, so there is no unbound new-row
						// placeholder.
						DataRowView view = (DataRowView)dgvRows[i].DataBoundItem;
						DataRow drStudentData = view.Row;
						strbData.Append(drStudentData["UserID"].ToString());
						strbData.Append(",");
						strbData.Append(drStudentData["UserName"].ToString());
						strbData.Append(",");
						strbData.Append(drStudentData["UserKana"].ToString());
					}
				}
				if (strbData.Length > 0)
				{
					sw.Write(strbData.ToString());
				}
				sw.Close();
				// Setting sw to null stops the finally block from closing it a second time. An
				// exception leaves it set, so the file is still closed.
				sw = null;
				// true is set only after the file has been closed, so a failure while flushing
				// still reports an error.
				bRet = true;
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
				MessageBox.Show("CSV出力に失敗しました。", "コピペルナーV4", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				bRet = false;
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}

			return bRet;
		}

		/// <summary>
		/// 出力ファイル名を生成する。
		/// </summary>
		private string CreateFileName(string strFolderPath)
		{
			string strFileName = "";
			// Names use a one-second timestamp. If a file with that name already exists, the loop
			// waits one second and tries again, so each export gets a new name.
			while (true)
			{
				// The name is the fixed prefix, the local time in yyyyMMdd_HHmmss form, and the
				// .csv extension. The time is read again on each pass, so a retry gets a later
				// second.
				string strWkFileName = "CopypelnaUser_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
				string filePath = AppEnvironment.PathEndAddSeparator(strFolderPath);
				filePath += strWkFileName;
				if (File.Exists(filePath) == false)
				{
					strFileName = strWkFileName;
					break;
				}
				// The sleep runs on the UI thread, so the form stops responding for each second
				// the loop waits.
				Thread.Sleep(1000);
			}
			return strFileName;
		}

		/// <summary>
		/// The clicked cell's position is not used. ModifyUserData works from the current
		/// selection, which the double-click has just set to the clicked row.
		/// </summary>
		private void UserDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.ModifyUserData();
		}
	}
}
