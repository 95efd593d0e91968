/*
 * Builds a fixed-size, centered dialog with an icon, a borderless read-only message box and an OK
 * button that closes it with DialogResult.OK. Callers set Extract to choose the icon and ErrotText
 * to fill the message. Clicking a URL in the message launches it. Both setters write straight into
 * controls that the constructor creates.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace LorsaZo
{
    /// <summary>
    /// Notice shown for a file whose text could not be extracted. It shows the file type's icon and
    /// a read-only message in which URLs can be clicked.
    /// </summary>
    public class IFilterErrorForm : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components;
        private ImageButton OK_Button;
        private System.Windows.Forms.RichTextBox ErrorRichTextBox;
        private System.Windows.Forms.PictureBox IconPictureBox;
        private string m_strExt = "";

        /// <summary>
        /// Setting the extension also replaces the icon. When no icon is found for the extension,
        /// the Windows logo icon is used instead.
        /// </summary>
        public string Extract
        {
            get { return m_strExt; }
            set
            {
                m_strExt = value;
                Icon icon = ExtractIcon.GetExtractToIcon(m_strExt);
                if (icon == null)
                {
                    icon = System.Drawing.SystemIcons.WinLogo;
                }
                // The picture box is given a bitmap drawn from the icon, not the icon object
                // itself.
                this.IconPictureBox.Image = icon.ToBitmap();
            }
        }
        public string ErrotText
        {
            get { return this.ErrorRichTextBox.Text; }
            // Setting this replaces the text the designer put in the box.
            set { this.ErrorRichTextBox.Text = value; }
        }

        public IFilterErrorForm()
        {
            this.InitializeComponent();
        }
        private void ErrorRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link is opened with its default shell handler. Launch errors are
            // ignored, so the dialog stays open.
            string link = e.LinkText;
            // Empty link text is skipped before any launch is tried.
            if (link.Length > 0 )
            {
                try
                {
                    System.Diagnostics.Process.Start(link);
                }
                catch
                {

                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no component container was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IFilterErrorForm));
            this.ErrorRichTextBox = new System.Windows.Forms.RichTextBox();
            this.IconPictureBox = new System.Windows.Forms.PictureBox();
            this.OK_Button = new ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ErrorRichTextBox
            // 
            this.ErrorRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorRichTextBox.BackColor = System.Drawing.Color.White;
            this.ErrorRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ErrorRichTextBox.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ErrorRichTextBox.HideSelection = false;
            this.ErrorRichTextBox.Location = new System.Drawing.Point(60, 12);
            this.ErrorRichTextBox.Name = "ErrorRichTextBox";
            this.ErrorRichTextBox.ReadOnly = true;
            this.ErrorRichTextBox.Size = new System.Drawing.Size(468, 155);
            this.ErrorRichTextBox.TabIndex = 8;
            this.ErrorRichTextBox.Text = "あああああ\nいいいいいいい\nhttp://www.softmaker.example";
            this.ErrorRichTextBox.LinkClicked += new LinkClickedEventHandler(ErrorRichTextBox_LinkClicked);
            // 
            // IconPictureBox
            // 
            this.IconPictureBox.InitialImage = global::LorsaZo.Properties.Resources.cpv2_icon;
            this.IconPictureBox.Location = new System.Drawing.Point(12, 12);
            this.IconPictureBox.Name = "IconPictureBox";
            this.IconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.IconPictureBox.TabIndex = 9;
            this.IconPictureBox.TabStop = false;
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OK_Button.ButtonHoverColor = System.Drawing.Color.White;
            this.OK_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_Button.Curvature = 2;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_Button.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OK_Button.Location = new System.Drawing.Point(229, 173);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(90, 30);
            this.OK_Button.TabIndex = 7;
            this.OK_Button.Text = "OK";
            this.OK_Button.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // IFilterErrorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(533, 211);
            this.Controls.Add(this.IconPictureBox);
            this.Controls.Add(this.ErrorRichTextBox);
            this.Controls.Add(this.OK_Button);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IFilterErrorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "コピペルナーV4";
            ((System.ComponentModel.ISupportInitialize)(this.IconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
