/*
 * Carries the database file path from StartRateCheck to the background worker thread.
 */
namespace LorsaZo
{
    public class RateCheckData
    {

        //参照先ファイルパスのプロパティ
        public string DbFilePath
        {
            get { return this.m_strDbFilePath; }
            set { this.m_strDbFilePath = value; }
        }

        private string m_strDbFilePath = "";

        public RateCheckData()
        {

        }
    }
}
