/*
 * Paints the whole panel with a two-color gradient and a one-pixel dark gray border each time its
 * Paint event fires. The handler is wired in InitializeComponent, and the constructor calls that.
 * Setting the start color, end color or direction calls Invalidate, so the panel repaints with the
 * new values. The direction property picks which GraphicGradation routine fills the area. GraSize
 * holds a value clamped to the range 1 to 100.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// パネルの拡張クラス
    /// </summary>
    public class PanelEx : System.Windows.Forms.Panel
    {
        #region Members

        // グラデーション開始色
        private Color color1 = System.Drawing.Color.FromArgb(0xef, 0xef, 0xef);

        // グラデーション終了色
        private Color color2 = System.Drawing.Color.White;

        // グラデーションの方向
        private HorV m_HorizontalorVertical = HorV.Vertical;

        // グラデーションサイズ
        private int iGraSize = 50;

        #endregion

        #region Properties

        /// <summary>
        /// グラデーション開始色の設定
        /// </summary>
        public Color TopLeftColor
        {
            get
            {
                return color1;
            }
            set
            {
                color1 = value;
                // Invalidate queues a repaint, so the new color appears without the caller having
                // to force one.
                Invalidate();
            }
        }

        /// <summary>
        /// グラデーション終了色の設定
        /// </summary>
        public Color BottomRightColor
        {
            get
            {
                return color2;
            }
            set
            {
                color2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// グラデーションの方向
        /// </summary>
        public HorV HorizontalorVertical
        {
            get
            {
                return m_HorizontalorVertical;
            }
            set
            {
                m_HorizontalorVertical = value;
                Invalidate();
            }
        }

        /// <summary>
        /// グラデーションサイズ
        /// </summary>
        public int GraSize
        {
            get
            {
                return iGraSize;
            }
            set
            {
                // 最小値チェック
                if (value <= 0)
                {
                    // Values are clamped: 0 or less becomes 1, more than 100 becomes 100, and
                    // anything else is kept. For example, -5 gives 1, 150 gives 100 and 42 gives
                    // 42. Unlike the color setters, this setter does not invalidate.
                    iGraSize = 1;
                }
                // 最大値チェック
                else if (value > 100)
                {
                    iGraSize = 100;
                }
                else
                {
                    iGraSize = value;
                }
            }
        }
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PanelEx()
        {
            //UserControlを初期化します。

            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// グラデーションと枠を描画する
        /// </summary>
        /// <param name="g"> 描画用グラフィクスオブジェクト </param>
        private void DrawText(Graphics g)
        {
            // Any exception while drawing is swallowed, so a painting error never leaves the Paint
            // handler.
            try
            {
                // Every value other than Horizontal takes the vertical branch, including an
                // undefined number cast to HorV.
                if (HorizontalorVertical == HorV.Horizontal)
                {
                    int w = Width;
                    Rectangle rect = new Rectangle(0, 0, w, Height);
                    GraphicGradation.DrawGradationRectangleHorizontal(g, color1, color2, rect);

                    // The border rectangle is one pixel smaller in each direction because
                    // DrawRectangle with a one-pixel pen covers width+1 by height+1 pixels. On a
                    // 284×112 panel the border runs from (0,0) to (283,111).
                    Rectangle rectBord = new Rectangle(0, 0, w - 1, Height - 1);
                    g.DrawRectangle(new Pen(Color.DarkGray, 1), rectBord);
                }
                else
                {
                    int h = Height;
                    Rectangle rect = new Rectangle(0, 0, Width, h);
                    GraphicGradation.DrawGradationRectangle(g, color1, color2, rect);

                    Rectangle rectBord = new Rectangle(0, 0, Width - 1, h - 1);
                    g.DrawRectangle(new Pen(Color.DarkGray, 1), rectBord);
                }
            }
            catch
            {
            }
        }

        #region ＵＩイベント

        #region "InitializeComponent"
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(284, 112);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelEx_Paint);
            this.ResumeLayout(false);
        }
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

        /// <summary>
        /// ペイントイベント駆動時にＧＵＩで使用する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanelEx_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Receives the Graphics of the current Paint event. The base Panel has painted its
            // background before this handler runs.
            DrawText(e.Graphics);
        }
        #endregion

        /// <summary>
        /// [Notice]パネルの拡張クラスの表示方向
        /// </summary>
        public enum HorV
        {
            /// <summary>横方向</summary>
            Horizontal = 0,
            /// <summary>縦方向</summary>
            Vertical = 1,
        }
    }
}
