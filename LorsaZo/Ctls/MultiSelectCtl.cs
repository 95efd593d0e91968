/*
 * Lets the user build a list of strings. Text typed or picked in the combo box is added to the
 * list box with the add button, and selected list items are removed with the delete button, the
 * last one going back into the combo text. The text and selection handlers enable the buttons, and
 * the size handler keeps both buttons centred on thirds of the width. Callers fill the combo
 * choices through ComboItems and read or preset the whole list through SelectedItems.
 */
namespace LorsaZo.Ctls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MultiSelectCtl : UserControl
    {
        private ImageButton AddButton;
        private IContainer components;
        private ImageButton DeleteButton;
        private ListBox SelectedListBox;
        private ComboBox SelectComboBox;

        /// <summary>
        /// Fonts are set after InitializeComponent so they replace the designer defaults;
        /// AutoScaleMode None keeps the pixel-sized fonts from being rescaled.
        /// </summary>
        public MultiSelectCtl()
        {
            this.InitializeComponent();
            Font dpiFont = this.GetDpiFont(this.Font);
            this.SelectComboBox.Font = dpiFont;
            this.SelectedListBox.Font = dpiFont;
        }

        /// <summary>
        /// Adds the combo text unchanged, surrounding spaces included, once it holds something
        /// besides half-width and full-width spaces. A case-insensitive match with an existing
        /// item, such as "abc" against "ABC", returns early and leaves the text in the combo box.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (this.SelectComboBox.Text.Length > 0)
            {
                string text = this.SelectComboBox.Text;
                string textNoSpaces = text.Replace(" ", "");
                textNoSpaces = textNoSpaces.Replace("　", "");
                if (textNoSpaces.Length > 0)
                {
                    int count = this.SelectedListBox.Items.Count;
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (string.Compare((string) this.SelectedListBox.Items[i], text, true) == 0)
                            {
                                return;
                            }
                        }
                    }
                    this.SelectedListBox.Items.Add(text);
                    this.SelectComboBox.Text = "";
                }
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = this.SelectedListBox.SelectedItems;
            if ((selectedItems != null) && (selectedItems.Count > 0))
            {
                // Selected items are copied out first because removing items from the list box
                // changes the SelectedItems collection being read.
                ArrayList list = new ArrayList();
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    list.AddRange(selectedItems);
                }
                for (int j = 0; j < list.Count; j++)
                {
                    // The last copied item goes back into the combo box text so it can be edited
                    // and added again.
                    if (j == (list.Count - 1))
                    {
                        this.SelectComboBox.Text = (string) list[j];
                    }
                    this.SelectedListBox.Items.Remove(list[j]);
                }
                this.DeleteButton.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Converts points to pixels at 96 per inch, so 9 points becomes 9 × 96 / 72 = 12 pixels; a
        /// null font falls back to the control's Font.
        /// </summary>
        private Font GetDpiFont(Font oldFont)
        {
            if (oldFont == null)
            {
                oldFont = this.Font;
            }
            float sizeInPoints = oldFont.SizeInPoints;
            return new Font(oldFont.FontFamily, (sizeInPoints * 96f) / 72f, oldFont.Style, GraphicsUnit.Pixel);
        }

        private void InitializeComponent()
        {
            this.SelectComboBox = new System.Windows.Forms.ComboBox();
            this.AddButton = new LorsaZo.Ctls.ImageButton();
            this.DeleteButton = new LorsaZo.Ctls.ImageButton();
            this.SelectedListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // SelectComboBox
            // 
            this.SelectComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.SelectComboBox.FormattingEnabled = true;
            this.SelectComboBox.Location = new System.Drawing.Point(0, 0);
            this.SelectComboBox.Name = "SelectComboBox";
            this.SelectComboBox.Size = new System.Drawing.Size(250, 20);
            this.SelectComboBox.TabIndex = 0;
            this.SelectComboBox.TextChanged += new System.EventHandler(this.SelectComboBox_TextChanged);
            // 
            // AddButton
            // 
            this.AddButton.ButtonHoverColor = System.Drawing.Color.White;
            this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddButton.Curvature = 2;
            this.AddButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.AddButton.Enabled = false;
            this.AddButton.Location = new System.Drawing.Point(53, 21);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(24, 24);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "↓";
            this.AddButton.TransparentColor = System.Drawing.Color.Transparent;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.ButtonHoverColor = System.Drawing.Color.White;
            this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteButton.Curvature = 2;
            this.DeleteButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Location = new System.Drawing.Point(156, 21);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(24, 24);
            this.DeleteButton.TabIndex = 2;
            this.DeleteButton.Text = "↑";
            this.DeleteButton.TransparentColor = System.Drawing.Color.Transparent;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SelectedListBox
            // 
            this.SelectedListBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.SelectedListBox.FormattingEnabled = true;
            this.SelectedListBox.HorizontalScrollbar = true;
            this.SelectedListBox.IntegralHeight = false;
            this.SelectedListBox.ItemHeight = 12;
            this.SelectedListBox.Location = new System.Drawing.Point(0, 50);
            this.SelectedListBox.Name = "SelectedListBox";
            this.SelectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectedListBox.Size = new System.Drawing.Size(250, 55);
            this.SelectedListBox.TabIndex = 3;
            this.SelectedListBox.SelectedIndexChanged += new System.EventHandler(this.SelectedListBox_SelectedIndexChanged);
            // 
            // MultiSelectCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SelectedListBox);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.SelectComboBox);
            this.Name = "MultiSelectCtl";
            this.Size = new System.Drawing.Size(250, 105);
            this.SizeChanged += new System.EventHandler(this.MultiSelectCtl_SizeChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Centres the add button on one third of the width and the delete button on two thirds,
        /// with integer division. For width 250 and 24-pixel buttons: third = 83, add left = 71,
        /// delete left = 154. At narrow widths the add button stays at 0 or more and the delete
        /// button never starts left of AddButton.Width.
        /// </summary>
        private void MultiSelectCtl_SizeChanged(object sender, EventArgs e)
        {
            int width = base.Width;
            int third = width / 3;
            int addLeft = third - (this.AddButton.Width / 2);
            if (addLeft < 0)
            {
                addLeft = 0;
            }
            int deleteLeft = (third * 2) - (this.DeleteButton.Width / 2);
            if (deleteLeft < this.AddButton.Width)
            {
                deleteLeft = this.AddButton.Width;
            }
            this.AddButton.Left = addLeft;
            this.DeleteButton.Left = deleteLeft;
        }

        private void SelectComboBox_TextChanged(object sender, EventArgs e)
        {
            // Even text made only of spaces enables the button; AddButton_Click does the
            // filtering.
            if (this.SelectComboBox.Text.Length > 0)
            {
                this.AddButton.Enabled = true;
            }
            else
            {
                this.AddButton.Enabled = false;
            }
        }

        private void SelectedListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enables the button; DeleteButton_Click disables it again.
            if ((this.SelectedListBox.SelectedItems != null) && (this.SelectedListBox.SelectedItems.Count > 0))
            {
                this.DeleteButton.Enabled = true;
            }
        }

        public string[] ComboItems
        {
            get
            {
                ArrayList list = new ArrayList();
                if ((this.SelectComboBox.Items != null) && (this.SelectComboBox.Items.Count > 0))
                {
                    list.AddRange(this.SelectComboBox.Items);
                }
                return (string[]) list.ToArray(typeof(string));
            }
            set
            {
                if (value != null)
                {
                    this.SelectComboBox.Items.Clear();
                    this.SelectComboBox.Items.AddRange(value);
                }
            }
        }

        /// <summary>
        /// The full contents of the list box, not the current selection; assigning replaces every
        /// item without duplicate checks, and null is ignored.
        /// </summary>
        public string[] SelectedItems
        {
            get
            {
                ArrayList list = new ArrayList();
                if ((this.SelectedListBox.Items != null) && (this.SelectedListBox.Items.Count > 0))
                {
                    list.AddRange(this.SelectedListBox.Items);
                }
                return (string[]) list.ToArray(typeof(string));
            }
            set
            {
                if (value != null)
                {
                    this.SelectedListBox.Items.Clear();
                    this.SelectedListBox.Items.AddRange(value);
                }
            }
        }
    }
}
