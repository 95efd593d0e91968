namespace LorsaZo
{
    partial class SpiderChartForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpiderChartForm));
            this.CsvButton = new ImageButton();
            this.ManualButton = new ImageButton();
            this.labelEx1 = new LabelEx();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.labelFilter = new LabelEx();
            this.panelBase = new System.Windows.Forms.Panel();
            this.panelRelDocList = new System.Windows.Forms.Panel();
            this.panelDocList = new System.Windows.Forms.Panel();
            this.listBoxDocList = new System.Windows.Forms.ListBox();
            this.lblDocListCaption = new LabelEx();
            this.splitterRelDoc = new System.Windows.Forms.Splitter();
            this.panelRelList = new System.Windows.Forms.Panel();
            this.listBoxRelList = new System.Windows.Forms.ListBox();
            this.lblRelListCaption = new LabelEx();
            this.splitterRelViewList = new System.Windows.Forms.Splitter();
            this.panelRelView = new SpiderPanelCtl();
            this.RelView = new SpiderChartCtl();
            this.panelFilter.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.panelRelDocList.SuspendLayout();
            this.panelDocList.SuspendLayout();
            this.panelRelList.SuspendLayout();
            this.panelRelView.SuspendLayout();
            this.SuspendLayout();
            // 
            // CsvButton
            // 
            this.CsvButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CsvButton.ButtonHoverColor = System.Drawing.Color.White;
            this.CsvButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CsvButton.Curvature = 2;
            this.CsvButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.CsvButton.Location = new System.Drawing.Point(478, 458);
            this.CsvButton.Name = "CsvButton";
            this.CsvButton.Size = new System.Drawing.Size(102, 28);
            this.CsvButton.TabIndex = 14;
            this.CsvButton.Text = "CSV出力...";
            this.CsvButton.TransparentColor = System.Drawing.Color.Transparent;
            this.CsvButton.Click += new System.EventHandler(this.CsvButton_Click);
            // 
            // ManualButton
            // 
            this.ManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualButton.ButtonHoverColor = System.Drawing.Color.White;
            this.ManualButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ManualButton.Curvature = 2;
            this.ManualButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ManualButton.HoverImage = global::LorsaZo.Properties.Resources.bt2_Manual_2;
            this.ManualButton.Location = new System.Drawing.Point(564, 6);
            this.ManualButton.Name = "ManualButton";
            this.ManualButton.NormalImage = global::LorsaZo.Properties.Resources.bt2_Manual_1;
            this.ManualButton.PressedImage = global::LorsaZo.Properties.Resources.bt2_Manual_3;
            this.ManualButton.ShowFocusRect = false;
            this.ManualButton.Size = new System.Drawing.Size(20, 21);
            this.ManualButton.TabIndex = 13;
            this.ManualButton.TransparentColor = System.Drawing.Color.Transparent;
            this.ManualButton.Click += new System.EventHandler(this.ManualButton_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(2, 4);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(64, 28);
            this.labelEx1.TabIndex = 8;
            this.labelEx1.Text = "相関図";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFilter
            // 
            this.panelFilter.BackColor = System.Drawing.Color.LightGray;
            this.panelFilter.Controls.Add(this.comboFilter);
            this.panelFilter.Controls.Add(this.labelFilter);
            this.panelFilter.Location = new System.Drawing.Point(0, 33);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(236, 20);
            this.panelFilter.TabIndex = 5;
            // 
            // comboFilter
            // 
            this.comboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFilter.FormattingEnabled = true;
            this.comboFilter.Items.AddRange(new object[] {
            "すべて",
            "10%以上",
            "20%以上",
            "30%以上",
            "40%以上",
            "50%以上",
            "60%以上",
            "70%以上",
            "80%以上",
            "90%以上",
            "100%のみ"});
            this.comboFilter.Location = new System.Drawing.Point(154, 1);
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Size = new System.Drawing.Size(81, 20);
            this.comboFilter.TabIndex = 4;
            this.comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.BackColor = System.Drawing.Color.Transparent;
            this.labelFilter.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelFilter.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelFilter.LeftColor = System.Drawing.Color.Transparent;
            this.labelFilter.Location = new System.Drawing.Point(3, 2);
            this.labelFilter.MoneyFlag = false;
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.NumText = "";
            this.labelFilter.PasswordEnable = false;
            this.labelFilter.RightColor = System.Drawing.Color.Transparent;
            this.labelFilter.SelectFlag = false;
            this.labelFilter.Size = new System.Drawing.Size(140, 18);
            this.labelFilter.TabIndex = 2;
            this.labelFilter.Text = "表示する文書のコピペ率";
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.BackColor = System.Drawing.Color.DarkGray;
            this.panelBase.Controls.Add(this.panelRelDocList);
            this.panelBase.Controls.Add(this.splitterRelViewList);
            this.panelBase.Controls.Add(this.panelRelView);
            this.panelBase.Location = new System.Drawing.Point(0, 56);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(580, 399);
            this.panelBase.TabIndex = 1;
            this.panelBase.Resize += new System.EventHandler(this.panelBase_Resize);
            // 
            // panelRelDocList
            // 
            this.panelRelDocList.BackColor = System.Drawing.Color.Transparent;
            this.panelRelDocList.Controls.Add(this.panelDocList);
            this.panelRelDocList.Controls.Add(this.splitterRelDoc);
            this.panelRelDocList.Controls.Add(this.panelRelList);
            this.panelRelDocList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRelDocList.Location = new System.Drawing.Point(269, 0);
            this.panelRelDocList.Name = "panelRelDocList";
            this.panelRelDocList.Size = new System.Drawing.Size(311, 399);
            this.panelRelDocList.TabIndex = 3;
            // 
            // panelDocList
            // 
            this.panelDocList.BackColor = System.Drawing.Color.Transparent;
            this.panelDocList.Controls.Add(this.listBoxDocList);
            this.panelDocList.Controls.Add(this.lblDocListCaption);
            this.panelDocList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDocList.Location = new System.Drawing.Point(0, 203);
            this.panelDocList.Name = "panelDocList";
            this.panelDocList.Size = new System.Drawing.Size(311, 196);
            this.panelDocList.TabIndex = 11;
            // 
            // listBoxDocList
            // 
            this.listBoxDocList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxDocList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxDocList.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxDocList.FormattingEnabled = true;
            this.listBoxDocList.ItemHeight = 12;
            this.listBoxDocList.Location = new System.Drawing.Point(0, 26);
            this.listBoxDocList.Name = "listBoxDocList";
            this.listBoxDocList.Size = new System.Drawing.Size(311, 170);
            this.listBoxDocList.TabIndex = 6;
            this.listBoxDocList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxDocList_DrawItem);
            this.listBoxDocList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxDocList_MeasureItem);
            this.listBoxDocList.SelectedIndexChanged += new System.EventHandler(this.listBoxDocList_SelectedIndexChanged);
            this.listBoxDocList.DoubleClick += new System.EventHandler(this.listBoxDocList_DoubleClick);
            this.listBoxDocList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBoxDocList_MouseUp);
            // 
            // lblDocListCaption
            // 
            this.lblDocListCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDocListCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDocListCaption.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDocListCaption.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.lblDocListCaption.LeftColor = System.Drawing.Color.White;
            this.lblDocListCaption.Location = new System.Drawing.Point(0, 0);
            this.lblDocListCaption.MoneyFlag = false;
            this.lblDocListCaption.Name = "lblDocListCaption";
            this.lblDocListCaption.NumText = "";
            this.lblDocListCaption.PasswordEnable = false;
            this.lblDocListCaption.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblDocListCaption.SelectFlag = false;
            this.lblDocListCaption.Size = new System.Drawing.Size(311, 26);
            this.lblDocListCaption.TabIndex = 5;
            this.lblDocListCaption.Text = "  リンク数";
            this.lblDocListCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitterRelDoc
            // 
            this.splitterRelDoc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitterRelDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterRelDoc.Location = new System.Drawing.Point(0, 200);
            this.splitterRelDoc.Name = "splitterRelDoc";
            this.splitterRelDoc.Size = new System.Drawing.Size(311, 3);
            this.splitterRelDoc.TabIndex = 10;
            this.splitterRelDoc.TabStop = false;
            this.splitterRelDoc.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterRelDoc_SplitterMoved);
            // 
            // panelRelList
            // 
            this.panelRelList.BackColor = System.Drawing.Color.Transparent;
            this.panelRelList.Controls.Add(this.listBoxRelList);
            this.panelRelList.Controls.Add(this.lblRelListCaption);
            this.panelRelList.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRelList.Location = new System.Drawing.Point(0, 0);
            this.panelRelList.Name = "panelRelList";
            this.panelRelList.Size = new System.Drawing.Size(311, 200);
            this.panelRelList.TabIndex = 8;
            // 
            // listBoxRelList
            // 
            this.listBoxRelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxRelList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxRelList.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxRelList.FormattingEnabled = true;
            this.listBoxRelList.ItemHeight = 24;
            this.listBoxRelList.Location = new System.Drawing.Point(0, 26);
            this.listBoxRelList.Name = "listBoxRelList";
            this.listBoxRelList.Size = new System.Drawing.Size(311, 174);
            this.listBoxRelList.TabIndex = 6;
            this.listBoxRelList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxRelList_DrawItem);
            this.listBoxRelList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxRelList_MeasureItem);
            this.listBoxRelList.SelectedIndexChanged += new System.EventHandler(this.listBoxRelList_SelectedIndexChanged);
            this.listBoxRelList.DoubleClick += new System.EventHandler(this.listBoxRelList_DoubleClick);
            this.listBoxRelList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBoxRelList_MouseUp);
            // 
            // lblRelListCaption
            // 
            this.lblRelListCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRelListCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRelListCaption.Font = new System.Drawing.Font("メイリオ", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRelListCaption.HorizontalorVertical = LabelEx.HorV.Vertical;
            this.lblRelListCaption.LeftColor = System.Drawing.Color.White;
            this.lblRelListCaption.Location = new System.Drawing.Point(0, 0);
            this.lblRelListCaption.MoneyFlag = false;
            this.lblRelListCaption.Name = "lblRelListCaption";
            this.lblRelListCaption.NumText = "";
            this.lblRelListCaption.PasswordEnable = false;
            this.lblRelListCaption.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblRelListCaption.SelectFlag = false;
            this.lblRelListCaption.Size = new System.Drawing.Size(311, 26);
            this.lblRelListCaption.TabIndex = 5;
            this.lblRelListCaption.Text = "  類似度";
            this.lblRelListCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitterRelViewList
            // 
            this.splitterRelViewList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitterRelViewList.Location = new System.Drawing.Point(266, 0);
            this.splitterRelViewList.Name = "splitterRelViewList";
            this.splitterRelViewList.Size = new System.Drawing.Size(3, 399);
            this.splitterRelViewList.TabIndex = 4;
            this.splitterRelViewList.TabStop = false;
            this.splitterRelViewList.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterRelViewList_SplitterMoved);
            // 
            // panelRelView
            // 
            this.panelRelView.AutoScroll = true;
            this.panelRelView.BackColor = System.Drawing.Color.White;
            this.panelRelView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRelView.Controls.Add(this.RelView);
            this.panelRelView.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelRelView.Location = new System.Drawing.Point(0, 0);
            this.panelRelView.Name = "panelRelView";
            this.panelRelView.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.panelRelView.Size = new System.Drawing.Size(266, 399);
            this.panelRelView.TabIndex = 1;
            this.panelRelView.Resize += new System.EventHandler(this.panelRelView_Resize);
            // 
            // RelView
            // 
            this.RelView.BackColor = System.Drawing.Color.White;
            this.RelView.Location = new System.Drawing.Point(0, 0);
            this.RelView.Name = "RelView";
            this.RelView.Size = new System.Drawing.Size(168, 170);
            this.RelView.TabIndex = 0;
            // 
            // SpiderChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(592, 491);
            this.Controls.Add(this.CsvButton);
            this.Controls.Add(this.ManualButton);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.panelBase);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "SpiderChartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "コピペルナーV4";
            this.Load += new System.EventHandler(this.SpiderChartForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SpiderChartForm_Paint);
            this.Resize += new System.EventHandler(this.SpiderChartForm_Resize);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            this.panelBase.ResumeLayout(false);
            this.panelRelDocList.ResumeLayout(false);
            this.panelDocList.ResumeLayout(false);
            this.panelRelList.ResumeLayout(false);
            this.panelRelView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SpiderPanelCtl panelRelView;
        private System.Windows.Forms.Panel panelRelDocList;
        private SpiderChartCtl RelView;
        private System.Windows.Forms.ListBox listBoxRelList;
        private LabelEx lblRelListCaption;
        private System.Windows.Forms.Panel panelRelList;
        private System.Windows.Forms.Panel panelDocList;
        private LabelEx lblDocListCaption;
        private System.Windows.Forms.ListBox listBoxDocList;
        private System.Windows.Forms.Splitter splitterRelDoc;
        private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.Splitter splitterRelViewList;
        private LabelEx labelFilter;
        private System.Windows.Forms.ComboBox comboFilter;
        private System.Windows.Forms.Panel panelFilter;
        private LabelEx labelEx1;
        private ImageButton ManualButton;
        private ImageButton CsvButton;
    }
}
