using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Web;
using DbAccess;

namespace Ixrario.Data
{
    internal class DbHandler<Connection, Command, Adapter, Parameter> : IDbAccess, IDisposable where Connection : IDbConnection, new() where Command : IDbCommand, new() where Adapter : IDbDataAdapter, new() where Parameter : IDbDataParameter, new()
    {
        #region 宣告變數
        // 連線狀態
        private bool _connOpen;

        // 交易
        private IDbTransaction _transaction;

        // 宣告屬性
        private string _connString = "";

        // 宣告資料連結物件
        private Connection Conn = default(Connection);
        #endregion

        public DbHandler() { }
        #region 成員屬性

        /// <summary>
        /// 連線字串屬性
        /// </summary>
        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }
        #endregion

        #region 開啟關閉連線
        /// <summary>
        /// 開啟連線
        /// </summary>
        public void Open()
        {
            try
            {
                if (!IsOpen)
                {
                    Conn = new Connection();
                    Conn.ConnectionString = _connString;
                    Conn.Open();
                    _connOpen = true;
                }
            }
            catch 
            { 
                _connOpen = false;
                throw;
            }
        }
        /// <summary>
        /// 關閉連線
        /// </summary>
        public void Close()
        {
            try
            { 
                Conn.Close();
                Conn = default(Connection);
                if ( _transaction != null )
                {
                    _transaction.Dispose();
                    _transaction = null;
                }
            }
            catch{}
            _connOpen = false;
        }
        /// <summary>
        /// 是否為開啟連線狀態
        /// </summary>
        public bool IsOpen { get { return _connOpen ; } }
        #endregion

