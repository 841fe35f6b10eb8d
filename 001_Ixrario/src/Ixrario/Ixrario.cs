/*
 * Declares shared enums for database kind, date interval, field type, query comparison and
 * connection type, plus a data-access contract and SQL Server type helpers. IDbAccess describes a
 * disposable wrapper around one connection: its connection string and open state, transaction
 * calls, and overloads that create commands, parameters, readers and datasets or run queries
 * returning a flag, row count, cell, row or table. SqlServerHandler converts between DbType and
 * SqlDbType by passing the value through a throwaway SqlParameter. #define TRACE makes calls in
 * this file to members marked [Conditional("TRACE")] compile in.
 */
#define TRACE
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Ixrario.Data;

namespace Ixrario
{
    /// <summary>
    /// Unknow is 0, so an unset field or default(DatabaseType) reads as Unknow, and the real
    /// engines are numbered from 1.
    /// </summary>
    public enum DatabaseType
    {
        Access = 1,
        Mssql = 2,
        Mysql = 3,
        Oracle = 4,
        Unknow = 0
    }
    /// <summary>
    /// Units go from Year=1 to Second=8 in shrinking size, and None=0 is the default value.
    /// </summary>
    public enum DateInterval
    {
        Year = 1,
        Quarter = 2,
        Month = 3,
        Week = 4,
        Day = 5,
        Hour = 6,
        Minute = 7,
        Second = 8,
        None = 0
    }

    /// <summary>
    /// Unknow=0 is the default, so an unassigned FieldType never looks like DateTime, Numeric or
    /// String.
    /// </summary>
    public enum FieldType
    {
        DateTime = 1,
        Numeric = 2,
        String = 3,
        Unknow = 0
    }

    /// <summary>
    /// The list order is not the number order: LessThanOrEqualTo is 5 and MoreThan is 6. So
    /// (QueryType)5 is LessThanOrEqualTo, and code that maps ints or sorts must go by value, not by
    /// position in the list.
    /// </summary>
    public enum QueryType
    {
        EqualTo = 1,
        Like = 2,
        NotEqualTo = 3,
        LessThan = 4,
        MoreThan = 6,
        LessThanOrEqualTo = 5,
        MoreThanOrEqualTo = 7,
        Unknow = 0
    }
}

namespace Ixrario.Data
{
    /// <summary>
    /// With no explicit values the members count from 0: Mssql=0, Oledb=1, Odbc=2, Oracle=3. That
    /// makes default(ConnectionType) Mssql rather than an unknown marker, unlike the enums above.
    /// </summary>
    public enum ConnectionType
    {
        Mssql,
        Oledb,
        Odbc,
        Oracle
    }
}

