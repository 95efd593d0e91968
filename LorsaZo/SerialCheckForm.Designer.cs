using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    public class SerialCheckForm : Form
    {
        /// <summary>
        /// 前バージョンのシリアルナンバー入力済フラグ
        /// </summary>
        bool bSerialCheck = false;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// お客様登録名
        /// </summary>
        public string UserName { get { return textBox1.Text; } set { textBox1.Text = value; } }

        public bool Ver1SerialCheck { get { return bSerialCheck; } set { bSerialCheck = value; } }

        /// <summary>
        /// フォントの作成
        /// </summary>
        /// <param name="oldFont">基本フォント</param>
        /// <returns>新しいフォント</returns>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }

            float size = (oldFont.SizeInPoints * 96) / 72;
            Font newFont = new Font(oldFont.FontFamily, size, oldFont.Style, GraphicsUnit.Pixel);

            return newFont;
        }


        public SerialCheckForm()
        {
            InitializeComponent();

            Font font = GetDpiFont(textBox1.Font);
            this.textBox1.Font = font;
            this.serialCtl1.Font = font;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            string mail = "";
            string tel = "";
            SerialCheckClass sc = new SerialCheckClass("Ver1");
            bool check = sc.CheckSerialNumber(this.serialCtl1.Text, textBox1.Text, out mail, out tel);
            if (check)
            {
                this.bSerialCheck = check;
                DialogResult = DialogResult.OK;
                return;
            }
            else
            {
                sc = new SerialCheckClass("Ver2");
                check = sc.CheckSerialNumber(this.serialCtl1.Text, textBox1.Text, out mail, out tel);
                if (check)
                {
                    this.bSerialCheck = check;
                    DialogResult = DialogResult.OK;
                    return;
                }
                else
                {
                    sc = new SerialCheckClass("Ver3");
                    check = sc.CheckSerialNumber(this.serialCtl1.Text, textBox1.Text, out mail, out tel);
                    if (check)
                    {
                        this.bSerialCheck = check;
                        DialogResult = DialogResult.OK;
                        return;
                    }
                    else
                    {
                        MessageBox.Show("前バージョンのシリアルナンバー、お客様登録名を正しく入力してください。",
                            "前バージョン シリアルナンバー入力", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        DialogResult = DialogResult.None;
                    }
                }
            }
        }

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialCheckForm));
            this.labelEx5 = new LorsaZo.LabelEx();
            this.OK_Button = new LorsaZo.ImageButton();
            this.serialCtl1 = new LorsaZo.SerialCtl();
            this.labelEx2 = new LorsaZo.LabelEx();
            this.labelEx1 = new LorsaZo.LabelEx();
            this.Cancel_Button = new LorsaZo.ImageButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelEx3 = new LorsaZo.LabelEx();
            this.SuspendLayout();
            // 
            // labelEx5
            // 
            this.labelEx5.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx5.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx5.LeftColor = System.Drawing.Color.Empty;
            this.labelEx5.Location = new System.Drawing.Point(128, 58);
            this.labelEx5.MoneyFlag = false;
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.NumText = "";
            this.labelEx5.PasswordEnable = false;
            this.labelEx5.RightColor = System.Drawing.Color.Empty;
            this.labelEx5.SelectFlag = false;
            this.labelEx5.Size = new System.Drawing.Size(326, 16);
            this.labelEx5.TabIndex = 13;
            this.labelEx5.Text = "※ 「-」は自動的に入力されます。";
            // 
            // OK_Button
            // 
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(278, 115);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(85, 28);
            this.OK_Button.TabIndex = 12;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // serialCtl1
            // 
            this.serialCtl1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.serialCtl1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.serialCtl1.Location = new System.Drawing.Point(122, 38);
            this.serialCtl1.Name = "serialCtl1";
            this.serialCtl1.SerialNumber = "";
            this.serialCtl1.Size = new System.Drawing.Size(332, 19);
            this.serialCtl1.TabIndex = 11;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx2.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx2.LeftColor = System.Drawing.Color.Empty;
            this.labelEx2.Location = new System.Drawing.Point(12, 38);
            this.labelEx2.MoneyFlag = false;
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.NumText = "";
            this.labelEx2.PasswordEnable = false;
            this.labelEx2.RightColor = System.Drawing.Color.Empty;
            this.labelEx2.SelectFlag = false;
            this.labelEx2.Size = new System.Drawing.Size(104, 18);
            this.labelEx2.TabIndex = 10;
            this.labelEx2.Text = "シリアルナンバー";
            // 
            // labelEx1
            // 
            this.labelEx1.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx1.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx1.LeftColor = System.Drawing.Color.Empty;
            this.labelEx1.Location = new System.Drawing.Point(12, 9);
            this.labelEx1.MoneyFlag = false;
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.NumText = "";
            this.labelEx1.PasswordEnable = false;
            this.labelEx1.RightColor = System.Drawing.Color.Empty;
            this.labelEx1.SelectFlag = false;
            this.labelEx1.Size = new System.Drawing.Size(377, 23);
            this.labelEx1.TabIndex = 9;
            this.labelEx1.Text = "前バージョンのシリアルナンバーを入力してください。";
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.Cancel_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel_Button.Curvature = 2;
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Cancel_Button.Location = new System.Drawing.Point(369, 115);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(85, 28);
            this.Cancel_Button.TabIndex = 16;
            this.Cancel_Button.Text = "キャンセル";
            this.Cancel_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox1.Location = new System.Drawing.Point(122, 80);
            this.textBox1.MaxLength = 50;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(186, 19);
            this.textBox1.TabIndex = 15;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEx3.HorizontalorVertical = LorsaZo.LabelEx.HorV.Horizontal;
            this.labelEx3.LeftColor = System.Drawing.Color.Empty;
            this.labelEx3.Location = new System.Drawing.Point(12, 80);
            this.labelEx3.MoneyFlag = false;
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.NumText = "";
            this.labelEx3.PasswordEnable = false;
            this.labelEx3.RightColor = System.Drawing.Color.Empty;
            this.labelEx3.SelectFlag = false;
            this.labelEx3.Size = new System.Drawing.Size(80, 18);
            this.labelEx3.TabIndex = 14;
            this.labelEx3.Text = "お客様登録名";
            // 
            // SerialCheckForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(466, 151);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.serialCtl1);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SerialCheckForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "前バージョンのシリアルナンバー確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelEx labelEx5;
        private ImageButton OK_Button;
        private SerialCtl serialCtl1;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private ImageButton Cancel_Button;
        private System.Windows.Forms.TextBox textBox1;
        private LabelEx labelEx3;
    }
}
