using SqlServerHandlers;
using DbAccess;
using Localization;

using System;
using System.Configuration;
using System.Data;
using System.Web;

namespace Ixrario.Data {
	/// <summary>
	/// 数据库连接对象的外观包装类。
	/// </summary>
	public class DbFactory : IDisposable {
		private IDbAccess handler; //基类对象

		/// <summary>
		/// 使用配置文件指定的数据库类型和连接字符串初始化类的新实例。
		/// </summary>
		public DbFactory() {
			try { handler = CreateHandlerFromSettings(); handler.Open(); } catch(Exception ex) { handler = null; throw new Exception(TextCodec.DecodeBase64("GgBFAHIAcgBvAHIAIAA=") + ex.Message); }
		}

		/// <summary>
		/// 使用指定的数据库类型名称和配置并初始化类的新实例。
		/// </summary>
		/// <param name="provider">指定的数据库类型的名称。不能为空或空字符串。</param>
		public DbFactory(string provider) { handler = CreateHandlerForProvider(provider); handler.Open(); }

		/// <summary>
		/// 使用指定的数据库类型名称和连接字符串初始化类的新实例。
		/// </summary>
		/// <param name="provider">指定的数据库类型的名称。不能为空或空字符串。</param>
		/// <param name="connString">指定的数据库类型的连接字符串。</param>
		public DbFactory(string provider, string connString) { handler = CreateHandlerForProviderWithConn(provider, connString); handler.Open(); }

		/// <summary>
		/// 使用指定的数据库类型初始化类的新实例。
		/// </summary>
		/// <param name="provider">指定的数据库类型。</param>
		public DbFactory(ConnectionType provider) { handler = CreateHandlerForType(provider); handler.Open(); }

		/// <summary>
		/// 使用指定的数据库类型和连接字符串初始化类的新实例。
		/// </summary>
		/// <param name="provider">指定的数据库类型。</param>
		/// <param name="connString">指定的数据库类型的连接字符串。</param>
		public DbFactory(ConnectionType provider, string connString) { handler = CreateHandlerForTypeWithConn(provider, connString); handler.Open(); }

		internal static IDbAccess CreateHandlerFromSettings() {
			AppSettingsReader r = new AppSettingsReader();
			string provider = r.GetValue(TextCodec.DecodeBase64("RABiAFAAcgBvAHYAaQBkAGUAcgA="), typeof(string)).ToString().ToUpper(),
				connString = r.GetValue(TextCodec.DecodeBase64("RABiAEMAbwBuAG4AZQBjAHQAaQBvAG4AUwB0AHIAaQBuAGcA"), typeof(string)).ToString();
			return CreateHandlerForProviderWithConn(provider, connString);
		}

		internal static IDbAccess CreateHandlerForProvider(string provider) { return CreateHandlerForProviderWithConn(provider, null); }

		internal static IDbAccess CreateHandlerForProviderWithConn(string provider, string connString) {
			IDbAccess r;
			if(provider == TextCodec.DecodeBase64("TwBMAEUARABCAA==")) r = new OleDbHandlers.OleDbHandler();
			else if(provider == TextCodec.DecodeBase64("TwBEAEIAQwA=")) r = new OdbcHandlers.OdbcHandler();
			else if(provider == TextCodec.DecodeBase64("TwBSAEEAQwBMAEUA")) r = new OracleHandlers.OracleHandler();
			else r = new SqlServerHandler();
			if(connString != null && connString != "")
				r.ConnString = connString;
			return r;
		}

		internal static IDbAccess CreateHandlerForType(ConnectionType provider) { return CreateHandlerForTypeWithConn(provider, null); }

		internal static IDbAccess CreateHandlerForTypeWithConn(ConnectionType provider, string connString) {
			IDbAccess r;
			switch(provider) {
			case ConnectionType.Oledb: r = new OleDbHandlers.OleDbHandler(); break;
			case ConnectionType.Odbc: r = new OdbcHandlers.OdbcHandler(); break;
			case ConnectionType.Oracle: r = new OracleHandlers.OracleHandler(); break;
			case ConnectionType.Mssql:
			default: r = new SqlServerHandler(); break;
			}
			if(connString != null)
				r.ConnString = connString;
			return r;
		}

		#region IDisposable Members

		public void Dispose() { handler.Dispose(); }

		#endregion

