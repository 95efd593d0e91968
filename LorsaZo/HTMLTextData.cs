/*
 * Holds a page's title, URL and body text, each starting as an empty string so reads give empty
 * rather than null until null is assigned.
 */
namespace LorsaZo
{
    public class HTMLTextData
    {
        /// <summary>
        /// HTMLタイトル
        /// </summary>
        public string HTMLTitle
        {
            get { return m_strHTMLTitle; }
            set { m_strHTMLTitle = value; }
        }

        /// <summary>
        /// HTMLURL
        /// </summary>
        public string HTMLUrl
        {
            get { return m_strHTMLUrl; }
            set { m_strHTMLUrl = value; }
        }

        /// <summary>
        /// HTML文章
        /// </summary>
        public string HTMLText
        {
            get { return m_strHTMLText; }
            set { m_strHTMLText = value; }
        }

        private string m_strHTMLTitle = "";
        private string m_strHTMLUrl = "";
        private string m_strHTMLText = "";
    }
}
