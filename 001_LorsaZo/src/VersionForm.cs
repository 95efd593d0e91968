using System;
using System.Windows.Forms;

namespace LorsaZo
{
    public class VersionForm : Form
    {
        public VersionForm() { throw new NotImplementedException(); }
    }
}