		#region 访问事务

		/// <summary>
		/// 开始事务
		/// </summary>
		public void BeginTrans() { handler.BeginTrans(); }

		/// <summary>
		/// 提交事务
		/// </summary>
		public void CommitTrans() { handler.CommitTrans(); }

		/// <summary>
		/// 事务回滚
		/// </summary>
		public void RollbackTrans() { handler.RollbackTrans(); }

		#endregion

		#region 访问命令

		/// <summary>
		/// 从指定的 DbFactory 创建并返回命令对象。
		/// </summary>
		/// <param name="cmdText">SQL 语句</param>
		/// <returns>命令对象</returns>
		public IDbCommand CreateCmd(string cmdText) { return handler.CreateCmd(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回命令对象。
		/// </summary>
		/// <param name="cmdText">SQL语句或存储过程名</param>
		/// <param name="parameters">参数集合</param>
		/// <returns>命令对象</returns>
		public IDbCommand CreateCmd(string cmdText, params IDbDataParameter[] parameters) { return handler.CreateCmd(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回命令对象。
		/// </summary>
		/// <param name="cmdText">SQL语句或存储过程名</param>
		/// <param name="parameters">参数集合</param>
		/// <returns>命令对象</returns>
		public IDbCommand CreateCmd(string cmdText, IDataParameterCollection parameters) { return handler.CreateCmd(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回命令对象。
		/// </summary>
		/// <param name="cmdText">SQL语句或存储过程名</param>
		/// <param name="isStoredProcedure">是否为存储过程</param>
		/// <param name="parameters">参数集合</param>
		/// <returns>命令对象</returns>
		public IDbCommand CreateCmd(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.CreateCmd(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回命令对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>命令對象</returns>
		public IDbCommand CreateCmd(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.CreateCmd(cmdText, isStoredProcedure, parameters); }

		#endregion

		#region 访问数据集

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>数据集对象</returns>
		public DataSet CreateDataset(IDbCommand cmd) { return handler.CreateDataset(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>数据集对象</returns>
		public DataSet CreateDataset(string cmdText) { return handler.CreateDataset(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據集對象</returns>
		public DataSet CreateDataset(string cmdText, params IDbDataParameter[] parameters) { return handler.CreateDataset(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據集對象</returns>
		public DataSet CreateDataset(string cmdText, IDataParameterCollection parameters) { return handler.CreateDataset(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據集對象</returns>
		public DataSet CreateDataset(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.CreateDataset(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据集对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據集對象</returns>
		public DataSet CreateDataset(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.CreateDataset(cmdText, isStoredProcedure, parameters); }

		#endregion

		#region 访问参数

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType) { return handler.CreateParameter(paramName, paramType); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType, int size) { return handler.CreateParameter(paramName, paramType, size); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType, int size, object value) { return handler.CreateParameter(paramName, paramType, size, value); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection) { return handler.CreateParameter(paramName, paramType, paramDirection); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection, int size) { return handler.CreateParameter(paramName, paramType, paramDirection, size); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回参数对象。
		/// </summary>
		/// <param name="paramName">参数名称</param>
		/// <param name="paramType">参数类型</param>
		/// <returns>参数对象</returns>
		public IDbDataParameter CreateParameter(string paramName, DbType paramType, ParameterDirection paramDirection, int size, object value) { return handler.CreateParameter(paramName, paramType, paramDirection, size, value); }

		#endregion

		#region 访问数据阅读器

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>数据阅读器对象</returns>
		public IDataReader CreateReader(IDbCommand cmd) { return handler.CreateReader(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText) { return handler.CreateReader(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, params IDbDataParameter[] parameters) { return handler.CreateReader(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, IDataParameterCollection parameters) { return handler.CreateReader(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.CreateReader(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.CreateReader(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <returns>数据阅读器对象</returns>
		public IDataReader CreateReader(IDbCommand cmd, CommandBehavior behavior) { return handler.CreateReader(cmd, behavior); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, CommandBehavior behavior) { return handler.CreateReader(cmdText, behavior); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, CommandBehavior behavior, params IDbDataParameter[] parameters) { return handler.CreateReader(cmdText, behavior, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <param name="parameters">數據參數</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, CommandBehavior behavior, IDataParameterCollection parameters) { return handler.CreateReader(cmdText, behavior, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.CreateReader(cmdText, behavior, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并返回数据阅读器对象。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="behavior">数据阅读行为</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>數據阅讀器對象</returns>
		public IDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.CreateReader(cmdText, behavior, isStoredProcedure, parameters); }

		#endregion

		#region 执行Select

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>一个布尔值，判断结果集是否为空</returns>
		public bool Exists(IDbCommand cmd) { return handler.Exists(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>一个布尔值，判断结果集是否為空</returns>
		public bool Exists(string cmdText) { return handler.Exists(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个布尔值，判断结果集是否為空</returns>
		public bool Exists(string cmdText, params IDbDataParameter[] parameters) { return handler.Exists(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个布尔值，判断结果集是否為空</returns>
		public bool Exists(string cmdText, IDataParameterCollection parameters) { return handler.Exists(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个布尔值，判断结果集是否為空</returns>
		public bool Exists(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.Exists(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个布尔值，判断结果集是否为空。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个布尔值，判断结果集是否為空</returns>
		public bool Exists(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.Exists(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行数。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(IDbCommand cmd) { return handler.Execute(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行數。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(string cmdText) { return handler.Execute(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行數。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(string cmdText, params IDbDataParameter[] parameters) { return handler.Execute(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行數。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(string cmdText, IDataParameterCollection parameters) { return handler.Execute(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行數。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.Execute(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个整数，该整数为收到的行數。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个整数，该整数为收到的行數</returns>
		public int Execute(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.Execute(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，为null则该部分丢弃掉</returns>
		public object SelectCell(IDbCommand cmd) { return handler.SelectCell(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，為null則該部分丟弃掉</returns>
		public object SelectCell(string cmdText) { return handler.SelectCell(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，為null則該部分丟弃掉</returns>
		public object SelectCell(string cmdText, params IDbDataParameter[] parameters) { return handler.SelectCell(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，為null則該部分丟弃掉</returns>
		public object SelectCell(string cmdText, IDataParameterCollection parameters) { return handler.SelectCell(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，為null則該部分丟弃掉</returns>
		public object SelectCell(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.SelectCell(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个object，该object是收到的结果集中的第一行的数值为null则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个object，该object是收到的结果集中的第一行的数值，為null則該部分丟弃掉</returns>
		public object SelectCell(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.SelectCell(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(IDbCommand cmd) { return handler.SelectRow(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(string cmdText) { return handler.SelectRow(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(string cmdText, params IDbDataParameter[] parameters) { return handler.SelectRow(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(string cmdText, IDataParameterCollection parameters) { return handler.SelectRow(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.SelectRow(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataRow，该DataRow是收到的结果集第一行则该部分丢弃掉。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataRow，该DataRow是收到的结果集中的第一行</returns>
		public DataRow SelectRow(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.SelectRow(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmd">命令对象</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(IDbCommand cmd) { return handler.SelectTable(cmd); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmdText">SQL語句</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(string cmdText) { return handler.SelectTable(cmdText); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(string cmdText, params IDbDataParameter[] parameters) { return handler.SelectTable(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(string cmdText, IDataParameterCollection parameters) { return handler.SelectTable(cmdText, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(string cmdText, bool isStoredProcedure, params IDbDataParameter[] parameters) { return handler.SelectTable(cmdText, isStoredProcedure, parameters); }

		/// <summary>
		/// 从指定的 DbFactory 创建并执行结果集，返回一个DataTable。
		/// </summary>
		/// <param name="cmdText">SQL語句或存儲過程名</param>
		/// <param name="isStoredProcedure">是否為存儲過程</param>
		/// <param name="parameters">參數集合</param>
		/// <returns>一个DataTable</returns>
		public DataTable SelectTable(string cmdText, bool isStoredProcedure, IDataParameterCollection parameters) { return handler.SelectTable(cmdText, isStoredProcedure, parameters); }

		#endregion

		public override string ToString() {
			return TextCodec.DecodeBase64("TAB5AG8AdQB0AC4ARABhAHQAYQAuAEQAYgBGAGEAYwB0AG8AcgB5ADoA71PNZFxPGlnNeXBlbmOTXigABVPsYk0AUwBTAFEATAAsAEEAQwBDAEUAUwBTACwATwBEAEIAQwAsAE8AUgBBAEMATABFAEl7KQCEdnt8");
		}
	}
}
