/*
 * Builds the colour-coded HTML for one report body from a SQL Server Compact result database. The
 * public methods only choose which report's text to show, which CompData column names its
 * fragments, and whether to filter by one comparison target. GetCopypeDataHTML reads ReportData,
 * AmbiguousData and CompData through GetDataTable, works out a match kind per fragment and writes
 * the text in order as anchors via AppendAnchor. Each call opens its own connection, and any
 * exception is logged and turned into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace LorsaZo
{
    /// <summary>
    /// 判定結果のレポート本文を、断片（AmbiguousData）ごとに一致の種類で色分けしたHTMLにする。
    /// 断片は &lt;a class="Exact|Fuzzy|Both|None" id="AmbiguousData_ID"&gt;、断片でない部分は id="-1" の None、
    /// 改行は "&lt;br /&gt;"（PrintCopypeDetail がこの形だけを改行に戻す）。
    /// </summary>
    public class CopypeAnalysie
    {
        /// <summary>
        /// 色分けのスタイル。PrintCopypeDetail は ".Exact{background-color:" の直後7文字を色として読む。
        /// Hover / Selected は画面側がクラス名に付け足す。
        /// </summary>
        private const string STYLE_HTML = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><style type=\"text/css\">"
            + "body{font-size:10pt;line-height:150%;}a{text-decoration:none;color:#000000;}"
            + ".Exact{background-color:#ff9999;}.ExactHover{background-color:#ffcccc;}.ExactSelected{background-color:#ff3333;}"
            + ".Fuzzy{background-color:#ffff66;}.FuzzyHover{background-color:#ffffb3;}.FuzzySelected{background-color:#ffcc00;}"
            + ".Both{background-color:#ffb366;}.BothHover{background-color:#ffd9b3;}.BothSelected{background-color:#ff8000;}"
            + ".None{background-color:#ffffff;}.NoneHover{background-color:#e6e6e6;}.NoneSelected{background-color:#99ccff;}"
            + "</style></head><body>";

        private string m_strDBFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbPath">判定結果ファイルのパス</param>
        public CopypeAnalysie(string dbPath)
        {
            m_strDBFilePath = dbPath;
        }

        /// <summary>
        /// レポートの本文を、全ての比較先とのリンクで色分けしたHTML
        /// </summary>
        public string GetFromCopypeDataHTML(string reportId)
        {
            // Passing null as the target drops the ToReport_ID condition and its second parameter,
            // so links to every compared report are counted.
            return GetCopypeDataHTML(reportId, "FromAmbiguousData_ID", reportId, null);
        }

        /// <summary>
        /// レポートの本文を、指定の比較先とのリンクだけで色分けしたHTML
        /// </summary>
        public string GetFromCopypeDataHTML(string fromId, string toId)
        {
            return GetCopypeDataHTML(fromId, "FromAmbiguousData_ID", fromId, toId);
        }

        /// <summary>
        /// 比較先の本文を、レポートからのリンクで色分けしたHTML
        /// </summary>
        public string GetToCopypeDataHTML(string fromId, string toId)
        {
            // The text shown is the target's, but CompData is still filtered by the report pair,
            // and fragments are keyed by the ToAmbiguousData_ID column.
            return GetCopypeDataHTML(toId, "ToAmbiguousData_ID", fromId, toId);
        }

        /// <summary>
        /// 本文と断片を読み、CompData のリンクの種類（0:完全一致 1:曖昧一致）で断片を色分けする。失敗時は ""。
        /// </summary>
        /// <param name="strTextID">本文を表示するレポートID</param>
        /// <param name="strKeyColumn">断片IDとして数える CompData の列</param>
        /// <param name="strFromID">CompData.FromReport_ID</param>
        /// <param name="strToID">CompData.ToReport_ID（null は全ての比較先）</param>
        private string GetCopypeDataHTML(string strTextID, string strKeyColumn, string strFromID, string strToID)
        {
            try
            {
                DbProviderFactory provider = DbProviderFactories.GetFactory("System.Data.SqlServerCe.3.5");
                using (DbConnection con = provider.CreateConnection())
                {
                    con.ConnectionString = "Data Source=" + m_strDBFilePath + "; Max Database Size=4000;";
                    con.Open();
                    DataTable dtReport = GetDataTable(provider, con, "SELECT TextData FROM ReportData WHERE ReportData_ID = @p0", strTextID, null);
                    if (dtReport.Rows.Count == 0)
                    {
                        return "";
                    }
                    DataTable dtAmbi = GetDataTable(provider, con, "SELECT AmbiguousData_ID, FromPoint, ToPoint FROM AmbiguousData WHERE ReportData_ID = @p0 ORDER BY FromPoint", strTextID, null);
                    // Aliasing the key column as ID lets the loop below read either column by one
                    // name; @p1 appears only when a target is given, matching the parameter count
                    // GetDataTable adds.
                    DataTable dtComp = GetDataTable(provider, con, "SELECT " + strKeyColumn + " AS ID, Type FROM CompData WHERE FromReport_ID = @p0" + (strToID == null ? "" : " AND ToReport_ID = @p1"), strFromID, strToID);

                    // 断片ごとの一致の種類（1:完全一致あり 2:曖昧一致あり 3:両方）
                    Dictionary<string, int> kinds = new Dictionary<string, int>();
                    foreach (DataRow dr in dtComp.Rows)
                    {
                        string strID = dr["ID"].ToString();
                        // Type 0 maps to bit 1 and any other type to bit 2; OR-ing means a
                        // fragment with rows of both types ends at 3, e.g. 0 | 1 = 1, then 1 | 2 =
                        // 3, which selects "Both".
                        int iKind = Convert.ToInt32(dr["Type"]) == 0 ? 1 : 2;
                        int iOld;
                        kinds.TryGetValue(strID, out iOld);
                        kinds[strID] = iOld | iKind;
                    }

                    string strText = dtReport.Rows[0]["TextData"].ToString();
                    StringBuilder sb = new StringBuilder(STYLE_HTML);
                    int iPos = 0;
                    // Fragments must come in FromPoint order, as the query sorts them, because
                    // iPos only moves forward; the text between fragments is written as None
                    // anchors with id -1.
                    foreach (DataRow dr in dtAmbi.Rows)
                    {
                        // ToPoint は断片の次の文字の位置。重なりや範囲外は切り詰める。
                        int iFrom = Math.Min(Math.Max(Convert.ToInt32(dr["FromPoint"]), iPos), strText.Length);
                        // For text of length 10 with fragments 2–5 and 4–8, the first writes 0–2
                        // as None and 2–5 as a fragment; the second starts at max(4, 5) = 5, so
                        // its gap is empty and it covers 5–8.
                        int iTo = Math.Min(Math.Max(Convert.ToInt32(dr["ToPoint"]), iFrom), strText.Length);
                        AppendAnchor(sb, "None", "-1", strText.Substring(iPos, iFrom - iPos));
                        string strID = dr["AmbiguousData_ID"].ToString();
                        int iKind;
                        // A fragment with no CompData rows keeps kind 0 and is written as None,
                        // but with its own ID rather than -1.
                        kinds.TryGetValue(strID, out iKind);
                        AppendAnchor(sb, new string[] { "None", "Exact", "Fuzzy", "Both" }[iKind], strID, strText.Substring(iFrom, iTo - iFrom));
                        iPos = iTo;
                    }
                    // Writes the text after the last fragment, or the whole text when there are no
                    // fragments.
                    AppendAnchor(sb, "None", "-1", strText.Substring(iPos));
                    sb.Append("</body></html>");
                    return sb.ToString();
                }
            }
            catch (Exception ex)
            {
                OutputLog.WriteLogData(ex);
            }
            return "";
        }

        /// <summary>
        /// 文字列をアンカーで囲んで追加する。HTMLとして必要な "&amp;" と "&lt;" だけを置き換え、改行は "&lt;br /&gt;" にする。
        /// </summary>
        private static void AppendAnchor(StringBuilder sb, string strClass, string strID, string strText)
        {
            // An empty gap, such as between adjacent fragments, produces no anchor at all.
            if (strText.Length == 0)
            {
                return;
            }
            // "&" is escaped first so the "&lt;" made next isn't escaped again; CR LF and lone CR
            // become LF before LF turns into "<br />", so each line break yields exactly one tag.
            strText = strText.Replace("&", "&amp;").Replace("<", "&lt;").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />");
            sb.Append("<a class=\"").Append(strClass).Append("\" id=\"").Append(strID).Append("\">").Append(strText).Append("</a>");
        }

        /// <summary>
        /// レポートIDを引数にして問い合わせる
        /// </summary>
        private static DataTable GetDataTable(DbProviderFactory provider, DbConnection con, string strQuery, string strID0, string strID1)
        {
            DbCommand cmd = provider.CreateCommand();
            cmd.Connection = con;
            cmd.CommandText = strQuery;
            string[] strIDs = strID1 == null ? new string[] { strID0 } : new string[] { strID0, strID1 };
            for (int i = 0; i < strIDs.Length; i++)
            {
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = "@p" + i;
                // Every ID is parsed as an integer, so a non-numeric ID throws here and the caller
                // returns an empty string.
                param.Value = int.Parse(strIDs[i]);
                cmd.Parameters.Add(param);
            }
            DbDataAdapter adapter = provider.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
    }
}
