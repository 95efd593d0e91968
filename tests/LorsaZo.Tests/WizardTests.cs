using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace LorsaZo.Tests
{
    // 新規コピペ判定 (J2, J3, J4) と、その判定の決まり
    [Collection("SearchServer")]
    public class WizardTests
    {
        static DataTable Fragments(params string[] originalAmbiguousRef)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "FromPoint", "ToPoint", "OriginalString", "AmbiguousString", "RefFlag" }) dt.Columns.Add(c);
            for (int i = 0; i < originalAmbiguousRef.Length; i += 3)
            {
                dt.Rows.Add(i, i + 1, originalAmbiguousRef[i], originalAmbiguousRef[i + 1], originalAmbiguousRef[i + 2]);
            }
            return dt;
        }

        // 完全一致 (Type 0) と曖昧一致 (Type 1) がリンクになり、引用内の断片は数えず、率 = リンクした断片 ÷ 全断片
        [Fact]
        public void ExactAndFuzzyMatchesMakeTheRate()
        {
            SDFAccess sdf = new SDFAccess(DatabaseTests.CopyTemplate("Base_LorsaZo.cylr.sdf"));
            try
            {
                Assert.True(sdf.InsertReportDataTable(new[] { "/r/a.txt", "/r/b.txt" }, false, "_"));
                Assert.True(sdf.DBExecute("insert into ReportData (FileName, DataType, Status, CopypeRate, DeleteFlag) values ('http://127.0.0.1/w.html', 1, 2, -1, 0)"));
                Assert.True(sdf.InsertAmbiguousData("1", Fragments("海は青い。", "海青", "0", "空は広い、", "空広", "0", "引用文。", "引用", "1", "独自の文。", "独自", "0")));
                Assert.True(sdf.InsertAmbiguousData("2", Fragments("別の話。", "別話", "0")));
                Assert.True(sdf.InsertAmbiguousData("3", Fragments("海は青い。", "海青", "0", "空は広い。", "空広", "0", "引用文。", "引用", "0")));
                object oLock = new object();
                Assert.True(sdf.InsertCompData("1", "1", oLock));
                Assert.True(sdf.InsertCompData("2", "1", oLock));
                Assert.True(sdf.ReRateCheckReportData("1"));
                Assert.True(sdf.ReRateCheckReportData("2"));
                DataTable links = sdf.GetTableDataTable("select Type from CompData where FromReport_ID = 1 order by Type");
                Assert.Equal(new[] { "0", "1" }, links.Rows.Cast<DataRow>().Select(r => r["Type"].ToString()).ToArray());
                DataTable rates = sdf.GetTableDataTable("select CopypeRate from ReportData where DataType = 0 order by ReportData_ID");
                Assert.Equal(50.0, Convert.ToDouble(rates.Rows[0]["CopypeRate"]));
                Assert.Equal(0.0, Convert.ToDouble(rates.Rows[1]["CopypeRate"]));
            }
            finally { sdf.Close(); }
        }
    }
}
