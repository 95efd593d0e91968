/*
 * A Panel whose automatic scrolling ignores which child control gets focus, so the visible area
 * stays where the user left it.
 */
#region using



using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;


#endregion



namespace LorsaZo
{
    public class SpiderPanelCtl : Panel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public SpiderPanelCtl()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// WinForms calls this when a child control becomes active and scrolls to the point it
        /// returns. Returning the current AutoScrollPosition means that focusing a partly hidden
        /// control does not move the panel.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            Point pt = AutoScrollPosition;
            return pt;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
