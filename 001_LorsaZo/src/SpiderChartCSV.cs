using System;
using System.Data;
using System.Windows.Forms;

namespace LorsaZo
{
    public class SpiderChartCSV : Form
    {
        public SpiderChartCSV(DataTable table) { throw new NotImplementedException(); }
    }
}
