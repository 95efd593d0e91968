/*
 * Holds what a report-analysis worker needs: the database file path and three start/end marker
 * pairs that are passed to the extraction engine. Each property simply reads or writes its backing
 * field. Every field starts as an empty string rather than null.
 */
namespace LorsaZo
{
  /// <summary>
  /// 解析ライブラリ用データ
  /// </summary>
  public class AnalysieLibraryData
  {
    #region メンバ変数

    /// <summary>
    /// The worker opens a new database connection from this path for every access.
    /// </summary>
    private string m_strDbFilePath = "";
    /// <summary>
    /// The six marker strings are filled from a ReferenceTextSetting when analysis starts. They are
    /// passed to the engine in pairs, start before end, for body, number and title.
    /// </summary>
    private string m_strStartRef = "";
    private string m_strEndRef = "";
    private string m_strStartNum = "";
    private string m_strEndNum = "";
    private string m_strStartTitle = "";
    private string m_strEndTitle = "";

    #endregion

    #region メンバメソッド

    /// <summary>
    /// データベースファイルパス
    /// </summary>
    public string DbFilePath
    {
      get
      {
        return this.m_strDbFilePath;
      }
      set
      {
        this.m_strDbFilePath = value;
      }
    }

    /// <summary>
    /// 本文開始語
    /// </summary>
    public string StartRef
    {
      get
      {
        return this.m_strStartRef;
      }
      set
      {
        this.m_strStartRef = value;
      }
    }

    /// <summary>
    /// 本文終了語
    /// </summary>
    public string EndRef
    {
      get
      {
        return this.m_strEndRef;
      }
      set
      {
        this.m_strEndRef = value;
      }
    }

    /// <summary>
    /// 番号開始語
    /// </summary>
    public string StartNum
    {
      get
      {
        return this.m_strStartNum;
      }
      set
      {
        this.m_strStartNum = value;
      }
    }

    /// <summary>
    /// 番号終了語
    /// </summary>
    public string EndNum
    {
      get
      {
        return this.m_strEndNum;
      }
      set
      {
        this.m_strEndNum = value;
      }
    }

    /// <summary>
    /// タイトル開始語
    /// </summary>
    public string StartTitle
    {
      get
      {
        return this.m_strStartTitle;
      }
      set
      {
        this.m_strStartTitle = value;
      }
    }

    /// <summary>
    /// タイトル終了語
    /// </summary>
    public string EndTitle
    {
      get
      {
        return this.m_strEndTitle;
      }
      set
      {
        this.m_strEndTitle = value;
      }
    }

    #endregion
  }
}
