namespace LorsaZo
{
    /// <summary>
    /// 文献解析の回復用ステータス（解析中を未処理に戻す）
    /// </summary>
    public enum INTRACHANGE_STATUS
    {
        INTRACHANGE_STATUS_USED = 1,
    }

    public enum INTRACHANGE_DOCUMENT_STATUS
    {
        INTRACHANGE_DOCUMENT_STATUS_NEW = 0,
    }

    /// <summary>
    /// 文献データの解析結果ステータス（エラーは再解析、END は解析済み）
    /// </summary>
    public enum SDF_REPORTDATA_STATUS
    {
        /// <summary>
        /// ERROR is 0, so it is also the default value of an uninitialized SDF_REPORTDATA_STATUS.
        /// </summary>
        SDF_REPORTDATA_STATUS_ERROR = 0,
        SDF_REPORTDATA_STATUS_END = 2,
    }
}
