/*
 * Holds one ODBC connection and an optional transaction, and turns command text plus parameters
 * into a DataSet, a table, a row, a single value, a reader, an existence test or a row count.
 * Every overload that takes command text builds its command through CreateCmd. CreateCmd binds the
 * command to the current connection and, once BeginTrans has run, to the pending transaction. The
 * result-shaped methods then reduce to ExecuteReader, ExecuteScalar, ExecuteNonQuery or
 * CreateDataset. Call Open, or use Instance, before running commands, and call Close or Dispose to
 * release the connection.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Configuration;
namespace Ixrario.Data
{
    public class Odbc : IDisposable
    {
        /// <summary>
        /// Null until Open succeeds, and set back to null by Close. CreateCmd copies this reference
        /// into each command at the moment the command is made.
        /// </summary>
        private OdbcConnection _conn;
        /// <summary>
        /// Set true only by a successful Open, and false by Close or a failed Open. It is never
        /// read back from the connection's own State.
        /// </summary>
        private bool isOpen;
        /// <summary>
        /// The pending transaction, or null when none is in progress.
        /// </summary>
        private OdbcTransaction _trans;
        /// <summary>
        /// Empty until a constructor or ConnString supplies a value, and read only when Open makes
        /// a new connection.
        /// </summary>
        private string constr = "";
        /// <summary>
        /// Reads the connection string from the application's appSettings, under a key stored as
        /// Base64 text and decoded by TextCodec.DecodeBase64. It does not open the connection.
        /// </summary>
        public Odbc()
        {
            AppSettingsReader reader = new AppSettingsReader();
            constr = reader.GetValue(Localization.TextCodec.DecodeBase64("TwBkAGIAYwBDAG8AbgBuAGUAYwB0AGkAbwBuAFMAdAByAGkAbgBnAA=="), typeof(string)).ToString();
            reader = null;
        }

        /// <summary>
        /// Takes the connection string as given and leaves the connection closed, so Open must be
        /// called next.
        /// </summary>
        public Odbc(string connString)
        {
            constr = connString;
        }

        /// <summary>
        /// Combines the configuration constructor with Open. The caller owns the returned instance
        /// and should dispose it. An error while opening reaches the caller and no instance is
        /// returned.
        /// </summary>
        public static Odbc Instance()
        {
            Odbc odbc = new Odbc();
            odbc.Open();
            return odbc;
        }



        public string ConnString
        {
            get { return constr; }
            set { constr = value; }
        }

        public void Open()
        {
            // A failure to open reaches the caller, with IsOpen left false.
            try
            {
                // A second call while open keeps the existing connection. A new ConnString value
                // therefore takes effect only after Close.
                if (!this.IsOpen)
                {
                    _conn = new OdbcConnection( constr);
                    _conn.Open();
                    isOpen = true;                }
            }
            catch
            {
                isOpen = false;
                throw;
            }
        }

        /// <summary>
        /// Closes the connection first, then disposes any pending transaction without committing
        /// it. Any exception here is swallowed, and _conn and isOpen are reset regardless. Close
        /// can therefore run twice, or before Open: there the null _conn throws inside the try and
        /// the throw is caught.
        /// </summary>
        public void Close()
        {
            try
            {
                _conn.Close();
                if (_trans != null)
                {
                    _trans.Dispose();
                    _trans = null;
                }
            }
            catch
            {
            }
            finally
            {
                _conn = null;
            }

            isOpen = false;
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        /// <summary>
        /// This needs an open connection. Once it runs, every command made by CreateCmd is enlisted
        /// in this transaction until it is committed, rolled back or closed.
        /// </summary>
        public void BeginTrans()
        {
            // Before Open, _conn is null and this line throws.
            _trans = _conn.BeginTransaction();
        }

        public void CommitTrans()
        {
            // Commit and rollback do nothing when no transaction was begun. The finished transaction
            // is let go, so later commands run outside it.
            if (_trans != null) { _trans.Commit(); _trans = null; }
        }

        public void RollbackTrans()
        {
            if (_trans != null) { _trans.Rollback(); _trans = null; }
        }

        ///  <summary>
        ///  Creates a Command object from the connection object
        ///  </summary>
        ///  <remarks>
        ///  Ready for you to start adding in parameter objects
        ///  </remarks>
        ///  <param name="cmdText">Text of the command</param>
        ///  <returns>Created and instantiated OdbcCommand</returns>
        public OdbcCommand CreateCmd(string cmdText)
        {
            // A command made before Open holds a null connection. Only CreateReader(cmd) and
            // SelectCell(cmd) fill that in later; Execute and CreateDataset do not.
            OdbcCommand cmd = new OdbcCommand(cmdText, _conn);
            if (_trans != null) cmd.Transaction = _trans;
			      return cmd;
        }

        /// <summary>
        /// This overload and the next treat cmdText as plain text, not as a stored procedure name.
        /// </summary>
        public OdbcCommand CreateCmd(string cmdText, params OdbcParameter[] parameters)
        {
            return CreateCmd(cmdText, false, parameters);
        }

        public OdbcCommand CreateCmd(string cmdText, OdbcParameterCollection parameters)
        {
            return CreateCmd(cmdText, false, parameters);
        }

        /// <summary>
        /// Each input parameter is cloned before it is added. An OdbcParameter can belong to only one
        /// command's collection at a time, so cloning lets the same array be reused across calls.
        /// Output, input-output and return-value parameters are added themselves, so that they
        /// receive their values; each then belongs to this command.
        /// Null entries, and clones that are not OdbcParameter, are skipped. A null array adds
        /// nothing.
        /// </summary>
        public OdbcCommand CreateCmd(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            OdbcCommand cmd = CreateCmd(cmdText);
            if (isStoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                OdbcParameter[] sqlParams = new OdbcParameter[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    // Example: for { inParam, null, outParam }, sqlParams becomes { clone of
                    // inParam, null, outParam }. The null is dropped below, so the command ends up
                    // with two parameters.
                    sqlParams[i] = parameters[i] == null || parameters[i].Direction != ParameterDirection.Input ? parameters[i] : ((ICloneable)parameters[i]).Clone() as OdbcParameter;
                }
                foreach (OdbcParameter sqlParam in sqlParams)
                {
                    if(sqlParam!=null) cmd.Parameters.Add(sqlParam);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Every parameter is cloned, since each belongs to the given collection. It lets a
        /// collection that already belongs to another command be copied onto this one.
        /// </summary>
        public OdbcCommand CreateCmd(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            OdbcCommand cmd = CreateCmd(cmdText);
            if (isStoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                OdbcParameter[] sqlParams = new OdbcParameter[parameters.Count];
                for (int i = 0; i < parameters.Count; i++)
                {
                    // Direction is not checked here. Output and return values are written to the
                    // clones in the returned command's Parameters, not to the collection passed
                    // in.
                    sqlParams[i] = ((ICloneable)parameters[i]).Clone() as OdbcParameter;
                }
                foreach (OdbcParameter sqlParam in sqlParams)
                {
                    if (sqlParam != null) cmd.Parameters.Add(sqlParam);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Fill adds one DataTable per result set the command returns, in order. If the connection
        /// is closed, Fill opens it for this call and closes it again afterwards.
        /// </summary>
        public DataSet CreateDataset(OdbcCommand cmd)
        {
            DataSet ds = new DataSet();
            OdbcDataAdapter da = new OdbcDataAdapter(cmd);
            da.Fill(ds);
            return ds;
        }

        public DataSet CreateDataset(string cmdText)
        {
            return CreateDataset(CreateCmd(cmdText));
        }

        public DataSet CreateDataset(string cmdText, params OdbcParameter[] parameters)
        {
            return CreateDataset(CreateCmd(cmdText, parameters));
        }

        public DataSet CreateDataset(string cmdText, OdbcParameterCollection parameters)
        {
            return CreateDataset(CreateCmd(cmdText, parameters));
        }

        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return CreateDataset(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return CreateDataset(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Each CreateParameter overload layers one setting on a simpler one. Direction stays Input
        /// unless given, and Input is the only direction that CreateCmd clones.
        /// </summary>
        public OdbcParameter CreateParameter(string paramName, OdbcType paramType)
        {
            return new OdbcParameter(paramName, paramType);
        }

        public OdbcParameter CreateParameter(string paramName, OdbcType paramType, Int32 size)
        {
            return new OdbcParameter(paramName, paramType, size);
        }
        
        public OdbcParameter CreateParameter(string paramName, OdbcType paramType, Int32 size, Object value)
        {
            OdbcParameter param = CreateParameter(paramName, paramType, size);
            param.Value = value;
            return param;
        }

        public OdbcParameter CreateParameter(string paramName, OdbcType paramType, ParameterDirection paramDirection)
        {
            OdbcParameter param = CreateParameter(paramName, paramType);
            param.Direction = paramDirection;
            return param;
        }

        public OdbcParameter CreateParameter(string paramName, OdbcType paramType, ParameterDirection paramDirection, Int32 size)
        {
            OdbcParameter param = CreateParameter(paramName, paramType, size);
            param.Direction = paramDirection;
            return param;
        }

        /// <summary>
        /// Applies size, then direction, then value. Passing a null value leaves Value null rather
        /// than DBNull.Value.
        /// </summary>
        public OdbcParameter CreateParameter(string paramName, OdbcType paramType, ParameterDirection paramDirection, Int32 size, Object value)
        {
            OdbcParameter param = CreateParameter(paramName, paramType, paramDirection, size);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// The using block disposes cmd as this method returns, so the caller must not reuse it.
        /// The caller owns the returned reader and should close it.
        /// </summary>
        public OdbcDataReader CreateReader(OdbcCommand cmd)
        {
            using (cmd)
            {
                // Lets a command built before Open, or built elsewhere without a connection, run
                // on this instance's current connection.
                if (cmd.Connection == null) cmd.Connection = _conn;
          return cmd.ExecuteReader();
            }
        }

        public OdbcDataReader CreateReader(string cmdText)
        {
            return CreateReader(CreateCmd(cmdText));
        }

        public OdbcDataReader CreateReader(string cmdText, params OdbcParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters));
        }

        public OdbcDataReader CreateReader(string cmdText, OdbcParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters));
        }

        public OdbcDataReader CreateReader(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public OdbcDataReader CreateReader(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Unlike the overload above, this one neither disposes cmd nor fills in a missing
        /// connection. With CommandBehavior.CloseConnection, closing the reader closes _conn but
        /// leaves isOpen true. Open will then not make a new connection until Close has run.
        /// </summary>
        public OdbcDataReader CreateReader(OdbcCommand cmd, CommandBehavior behavior)
        {
            return cmd.ExecuteReader(behavior);
        }

        public OdbcDataReader CreateReader(string cmdText, CommandBehavior behavior)
        {
            return CreateReader(CreateCmd(cmdText), behavior);
        }

        public OdbcDataReader CreateReader(string cmdText, CommandBehavior behavior, params OdbcParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters), behavior);
        }

        public OdbcDataReader CreateReader(string cmdText, CommandBehavior behavior, OdbcParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters), behavior);
        }

        public OdbcDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
        }

        public OdbcDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
        }

        /// <summary>
        /// Fetches the whole result into a table and checks only whether it has rows. A statement
        /// that returns no result set, such as an UPDATE, still runs. CreateDataset then yields
        /// zero tables, SelectTable returns null, and this returns false.
        /// </summary>
        public bool Exists(OdbcCommand cmd)
        {
            using (DataTable dt = SelectTable(cmd))
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0) { return true; }
                    else { return false; }
                }
                else { return false; }
            }
        }

        public bool Exists(string cmdText)
        {
            return Exists(CreateCmd(cmdText));
        }

        public bool Exists(string cmdText, params OdbcParameter[] parameters)
        {
            return Exists(CreateCmd(cmdText, parameters));
        }

        public bool Exists(string cmdText, OdbcParameterCollection parameters)
        {
            return Exists(CreateCmd(cmdText, parameters));
        }

        public bool Exists(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return Exists(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public bool Exists(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return Exists(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Returns the count reported by ExecuteNonQuery, which ADO.NET gives as -1 for statements
        /// such as SELECT. The command's connection is used as it is, with no fill-in.
        /// </summary>
        public Int32 Execute(OdbcCommand cmd)
        {
        return cmd.ExecuteNonQuery();
        }

        public Int32 Execute(string cmdText)
        {
            return Execute(CreateCmd(cmdText));
        }

        public Int32 Execute(string cmdText, params OdbcParameter[] parameters)
        {
            return Execute(CreateCmd(cmdText, parameters));
        }

        public Int32 Execute(string cmdText, OdbcParameterCollection parameters)
        {
            return Execute(CreateCmd(cmdText, parameters));
        }

        public Int32 Execute(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return Execute(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public Int32 Execute(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return Execute(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// ExecuteScalar yields the first column of the first row. It returns null when there are
        /// no rows and DBNull.Value when that cell is SQL NULL. The command is disposed and its
        /// connection filled in as in CreateReader(cmd).
        /// </summary>
        public object SelectCell(OdbcCommand cmd)
        {
            using (cmd)
            {
                if (cmd.Connection == null) cmd.Connection = _conn;
              return cmd.ExecuteScalar();
            }
        }

        public object SelectCell(string cmdText)
        {
            return SelectCell(CreateCmd(cmdText));
        }

        public object SelectCell(string cmdText, params OdbcParameter[] parameters)
        {
            return SelectCell(CreateCmd(cmdText, parameters));
        }

        public object SelectCell(string cmdText, OdbcParameterCollection parameters)
        {
            return SelectCell(CreateCmd(cmdText, parameters));
        }

        public object SelectCell(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return SelectCell(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public object SelectCell(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return SelectCell(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Returns the first row of the first result table. Both an empty table and a statement
        /// with no result set give null, so callers cannot tell the two apart.
        /// </summary>
        public DataRow SelectRow(OdbcCommand cmd)
        {
            using (DataTable dt = SelectTable(cmd))
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0) { return dt.Rows[0]; }
                    else { return null; }
                }
                else { return null; }
            }
        }

        public DataRow SelectRow(string cmdText)
        {
            return SelectRow(CreateCmd(cmdText));
        }

        public DataRow SelectRow(string cmdText, params OdbcParameter[] parameters)
        {
            return SelectRow(CreateCmd(cmdText, parameters));
        }

        public DataRow SelectRow(string cmdText, OdbcParameterCollection parameters)
        {
            return SelectRow(CreateCmd(cmdText, parameters));
        }

        public DataRow SelectRow(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return SelectRow(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public DataRow SelectRow(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return SelectRow(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Keeps only the first table from CreateDataset, so any further result sets are dropped.
        /// It returns null when the command produced no result set at all.
        /// </summary>
        public DataTable SelectTable(OdbcCommand cmd)
        {
            using (DataSet ds = CreateDataset(cmd))
            {
                if (ds.Tables.Count > 0) { return ds.Tables[0]; }
                else { return null; }
            }
        }

        public DataTable SelectTable(string cmdText)
        {
            return SelectTable(CreateCmd(cmdText));
        }

        public DataTable SelectTable(string cmdText, params OdbcParameter[] parameters)
        {
            return SelectTable(CreateCmd(cmdText, parameters));
        }

        public DataTable SelectTable(string cmdText, OdbcParameterCollection parameters)
        {
            return SelectTable(CreateCmd(cmdText, parameters));
        }

        public DataTable SelectTable(string cmdText, bool isStoredProcedure, params OdbcParameter[] parameters)
        {
            return SelectTable(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        public DataTable SelectTable(string cmdText, bool isStoredProcedure, OdbcParameterCollection parameters)
        {
            return SelectTable(CreateCmd(cmdText, isStoredProcedure, parameters));
        }

        /// <summary>
        /// Same as Close. Ending a using block therefore releases the connection and drops any
        /// uncommitted transaction.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
