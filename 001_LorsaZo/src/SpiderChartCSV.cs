using System;
using System.Data;
using System.Windows.Forms;

namespace LorsaZo
{
    /// <summary>
    /// 相関図のCSV出力。画面と出力処理は ReportCSV と同じで、出力項目は渡された表の列。
    /// </summary>
    public class SpiderChartCSV : ReportCSV
    {
        private DataTable m_dtData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">相関図データ（SpiderChartData_ID, Group_ID, FromReportData_ID, ToReportData_ID, FromCopypeRate, FromFileName, ToFileName）</param>
        public SpiderChartCSV(DataTable table)
            : base(TruncateRate(table))
        {
            m_dtData = table;
            this.Title = "相関図";
        }

        /// <summary>
        /// ロード時、出力項目を表の列に置き換える
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CheckedListBox itemList = (CheckedListBox)this.Controls["ItmeCheckedListBox"];
            itemList.Items.Clear();
            foreach (DataColumn col in m_dtData.Columns)
            {
                itemList.Items.Add(col.ColumnName, true);
            }
        }

        /// <summary>
        /// コピペ率を ReportCSV と同じく小数第1位で切り捨てた表
        /// </summary>
        private static DataTable TruncateRate(DataTable table)
        {
            table = table.Copy();
            foreach (DataRow dr in table.Rows)
            {
                float fRate;
                if (float.TryParse(dr["FromCopypeRate"].ToString(), out fRate))
                {
                    dr["FromCopypeRate"] = Math.Floor(fRate * 10d) / 10;
                }
            }
            return table;
        }
    }
}