namespace DbAccess
{
    /// <summary>
    /// Because it extends IDisposable, holders of an instance must dispose it, for example with
    /// using. Each query family repeats one overload shape: a ready IDbCommand, or command text
    /// with a params array or an IDataParameterCollection, with an optional isProc flag placed
    /// before the parameters.
    /// </summary>
    internal interface IDbAccess : IDisposable
    {
        string ConnString { get; set; }
        void Open();
        void Close();
        bool IsOpen { get; }
        void BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        IDbCommand CreateCmd(string cmdText);
        IDbCommand CreateCmd(string cmdText, params IDbDataParameter[] parameters);
        IDbCommand CreateCmd(string cmdText, IDataParameterCollection parameters);
        IDbCommand CreateCmd(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        IDbCommand CreateCmd(string cmdText, bool isProc, IDataParameterCollection parameters);
        DataSet CreateDataset(IDbCommand command);
        DataSet CreateDataset(string cmdText);
        DataSet CreateDataset(string cmdText, params IDbDataParameter[] parameters);
        DataSet CreateDataset(string cmdText, IDataParameterCollection parameters);
        DataSet CreateDataset(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        DataSet CreateDataset(string cmdText, bool isProc, IDataParameterCollection parameters);
        /// <summary>
        /// Parameters take a provider-neutral DbType. Direction, when given, comes before size, and
        /// value always comes last.
        /// </summary>
        IDbDataParameter CreateParameter(string parameterName, DbType dbType);
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size);
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, int size, object value);
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, ParameterDirection direction);
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, ParameterDirection direction, int size);
        IDbDataParameter CreateParameter(string parameterName, DbType dbType, ParameterDirection direction, int size, object value);
        IDataReader CreateReader(IDbCommand command);
        IDataReader CreateReader(string cmdText);
        IDataReader CreateReader(string cmdText, params IDbDataParameter[] parameters);
        IDataReader CreateReader(string cmdText, IDataParameterCollection parameters);
        IDataReader CreateReader(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        IDataReader CreateReader(string cmdText, bool isProc, IDataParameterCollection parameters);
        /// <summary>
        /// These overloads add a CommandBehavior, placed after the command or text and before
        /// isProc and the parameters.
        /// </summary>
        IDataReader CreateReader(IDbCommand command, CommandBehavior behavior);
        IDataReader CreateReader(string cmdText, CommandBehavior behavior);
        IDataReader CreateReader(string cmdText, CommandBehavior behavior, params IDbDataParameter[] parameters);
        IDataReader CreateReader(string cmdText, CommandBehavior behavior, IDataParameterCollection parameters);
        IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isProc, params IDbDataParameter[] parameters);
        IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isProc, IDataParameterCollection parameters);
        bool Exists(IDbCommand command);
        bool Exists(string cmdText);
        bool Exists(string cmdText, params IDbDataParameter[] parameters);
        bool Exists(string cmdText, IDataParameterCollection parameters);
        bool Exists(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        bool Exists(string cmdText, bool isProc, IDataParameterCollection parameters);
        int Execute(IDbCommand command);
        int Execute(string cmdText);
        int Execute(string cmdText, params IDbDataParameter[] parameters);
        int Execute(string cmdText, IDataParameterCollection parameters);
        int Execute(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        int Execute(string cmdText, bool isProc, IDataParameterCollection parameters);
        object SelectCell(IDbCommand command);
        object SelectCell(string cmdText);
        object SelectCell(string cmdText, params IDbDataParameter[] parameters);
        object SelectCell(string cmdText, IDataParameterCollection parameters);
        object SelectCell(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        object SelectCell(string cmdText, bool isProc, IDataParameterCollection parameters);
        DataRow SelectRow(IDbCommand command);
        DataRow SelectRow(string cmdText);
        DataRow SelectRow(string cmdText, params IDbDataParameter[] parameters);
        DataRow SelectRow(string cmdText, IDataParameterCollection parameters);
        DataRow SelectRow(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        DataRow SelectRow(string cmdText, bool isProc, IDataParameterCollection parameters);
        DataTable SelectTable(IDbCommand command);
        DataTable SelectTable(string cmdText);
        DataTable SelectTable(string cmdText, params IDbDataParameter[] parameters);
        DataTable SelectTable(string cmdText, IDataParameterCollection parameters);
        DataTable SelectTable(string cmdText, bool isProc, params IDbDataParameter[] parameters);
        DataTable SelectTable(string cmdText, bool isProc, IDataParameterCollection parameters);
    }
}

namespace SqlServerHandlers
{
    /// <summary>
    /// Closes the generic DbHandler over the SqlClient connection, command, adapter and parameter
    /// types, and adds only static type-mapping helpers.
    /// </summary>
    internal class SqlServerHandler : DbHandler<SqlConnection, SqlCommand, SqlDataAdapter, SqlParameter>
    {
        // Methods
        public static SqlDbType ToSqlDbType(DbType n)
        {
            // The new SqlParameter serves only as a converter. Setting DbType makes SqlClient
            // choose the matching SqlDbType, so DbType.Int32 gives SqlDbType.Int and DbType.String
            // gives SqlDbType.NVarChar.
            SqlParameter param = new SqlParameter();
            param.DbType = n;
            return param.SqlDbType;
        }

        /// <summary>
        /// Works the other way through the same property pair, so SqlDbType.Int gives DbType.Int32.
        /// Several SqlDbType values share one DbType: NVarChar and NText both give DbType.String.
        /// So ToSqlDbType(ToDbType(x)) need not return x.
        /// </summary>
        public static DbType ToDbType(SqlDbType n)
        {
            SqlParameter param = new SqlParameter();
            param.SqlDbType = n;
            return param.DbType;
        }
    }
}
