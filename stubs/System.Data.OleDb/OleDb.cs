// Stand-in for System.Data.OleDb and the Access engine behind it, which Linux lacks; used by the
// tests only. The file named by "Data Source=" holds the database as a DataSet written with
// DataSet.WriteXml(path, XmlWriteMode.WriteSchema). It answers the one query the program sends,
// "Select * from <table>" or "Select * from [<table>]", with a copy of that table.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        private ConnectionState _state = ConnectionState.Closed;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string DataSource
        {
            get { return Regex.Match(ConnectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value; }
        }

        public override string Database { get { return DataSource; } }

        public override string ServerVersion { get { return "stand-in"; } }

        public override ConnectionState State { get { return _state; } }

        /// <summary>The database file, read at Open as the engine reads it.</summary>
        internal DataSet Data { get; private set; }

        public override void Open()
        {
            var data = new DataSet();
            data.ReadXml(DataSource, XmlReadMode.ReadSchema);
            Data = data;
            _state = ConnectionState.Open;
        }

        public override void Close()
        {
            Data = null;
            _state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new NotSupportedException();
        }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        private readonly string _sql;
        private readonly OleDbConnection _connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            _sql = selectCommandText;
            _connection = selectConnection;
        }

        public override int Fill(DataSet dataSet)
        {
            if (_connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            Match m = Regex.Match(_sql, @"^\s*Select \* from (?:\[([^\]]*)\]|(\S+))\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException("Query not understood: " + _sql);
            string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            DataTable table = _connection.Data.Tables[name];
            if (table == null)
                throw new InvalidOperationException("The table '" + name + "' does not exist.");
            DataTable copy = table.Copy();
            dataSet.Tables.Add(copy);
            return copy.Rows.Count;
        }
    }
}
