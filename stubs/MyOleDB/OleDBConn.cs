// STAND-IN: not the MyOleDB library. No Access engine runs on these machines, so OleDBConn runs the
// SQL that DA and OperacionDA send on an SQLite file (the "accessConn" path) through Mono.Data.Sqlite,
// rewriting the three Access forms that SQLite lacks: TOP n, Now() and SELECT @@IDENTITY.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MyOleDB
{
    public class OleDBConn : DbConnection
    {
        public enum enumTipoBase { Access97 }
        public enum enumTipoIsolationLevel { ReadCommitted }

        private readonly SqliteConnection cnn;

        /// <summary>
        /// Los comandos creados sobre esta conexion. SQLite no cierra una conexion con sentencias
        /// vivas y la base queda bloqueada, asi que Close los libera antes.
        /// </summary>
        internal readonly List<SqliteCommand> comandos = new List<SqliteCommand>();

        public OleDBConn(enumTipoBase tipoBase, string path, string usuario)
        {
            // En modo WAL un lector abierto no bloquea la escritura de otra conexion, como DA espera.
            cnn = new SqliteConnection("Data Source=" + path + ";Version=3;Journal Mode=WAL;");
        }

        public enumTipoIsolationLevel IsolationLevel { get; set; }

        public override string ConnectionString { get { return cnn.ConnectionString; } set { cnn.ConnectionString = value; } }
        public override string Database { get { return cnn.Database; } }
        public override string DataSource { get { return cnn.DataSource; } }
        public override string ServerVersion { get { return cnn.ServerVersion; } }
        public override ConnectionState State { get { return cnn.State; } }
        public override void ChangeDatabase(string databaseName) { cnn.ChangeDatabase(databaseName); }
        public override void Close()
        {
            foreach (SqliteCommand c in comandos)
                c.Dispose();
            comandos.Clear();
            cnn.Close();
        }

        public override void Open() { cnn.Open(); }

        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
        {
            return cnn.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDBCommand(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                cnn.Dispose();
            }
            base.Dispose(disposing);
        }

        internal SqliteConnection Sqlite { get { return cnn; } }
    }

    public class OleDBCommand : DbCommand
    {
        private readonly SqliteCommand cmd = new SqliteCommand();
        private OleDBConn conn;

        public OleDBCommand(OleDBConn conn)
        {
            DbConnection = conn;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return cmd.CommandTimeout; } set { cmd.CommandTimeout = value; } }
        public override CommandType CommandType { get { return cmd.CommandType; } set { cmd.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return cmd.UpdatedRowSource; } set { cmd.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return conn; }
            set
            {
                conn = (OleDBConn)value;
                cmd.Connection = conn == null ? null : conn.Sqlite;
                if (conn != null) conn.comandos.Add(cmd);
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return cmd.Parameters; } }
        protected override DbTransaction DbTransaction { get { return cmd.Transaction; } set { cmd.Transaction = (SqliteTransaction)value; } }

        public override void Cancel() { cmd.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return cmd.CreateParameter(); }

        public override int ExecuteNonQuery() { return Preparar().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Preparar().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Preparar().ExecuteReader(behavior); }

        /// <summary>
        /// Lleva el SQL de Access a SQLite: "SELECT TOP n ..." pasa a "SELECT ... LIMIT n", Now() a
        /// la hora local con milisegundos y @@IDENTITY a last_insert_rowid().
        /// </summary>
        private SqliteCommand Preparar()
        {
            string sql = CommandText;
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            sql = Regex.Replace(sql, @"\bNow\(\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            cmd.CommandText = sql;
            return cmd;
        }
    }
}
