/*
 * Carries what a report-analysis worker needs: the database path plus start and end markers for
 * references, reference numbers and titles. StartAnalysieReport fills one instance and passes that
 * same object to every worker it starts.
 */
namespace LorsaZo
{
    public class AnalysieReportData
    {
        /// <summary>
        /// レポートファイルパス
        /// </summary>
        public string[] ReportFilePaths
        {
            get { return m_strReportFilePaths; }
            set { m_strReportFilePaths = value; }
        }

        /// <summary>
        /// データベースファイルパス
        /// </summary>
        public string DbFilePath
        {
            get { return m_strDbFilePath; }
            set { m_strDbFilePath = value; }
        }

        /// <summary>
        /// 引用開始文
        /// </summary>
        public string StartRef
        {
            get { return m_strStartRef; }
            set { m_strStartRef = value; }
        }

        /// <summary>
        /// 引用終了文
        /// </summary>
        public string EndRef
        {
            get { return m_strEndRef; }
            set { m_strEndRef = value; }
        }

        /// <summary>
        /// 引用番号開始文
        /// </summary>
        public string StartNum
        {
            get { return m_strStartNum; }
            set { m_strStartNum = value; }
        }

        /// <summary>
        /// 引用番号終了文
        /// </summary>
        public string EndNum
        {
            get { return m_strEndNum; }
            set { m_strEndNum = value; }
        }

        /// <summary>
        /// タイトル開始文
        /// </summary>
        public string StartTitle
        {
            get { return m_strStartTitle; }
            set { m_strStartTitle = value; }
        }

        /// <summary>
        /// タイトル終了文
        /// </summary>
        public string EndTitle
        {
            get { return m_strEndTitle; }
            set { m_strEndTitle = value; }
        }

        /// <summary>
        /// StartAnalysieReport never sets ReportFilePaths, and it has no default, so it stays null
        /// there; every string member starts empty.
        /// </summary>
        private string[] m_strReportFilePaths;
        private string m_strDbFilePath = "";
        private string m_strStartRef = "";
        private string m_strEndRef = "";
        private string m_strStartNum = "";
        private string m_strEndNum = "";
        private string m_strStartTitle = "";
        private string m_strEndTitle = "";

    }
}
