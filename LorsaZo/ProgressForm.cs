/*
 * Shows a small fixed dialog with a title label, a progress bar and a cancel button. Minimum,
 * Maximum and Value pass straight through to the progress bar. Pressing Cancel disables the
 * button, shows a cancelling title, sets a flag that blocks later Title changes, and raises
 * CancelEvent so the owner can stop its work.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LorsaZo
{
	/// <summary>
	/// プログレスフォームクラス
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form
	{
		// デザイナ管理変数宣言
		private System.ComponentModel.IContainer components;

        public delegate void CancelEventHandler(object sender, EventArgs e);
        [Category("ProgressFrom"), Description("キャンセルイベント")]
        public event EventHandler CancelEvent;      //キャンセルボタンイベント

        /// <summary>
        /// Raised synchronously, so handlers run on the thread that clicked the button or called
        /// StartCancel.
        /// </summary>
        protected virtual void OnCancelEvent(EventArgs e)
        {
            if (CancelEvent != null)
            {
                CancelEvent(this, e);
            }
        }

		//----------------------------------デザイン系-------------------------------------
		private LabelEx TitleLabelEx;
		private System.Windows.Forms.ProgressBar progressBar1;
		private ImageButton Cancel_Button;

		protected override void Dispose( bool disposing )
		{
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ
		private void InitializeComponent()
		{
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.TitleLabelEx = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(297, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(115, 68);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(90, 30);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // TitleLabelEx
            // 
            this.TitleLabelEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TitleLabelEx.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.TitleLabelEx.LeftColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.Location = new System.Drawing.Point(1, 9);
            this.TitleLabelEx.MoneyFlag = false;
            this.TitleLabelEx.Name = "TitleLabelEx";
            this.TitleLabelEx.NumText = "";
            this.TitleLabelEx.PasswordEnable = false;
            this.TitleLabelEx.RightColor = System.Drawing.Color.Transparent;
            this.TitleLabelEx.SelectFlag = false;
            this.TitleLabelEx.Size = new System.Drawing.Size(318, 19);
            this.TitleLabelEx.TabIndex = 0;
            this.TitleLabelEx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(321, 106);
            this.ControlBox = false;
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.TitleLabelEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            this.ResumeLayout(false);

        }
        #endregion

        public String Title
        {
            get
            {
                return TitleLabelEx.Text;
            }
            set
            {
                // After cancelling starts, incoming titles are ignored so progress updates cannot
                // overwrite "キャンセル処理中".
                if(!m_bCancel)
                {
                    TitleLabelEx.Text = value;
                }
            }
        }
        public int Minimum
        {
            get
            {
                return progressBar1.Minimum;
            }
            set
            {
                progressBar1.Minimum = value;
            }
        }
        public int Maximum
        {
            get
            {
                return progressBar1.Maximum;
            }
            set
            {
                progressBar1.Maximum = value;
            }
        }

        public int Value
        {
            get
            {
                return progressBar1.Value;
            }
            set
            {
                // ProgressBar rejects values outside Minimum to Maximum with
                // ArgumentOutOfRangeException, so Maximum must be set first.
                progressBar1.Value = value;
            }
        }

        //キャンセルボタンの可視設定
        public bool VisibleCancelButton
        {
            get { return this.Cancel_Button.Visible; }
            set 
            { 
                this.Cancel_Button.Visible = value;
                if (!value)
                {
                    // Showing the button again does not restore the original height.
                    this.Size = new Size(this.Width, 110);       //キャンセルボタンを消す場合は短くする
                }
            }
        }

        public ProgressForm(string strTitle)
		{
            InitializeComponent();
            // Assigned after InitializeComponent, because the label exists only from then on.
            // m_bCancel is still false, so the title is applied.
            Title = strTitle;               //プロパティに代入
		}

        //--------------------------------ボタン系メソッド--------------------

        /// <summary>
        /// キャンセルボタンを押したときの処理
        /// </summary>
        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            Cancel_Button.Enabled = false;
            // Lets the disabled button repaint before CancelEvent handlers run.
            Application.DoEvents();
            StartCancel();
        }

        /// <summary>
        /// キャンセル処理開始
        /// </summary>
        public void StartCancel()
        {
            //プログレスフォームのタイトル表示を変更
            TitleLabelEx.Text = "キャンセル処理中";

            //キャンセルフラグをセット
            m_bCancel = true;
            // Title was set directly above and the flag set first, so any later Title assignment
            // is blocked.
            OnCancelEvent(new EventArgs());
        }

        /// <summary>
        /// Once true it is never cleared in this class, so Title stays fixed for the life of the
        /// form.
        /// </summary>
        private bool m_bCancel = false;
    }
}
