/*
 * A TextBox for serial numbers that keeps only ASCII letters, digits and hyphens, and regroups the
 * text with a hyphen after every eight characters. On each text change, OnTextChanged filters the
 * text through CheckText. If nothing was removed, it passes the text to GetAutoHifun to place the
 * hyphens. The control's text is rewritten only when one of these steps changes it.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LorsaZo
{
		public class SerialCtl : TextBox
		{
			private System.ComponentModel.IContainer components = null;

			public SerialCtl()
			{
				//IMEを無効にする
				this.ImeMode = ImeMode.Disable;

				// この呼び出しはデザイナ サポートに必要です。
				InitializeComponent();
			}

			/// <summary> 
			/// 使用中のリソースをすべてクリーンアップします。
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
          if (components != null) 
          {
            components.Dispose();
          }
        }
				base.Dispose( disposing );
			}

			#region コンポーネント デザイナで生成されたコード
			/// <summary> 
			/// デザイナ サポートに必要なメソッドです。このメソッドの内容を変更しない
			/// でください。 
			/// </summary>
			private void InitializeComponent()
			{
        this.SuspendLayout();

        this.ResumeLayout(false);

			}
			#endregion

			public string SerialNumber
			{
				get
				{
					return this.Text;
				}

				set
				{
						this.Text = value;
				}
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				base.OnKeyPress (e);
			}

			protected override void OnTextChanged(EventArgs e)
			{
				string strText = this.Text;
				string strOut = this.CheckText(strText);

				// Hyphens are regrouped only when the filter removed nothing; otherwise the
				// filtered text is written and the caret goes to the end. Writing Text raises
				// TextChanged again, so this method runs a second time on its own output.
				if(strText == strOut)
				{
					int iLength = strText.Length;
					int iStart = this.SelectionStart;
					string strResult = GetAutoHifun(strOut);
					if(strResult != strText)
					{
						int iResultLength = strResult.Length;
						this.Text = strResult;

						// A longer result means a hyphen was added, so the caret jumps past the
						// end and lands after the new hyphen.
						if(iLength < iResultLength)
						{
							this.SelectionStart = iResultLength + 1;
						}
						else
						{
							this.SelectionStart = iStart;
						}
					}
				}
				else
				{
					int iOutLength = strOut.Length;
					this.Text = strOut;
					this.SelectionStart = iOutLength  + 1;
				}
				base.OnTextChanged (e);
			}

			private string GetAutoHifun(string strText)
			{
				string strResult = "";

				//入力無しなら終了
				int iLength = strText.Length;
				if(iLength == 0)
				{
					return strResult;
				}

				//ハイフンを取ったもの
				strResult = strText;
				strResult = strResult.Replace("-", "");

				iLength = strResult.Length;
				// After all hyphens are stripped, inserts at 8, 17 and 26 make eight-character
				// groups; "ABCDEFGHIJ" becomes "ABCDEFGH-IJ".
				if (iLength >= 9)
				{
					strResult = strResult.Insert(8, "-");
				}

				iLength = strResult.Length;
				if (iLength >= 18)
				{
					strResult = strResult.Insert(17, "-");

				}

				iLength = strResult.Length;
				if (iLength >= 27)
				{
					strResult = strResult.Insert(26, "-");
				}

				if(iLength > 36)
				{
					strResult = strResult.Remove(37);
				}

				return strResult;

			}

			private string CheckText(string strText)
			{
				string strResult = "";

				//入力無しなら終了
				int iLength = strText.Length;
				if(iLength == 0)
				{
					return strResult;
				}

				//サロゲートペア対応
				TextElementEnumerator teEnumr = StringInfo.GetTextElementEnumerator(strText);

				StringBuilder sbSaveText = new StringBuilder();

				Regex r = new Regex("^[A-Za-z0-9]+$");

				// Text elements keep a surrogate pair together, so the pattern tests it as one
				// unit and drops it whole.
				while (teEnumr.MoveNext())
				{
					string strChar = teEnumr.Current.ToString();

					bool bRet;
					if(strChar == "-")
					{
						sbSaveText.Append(strChar);						
					}
					else
					{
						bRet = r.IsMatch(strChar);
						if(bRet == true)
						{
							sbSaveText.Append(strChar);
						}

					}
				}

				strResult = sbSaveText.ToString();

				return strResult;

			}

		}
}
