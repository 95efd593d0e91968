/*
 * Lists the collection files (.sdf) from the settings folder in an explorer control and opens a
 * modal LibraryListForm to create or edit one. Load sets the control's single root and its filters
 * before refreshing it. Selection and folder-change events keep the open button enabled only while
 * a file is selected. Double-click and the open button pass the first selected file to the editor,
 * and the new button passes an empty path. After each editor closes, the list is refreshed so that
 * changes show up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaZo
{
	public class LibraryForm : BaseMainForm
    {
        private System.ComponentModel.IContainer components;
        private MetroImageButton NewLibrary_Button;
        private MetroImageButton Close_Button;
        private ExplorerControl explorerControl1;
        private LabelEx labelEx1;
        private ImageButton ManualButton;
        private MetroImageButton SelectButton;

        /// <summary>
        /// Empty until Load copies the collection folder from CPSetting into it; it is then used as
        /// both the root path and the folder to expand.
        /// </summary>
        private string m_strLibrarysFolder = "";

        public LibraryForm()
            : base()
        {
            // Must run first, because explorerControl1 is created there; its 9 pt designer font is
            // then replaced with one sized in pixels.
            InitializeComponent();

            // 96 ＤＰＩ基準のフォントを取得
            Font fontValues = GetDpiFont(this.explorerControl1.Font);
            
            // フォントを変更
            this.explorerControl1.Font = fontValues;
        }

        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                // A null font falls back to the form's own font.
                oldFont = this.Font;
            }

            // Converts points to pixels at 96 DPI so the list font keeps the same pixel size at
            // any display DPI; e.g. 9 pt gives 9 * 96 / 72 = 12 px.
            float fOldDpi = (float)oldFont.SizeInPoints * 96
                            / 72;

            // Keeps the family and style of the old font; only the size and its unit change.
            Font newFont = new Font(oldFont.FontFamily,
                                    fOldDpi,
                                    oldFont.Style,
                                    GraphicsUnit.Pixel);

            return newFont;
        }


        private void LibraryForm_Load(object sender, EventArgs e)
        {
            CPSetting cpset = new CPSetting();
            // The folder is read from the settings each time the form loads, so a changed setting
            // takes effect on the next opening.
            this.m_strLibrarysFolder = cpset.LibrarysPath;
            string[] paths1 = new string[] { m_strLibrarysFolder };
            // A single root is shown, labelled by the matching entry in RootNames; only .sdf files
            // are listed, without folders or extensions.
            explorerControl1.RootPaths = paths1;
            string[] paths2 = new string[] { "文献集" };
            explorerControl1.RootNames = paths2;
            explorerControl1.ShowExtension = false;
            explorerControl1.ShowFileIcon = true;
            explorerControl1.ShowFolder = false;
            explorerControl1.ListExtensions = ".sdf";
            // Refresh applies the roots and filters set above; ExpandTree then opens the
            // collection folder.
            explorerControl1.Refresh();
            explorerControl1.ExpandTree(m_strLibrarysFolder);
        }

        private void NewLibrary_Button_Click(object sender, EventArgs e)
        {
            // An empty path opens the list form for a new collection; both refresh calls run after
            // the modal dialog closes so a newly created file appears.
            LibraryListForm lltf = new LibraryListForm(this, "");
            lltf.ShowDialog();
            lltf.Dispose();
            explorerControl1.Refresh();
            explorerControl1.ListRefresh();
        }

        private void Close_Button_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends a modal ShowDialog; Escape reaches this same button
            // through CancelButton, which is assigned in InitializeComponent.
            this.DialogResult = DialogResult.OK;
        }

        private void LibraryForm_SizeChanged(object sender, EventArgs e)
        {
            Point p = Close_Button.Location;

            Rectangle rcs = this.ClientRectangle;
            // Example: a client width of 684 and a button width of 113 give x = (684 - 113) / 2 =
            // 285.
            int x = rcs.Width;

            rcs = Close_Button.ClientRectangle;
            int xs = rcs.Width;

            // Keeps the close button horizontally centred, since its anchor only pins it to the
            // bottom left.
            Close_Button.Location = new Point((x - xs) / 2, p.Y);
        }

        private void explorerControl1_OnExecute(object sender, EventArgs e)
        {
            //リストビューダブルクリック時（編集を行う）            
            string[] selectfiles = explorerControl1.GetSelectedFiles();
            string pass = "";
            // Only the first selected file is used; with none selected an empty path is passed,
            // which opens the form as for a new collection.
            if( (selectfiles != null) && (selectfiles.Length > 0) )
            {
                pass = selectfiles[0];
            }

            //文献集の編集を行う
            LibraryListForm lltf = new LibraryListForm( this, pass );
            // The title is set before ShowDialog so the editor opens already labelled; unlike the
            // new button, only ListRefresh follows.
            lltf.SetTitleName("文献集の編集");
            lltf.ShowDialog();
            lltf.Dispose();
            explorerControl1.ListRefresh();
        }

        private void ManualButton_Click(object sender, EventArgs e)
        {
            // マニュアル説明を表示する
            ManualForm mf = new ManualForm();
            // Shown without a dialog, so the collection list stays usable while the manual is
            // open.
            mf.Show();
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            string[] selectfiles = explorerControl1.GetSelectedFiles();
            string pass = "";
            // Same first-file rule as the double-click handler, but here nothing happens when no
            // file is selected.
            if ((selectfiles != null) && (selectfiles.Length > 0))
            {
                pass = selectfiles[0];
            }

            //ファイルが選ばれていたら文献集の編集を行う
            if (pass != "")
            {
                LibraryListForm lltf = new LibraryListForm(this, pass);
                lltf.SetTitleName("文献集の編集");
                lltf.ShowDialog();
                lltf.Dispose();
                explorerControl1.ListRefresh();
                // After editing, the button stays disabled until a later selection event enables
                // it again.
                this.SelectButton.Enabled = false;
            }
        }

        private void explorerControl1_OnSelectItem(object sender, EventArgs e)
        {
            // アイテムが指定されたら開くボタンを有効化する。
            string[] selectfiles = explorerControl1.GetSelectedFiles();
            string pass = "";
            if ((selectfiles != null) && (selectfiles.Length > 0))
            {
                pass = selectfiles[0];
            }
            // An empty path means no selection, so the button is disabled and the method returns
            // early.
            if (pass == "")
            {
                this.SelectButton.Enabled = false;
                return;
            }

            this.SelectButton.Enabled = true;
        }

        private void explorerControl1_OnChangeFolder(object sender, EventArgs e)
        {
            // フォルダが変更されたら開くボタンを無効化する
            string[] selectfiles = explorerControl1.GetSelectedFiles();
            string pass = "";
            if ((selectfiles != null) && (selectfiles.Length > 0))
            {
                pass = selectfiles[0];
            }
            // Same check as on selection: the open button stays enabled only while a file is still
            // selected after the folder change.
            if (pass == "")
            {
                this.SelectButton.Enabled = false;
                return;
            }

            this.SelectButton.Enabled = true;
        }

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryForm));
            this.explorerControl1 = new ExplorerControl();
            this.labelEx1 = new LabelEx();
            this.Close_Button = new MetroImageButton();
            this.SelectButton = new MetroImageButton();
            this.ManualButton = new ImageButton();
            this.NewLibrary_Button = new MetroImageButton();
            this.SuspendLayout();
            // 
            // explorerControl1
            // 
            this.explorerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.explorerControl1.BackColor = System.Drawing.Color.Transparent;
            this.explorerControl1.CurrentPath = null;
            this.explorerControl1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.explorerControl1.ListExtensions = null;
            this.explorerControl1.Location = new System.Drawing.Point(-1, 76);
            this.explorerControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.explorerControl1.Name = "explorerControl1";
            this.explorerControl1.RootNames = null;
            this.explorerControl1.RootPaths = null;
            this.explorerControl1.Size = new System.Drawing.Size(686, 385);
            this.explorerControl1.TabIndex = 0;
            this.explorerControl1.Title = "コピペルナーV4";
            this.explorerControl1.OnChangeFolder += new System.EventHandler(this.explorerControl1_OnChangeFolder);
            this.explorerControl1.OnExecute += new System.EventHandler(this.explorerControl1_OnExecute);
            this.explorerControl1.OnSelectItem += new System.EventHandler(this.explorerControl1_OnSelectItem);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Gray;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(7, 4);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(68, 26);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "文献集一覧";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Close_Button
            // 
            this.Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Close_Button.BackColor = System.Drawing.Color.Transparent;
            this.Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close_Button.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_Close_4;
            this.Close_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_Close_1;
            this.Close_Button.LeftIconSpace = 18;
            this.Close_Button.Location = new System.Drawing.Point(293, 463);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.Size = new System.Drawing.Size(113, 38);
            this.Close_Button.TabIndex = 1;
            this.Close_Button.Text = "閉じる";
            this.Close_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Close_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
            // 
            // SelectButton
            // 
            this.SelectButton.BackColor = System.Drawing.Color.Transparent;
            this.SelectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SelectButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SelectButton.Enabled = false;
            this.SelectButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectButton.ForeColor = System.Drawing.Color.White;
            this.SelectButton.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_CreateLibs_4;
            this.SelectButton.LeftIconImage = global::LorsaZo.Properties.Resources.ico_ViewLibs_1;
            this.SelectButton.Location = new System.Drawing.Point(131, 34);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(181, 37);
            this.SelectButton.TabIndex = 11;
            this.SelectButton.Text = "選択した文献集を開く...";
            this.SelectButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectButton.TransparentColor = System.Drawing.Color.Transparent;
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.ButtonHoverColor = System.Drawing.Color.White;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = global::LorsaZo.Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(655, 5);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = global::LorsaZo.Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = global::LorsaZo.Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 20);
            this.ManualButton.TabIndex = 10;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // NewLibrary_Button
            // 
            this.NewLibrary_Button.BackColor = System.Drawing.Color.Transparent;
            this.NewLibrary_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NewLibrary_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NewLibrary_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NewLibrary_Button.ForeColor = System.Drawing.Color.White;
            this.NewLibrary_Button.LeftIconDisabledImage = global::LorsaZo.Properties.Resources.ico_CreateLibs_4;
            this.NewLibrary_Button.LeftIconImage = global::LorsaZo.Properties.Resources.ico_CreateLibs_1;
            this.NewLibrary_Button.Location = new System.Drawing.Point(6, 34);
            this.NewLibrary_Button.Name = "NewLibrary_Button";
            this.NewLibrary_Button.Size = new System.Drawing.Size(119, 37);
            this.NewLibrary_Button.TabIndex = 2;
            this.NewLibrary_Button.Text = "新規文献集...";
            this.NewLibrary_Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NewLibrary_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.NewLibrary_Button.Click += new System.EventHandler(this.NewLibrary_Button_Click);
            // 
            // LibraryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Close_Button;
            this.ClientSize = new System.Drawing.Size(684, 504);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.explorerControl1);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.NewLibrary_Button);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(580, 300);
            this.Name = "LibraryForm";
            this.ShowInTaskbar = false;
            this.Text = "文献集一覧";
            this.Load += new System.EventHandler(this.LibraryForm_Load);
            this.SizeChanged += new System.EventHandler(this.LibraryForm_SizeChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
