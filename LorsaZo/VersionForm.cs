using System;
using System.Reflection;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// バージョン情報。プログラム名、バージョン、著作権表示をアセンブリから取得して表示する。
    /// </summary>
    public class VersionForm : Form
    {
        private LabelEx ProductLabelEx;
        private LabelEx VersionLabelEx;
        private LabelEx CopyrightLabelEx;
        private ImageButton OK_Button;

        public VersionForm()
        {
            this.ProductLabelEx = new LabelEx();
            this.VersionLabelEx = new LabelEx();
            this.CopyrightLabelEx = new LabelEx();
            this.OK_Button = new ImageButton();
            this.SuspendLayout();
            // 
            // ProductLabelEx
            // 
            this.ProductLabelEx.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ProductLabelEx.ForeColor = System.Drawing.Color.Black;
            this.ProductLabelEx.LeftColor = System.Drawing.Color.Empty;
            this.ProductLabelEx.RightColor = System.Drawing.Color.Empty;
            this.ProductLabelEx.Location = new System.Drawing.Point(20, 20);
            this.ProductLabelEx.Name = "ProductLabelEx";
            this.ProductLabelEx.Size = new System.Drawing.Size(380, 28);
            // 
            // VersionLabelEx
            // 
            this.VersionLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.VersionLabelEx.ForeColor = System.Drawing.Color.Black;
            this.VersionLabelEx.LeftColor = System.Drawing.Color.Empty;
            this.VersionLabelEx.RightColor = System.Drawing.Color.Empty;
            this.VersionLabelEx.Location = new System.Drawing.Point(20, 56);
            this.VersionLabelEx.Name = "VersionLabelEx";
            this.VersionLabelEx.Size = new System.Drawing.Size(380, 20);
            // 
            // CopyrightLabelEx
            // 
            this.CopyrightLabelEx.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CopyrightLabelEx.ForeColor = System.Drawing.Color.Black;
            this.CopyrightLabelEx.LeftColor = System.Drawing.Color.Empty;
            this.CopyrightLabelEx.RightColor = System.Drawing.Color.Empty;
            this.CopyrightLabelEx.Location = new System.Drawing.Point(20, 80);
            this.CopyrightLabelEx.Name = "CopyrightLabelEx";
            this.CopyrightLabelEx.Size = new System.Drawing.Size(380, 40);
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = DialogResult.OK;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(310, 128);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 25);
            this.OK_Button.TabIndex = 0;
            this.OK_Button.Text = "OK";
            // 
            // VersionForm
            // 
            this.AcceptButton = this.OK_Button;
            this.CancelButton = this.OK_Button;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 168);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.CopyrightLabelEx);
            this.Controls.Add(this.VersionLabelEx);
            this.Controls.Add(this.ProductLabelEx);
            // Fixed size with no maximize or minimize box, because the layout uses absolute
            // positions in a 420x168 client area.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);

            // 表示内容はアセンブリの属性から取る
            Assembly assembly = typeof(VersionForm).Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            this.ProductLabelEx.Text = (product != null) ? product.Product : assembly.GetName().Name;
            this.VersionLabelEx.Text = "バージョン " + assembly.GetName().Version.ToString();
            this.CopyrightLabelEx.Text = (copyright != null) ? copyright.Copyright : "";
        }
    }
}
