/*
 * Runs a modal picker in which the user browses folders in a tree, sees the files in the chosen
 * folder whose extension is in an allowed list, and moves chosen files into a lower "to add" list.
 * Selecting a tree node calls SetFileList, which fills FilesListBox through GetExtFiles. The add
 * buttons and double-click each filter candidates through CheckExistFile, append them to
 * m_SelectFileList, and reassign SelectFilesListBox.FileLists from the whole accumulated list, so
 * that field and the list box are kept in step. Addition_Button stores the current folder and
 * closes with OK, after which SelectFilePaths returns the chosen paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Ionic.Zip;

using SearchEngine;

namespace LorsaZo
{
    public class SelectFileForm : BaseMainForm
    {
        #region Member
        private IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private ExplorerTreeViewWnd explorerTreeViewWnd1;
        private FilesListBox SelectFilesListBox;
        private FilesListBox FilesListBox;
        private System.Windows.Forms.ImageList imageList1;
        private PanelEx panel1;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private LabelEx labelEx1;
        private MetroImageButton Addition_Button;
        private MetroImageButton Cancel_Button;
        private System.Windows.Forms.Panel panel2;
        private MetroImageButton AddButton;
        private MetroImageButton AddAllButton;
        private MetroImageButton AddFolderButton;
        private MetroImageButton DeleteAllButton;
        private MetroImageButton DeleteButton;
        private LabelEx labelEx4;
        private ImageButton ManualButton;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Paths passed to the second constructor; CheckExistFile treats them as already present,
        /// so no add action offers them again.
        /// </summary>
        string[] m_strFiles = null;
        /// <summary>
        /// Every FileInfo added so far, created on first add; it is assigned back to
        /// SelectFilesListBox.FileLists in full after each add and rebuilt from that property after
        /// a drag-drop.
        /// </summary>
        ArrayList m_SelectFileList = null;

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFileForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelEx3 = new LabelEx();
            this.explorerTreeViewWnd1 = new ExplorerTreeViewWnd();
            this.FilesListBox = new FilesListBox();
            this.labelEx2 = new LabelEx();
            this.SelectFilesListBox = new FilesListBox();
            this.panel1 = new PanelEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DeleteAllButton = new MetroImageButton();
            this.DeleteButton = new MetroImageButton();
            this.AddFolderButton = new MetroImageButton();
            this.AddButton = new MetroImageButton();
            this.AddAllButton = new MetroImageButton();
            this.labelEx1 = new LabelEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Cancel_Button = new MetroImageButton();
            this.Addition_Button = new MetroImageButton();
            this.labelEx4 = new LabelEx();
            this.ManualButton = new ImageButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Location = new System.Drawing.Point(-1, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SelectFilesListBox);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.labelEx1);
            this.splitContainer1.Panel2MinSize = 150;
            this.splitContainer1.Size = new System.Drawing.Size(685, 428);
            this.splitContainer1.SplitterDistance = 241;
            this.splitContainer1.TabIndex = 9;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.labelEx3);
            this.splitContainer2.Panel1.Controls.Add(this.explorerTreeViewWnd1);
            this.splitContainer2.Panel1MinSize = 100;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.FilesListBox);
            this.splitContainer2.Panel2.Controls.Add(this.labelEx2);
            this.splitContainer2.Panel2MinSize = 100;
            this.splitContainer2.Size = new System.Drawing.Size(685, 241);
            this.splitContainer2.SplitterDistance = 322;
            this.splitContainer2.TabIndex = 0;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx3.LeftColor = System.Drawing.Color.White;
            this.labelEx3.Location = new System.Drawing.Point(0, 0);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(322, 26);
            this.labelEx3.TabIndex = 7;
            this.labelEx3.Text = "  フォルダー";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // explorerTreeViewWnd1
            // 
            this.explorerTreeViewWnd1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.explorerTreeViewWnd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.explorerTreeViewWnd1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.explorerTreeViewWnd1.HideSelection = false;
            this.explorerTreeViewWnd1.Location = new System.Drawing.Point(0, 25);
            this.explorerTreeViewWnd1.Name = "explorerTreeViewWnd1";
            this.explorerTreeViewWnd1.ShowLines = false;
            this.explorerTreeViewWnd1.Size = new System.Drawing.Size(322, 216);
            this.explorerTreeViewWnd1.TabIndex = 0;
            this.explorerTreeViewWnd1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.explorerTreeViewWnd1_AfterSelect);
            // 
            // FilesListBox
            // 
            this.FilesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FilesListBox.DoneFiles = null;
            this.FilesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FilesListBox.EnableRunFile = false;
            this.FilesListBox.FileLists = null;
            this.FilesListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FilesListBox.FormattingEnabled = true;
            this.FilesListBox.HorizontalScrollbar = true;
            this.FilesListBox.IntegralHeight = false;
            this.FilesListBox.ItemHeight = 36;
            this.FilesListBox.Location = new System.Drawing.Point(0, 25);
            this.FilesListBox.Name = "FilesListBox";
            this.FilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.FilesListBox.Size = new System.Drawing.Size(359, 216);
            this.FilesListBox.TabIndex = 1;
            this.FilesListBox.SelectedIndexChanged += new System.EventHandler(this.FilesListBox_SelectedIndexChanged);
            this.FilesListBox.DoubleClick += new System.EventHandler(this.FilesListBox_DoubleClick);
            // 
            // labelEx2
            // 
            this.labelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx2.LeftColor = System.Drawing.Color.White;
            this.labelEx2.Location = new System.Drawing.Point(0, 0);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(359, 26);
            this.labelEx2.TabIndex = 6;
            this.labelEx2.Text = "  ファイル";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectFilesListBox
            // 
            this.SelectFilesListBox.AllowDrop = true;
            this.SelectFilesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectFilesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SelectFilesListBox.DoneFiles = null;
            this.SelectFilesListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SelectFilesListBox.EnableRunFile = true;
            this.SelectFilesListBox.FileLists = null;
            this.SelectFilesListBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectFilesListBox.FormattingEnabled = true;
            this.SelectFilesListBox.HorizontalScrollbar = true;
            this.SelectFilesListBox.IntegralHeight = false;
            this.SelectFilesListBox.ItemHeight = 36;
            this.SelectFilesListBox.Location = new System.Drawing.Point(0, 72);
            this.SelectFilesListBox.Name = "SelectFilesListBox";
            this.SelectFilesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectFilesListBox.Size = new System.Drawing.Size(685, 112);
            this.SelectFilesListBox.TabIndex = 3;
            this.SelectFilesListBox.DragAddItemEvent += new System.EventHandler(this.SelectFilesListBox_DragAddItemEvent);
            this.SelectFilesListBox.SelectedIndexChanged += new System.EventHandler(this.SelectFilesListBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BottomRightColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.GraSize = 100;
            this.panel1.HorizontalorVertical = PanelEx.HorV.Vertical;
            this.panel1.Location = new System.Drawing.Point(0, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 50);
            this.panel1.TabIndex = 9;
            this.panel1.TopLeftColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.DeleteAllButton);
            this.panel2.Controls.Add(this.DeleteButton);
            this.panel2.Controls.Add(this.AddFolderButton);
            this.panel2.Controls.Add(this.AddButton);
            this.panel2.Controls.Add(this.AddAllButton);
            this.panel2.Location = new System.Drawing.Point(-1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(685, 45);
            this.panel2.TabIndex = 10;
            // 
            // DeleteAllButton
            // 
            this.DeleteAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteAllButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DeleteAllButton.Enabled = false;
            this.DeleteAllButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DeleteAllButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Clear_4;
            this.DeleteAllButton.LeftIconImage = LorsaZo.Properties.Resources.ico_ClearAll_1;
            this.DeleteAllButton.Location = new System.Drawing.Point(553, 3);
            this.DeleteAllButton.Name = "DeleteAllButton";
            this.DeleteAllButton.ShowFocusRect = false;
            this.DeleteAllButton.Size = new System.Drawing.Size(89, 40);
            this.DeleteAllButton.TabIndex = 8;
            this.DeleteAllButton.Text = "全て除外";
            this.DeleteAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.DeleteAllButton, "追加する文献内のファイルを全て除外します。");
            this.DeleteAllButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DeleteAllButton.Click += new System.EventHandler(this.DeleteAllButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DeleteButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_Clear_4;
            this.DeleteButton.LeftIconImage = LorsaZo.Properties.Resources.ico_Clear_1;
            this.DeleteButton.Location = new System.Drawing.Point(482, 3);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.ShowFocusRect = false;
            this.DeleteButton.Size = new System.Drawing.Size(65, 40);
            this.DeleteButton.TabIndex = 7;
            this.DeleteButton.Text = "除外";
            this.DeleteButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.DeleteButton, "追加する文献で、選択されているファイルを除外します。");
            this.DeleteButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddFolderButton
            // 
            this.AddFolderButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddFolderButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddFolderButton.Enabled = false;
            this.AddFolderButton.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddFolderButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_AddFolder_4;
            this.AddFolderButton.LeftIconImage = LorsaZo.Properties.Resources.ico_AddSubfolder_1;
            this.AddFolderButton.Location = new System.Drawing.Point(356, 3);
            this.AddFolderButton.Name = "AddFolderButton";
            this.AddFolderButton.ShowFocusRect = false;
            this.AddFolderButton.Size = new System.Drawing.Size(82, 39);
            this.AddFolderButton.TabIndex = 6;
            this.AddFolderButton.Text = "サブフォルダーごと追加";
            this.AddFolderButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddFolderButton, "選択したフォルダーのサブフォルダーも含め全てのファイルを追加します。");
            this.AddFolderButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddFolderButton.Visible = false;
            this.AddFolderButton.Click += new System.EventHandler(this.AddFolderButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddButton.Enabled = false;
            this.AddButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_AddFile_4;
            this.AddButton.LeftIconImage = LorsaZo.Properties.Resources.ico_AddFile_1;
            this.AddButton.Location = new System.Drawing.Point(4, 3);
            this.AddButton.Name = "AddButton";
            this.AddButton.ShowFocusRect = false;
            this.AddButton.Size = new System.Drawing.Size(126, 40);
            this.AddButton.TabIndex = 4;
            this.AddButton.Text = "ファイルの追加";
            this.AddButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddButton, "選択したファイルを追加します。");
            this.AddButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddAllButton
            // 
            this.AddAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddAllButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddAllButton.Enabled = false;
            this.AddAllButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddAllButton.LeftIconDisabledImage = LorsaZo.Properties.Resources.ico_AddFolder_4;
            this.AddAllButton.LeftIconImage = LorsaZo.Properties.Resources.ico_AddFolder_1;
            this.AddAllButton.Location = new System.Drawing.Point(135, 3);
            this.AddAllButton.Name = "AddAllButton";
            this.AddAllButton.ShowFocusRect = false;
            this.AddAllButton.Size = new System.Drawing.Size(138, 40);
            this.AddAllButton.TabIndex = 5;
            this.AddAllButton.Text = "全ファイル追加";
            this.AddAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.AddAllButton, "選択したフォルダー内のファイルを全て追加します。");
            this.AddAllButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddAllButton.Click += new System.EventHandler(this.AddAllButton_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(0, 47);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(685, 30);
            this.labelEx1.TabIndex = 7;
            this.labelEx1.Text = "  追加する文献";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel_Button.BackColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Add_4;
            this.Cancel_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Cancell_1;
            this.Cancel_Button.Location = new System.Drawing.Point(418, 463);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(120, 38);
            this.Cancel_Button.TabIndex = 11;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Addition_Button
            // 
            this.Addition_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Addition_Button.BackColor = System.Drawing.Color.Transparent;
            this.Addition_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Addition_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Addition_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Addition_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Add_4;
            this.Addition_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Add_1;
            this.Addition_Button.LeftIconSpace = 27;
            this.Addition_Button.Location = new System.Drawing.Point(146, 463);
            this.Addition_Button.Name = "Addition_Button";
            this.Addition_Button.Size = new System.Drawing.Size(120, 38);
            this.Addition_Button.TabIndex = 10;
            this.Addition_Button.Text = "追加";
            this.Addition_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Addition_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Addition_Button.Click += new System.EventHandler(this.Addition_Button_Click);
            // 
            // labelEx4
            // 
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx4.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx4.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx4.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(6, 4);
            this.labelEx4.MoneyFlag = false;
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.NumText = "";
            this.labelEx4.PasswordEnable = false;
            this.labelEx4.RightColor = System.Drawing.Color.Transparent;
            this.labelEx4.SelectFlag = false;
            this.labelEx4.Size = new System.Drawing.Size(118, 26);
            this.labelEx4.TabIndex = 12;
            this.labelEx4.Text = "文献ファイルの追加";
            this.labelEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.ButtonHoverColor = System.Drawing.Color.White;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = global::LorsaZo.Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(655, 6);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = global::LorsaZo.Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = global::LorsaZo.Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 20);
            this.ManualButton.TabIndex = 11;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // SelectFileForm
            // 
            this.AcceptButton = this.Addition_Button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(684, 504);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.Addition_Button);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(580, 350);
            this.Name = "SelectFileForm";
            this.ShowInTaskbar = false;
            this.Text = "文献追加";
            this.Load += new System.EventHandler(this.SelectFileForm_Load);
            this.SizeChanged += new System.EventHandler(this.SelectFileForm_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Returns the full path of each item in SelectFilesListBox in list order, or null when the
        /// list is empty; every item is cast to FileInfo.
        /// </summary>
        public string[] SelectFilePaths()
        {
            CheckIFilter cifilter = new CheckIFilter();
            m_strEnableExt = cifilter.GetEnalbleExt();
            System.Windows.Forms.ListBox.ObjectCollection objectcollection = SelectFilesListBox.Items;
            if (objectcollection != null)
            {
                if (objectcollection.Count > 0)
                {
                    ArrayList strFilePaths = new ArrayList();

                    FileInfo fileInfo;
                    foreach (object obj in objectcollection)
                    {
                        fileInfo = (FileInfo)obj;
                        strFilePaths.Add(fileInfo.FullName);
                    }
                    
                    // ToArray(typeof(string)) produces a typed string[] from the untyped
                    // ArrayList.
                    return (string[])strFilePaths.ToArray(typeof(string));
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        #region DPIスケーリング対応
        /// <summary>
        /// Re-expresses the font in pixels at 96 per inch, so its size is fixed in pixels; for
        /// example 9pt becomes 9*96/72 = 12px. A null argument falls back to the form's Font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = Font;
            }
            float size = oldFont.SizeInPoints * 96 / 72;
            Font font = new Font(oldFont.FontFamily, size, oldFont.Style, GraphicsUnit.Pixel);
            return font;
        }
        #endregion

        /// <summary>
        /// Semicolon-separated, dot-prefixed extensions split by GetExtFiles; this default is
        /// replaced in SelectFileForm_Load by the list from CheckIFilter.
        /// </summary>
        string m_strEnableExt = ".doc;.docx;.docm;.xls;.xlsx;.ppt;.pptx;.pdf;.htm;.html;.txt;.cpp;.c;.cs;.vb;.vbs;.js;.java;.pl;.php";
        public SelectFileForm()
        {
            InitializeComponent();
            explorerTreeViewWnd1.Font = GetDpiFont(explorerTreeViewWnd1.Font);
        }
        /// <summary>
        /// The paths are stored before InitializeComponent, so they are in place before any handler
        /// can call CheckExistFile.
        /// </summary>
        public SelectFileForm(string[] strFilePaths)
        {
            m_strFiles = strFilePaths;
            InitializeComponent();
            explorerTreeViewWnd1.Font = GetDpiFont(explorerTreeViewWnd1.Font);
        }
        /// <summary>
        /// Centres the two bottom buttons with a gap equal to one button width, shrinking the gap
        /// when space is short. The Cancel button is assumed to be as wide as the Addition button.
        /// </summary>
        private void SelectFileForm_SizeChanged(object sender, EventArgs e)
        {
            Point addition_point = Addition_Button.Location;
            Point close_point = Cancel_Button.Location;

            int diameter, height, width;
            Rectangle rectangle = ClientRectangle;

            diameter = rectangle.Width;
            height = Addition_Button.ClientRectangle.Width;
            width = height;

            // Example: client width 684 with 120-wide buttons gives (684-240)/3 = 148, so the gap
            // stays 120, Addition X = (684-360)/2 = 162 and Cancel X = 342+60 = 402. At width 564
            // the gap becomes 108.
            if (((diameter - height * 2) / 3) < width)
            {
                width = (diameter - height * 2) / 3;
            }
            Addition_Button.Location = new Point((diameter - (height * 2 + width)) / 2, addition_point.Y);
            Cancel_Button.Location = new Point(diameter / 2 + width / 2, close_point.Y);
        }

        /// <summary>
        /// Vertically centres the button strip panel2 inside panel1; for example 50 and 45 give Top
        /// = 2. If the strip is as tall as or taller than panel1, it is pinned to the top.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            int parheight = panel1.Height;
            int height = panel2.Height;

            if (height >= parheight)
            {
                panel2.Top = 0;
                return;
            }
            panel2.Top = (parheight - height) / 2;
        }

        /// <summary>
        /// Reloads the file list for the newly selected tree node. The add buttons are disabled and
        /// the list is cleared first, so a node that is not a real folder leaves nothing stale to
        /// add.
        /// </summary>
        private void explorerTreeViewWnd1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AddButton.Enabled = false;
            AddFolderButton.Enabled = false;
            
            FilesListBox.Items.Clear();

            imageList1.Images.Clear();

            // Node tags are expected to hold ShellItem objects; the direct cast throws for any
            // other type.
            ShellItem shellItm = (ShellItem)e.Node.Tag;
            if (shellItm != null)
            {
                if (shellItm.IsFolder == true)
                {
                    string path = shellItm.Path;
                    if (path.Length > 0)
                    {
                        // Only shell items with a non-empty path to an existing file-system
                        // directory are listed; anything else disables all three add buttons.
                        if (System.IO.Directory.Exists(path) == true)
                        {
                            AddFolderButton.Enabled = true;
                       
                            SetFileList(path);
                        }
                        else
                        {
                            AddFolderButton.Enabled = false;

                            AddAllButton.Enabled = false;
                            AddButton.Enabled = false;
                        }
                    }
                    else
                    {
                        AddFolderButton.Enabled = false;

                        AddAllButton.Enabled = false;
                        AddButton.Enabled = false;
                    }
                }
                else
                {
                    AddFolderButton.Enabled = false;

                    AddAllButton.Enabled = false;
                    AddButton.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Lists only the folder's own matching files (no subfolders) and enables AddAllButton when
        /// at least one matches. An empty path does nothing. Any exception, such as a folder that
        /// cannot be read, is logged, and the buttons keep their current state.
        /// </summary>
        private void SetFileList(string strFolderPath)
        {
            if (strFolderPath.Length > 0)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(strFolderPath);

                    FileInfo[] EnableFileInfos = GetExtFiles(m_strEnableExt, di, false);

                    //文字列変換が可能なファイルをリストに追加
                    if (EnableFileInfos.Length > 0)
                    {
                        // Only assigned when there are matches; with none, the list stays as
                        // cleared by explorerTreeViewWnd1_AfterSelect.
                        FilesListBox.FileLists = EnableFileInfos;
                        
                        AddAllButton.Enabled = true;
                    }
                    else
                    {
                        AddAllButton.Enabled = false;
                    }
                }
                catch (Exception ee)
                {
                    OutputLog.WriteLogData(ee);
                }
            }
        }
        /// <summary>
        /// 文字コード変換が可能なファイル情報配列を取得
        /// </summary>
        private FileInfo[] GetExtFiles(string strExts, DirectoryInfo di, bool bEnableSubFolder)
        {
            // Collects the files in di whose lowercased extension equals one of the entries in
            // strExts, recursing into subfolders when bEnableSubFolder is set. Empty strExts or a
            // null di yield an empty array, never null. Exceptions from GetFiles or GetDirectories
            // are not caught here.
            ArrayList EnableFileLists = new ArrayList();

            if (string.IsNullOrEmpty(strExts) == true)
            {
                return (FileInfo[])EnableFileLists.ToArray(typeof(FileInfo));
            }

            if (di == null)
            {
                return (FileInfo[])EnableFileLists.ToArray(typeof(FileInfo));
            }
            string separator = ";";
            // Lowercasing the list here and each file's extension below makes matching
            // case-insensitive; for example "Report.DOCX" gives ".docx", which matches the ".docx"
            // entry.
            strExts = strExts.ToLower();
            // separator.ToArray() turns the string into a char array { ';' } through LINQ, as
            // Split requires.
            string[] Exts = strExts.Split(separator.ToArray());
            if (Exts == null)
            {
                return (FileInfo[])EnableFileLists.ToArray(typeof(FileInfo));
            }
            if(Exts.Length == 0)
            {
                return (FileInfo[])EnableFileLists.ToArray(typeof(FileInfo));
            }

            //指定したフォルダからファイル情報リストを取得
            FileInfo[] fileinfos = di.GetFiles("*.*");
            if (fileinfos != null)
            {
                if (fileinfos.Length > 0)
                {
                    for (int n = 0; n < fileinfos.Length; n++)
                    {
                        string ext = fileinfos[n].Extension.ToLower();

                        for (int i = 0; i < Exts.Length; i++)
                        {
                            // break stops after the first matching entry, so a file is added at
                            // most once even if an extension is listed twice.
                            if (ext == Exts[i])
                            {
                                EnableFileLists.Add(fileinfos[n]);
                                break;
                            }
                        }
                    }
                }
            }

            // Depth-first: this folder's files come first, then each subfolder's results in
            // GetDirectories order. The recursive call receives the already-lowercased list.
            if (bEnableSubFolder)
            {
                DirectoryInfo[] dinfos = di.GetDirectories();
                if (dinfos != null)
                {
                    if (dinfos.Length > 0)
                    {
                        for (int n = 0; n < dinfos.Length; n++)
                        {
                            FileInfo[] extFiles = GetExtFiles(strExts, dinfos[n], true);
                            if (extFiles != null)
                            {
                                if (extFiles.Length > 0)
                                {
                                    EnableFileLists.AddRange(extFiles);
                                }
                            }
                        }
                    }
                }
            }
            return (FileInfo[])EnableFileLists.ToArray(typeof(FileInfo));
        }
        /// <summary>
        /// 使用するファイルが存在するかどうか
        /// </summary>
        private bool CheckExistFile(System.Windows.Forms.ListBox.ObjectCollection SelectFiles, FileInfo fileInfo)
        {
            bool result = false;

            if (SelectFiles == null || fileInfo == null)
            {
                return result;
            }

            if (SelectFiles.Count > 0)
            {
                for (int n = 0; n < SelectFiles.Count; n++)
                {
                    FileInfo fileInfo1 = (FileInfo)SelectFiles[n];
                    if (fileInfo1.FullName == fileInfo.FullName)
                    {
                        return true;
                    }
                }
            }
            if (m_strFiles != null && m_strFiles.Length > 0)
            {
                if (Array.IndexOf<string>(m_strFiles, fileInfo.FullName) > -1)
                {
                    return true;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the files selected in the upper list that are not already present, then shows the
        /// whole accumulated list in the lower box.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;
            System.Windows.Forms.ListBox.SelectedObjectCollection SelectedItemsList = FilesListBox.SelectedItems;

            if (SelectedItemsList != null)
            {
                ArrayList PassFileLists = new ArrayList();
                for (int n = 0; n < SelectedItemsList.Count; n++)
                {
                    FileInfo fileInfo = (FileInfo)SelectedItemsList[n];

                    if (CheckExistFile(SelectFiles, fileInfo) == false)
                    {
                        PassFileLists.Add(fileInfo);
                    }
                }
                // The list is created lazily, because this handler, AddAllButton_Click,
                // AddFolderButton_Click, FilesListBox_DoubleClick and the drag handler can each be
                // the first to add.
                if (m_SelectFileList == null)
                {
                    m_SelectFileList = new ArrayList();
                }
                if (PassFileLists.Count > 0)
                {
                    m_SelectFileList.AddRange((FileInfo[])PassFileLists.ToArray(typeof(FileInfo)));

                    // The full m_SelectFileList, not just the new files, is assigned.
                    SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));

                    // DeleteButton is not enabled here; it follows selection in
                    // SelectFilesListBox_SelectedIndexChanged.
                    DeleteAllButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same flow as AddButton_Click, but it takes every item in the upper list rather than only
        /// the selected ones.
        /// </summary>
        private void AddAllButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;
            System.Windows.Forms.ListBox.ObjectCollection Files = FilesListBox.Items;

            if (Files != null)
            {
                int Count = Files.Count;
                ArrayList PassFileLists = new ArrayList();
                for (int n = 0; n < Count; n++)
                {
                    FileInfo fileInfo = (FileInfo)Files[n];

                    if (CheckExistFile(SelectFiles, fileInfo) == false)
                    {
                        PassFileLists.Add(fileInfo);
                    }
                }
                if (m_SelectFileList == null)
                {
                    m_SelectFileList = new ArrayList();
                }
                if (PassFileLists.Count > 0)
                {
                    m_SelectFileList.AddRange((FileInfo[])PassFileLists.ToArray(typeof(FileInfo)));

                    SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));

                    DeleteAllButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Adds every matching file under the selected folder and all its subfolders, skipping
        /// files already present. It acts on the tree's current selection, not on the upper list.
        /// </summary>
        private void AddFolderButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;

            TreeNode node = explorerTreeViewWnd1.SelectedNode;
            if (node == null)
            {
                return;
            }
            ShellItem shellItm = (ShellItem)node.Tag;
            if (shellItm != null)
            {
                if (shellItm.IsFolder == true)
                {
                    string path = shellItm.Path;
                    DirectoryInfo di = new DirectoryInfo(path);
                    
                    FileInfo[] EnableFileInfos = GetExtFiles(m_strEnableExt, di, true);
                    //文字列変換が可能なファイルをリストに追加
                    if (EnableFileInfos.Length > 0)
                    {
                        int count = EnableFileInfos.Length;
                        ArrayList enableFileInfoList = new ArrayList();
                        for (int n = 0; n < count; n++)
                        {
                            FileInfo fileInfo = EnableFileInfos[n];
                            if (CheckExistFile(SelectFiles, fileInfo) == false)
                            {
                                enableFileInfoList.Add(fileInfo);
                            }
                        }
                        if (m_SelectFileList == null)
                        {
                            m_SelectFileList = new ArrayList();
                        }
                        if (enableFileInfoList.Count > 0)
                        {
                            m_SelectFileList.AddRange((FileInfo[])enableFileInfoList.ToArray(typeof(FileInfo)));

                            SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));

                            DeleteAllButton.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selection is copied first because removing items from the list box changes
        /// SelectedItems while it is being read.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.SelectedObjectCollection SelectedItemsList = SelectFilesListBox.SelectedItems;

            if (SelectedItemsList != null)
            {
                ArrayList PassFileLists = new ArrayList();
                for (int n = 0; n < SelectedItemsList.Count; n++)
                {
                    FileInfo fileInfo = (FileInfo)SelectedItemsList[n];
                    PassFileLists.Add(fileInfo);
                }

                if (PassFileLists.Count > 0)
                {
                    for (int n = 0; n < PassFileLists.Count; n++)
                    {
                        // Each file is removed from both the field and the list box so the two
                        // stay in step for later adds.
                        m_SelectFileList.Remove(PassFileLists[n]);
                        SelectFilesListBox.Items.Remove(PassFileLists[n]);
                    }
                }
            }
            // DeleteAllButton tracks whether anything remains in the lower list.
            if (SelectFilesListBox.Items.Count == 0)
            {
                DeleteAllButton.Enabled = false;
            }
        }

        /// <summary>
        /// Empties both the accumulated list and the list box; DeleteButton is also disabled
        /// because no selection can remain.
        /// </summary>
        private void DeleteAllButton_Click(object sender, EventArgs e)
        {
            if (m_SelectFileList != null)
            {
                m_SelectFileList.Clear();
            }
            SelectFilesListBox.Items.Clear();

            DeleteAllButton.Enabled = false;
            DeleteButton.Enabled = false;
        }

        /// <summary>
        /// AddButton is enabled only while at least one upper-list item is selected.
        /// </summary>
        private void FilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.SelectedIndexCollection selectedindices = FilesListBox.SelectedIndices;
            if (selectedindices != null)
            {
                if (selectedindices.Count > 0)
                {
                    AddButton.Enabled = true;
                }
                else
                {
                    AddButton.Enabled = false;
                }
            }
            else
            {
                AddButton.Enabled = false;
            }
        }

        /// <summary>
        /// DeleteButton is enabled only while at least one lower-list item is selected.
        /// </summary>
        private void SelectFilesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.SelectedIndexCollection selectedindices = SelectFilesListBox.SelectedIndices;
            if (selectedindices != null)
            {
                if (selectedindices.Count > 0)
                {
                    DeleteButton.Enabled = true;
                }
                else
                {
                    DeleteButton.Enabled = false;
                }
            }
            else
            {
                DeleteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Remembers the current folder under "LibraryPath" for SelectFileForm_Load, then sets
        /// DialogResult to OK, which closes the modal dialog. With no tree node selected, it
        /// returns without closing.
        /// </summary>
        private void Addition_Button_Click(object sender, EventArgs e)
        {
            // Settings file named LorsaZo.Setting in the directory returned by AppEnvironment;
            // SelectFileForm_Load reads the same file.
            string strSettingPath = AppEnvironment.GetCopypelnaSettingPath() + "\\" + "LorsaZo.Setting";

            TreeNode node = explorerTreeViewWnd1.SelectedNode;
            if (node == null)
            {
                return;
            }
            ShellItem shellItm = (ShellItem)node.Tag;
            if (shellItm != null)
            {
                if (shellItm.IsFolder == true)
                {
                    //選択されたフォルダーパスを保存
                    string path = shellItm.Path;
                    AppSetting.SetSetting(strSettingPath, "LibraryPath", path);
                }
            }
            
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Double-clicking adds the selected upper-list files, exactly as AddButton_Click does.
        /// </summary>
        private void FilesListBox_DoubleClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox.ObjectCollection SelectFiles = SelectFilesListBox.Items;
            System.Windows.Forms.ListBox.SelectedObjectCollection SelectedItemsList = FilesListBox.SelectedItems;

            if (SelectedItemsList != null)
            {
                ArrayList PassFileLists = new ArrayList();
                for (int n = 0; n < SelectedItemsList.Count; n++)
                {
                    FileInfo fileInfo = (FileInfo)SelectedItemsList[n];

                    if (CheckExistFile(SelectFiles, fileInfo) == false)
                    {
                        PassFileLists.Add(fileInfo);
                    }
                }
                if (m_SelectFileList == null)
                {
                    m_SelectFileList = new ArrayList();
                }
                if (PassFileLists.Count > 0)
                {
                    m_SelectFileList.AddRange((FileInfo[])PassFileLists.ToArray(typeof(FileInfo)));

                    SelectFilesListBox.FileLists = (FileInfo[])m_SelectFileList.ToArray(typeof(FileInfo));

                    DeleteAllButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Opens a new, modeless manual window on each click.
        /// </summary>
        private void ManualButton_Click(object sender, EventArgs e)
        {
            ManualForm manualForm = new ManualForm();
            manualForm.Show();
        }

        /// <summary>
        /// Loads the readable-extension list before any folder is listed, then reselects the folder
        /// saved by Addition_Button_Click, which triggers AfterSelect to fill the file list.
        /// </summary>
        private void SelectFileForm_Load(object sender, EventArgs e)
        {
            string strSettingPath = AppEnvironment.GetCopypelnaSettingPath() + "\\" + "LorsaZo.Setting";
            // フォルダー一覧には読める拡張子のみ表示する
            m_strEnableExt = new CheckIFilter().GetEnalbleExt();
            string path = AppSetting.GetSetting(strSettingPath, "LibraryPath");

            if (path.Length > 0)
            {
                explorerTreeViewWnd1.SelectPath(path);
            }
        }

        /// <summary>
        /// Raised after files are dropped onto the lower list. m_SelectFileList is rebuilt from the
        /// list box's FileLists so later adds and deletes start from the dropped contents, and both
        /// delete buttons are brought in line with the list and its selection.
        /// </summary>
        private void SelectFilesListBox_DragAddItemEvent(object sender, EventArgs e)
        {
            if (SelectFilesListBox.Items != null)
            {
                if (SelectFilesListBox.Items.Count > 0)
                {
                    if (m_SelectFileList == null)
                    {
                        m_SelectFileList = new ArrayList();
                    }
                    m_SelectFileList.Clear();
                    m_SelectFileList.AddRange(SelectFilesListBox.FileLists);

                    DeleteAllButton.Enabled = true;
                }
                else
                {
                    DeleteAllButton.Enabled = false;
                }
            }
            else
            {
                DeleteAllButton.Enabled = false;
            }

            if (SelectFilesListBox.SelectedItems != null)
            {
                if (SelectFilesListBox.SelectedItems.Count > 0)
                {
                    DeleteButton.Enabled = true;
                }
                else
                {
                    DeleteButton.Enabled = false;
                }
            }
            else
            {
                DeleteButton.Enabled = false;
            }
        }
    }
}
