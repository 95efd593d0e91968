/*
 * Bundles the inputs of a web search and download job. These are the database path, keywords,
 * service application ID, language, result limits, domain and URL lists and proxy credentials. It
 * also holds the same six reference and title markers that AnalysieReportData carries. A
 * ManualResetEvent and a lock object can be attached for threads that share the instance; neither
 * is created here, so both stay null until the caller sets them.
 */
using System.Threading;

namespace LorsaZo
{
    public class WebSearchDownloadData
    {
        /// <summary>
        /// データベースファイルパス
        /// </summary>
        public string DbFilePath
        {
            get { return m_strDbFilePath; }
            set { m_strDbFilePath = value; }
        }

        /// <summary>
        /// 検索キーワード
        /// </summary>
        public string[] Keywords
        {
            get { return m_strKeywords; }
            set { m_strKeywords = value; }
        }

        /// <summary>
        /// Yahooアプリケーション ID
        /// </summary>
        public string YahooAppID
        {
            get { return m_strYahooAppID; }
            set { m_strYahooAppID = value; }
        }

        /// <summary>
        /// 言語
        /// </summary>
        public string LangID
        {
            get { return m_strLangID; }
            set {
                // Null or empty values are ignored, so the language keeps its previous value, ja
                // by default.
                if (value != null && value.Length > 0)
                {
                    m_strLangID = value;
                }
            }
        }

        /// <summary>
        /// 検索結果取得数
        /// </summary>
        public int ResultsLength
        {
            get { return m_iResultsLength; }
            set { m_iResultsLength = value; }
        }

        /// <summary>
        /// PDF検索結果取得数
        /// </summary>
        public int PDFLength
        {
            get { return m_iPDFLength; }
            set { m_iPDFLength = value; }
        }

        /// <summary>
        /// PDFファイルドメイン
        /// </summary>
        public string[] Domains
        {
            get { return m_strDomains; }
            set { m_strDomains = value; }
        }

        /// <summary>
        /// 外部URL許可取得数
        /// </summary>
        public int DomainLangth
        {
            get { return m_iDomainLangth; }
            set { m_iDomainLangth = value; }
        }

        /// <summary>
        /// 外部URL
        /// </summary>
        public string[] Urls
        {
            get { return m_strUrls; }
            set { m_strUrls = value; }
        }

        /// <summary>
        /// 待機オブジェクト
        /// </summary>
        public ManualResetEvent EventObj
        {
            get { return m_EventObj; }
            set { m_EventObj = value; }
        }

        /// <summary>
        /// スレッドロック用オブジェクト
        /// </summary>
        public object LockObject
        {
            get { return m_thisLock; }
            set { m_thisLock = value; }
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
        /// プロキシユーザー取得
        /// </summary>
        public string ProxyUser
        {
            get { return m_strProxyUser; }
            set { m_strProxyUser = value; }
        }
        /// <summary>
        /// プロキシパス取得
        /// </summary>
        public string ProxyPass
        {
            get { return m_strProxyPass; }
            set { m_strProxyPass = value; }
        }

        private string m_strDbFilePath = "";
        /// <summary>
        /// No default; stays null until assigned, as do Domains and Urls.
        /// </summary>
        private string[] m_strKeywords;
        private string m_strYahooAppID = "YOUR_YAHOO_APP_ID";
        private string m_strLangID = "ja";
        /// <summary>
        /// Defaults are 50 search results, 10 PDF results and 20 for DomainLangth; no range is
        /// enforced, so zero or negative values pass through unchanged.
        /// </summary>
        private int m_iResultsLength = 50;
        private int m_iPDFLength = 10;
        private int m_iDomainLangth = 20;
        private string[] m_strDomains;
        private string[] m_strUrls;
        /// <summary>
        /// Not created here; null until the caller supplies a shared event.
        /// </summary>
        private ManualResetEvent m_EventObj;
        /// <summary>
        /// Not created here; null until the caller supplies a shared lock object.
        /// </summary>
        private object m_thisLock;
        private string m_strStartRef = "";
        private string m_strEndRef = "";
        private string m_strStartNum = "";
        private string m_strEndNum = "";
        private string m_strStartTitle = "";
        private string m_strEndTitle = "";
        /// <summary>
        /// Proxy credentials start empty.
        /// </summary>
        private string m_strProxyUser = "";
        private string m_strProxyPass = "";
    }
}
