/*
 * Fills a rectangle with a two-color linear gradient, either top-to-bottom or left-to-right, and
 * logs any exception instead of passing it to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorsaZo
{
    public class GraphicGradation
    { 
        public GraphicGradation()
        {
        }

        internal static void DrawGradationRectangle(Graphics g, Color color1, Color color2, Rectangle rc)
        {
			try
			{
				//グラデーション描画用のブラシを作成する
				LinearGradientBrush gb =
					new LinearGradientBrush(rc, color1, color2, LinearGradientMode.Vertical);

				// With LinearGradientMode.Vertical, color1 sits at the top edge of rc and blends
				// into color2 at the bottom.
				g.FillRectangle(gb, rc);
				gb.Dispose();
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
        }

        /// <summary>
        /// 横方向のグラデーション
        /// </summary>
        internal static void DrawGradationRectangleHorizontal(Graphics g, Color color1, Color color2, Rectangle rc)
        {
			try
			{
				//グラデーション描画用のブラシを作成する
				LinearGradientBrush gb =
					new LinearGradientBrush(rc, color1, color2, LinearGradientMode.Horizontal);

				// Here color1 starts at the left edge and color2 ends at the right.
				g.FillRectangle(gb, rc);
				gb.Dispose();
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}    
    }
}
