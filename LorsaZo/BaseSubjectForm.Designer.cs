using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace LorsaZo {
    public class BaseSubjectForm :System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private bool m_bUndarPaint = true;
        private string m_strNumberType = "";
          
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSubjectForm));
            this.SuspendLayout();
            // 
            // BaseSubjectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(517, 357);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BaseSubjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BaseSubjectForm";
            this.Load += new System.EventHandler(this.BaseSubjectForm_Load);
            this.ResumeLayout(false);

        }

          
        /// <summary>
        /// 下地画像の有無
        /// </summary>
        public bool UnderPaint
        {
            get { return m_bUndarPaint; }
            set 
            {
                m_bUndarPaint = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseSubjectForm()
        {
            RegistryCheck();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            InitializeComponent();
        }

       

        /// <summary>
        /// 描画イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            BKDrow(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseSubjectForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// DPIを加味してフォントを取得する
        /// </summary>
        /// <param name="oldFont">変換したいフォント 無指定時はプロパティのフォントを使用</param>
        /// <returns></returns>
        private Font GetDpiFont(Font oldFont)
        {
            if( oldFont == null )
                oldFont = Font;

            //現在のユーザーが設定しているDPI値で
            //指定したポイント数(サイズ)のフォントを作成
            float dpiSize = oldFont.SizeInPoints * 96 / 72f;
            Font newFont = new Font( oldFont.FontFamily, dpiSize, oldFont.Style, GraphicsUnit.Pixel );

            return newFont;
        }

        #region 背景描写メソッド

        /// <summary>
        /// 背景を描写する
        /// </summary>
        /// <param name="g"></param>
        private void BKDrow(Graphics g)
        {
            Rectangle mecRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height / 2);
            Rectangle urayRect = new Rectangle(0, mecRect.Height, ClientRectangle.Width, ClientRectangle.Height / 2);

            Rectangle backRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

            g.FillRectangle(Brushes.WhiteSmoke, backRect);

            if (m_strNumberType == "販促用")
            {
                
                Pen pen = new Pen(Color.Transparent, 0);
                int w = this.ClientRectangle.Width;

                Rectangle rect = new Rectangle(w - 110, 3, 65, 22);
                Brush back = new LinearGradientBrush(rect, Color.FromArgb(255, 242, 100), Color.FromArgb(254, 192, 6), LinearGradientMode.Vertical);

                FillRoundedRectangle(g, pen, back, rect, 5.0F);
                pen.Dispose();

                Font font = new Font("メイリオ", 9.75F, (FontStyle.Bold));
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                g.DrawString(m_strNumberType, GetDpiFont(font), new SolidBrush(Color.White), new RectangleF(rect.X + 4, rect.Y + 4, rect.Width - 3, rect.Height - 3), format);
                g.DrawString(m_strNumberType, GetDpiFont(font), new SolidBrush(ForeColor), new RectangleF(rect.X + 3, rect.Y + 3, rect.Width - 3, rect.Height - 3), format);
            }
        }

        /// <summary>
        /// 角丸四角と背景グラデーションを描く
        /// </summary>
        private void FillRoundedRectangle(Graphics g, Pen pen, Brush backBrush, RectangleF rect, float r)
        {
            //Bezier曲線で角丸長方形のパスを作る
            //円はBezier曲線で表現できませんが、90度までの扇形はかなりの精度で近似できます。90度の扇形は座標点が4つで、
            //開始点(2点)と中間制御点(1点)と終点の座標を円の半径(r)を使って以下のように表すことができます。
            //ちなみに中間制御点はその直前の座標から伸ばした線の先にあります。

            //Graphics.FillPath()で背景色を、Graphics.DrawPath()で線を引く。線の引き方はDraw()などと同じくペンで指定します。

            SmoothingMode sm = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            float d = (float)(0.5522847466666668 * r);

            GraphicsPath path = new GraphicsPath();
            path.StartFigure();

            //  左上の丸
            path.AddBezier(
                rect.X, rect.Y + r,
                rect.X, rect.Y + r - d,
                rect.X + r - d, rect.Y,
                rect.X + r, rect.Y);

            //  右上の丸
            path.AddBezier(
                rect.X + rect.Width - r, rect.Y,
                rect.X + rect.Width - r + d, rect.Y,
                rect.X + rect.Width, rect.Y + r - d,
                rect.X + rect.Width, rect.Y + r);

            //  右下の丸
            path.AddBezier(
                rect.X + rect.Width, rect.Y + rect.Height - r,
                rect.X + rect.Width, rect.Y + rect.Height - r + d,
                rect.X + rect.Width - r + d, rect.Y + rect.Height,
                rect.X + rect.Width - r, rect.Y + rect.Height);

            //  左下の丸
            path.AddBezier(
                rect.X + r, rect.Y + rect.Height,
                rect.X + r - d, rect.Y + rect.Height,
                rect.X, rect.Y + rect.Height - r + d,
                rect.X, rect.Y + rect.Height - r);

            g.FillPath(backBrush, path);
            path.CloseFigure();
            g.DrawPath(pen, path);

            g.SmoothingMode = sm;
        }
        #endregion

        #region レジストリ値取得
        /// <summary>
        /// レジストリ値をチェックする
        /// </summary>
        private void RegistryCheck()
        {
            string UserName = "";
            string Serial = "";

            RegistryClass regist = new RegistryClass();
            if (regist.RegistryCheck(out UserName, out Serial, "Ver4"))
            {
                string NumType = "";
                string EncKey = "";

                SerialCheckClass check = new SerialCheckClass("Ver4");
                if (check.CheckSerialNumber(UserName, Serial, out NumType, out EncKey))
                {

                    m_strNumberType = NumType;
                }
            }
        }
        #endregion
    }
}
