/*
 * Declares two plain data holders with public fields: DocInfo for a document object's report,
 * type, angle, group and name, and RelInfo for a relation between two entries.
 */
using System.Windows.Forms;

namespace LorsaZo
{
    // オブジェクトの情報
    public class DocInfo
    {
        public int m_nReportID;
        public int m_nReportNo;
        public int m_relnum;
        public int m_nDocType;
        public double m_dAngle;
        /// <summary>
        /// -1 here, and for the radius and relation ends below, stands for a value not yet set.
        /// </summary>
        public int m_nGroupId = -1;
        public string m_sName = "";
        public double m_dRadius = -1.0;
    }
    /// <summary>
    ///  リレーション情報
    /// </summary>
    public class RelInfo
    {
        public int e1 = -1;
        public int e2 = -1;
        public string r1 = "0";
        public string r2 = "0";
    }
}