        #region 交易處理
        /// <summary>
        /// 交易開始
        /// </summary>
        public void BeginTrans()
        {
            _transaction = Conn.BeginTransaction();
        }
        /// <summary>
        /// 交易確認
        /// </summary>
        public void CommitTrans()
        {
            if ( _transaction != null ) 
            { 
                _transaction.Commit();
                _transaction = null;
            }
        }
        /// <summary>
        /// 交易取消
        /// </summary>
        public void RollbackTrans() 
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
            }
        }
        #endregion

        #region 指令物件
        /// <summary>
        /// 建立 SQL 指令物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>若順利產生回傳 SQL 指令物件</returns>
        public IDbCommand CreateCmd(string cmdText)
        {
            Command cmd = new Command();
            cmd.CommandText = cmdText;
            cmd.Connection = Conn;
            if (_transaction != null)
            {
                cmd.Transaction = _transaction;
            }
            return cmd;
        }
        /// <summary>
        /// 建立 SQL 指令物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>若順利產生回傳 SQL 指令物件</returns>
        public IDbCommand CreateCmd(string cmdText, params IDbDataParameter[] parameters)
        {
            return CreateCmd(cmdText, false, parameters);
        }
        /// <summary>
        /// 建立 SQL 指令物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>若順利產生回傳 SQL 指令物件</returns>
        public IDbCommand CreateCmd(string cmdText, IDataParameterCollection parameters)
        {
            return CreateCmd(cmdText, false, parameters);
        }
        /// <summary>
        /// 建立 SQL 指令物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>若順利產生回傳 SQL 指令物件</returns>
        public IDbCommand CreateCmd(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            IDbCommand cmd = CreateCmd(cmdText);
            if (isStoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            if (parameters != null)
            {
                IDbDataParameter[] temp = new IDbDataParameter[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    // 輸出與回傳值參數直接加入，呼叫端的參數物件才取得其值
                    temp[i] = parameters[i] == null || parameters[i].Direction != ParameterDirection.Input ? parameters[i] : ((ICloneable)parameters[i]).Clone() as IDbDataParameter;
                }
                // To fix #107307#
                // Before the modification, when use the method 'CreateCmd(...)' and passed a parameter of null, a Exception was throwed
                foreach (IDbDataParameter p in temp)
                {
                    if (p != null)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
            }
            return cmd;
        }
        /// <summary>
        /// 建立 SQL 指令物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDbCommand CreateCmd(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            IDbCommand cmd = CreateCmd(cmdText);
            if (isStoredProcedure)
            {
                cmd.CommandType = CommandType.StoredProcedure;
            }
            if (parameters != null)
            {
                IDbDataParameter[] temp = new IDbDataParameter[parameters.Count];
                for (int i = 0; i < parameters.Count; i++)
                {
                    temp[i] = ((ICloneable)parameters[i]).Clone() as IDbDataParameter;
                }
                // To fix #107307#
                // Before the modification, when use the method 'CreateCmd(...)' and passed a parameter of null, a Exception was throwed
                foreach (IDbDataParameter p in temp)
                {
                    if (p != null)
                    {
                        cmd.Parameters.Add(p);
                    }
                }
            }
            return cmd;
        }
        #endregion

        #region 資料集物件
        /// <summary>
        /// 依據指令取回資料物件
        /// </summary>
        /// <param name="cmd">SQL 指令物件</param>
        /// <returns></returns>
        public DataSet CreateDataset(IDbCommand cmd)
        {
            DataSet dataset = new DataSet();
            
            Adapter adapter = new Adapter();
            adapter.SelectCommand = cmd;
            adapter.Fill(dataset);
            return dataset;
        }
        /// <summary>
        /// 依據發送指令取回資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns></returns>
        public DataSet CreateDataset(string cmdText)
        {
            return CreateDataset(CreateCmd(cmdText));
        }
        /// <summary>
        /// 依據發送指令取回資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet CreateDataset(string cmdText, params IDbDataParameter[] parameters)
        {
            return CreateDataset(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet CreateDataset(string cmdText, IDataParameterCollection parameters)
        {
            return CreateDataset(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return CreateDataset(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return CreateDataset(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        #endregion

        #region 參數物件
        /// <summary>
        /// 依據指定名稱、資料類型產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType)
        {
            Parameter param = new Parameter();
            param.ParameterName = paramName;
            param.DbType = paramType;
            return param;
        }
        /// <summary>
        /// 依據指定名稱、資料類型與最大長度產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <param name="size">所允許的長度</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType, int size)
        {
            IDbDataParameter param = CreateParameter(paramName, paramType);
            param.Size = size;
            return param;
        }
        /// <summary>
        /// 依據指定名稱、資料類型、比數值與最大長度產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <param name="size">所允許的長度</param>
        /// <param name="value">參數值</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType, int size, object value)
        {
            IDbDataParameter param = CreateParameter(paramName, paramType, size);
            param.Value = value;
            return param;
        }
        /// <summary>
        /// 依據指定名稱、資料類型與參數方向產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <param name="paramDirection">參數的方向</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection)
        {
            IDbDataParameter param = CreateParameter(paramName, paramType);
            param.Direction = paramDirection;
            return param;
        }
        /// <summary>
        /// 依據指定名稱、資料類型、方向與最大長度產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <param name="paramDirection">參數的方向</param>
        /// <param name="size">所允許的長度</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection, int size)
        {
            IDbDataParameter param = CreateParameter(paramName, paramType, size);
            param.Direction = paramDirection;
            return param;
        }
        /// <summary>
        /// 依據指定名稱、資料類型、方向、與最大長度及參數值產生一參數物件
        /// </summary>
        /// <param name="paramName">參效名稱</param>
        /// <param name="paramType">參數型態</param>
        /// <param name="paramDirection">參數的方向</param>
        /// <param name="size">所允許的長度</param>
        /// <param name="value">參數值</param>
        /// <returns>回傳產生的參數物件</returns>
        public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection, int size, object value)
        {
            IDbDataParameter param = CreateParameter(paramName, paramType, paramDirection, size);
            param.Value = value;
            return param;
        }
        #endregion

        #region 資料讀取
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns></returns>
        public IDataReader CreateReader(IDbCommand cmd)
        {
            IDataReader reader;
            using (cmd)
            {
                if (cmd.Connection == null)
                {
                    cmd.Connection = Conn;
                }
                reader = cmd.ExecuteReader();
            }
            return reader;
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText)
        {
            return CreateReader(CreateCmd(cmdText));
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, params IDbDataParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, IDataParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <returns></returns>
        public IDataReader CreateReader(IDbCommand cmd, CommandBehavior behavior)
        {
            return cmd.ExecuteReader(behavior);
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, CommandBehavior behavior)
        {
            return CreateReader(CreateCmd(cmdText), behavior);
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, CommandBehavior behavior, params IDbDataParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters), behavior);
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, CommandBehavior behavior, IDataParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, parameters), behavior);
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
        }
        /// <summary>
        /// 回傳資料讀取器物件
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="behavior"></param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return CreateReader(CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
        }
        #endregion

        #region 資料取得
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(IDbCommand cmd)
        {
            using (DataTable t = SelectTable(cmd))
            {
                if (t != null)
                {
                    if (t.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(string cmdText)
        {
            return Exists(CreateCmd(cmdText));
        }
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(string cmdText, params IDbDataParameter[] parameters)
        {
            return Exists(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(string cmdText, IDataParameterCollection parameters)
        {
            return Exists(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return Exists(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 判斷資料是否存在
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>若存在則傳回 true，否則傳回 false</returns>
        public bool Exists(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return Exists(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns>執行結果</returns>
        public int Execute(IDbCommand cmd)
        {
            int returnValue;
            using (cmd)
            {
                returnValue = cmd.ExecuteNonQuery();
            }
            return returnValue;
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>執行結果</returns>
        public int Execute(string cmdText)
        {
            return Execute(CreateCmd(cmdText));
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public int Execute(string cmdText, params IDbDataParameter[] parameters)
        {
            return Execute(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public int Execute(string cmdText, IDataParameterCollection parameters)
        {
            return Execute(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public int Execute(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return Execute(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 執行 SQL 語句
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public int Execute(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return Execute(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns>執行結果</returns>
        public object SelectCell(IDbCommand cmd)
        {
            object returnValue;
            using (cmd)
            {
                if (cmd.Connection == null)
                {
                    cmd.Connection = Conn;
                }
                returnValue = cmd.ExecuteScalar();
            }
            return returnValue;
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>執行結果</returns>
        public object SelectCell(string cmdText)
        {
            return SelectCell(CreateCmd(cmdText));
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public object SelectCell(string cmdText, params IDbDataParameter[] parameters)
        {
            return SelectCell(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public object SelectCell(string cmdText, IDataParameterCollection parameters)
        {
            return SelectCell(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public object SelectCell(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return SelectCell(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 傳回單一物件資料
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public object SelectCell(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return SelectCell(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(IDbCommand cmd)
        {
            using (DataTable t = SelectTable(cmd))
            {
                if (t != null)
                {
                    if (t.Rows.Count > 0)
                    {
                        return t.Rows[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(string cmdText)
        {
            return SelectRow(CreateCmd(cmdText));
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(string cmdText, params IDbDataParameter[] parameters)
        {
            return SelectRow(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(string cmdText, IDataParameterCollection parameters)
        {
            return SelectRow(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return SelectRow(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料列
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataRow SelectRow(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return SelectRow(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmd">SQL 指令</param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(IDbCommand cmd)
        {
            using (DataSet ds = CreateDataset(cmd))
            {
                if (ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(string cmdText)
        {
            return SelectTable(CreateCmd(cmdText));
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(string cmdText, params IDbDataParameter[] parameters)
        {
            return SelectTable(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(string cmdText, IDataParameterCollection parameters)
        {
            return SelectTable(CreateCmd(cmdText, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters)
        {
            return SelectTable(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        /// <summary>
        /// 依據發送指令取回資料表
        /// </summary>
        /// <param name="cmdText">SQL 指令</param>
        /// <param name="isStoredProcedure"></param>
        /// <param name="parameters"></param>
        /// <returns>執行結果</returns>
        public DataTable SelectTable(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters)
        {
            return SelectTable(CreateCmd(cmdText, isStoredProcedure, parameters));
        }
        #endregion

        #region IDisposable 成員
        public void Dispose()
        {
            Close();
        }
        #endregion

        #region 轉成字串
        public override string ToString()
        {
            return string.Empty;
        }
        #endregion

    }
}
