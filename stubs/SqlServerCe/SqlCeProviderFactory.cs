// SQL Server Compact 3.5 (invariant 名 System.Data.SqlServerCe.3.5) の代わり。
// Windows 専用の SQL Server Compact は Linux に無いため、Mono の GAC にある Mono.Data.Sqlite に
// 処理を渡し、SQLite が受け付けない SQL Server Compact の書き方だけを置き換える:
//   top (n) → LIMIT n、@@IDENTITY → last_insert_rowid()、文字列比較は大文字小文字を区別しない。
// LorsaZo.exe.config の system.data/DbProviderFactories に登録する。
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerCe.StandIn
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        static SqlCeProviderFactory()
        {
            // SQL Server Compact の既定の照合順序と同じく、NOCASE の列を全角を含めて大文字小文字を区別せずに比べる
            SqliteFunction.RegisterFunction(typeof(NoCaseCollation));
        }

        /// <summary>
        /// Connections are SqliteConnection, so the connection string follows SQLite's keys rather
        /// than SqlCeConnection's, and SqlCeCommand accepts only this connection type.
        /// </summary>
        public override DbConnection CreateConnection() { return new SqliteConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqliteDataAdapter(); }
        public override DbCommandBuilder CreateCommandBuilder() { return new SqliteCommandBuilder(); }
    }

    /// <summary>
    /// SQLite の NOCASE (ASCII のみ) を置き換える照合順序
    /// </summary>
    [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
    public class NoCaseCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// CommandText を SQLite の書き方に直して SqliteCommand に渡すコマンド
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex s_top = new Regex(@"\btop\s*\(\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex s_identity = new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase);
        private readonly SqliteCommand m_inner = new SqliteCommand();

        /// <summary>
        /// Only the first top (n) is rewritten, and its LIMIT is added at the end of the whole
        /// text, so "select top (5) * from t;" becomes "select  * from t LIMIT 5;".
        /// </summary>
        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) { return sql; }
            sql = s_identity.Replace(sql, "last_insert_rowid()");
            Match m = s_top.Match(sql);
            if (m.Success)
            {
                sql = sql.Remove(m.Index, m.Length).TrimEnd();
                bool semicolon = sql.EndsWith(";");
                sql = sql.TrimEnd(';') + " LIMIT " + m.Groups[1].Value + (semicolon ? ";" : "");
            }
            return sql;
        }

        public override string CommandText { get { return m_inner.CommandText; } set { m_inner.CommandText = Rewrite(value); } }
        public override int CommandTimeout { get { return m_inner.CommandTimeout; } set { m_inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return m_inner.CommandType; } set { m_inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return m_inner.UpdatedRowSource; } set { m_inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get { return m_inner.DesignTimeVisible; } set { m_inner.DesignTimeVisible = value; } }
        protected override DbConnection DbConnection { get { return m_inner.Connection; } set { m_inner.Connection = (SqliteConnection)value; } }
        protected override DbTransaction DbTransaction { get { return m_inner.Transaction; } set { m_inner.Transaction = (SqliteTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_inner.Parameters; } }
        protected override DbParameter CreateDbParameter() { return m_inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return m_inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return m_inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return m_inner.ExecuteScalar(); }
        public override void Cancel() { m_inner.Cancel(); }
        public override void Prepare() { m_inner.Prepare(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { m_inner.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
