/*
 * Plain holder that carries a keyword, page title, file name and path, text, an integer data type
 * and a DataTable between callers for report building. Every property reads and writes its backing
 * field directly, with no checks or conversions.
 */
using System.Data;

namespace LorsaZo
{
    /// <summary>
    /// 影響度付きワード集計後のデータ（リポート作成用）
    /// </summary>
    public class InsertAmbiData
    {
        /// <summary>
        /// The string fields start empty rather than null, so they can be read before they are set.
        /// </summary>
        private string m_strKeyword = "";
        private string m_strPageTitle = "";
        private string m_strFileName = "";
        private string m_strFilePath = "";
        private string m_strTextData = "";

        private int m_iDataType = 0;
        /// <summary>
        /// Starts null and nothing here creates a table, so callers must assign AmbiDataTable
        /// before using its rows.
        /// </summary>
        private DataTable m_dtAmbiDataTalbe = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InsertAmbiData()
        {
        }

        /// <summary>
        /// 現在の検索キーワード配列文字列取得
        /// </summary>
        public string Keyword
        {
            get { return this.m_strKeyword; }
            set { this.m_strKeyword = value; }
        }

        /// <summary>
        /// Webページのタイトル
        /// </summary>
        public string PageTitle
        {
            get { return this.m_strPageTitle; }
            set { this.m_strPageTitle = value; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return this.m_strFileName; }
            set { this.m_strFileName = value; }
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return this.m_strFilePath; }
            set { this.m_strFilePath = value; }
        }

        /// <summary>
        /// テキストデータ
        /// </summary>
        public string TextData
        {
            get { return this.m_strTextData; }
            set { this.m_strTextData = value; }
        }

        // データタイプ
        public int DataType
        {
            get { return this.m_iDataType; }
            set { this.m_iDataType = value; }
        }

        // データテーブル
        public DataTable AmbiDataTable
        {
            get { return this.m_dtAmbiDataTalbe; }
            set { this.m_dtAmbiDataTalbe = value; }
        }


    }

}
