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
            : base(RoundRate(table))
        {
            m_dtData = table;
            this.Title = "相関図";
        }

        /// <summary>
        /// ロード時、出力項目を表の列に置き換える
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before the list is cleared, so whatever the base put in "ItmeCheckedListBox" is
            // replaced by one checked item per column of the original table.
            base.OnLoad(e);
            CheckedListBox itemList = (CheckedListBox)this.Controls["ItmeCheckedListBox"];
            itemList.Items.Clear();
            foreach (DataColumn col in m_dtData.Columns)
            {
                itemList.Items.Add(col.ColumnName, true);
            }
        }

        /// <summary>
        /// コピペ率を小数第1位までにした表。保存値は判定時に小数第1位で切り捨て済みで、
        /// float で保存された誤差 (66.6 が 66.5999…) だけを丸める (切り捨てると 66.5 になる)。
        /// </summary>
        private static DataTable RoundRate(DataTable table)
        {
            // Rounds a copy, so the caller's table and m_dtData keep the stored values.
            table = table.Copy();
            foreach (DataRow dr in table.Rows)
            {
                double dRate;
                // Values that do not parse as a number are left unchanged.
                if (double.TryParse(dr["FromCopypeRate"].ToString(), out dRate))
                {
                    dr["FromCopypeRate"] = Math.Round(dRate, 1);
                }
            }
            return table;
        }
    }
}
