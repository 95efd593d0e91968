/*
 * Draws a Label as a two-colour gradient rectangle and then paints its text itself. OnPaint calls
 * DrawText, which fills the client area horizontally or vertically, then draws Text through a
 * StringFormat built from TextAlign and a pixel-sized copy of Font, and adds an underline bar
 * while SelectFlag is true. When PasswordEnable is set, each character of Text is drawn as one
 * mask character. Most setters call Invalidate so a change repaints at once. NumText converts
 * between a plain number string and a backslash-prefixed, comma-grouped form stored in Text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorsaZo
{
	#region 拡張Labelクラス
	/// <summary>
	/// ラベル拡張クラス
	/// </summary>
	public class LabelEx : Label
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// グラジエーションの開始色
		/// </summary>
		private Color color1 = Color.Crimson;
		/// <summary>
		/// グラジエーションの終了色
		/// </summary>
		private Color color2 = Color.Pink;
		/// <summary>
		/// パスワード使用フラグ
		/// </summary>
		private bool bPassFlag = false;
		/// <summary>
		/// マネーフラグ
		/// </summary>
		private bool bMoneyFlag = false;
		/// <summary>
		/// グラジエーション方向
		/// </summary>
		public enum HorV
		{
			/// <summary>
			/// 水平グラジエーション
			/// </summary>
			Horizontal = 0,
			/// <summary>
			/// 垂直グラジエーション
			/// </summary>
			Vertical = 1
		};

		/// <summary>
		/// アンチエイリアスを使うかどうか
		/// </summary>
		private bool m_EnableAntiAlias = true;

		/// <summary>
		/// new HorV() yields the value 0, so the default direction is Horizontal.
		/// </summary>
		private HorV m_HorizontalorVertical = new HorV();

		/// <summary>
		/// 選択状態フラグ
		/// </summary>
		private bool m_Flag = false;		// Selection status 

		/// <summary>
		/// Starts with no flags; DrawText assigns it wholesale to the StringFormat's FormatFlags on
		/// every paint.
		/// </summary>
		private System.Drawing.StringFormatFlags m_FormatFlag;

		/// <summary>
		/// Computed once in the constructor; DrawText reads it on every paint instead of rescanning
		/// the installed font families.
		/// </summary>
		private bool m_IsMeirioFont;	// 2017.07.25

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LabelEx()
		{
			m_IsMeirioFont = IsMeirioFont();

			//ワークフォームデザイナでのコントロールの初期化
			InitializeComponent();
		}

		/// <summary>
		/// デフォルトのDispose処理
		/// </summary>
		/// <param name="disposing">マネージアンマネージリソースの解放</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// ワークフォームデザイナでのコントロールの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// アンチエイリアスを使うかどうかの取得
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(bool), "true")]
		public bool EnableAntiAlias
		{
			get { return m_EnableAntiAlias; }
			// The setter does not call Invalidate, so a change shows only at the next repaint
			// caused by something else; FormatFlag behaves the same way.
			set { m_EnableAntiAlias = value; }
		}

		/// <summary>
		/// グラジエーションの開始色の取得
		/// </summary>
		public Color LeftColor
		{
			get
			{
				return color1;
			}
			set
			{
				color1 = value;
				Invalidate();
			}
		}

		/// <summary>
		/// グラジエーションの終了色の取得
		/// </summary>
		public Color RightColor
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
		/// Password属性用
		/// </summary>
		public bool PasswordEnable
		{
			get { return bPassFlag; }
			set
			{
				bPassFlag = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 金額属性用
		/// </summary>
		public bool MoneyFlag
		{
			get { return bMoneyFlag; }
			set
			{
				bMoneyFlag = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 数字(¥カンマ置き)属性用
		/// </summary>
		public string NumText
		{
			// Reading returns the number without the backslash and commas, or an empty string when
			// Text lacks the prefix or does not parse as an int. Writing formats the value, so
			// "-1234" is stored in Text as "\-1,234".
			get { return GetNumSting(Text); }
			set { Text = GetMoneyString(value); }
		}

		/// <summary>
		/// グラジェント表示の方向指定属性用
		/// </summary>
		public HorV HorizontalorVertical
		{
			get { return m_HorizontalorVertical; }
			set
			{
				m_HorizontalorVertical = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Mouseの選択状態を渡し属性用
		/// </summary>
		public bool SelectFlag
		{
			get { return m_Flag; }
			set
			{
				m_Flag = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 文字列フォーマットオプション属性用
		/// </summary>
		public StringFormatFlags FormatFlag
		{
			get { return m_FormatFlag; }
			set { m_FormatFlag = value; }
		}

		/// <summary>
		/// Paintの算出
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e)
		{
				// base.OnPaint is not called, so the Label's own text drawing and handlers
				// attached to the Paint event do not run. Any exception while painting is logged
				// instead of propagated.
				try
				{
					DrawText(e.Graphics);
					//選択状態のとき、下線を描画する
					if (m_Flag)
					{
						SelectTriangleFillPath(e.Graphics, this.ClientRectangle);
					}
				}
				catch (Exception ex)
				{
					OutputLog.WriteLogData(ex);
				}
		}

		/// <summary>
		/// メイリオフォントがあるのか
		/// </summary>
		/// <returns></returns>
		private bool IsMeirioFont()
		{
			bool ret = false;
			FontFamily[] ffs = FontFamily.Families;
			if (ffs != null)
			{
				// Scans from the last installed family to the first and stops at the first exact
				// name match.
				for (int i = ffs.Length - 1; i >= 0; i--)
				{
					if (ffs[i].Name == "メイリオ")
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		private System.Drawing.Font GetDpiFont(System.Drawing.Font oldFont)
		{
			if (oldFont == null) oldFont = this.Font;
			// Converts points to pixels at a fixed 96 pixels per inch, so 9pt becomes 12px and the
			// drawn size ignores the Graphics DPI. The caller owns the returned font and must
			// dispose it.
			float fontSize = oldFont.SizeInPoints * 96f / 72f;
			Font newFont = new Font(oldFont.FontFamily, fontSize, oldFont.Style, GraphicsUnit.Pixel);
			return newFont;
		}

		/// <summary>
		/// テキストの描画
		/// </summary>
		/// <param name="g">グラフィックス オブジェクト</param>
		private void DrawText(Graphics g)
		{

			try
			{
				// Comparing with 0 tests for HorV.Horizontal; any other value uses the vertical
				// routine. The background is filled even when Text is empty.
				if (HorizontalorVertical == 0)	// Horizontal
				{
					GraphicGradation.DrawGradationRectangleHorizontal(g, color1, color2, ClientRectangle);
				}
				else	// Vertical
				{
					GraphicGradation.DrawGradationRectangle(g, color1, color2, ClientRectangle);
				}

				if ((Text != null) && (Text.Length > 0))
				{
					//アンチエイリアスにする
					if (m_EnableAntiAlias)
					{
						//テキストフォント設定
						if (this.Font.Name == "メイリオ")
						{
							// Only a font with the checked family name that is also installed gets
							// ClearTypeGridFit; every other font gets AntiAlias. When
							// EnableAntiAlias is false, the Graphics keeps whatever hint it
							// already had.
							if (m_IsMeirioFont)
							{
								g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
							}
							else
							{
								g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
							}
						}
						else
						{
							g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
						}
					}

					//テキストの描画
					using (System.Drawing.StringFormat stringFormat = GetStringFormat(TextAlign))
					using (Font dpiFont = GetDpiFont(Font))
					using (SolidBrush textBrush = new SolidBrush(ForeColor))
					{
						// This replaces all flags on the format. GetStringFormat sets only the
						// alignments, so nothing it chose is lost.
						stringFormat.FormatFlags = m_FormatFlag;

						if (bPassFlag == false)
						{
							g.DrawString(Text, dpiFont, textBrush, new RectangleF(0, 0, Width, Height), stringFormat);
						}
						else
						{
							// Masking keeps the length: each character of Text becomes one mask
							// character, so "abc" is drawn as three.
							string passChar = "";
							for (int i = 0; i < Text.Length; i++)
							{
								passChar += "●";
							}
							g.DrawString(passChar, dpiFont, textBrush, new RectangleF(0, 0, Width, Height), stringFormat);
						}
					}
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}
		}

		/// <summary>
		/// ContentAlignment適用時の文字列描画の方向設定情報を返します
		/// </summary>
		/// <param name="ca">文字列描画方向</param>
		/// <returns>StringFormatオブジェクト</returns>
		private StringFormat GetStringFormat(ContentAlignment ca)
		{
			// The caller owns the returned format; DrawText disposes it through a using block. A
			// value not listed falls to default and keeps StringFormat's initial Near/Near
			// alignment.
			StringFormat stringFormat = new StringFormat();

			try
			{
				switch (ca)
				{
					// Left and Top map to Near, Center and Middle map to Center, and Right and
					// Bottom map to Far. Alignment is the horizontal setting and LineAlignment the
					// vertical one.
					case ContentAlignment.BottomCenter:
						stringFormat.Alignment = StringAlignment.Center;
						stringFormat.LineAlignment = StringAlignment.Far;
						break;
					case ContentAlignment.BottomLeft:
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Far;
						break;
					case ContentAlignment.BottomRight:
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Far;
						break;
					case ContentAlignment.MiddleCenter:
						stringFormat.Alignment = StringAlignment.Center;
						stringFormat.LineAlignment = StringAlignment.Center;
						break;
					case ContentAlignment.MiddleLeft:
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Center;
						break;
					case ContentAlignment.MiddleRight:
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Center;
						break;
					case ContentAlignment.TopCenter:
						stringFormat.Alignment = StringAlignment.Center;
						stringFormat.LineAlignment = StringAlignment.Near;
						break;
					case ContentAlignment.TopLeft:
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Near;
						break;
					case ContentAlignment.TopRight:
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Near;
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				OutputLog.WriteLogData(ex);
			}

			return stringFormat;
		}

		/// <summary>
		/// 数字(¥カンマ置き)属性用
		/// </summary>
		/// <param name="str">数値のみの文字列</param>
		/// <returns>¥カンマ付き文字列</returns>
		private string GetMoneyString(string str)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Empty input returns an empty string with no prefix; a null input throws here.
			if (str.Length == 0) return "";
			sb.Append("\\");
			// A leading minus is placed after the backslash and left out of the grouping, so
			// "-1234" becomes "\-1,234".
			if (str.StartsWith("-"))
			{
				sb.Append("-");
				str = str.Substring(1);
			}
			for (int i = 0; i < str.Length; i++)
			{
				// temp counts the characters from the current one to the end. A comma goes before
				// a character whenever that count is a multiple of three, except at the first
				// character. For "1234567", i=1 gives temp 6 and i=4 gives temp 3, producing
				// "1,234,567". Characters are not checked to be digits.
				int temp = str.Length - i;
				int amari = (temp % 3);
				if (amari == 0 && str.Length != temp)
				{
					sb.Append(",");
				}
				sb.Append(str[i].ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// 数字(¥カンマ付き)属性用
		/// </summary>
		/// <param name="str">¥カンマ付き文字列</param>
		/// <returns>数値文字列</returns>
		private string GetNumSting(string str)
		{
			string ret = "";
			if (str.StartsWith("\\") == true)
			{
				// Removes every backslash and comma, not only the prefix, then keeps the result
				// only if it parses as an int. Values beyond the int range, or containing other
				// characters, give an empty string.
				ret = str.Replace("\\", "");
				ret = ret.Replace(",", "");
				int num = -1;
				if (int.TryParse(ret, out num) == false)
				{
					ret = "";
				}
			}
			else
			{
				ret = "";
			}
			return ret;
		}

		/// <summary>
		/// Mouseの存在を知らせる
		/// </summary>
		/// <param name="g">グラフィックス オブジェクト</param>
		/// <param name="rect">描画範囲を表すSystem.Drawing.Rectangle構造体</param>
		private void SelectTriangleFillPath(Graphics g, Rectangle rect)
		{
			// Draws a one-pixel dim gray bar across the full width, four pixels above the bottom
			// edge; with a client height of 20 the bar sits at y 16.
			g.FillRectangle(Brushes.DimGray, new Rectangle(0, rect.Height - 4, rect.Width, 1));
		}
	}
	#endregion
}
