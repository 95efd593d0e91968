namespace LorsaZo
{
    partial class OpenFileForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFileForm));
            this.Cancel_Button = new ImageButtonLib.ImageButton();
            this.Opne_Button = new ImageButtonLib.ImageButton();
            this.explorerControl1 = new LorsaZo.ExplorerControl();
            this.CommentLabelEx = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(454, 261);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 28);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Opne_Button
            // 
            this.Opne_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Opne_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Opne_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Opne_Button.Curvature = 2;
            this.Opne_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Opne_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Opne_Button.Location = new System.Drawing.Point(358, 261);
            this.Opne_Button.Name = "Opne_Button";
            this.Opne_Button.Size = new System.Drawing.Size(90, 28);
            this.Opne_Button.TabIndex = 1;
            this.Opne_Button.Text = "追加";
            this.Opne_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Opne_Button.Click += new System.EventHandler(this.Opne_Button_Click);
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
            this.explorerControl1.Location = new System.Drawing.Point(0, 33);
            this.explorerControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.explorerControl1.Name = "explorerControl1";
            this.explorerControl1.RootNames = null;
            this.explorerControl1.RootPaths = null;
            this.explorerControl1.Size = new System.Drawing.Size(556, 221);
            this.explorerControl1.TabIndex = 0;
            this.explorerControl1.Title = "コピペルナーV4";
            // 
            // CommentLabelEx
            // 
            this.CommentLabelEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CommentLabelEx.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CommentLabelEx.ForeColor = System.Drawing.Color.DimGray;
            this.CommentLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Vertical;
            this.CommentLabelEx.LeftColor = System.Drawing.Color.WhiteSmoke;
            this.CommentLabelEx.Location = new System.Drawing.Point(0, 0);
            this.CommentLabelEx.MoneyFlag = false;
            this.CommentLabelEx.Name = "CommentLabelEx";
            this.CommentLabelEx.NumText = "";
            this.CommentLabelEx.PasswordEnable = false;
            this.CommentLabelEx.RightColor = System.Drawing.Color.WhiteSmoke;
            this.CommentLabelEx.SelectFlag = false;
            this.CommentLabelEx.Size = new System.Drawing.Size(556, 33);
            this.CommentLabelEx.TabIndex = 8;
            this.CommentLabelEx.Text = "追加する文献集を選択して下さい。";
            this.CommentLabelEx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OpenFileForm
            // 
            this.AcceptButton = this.Opne_Button;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(556, 297);
            this.Controls.Add(this.CommentLabelEx);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.Opne_Button);
            this.Controls.Add(this.explorerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "OpenFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "開く";
            this.Load += new System.EventHandler(this.OpenFileForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private ExplorerControl explorerControl1;
        private ImageButtonLib.ImageButton Opne_Button;
        private ImageButtonLib.ImageButton Cancel_Button;
        private LabelEx CommentLabelEx;
    }
}
