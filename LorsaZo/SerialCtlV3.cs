/*
 * Provides a serial-number text box that keeps its content as uppercase ASCII letters, digits and
 * hyphens, grouped in blocks of eight. On every change OnTextChanged uppercases the text and
 * filters it through CheckText. When nothing was filtered out, it regroups the text with
 * GetAutoHifun, then writes the result back and repositions the caret. IME input is disabled so
 * characters arrive directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// シリアル番号の入力コントロールです。
    /// </summary>
    public class SerialCtlV3 : TextBox
    {
        /// <summary>
        /// Returns the raw Text, including the inserted hyphens.
        /// </summary>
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

        public SerialCtlV3()
        {
            this.ImeMode = ImeMode.Disable;
            InitializeComponent();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            // Example: typing "abcdefgh1" gives s = "ABCDEFGH1". CheckText leaves it unchanged and
            // GetAutoHifun returns "ABCDEFGH-1". Because the text grew, the caret goes to the end.
            string s = this.Text.ToUpper();
            string r = CheckText(s);
            if (s == r)
            {
                int iLenOld = s.Length;
                int iSplit = this.SelectionStart;
                string strAuto = GetAutoHifun(r);
                if (strAuto != s)
                {
                    int iLenNew = strAuto.Length;
                    // Assigning Text raises TextChanged again, so this method runs once more with
                    // the formatted value.
                    Text = strAuto;
                    // A longer result means a hyphen was added, so the caret moves to the end.
                    // Otherwise the caret returns to its earlier position, which keeps edits in
                    // the middle of the text in place.
                    if (iLenOld < iLenNew)
                    {
                        SelectionStart = iLenNew + 1;
                    }
                    else
                    {
                        this.SelectionStart = iSplit;
                    }
                }
                else
                {
                    int iLen = r.Length;
                    // The grouping is already correct, but assigning r still replaces lowercase
                    // input with its uppercase form.
                    Text = r;
                    this.SelectionStart = iLen + 1;
                }
            }
            else
            {
                int iLen = r.Length;
                // The filter dropped characters, so the filtered text is written back without
                // regrouping. The call that this assignment triggers then regroups it.
                Text = r;
                this.SelectionStart = iLen + 1;
            }
            base.OnTextChanged(e);
            
            
        }
        /// <summary>
        /// Removes all hyphens and reinserts them at indexes 8, 17 and 26, each only once a
        /// character follows that position; for example "ABCDEFGHJK" becomes "ABCDEFGH-JK". If the
        /// length measured before the third insertion exceeds 36, the result is cut to its first 37
        /// characters. Empty input returns empty.
        /// </summary>
        private string GetAutoHifun(string strText)
        {
            string rc="";
            int iLenOld = strText.Length;
            if (iLenOld == 0)
            {
                return rc;
            }
            
            rc = strText;
            rc = rc.Replace("-", "");
            int iLen = rc.Length;
            if (iLen >= 9)
            {
                rc = rc.Insert(8, "-");
            }
            iLen = rc.Length;
            if (iLen >= 18)
            {
                rc = rc.Insert(17, "-");
            }
            iLen = rc.Length;
            if (iLen >= 27)
            {
                rc = rc.Insert(26, "-");
            }
            if (iLen > 36)
            {
                rc = rc.Remove(37);
            }
            return rc;
            
        }
        /// <summary>
        /// Walks the string by text elements, so a surrogate pair or combining sequence is judged
        /// as one unit. It keeps only hyphens and elements made entirely of ASCII A–Z or 0–9, and
        /// drops everything else, including full-width letters; for example "AB-1!" yields "AB-1".
        /// </summary>
        private string CheckText(string strText)
        {
            string sRc = "";
            int iLen = strText.Length;
            if (iLen == 0)
            {
                return sRc;
            }
            System.Globalization.TextElementEnumerator textEnum = System.Globalization.StringInfo.GetTextElementEnumerator(strText);
            System.Text.StringBuilder sb = new StringBuilder();
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^[A-Z0-9]+$");
            while (textEnum.MoveNext())
            {
                string s1 = textEnum.Current.ToString();
                
                if (s1 == "-")
                {
                    sb.Append(s1);
                    continue;
                }
                if (reg.IsMatch(s1) == true)
                {
                    sb.Append(s1);
                    continue;
                }
                
            }


            sRc = sb.ToString();
            return sRc;
        }
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SerialCtlV3
            // 
            this.ResumeLayout(false);

        }

        #endregion
    }
}
