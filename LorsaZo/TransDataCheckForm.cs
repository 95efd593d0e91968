/*
 * Modal dialog offering to convert old-format data now or later. Both buttons close it, with OK or
 * Cancel, and if the checkbox is ticked, each one first writes TransCheck = 1 to the
 * LorsaZo.Setting file.
 */
using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public partial class TransDataCheckForm : Form
    {
        public TransDataCheckForm()
        {
            InitializeComponent();
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // 次回から表示しない
            if (TransCheckBox.Checked)
            {
                // Written as soon as the button is clicked, before the dialog closes; an unticked
                // box writes nothing, so an earlier 1 is never cleared here.
                string strSettingPath = AppEnvironment.GetCopypelnaSettingPath() + "\\LorsaZo.Setting";
                AppSetting.SetSetting(strSettingPath, "TransCheck", "1");
            }

            // DialogResult.OKでモーダルダイアログ終了
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            // 次回から表示しない
            if (TransCheckBox.Checked)
            {
                string strSettingPath = AppEnvironment.GetCopypelnaSettingPath() + "\\LorsaZo.Setting";
                AppSetting.SetSetting(strSettingPath, "TransCheck", "1");
            }

            // DialogResult.Cancelでモーダルダイアログ終了
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
