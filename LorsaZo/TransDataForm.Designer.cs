namespace LorsaZo
{
    partial class TransDataForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransDataForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.CancelTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FilelabelEx = new LabelEx();
            this.labelEx1 = new LabelEx();
            this.TitleLabelEx = new LabelEx();
            this.Cancel_Button = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(11, 135);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(378, 23);
            this.progressBar1.TabIndex = 5;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // CancelTimer
            // 
            this.CancelTimer.Tick += new System.EventHandler(this.CancelTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::LorsaZo.Properties.Resources.logo;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Location = new System.Drawing.Point(11, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(212, 36);
            this.panel1.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::LorsaZo.Properties.Resources.cpv2_icon;
            this.pictureBox1.Location = new System.Drawing.Point(19, 57);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 34);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // FilelabelEx
            // 
            this.FilelabelEx.BackColor = System.Drawing.Color.Transparent;
            this.FilelabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FilelabelEx.ForeColor = System.Drawing.Color.Maroon;
            this.FilelabelEx.FormatFlag = System.Drawing.StringFormatFlags.NoWrap;
            this.FilelabelEx.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.FilelabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.FilelabelEx.Location = new System.Drawing.Point(97, 111);
            this.FilelabelEx.MoneyFlag = false;
            this.FilelabelEx.Name = "FilelabelEx";
            this.FilelabelEx.NumText = "";
            this.FilelabelEx.PasswordEnable = false;
            this.FilelabelEx.RightColor = System.Drawing.Color.Transparent;
            this.FilelabelEx.SelectFlag = false;
            this.FilelabelEx.Size = new System.Drawing.Size(293, 20);
            this.FilelabelEx.TabIndex = 7;
            this.FilelabelEx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.ForeColor = System.Drawing.Color.Maroon;
            this.labelEx1.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(14, 111);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Transparent;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(77, 20);
            this.labelEx1.TabIndex = 6;
            this.labelEx1.Text = "対象データ : ";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TitleLabelEx
            // 
            this.TitleLabelEx.BackColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TitleLabelEx.ForeColor = System.Drawing.Color.Navy;
            this.TitleLabelEx.HorizontalorVertical = LabelEx.HorV.Horizontal;
            this.TitleLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.Location = new System.Drawing.Point(80, 55);
            this.TitleLabelEx.MoneyFlag = false;
            this.TitleLabelEx.Name = "TitleLabelEx";
            this.TitleLabelEx.NumText = "";
            this.TitleLabelEx.PasswordEnable = false;
            this.TitleLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.SelectFlag = false;
            this.TitleLabelEx.Size = new System.Drawing.Size(268, 43);
            this.TitleLabelEx.TabIndex = 4;
            this.TitleLabelEx.Text = "現在のフォーマットに置き換え中...\r\n(この処理には数分掛かる場合があります。)";
            this.TitleLabelEx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(156, 169);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 30);
            this.Cancel_Button.TabIndex = 3;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // TransDataForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(398, 204);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.FilelabelEx);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.TitleLabelEx);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            this.Load += new System.EventHandler(this.TransData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton Cancel_Button;
        private System.Windows.Forms.ProgressBar progressBar1;
        private LabelEx TitleLabelEx;
        private LabelEx labelEx1;
        private LabelEx FilelabelEx;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer CancelTimer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
