using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class UserDataImportStep1Ctl : UserControl
    {
        public string CSVFilePath { get { throw new NotImplementedException(); } }
    }
}
