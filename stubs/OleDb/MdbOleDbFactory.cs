// Access データベースエンジン（OLE DB プロバイダー Microsoft.ACE.OLEDB.12.0、不変名 System.Data.OleDb）の代わり。
// Windows 以外にはこのエンジンがないため、旧形式ファイル（*.cylr、*.cyll、CopypelnaSetting.cyls）の移行で
// MDBAccess が使う分だけを Debian の mdbtools に任せる：接続文字列の Data Source を開き、
// "select * from テーブル;" を mdb-export の CSV から DataTable に読み込み、閉じる。読み取り専用で、ほかの SQL は扱わない。
// LorsaZo.exe.config（App.config）の system.data/DbProviderFactories で System.Data.OleDb として登録する。
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MdbOleDb
{
    public sealed class MdbOleDbFactory : DbProviderFactory
    {
        public static readonly MdbOleDbFactory Instance = new MdbOleDbFactory();

        public override DbConnection CreateConnection() { return new MdbConnection(); }
        public override DbCommand CreateCommand() { return new MdbCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new MdbDataAdapter(); }
    }

    public sealed class MdbDataAdapter : DbDataAdapter
    {
    }

    public sealed class MdbConnection : DbConnection
    {
        private string m_strConnectionString = "";
        private string m_strFilePath = "";
        private ConnectionState m_State = ConnectionState.Closed;

        public override string ConnectionString
        {
            get { return m_strConnectionString; }
            set { m_strConnectionString = value ?? ""; }
        }
        public override string DataSource { get { return m_strFilePath; } }
        public override string Database { get { return ""; } }
        public override string ServerVersion { get { return "mdbtools"; } }
        public override ConnectionState State { get { return m_State; } }

        /// <summary>
        /// Unlike OleDbConnection, which raises an OleDbException for a missing file and refuses to
        /// open a connection that is already open, this stub throws FileNotFoundException, ignores
        /// Provider and every other key, and simply reopens.
        /// </summary>
        public override void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = m_strConnectionString;
            object source;
            if (!builder.TryGetValue("Data Source", out source) || string.IsNullOrEmpty(source as string))
            {
                throw new ArgumentException("接続文字列に Data Source がありません。");
            }
            // Windows 形式の区切り（\）は mdb-export に渡す前にこの OS の区切りにする
            m_strFilePath = ((string)source).Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(m_strFilePath))
            {
                throw new FileNotFoundException("データベースファイルが見つかりません。", m_strFilePath);
            }
            m_State = ConnectionState.Open;
        }

        public override void Close()
        {
            m_State = ConnectionState.Closed;
        }

        /// <summary>
        /// テーブル全体を mdb-export で CSV に書き出して読み込む。NULL（引用符なしの空欄）は DBNull。
        /// </summary>
        internal DataTable ExportTable(string strTableName)
        {
            ProcessStartInfo info = new ProcessStartInfo("mdb-export",
                "-D \"%Y-%m-%d %H:%M:%S\" -T \"%Y-%m-%d %H:%M:%S\" \"" + m_strFilePath + "\" \"" + strTableName + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            string strOut, strErr;
            using (Process p = Process.Start(info))
            {
                strOut = p.StandardOutput.ReadToEnd();
                strErr = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("mdb-export " + strTableName + ": " + strErr.Trim());
                }
            }
            List<string[]> rows = ParseCsv(strOut);
            DataTable dt = new DataTable(strTableName);
            if (rows.Count == 0)
            {
                return dt;
            }
            foreach (string strName in rows[0])
            {
                // Every column is typed string, with dates and times as text in the -D/-T format
                // above, whereas OleDb gives each column its stored type such as Int32 or
                // DateTime.
                dt.Columns.Add(strName, typeof(string));
            }
            for (int i = 1; i < rows.Count; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < rows[i].Length && j < dt.Columns.Count; j++)
                {
                    dr[j] = (object)rows[i][j] ?? DBNull.Value;
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        // RFC 4180 形式（"" は引用符、引用符内の改行はそのまま）。引用符なしの空欄は null
        private static List<string[]> ParseCsv(string strText)
        {
            List<string[]> rows = new List<string[]>();
            List<string> row = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool bQuoted = false;
            bool bInQuotes = false;
            for (int i = 0; i < strText.Length; i++)
            {
                char c = strText[i];
                if (bInQuotes)
                {
                    if (c != '"')
                    {
                        sb.Append(c);
                    }
                    else if (i + 1 < strText.Length && strText[i + 1] == '"')
                    {
                        sb.Append('"');
                        i++;
                    }
                    else
                    {
                        bInQuotes = false;
                    }
                }
                else if (c == '"')
                {
                    bInQuotes = true;
                    bQuoted = true;
                }
                else if (c == ',' || c == '\n')
                {
                    row.Add(bQuoted || sb.Length > 0 ? sb.ToString() : null);
                    sb.Length = 0;
                    bQuoted = false;
                    if (c == '\n')
                    {
                        rows.Add(row.ToArray());
                        row = new List<string>();
                    }
                }
                else if (c != '\r')
                {
                    sb.Append(c);
                }
            }
            if (row.Count > 0 || sb.Length > 0 || bQuoted)
            {
                row.Add(bQuoted || sb.Length > 0 ? sb.ToString() : null);
                rows.Add(row.ToArray());
            }
            return rows;
        }

        protected override DbCommand CreateDbCommand()
        {
            MdbCommand cmd = new MdbCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("mdbtools の代替は読み取り専用です。");
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("mdbtools の代替は読み取り専用です。");
        }
    }

    public sealed class MdbCommand : DbCommand
    {
        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout starts at 0 and CommandType at 0, which is no CommandType member, while
        /// OleDbCommand starts at 30 and Text; neither value is read here.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// "select * from テーブル;" だけを受け付け、そのテーブルを読む
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // Any other SQL throws NotSupportedException, whereas OleDbCommand passes its text to
            // the provider; the table name may sit in brackets but cannot contain spaces.
            Match m = Regex.Match(CommandText ?? "", @"^\s*select\s+\*\s+from\s+\[?([^\s\[\];]+)\]?\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                throw new NotSupportedException("mdbtools の代替で実行できるのは select * from テーブル; だけです: " + CommandText);
            }
            MdbConnection conn = DbConnection as MdbConnection;
            if (conn == null || conn.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("接続が開いていません。");
            }
            return conn.ExportTable(m.Groups[1].Value).CreateDataReader();
        }

        protected override DbParameterCollection DbParameterCollection
        {
            // Even reading Parameters throws, because DbCommand.Parameters returns this property;
            // OleDbCommand gives an empty collection instead.
            get { throw new NotSupportedException("mdbtools の代替はパラメーターを扱いません。"); }
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException("mdbtools の代替はパラメーターを扱いません。");
        }

        public override int ExecuteNonQuery()
        {
            throw new NotSupportedException("mdbtools の代替は読み取り専用です。");
        }

        public override object ExecuteScalar()
        {
            throw new NotSupportedException("mdbtools の代替は読み取り専用です。");
        }

        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }
    }
}
