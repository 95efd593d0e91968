/*
 * Carries the database path and file list from SetPickKeywordCheck to the BackgroundWorker's
 * DoWork handler as one argument object.
 */
namespace LorsaZo
{
    /// <summary>
    /// PickKeywordのパラメータを保持するクラス
    /// </summary>
    public class PickKeywordData
    {
        /// <summary>
        /// Starts as an empty string, so an unset path is empty rather than null.
        /// </summary>
        private string m_strDbFilePath = "";
        private string[] m_strFilePaths;

        public string DbFilePath
        {
            get
            {
                return m_strDbFilePath;
            }
            set
            {
                m_strDbFilePath = value;
            }
        }
        public string[] FilePaths
        {
            get
            {
                return m_strFilePaths;
            }
            set
            {
                m_strFilePaths = value;
            }
        }
    }
}
