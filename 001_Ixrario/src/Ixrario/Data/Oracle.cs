using System;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

namespace Ixrario.Data
{
	/// <summary>
	/// Oracle 数据库操作类
	/// </summary>
	public class Oracle : IDisposable
	{
		private bool m_IsOpen;
		private string m_ConnString = "";
		private OracleConnection conn;
		private OracleTransaction trans;

		/// <summary>
		/// 创建类，默认读配置文件中“ConnString”值
		/// </summary>
		public Oracle()
		{
			AppSettingsReader reader = new AppSettingsReader();
			m_ConnString = reader.GetValue("ConnString", typeof(string)).ToString();
			reader = null;
		}

		/// <summary>
		/// 创建类，使用自定义连接字符串
		/// </summary>
		/// <param name="connString"></param>
		public Oracle(string connString)
		{
			m_ConnString = connString;
		}

		/// <summary>
		/// 创建此类实例
		/// </summary>
		/// <returns></returns>
		public static Oracle Instance()
		{
			Oracle oracle = new Oracle();
			oracle.Open();

			return oracle;
		}

		#region Properties
		/// <summary>
		/// 设置或者获取连接字符串
		/// </summary>
		public string ConnString
		{
			set { m_ConnString = value; }
			get { return m_ConnString; }
		}

		/// <summary>
		/// 打开数据库
		/// </summary>
		public void Open()
		{
			try
			{
				if (!IsOpen)
				{
					conn = new OracleConnection(m_ConnString);
					conn.Open();

					m_IsOpen = true;
				}
			}
			catch
			{
				m_IsOpen = false;
				throw;
			}
		}

		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		public void Close()
		{
			try
			{
				conn.Close();

				if (trans != null)
				{
					trans.Dispose();
					trans = null;
				}
			}
			catch{}
            finally
            {
                conn = null;
            }

			m_IsOpen = false;
		}

		/// <summary>
		/// 返回数据库连接是否打开
		/// </summary>
		public bool IsOpen
		{
			get { return m_IsOpen; }
		}
		#endregion

		#region Transaction
		/// <summary>
		/// 启动事务
		/// </summary>
		public void BeginTrans()
		{
			this.trans = conn.BeginTransaction();
		}

		/// <summary>
		/// 提交事务
		/// <para>需要先显式调用 BeginTrans 方法启用事务</para>
		/// </summary>
		public void CommitTrans()
		{
			if (this.trans != null)
			{
				this.trans.Commit();
				this.trans = null;
			}
		}

		/// <summary>
		/// 回滚事务
		/// <para>需要先显式调用 BeginTrans 方法启用事务</para>
		/// </summary>
		public void RollbackTrans()
		{
			if (this.trans != null)
			{
				this.trans.Rollback();
				this.trans = null;
			}
		}
		#endregion

		#region 分平台代码
		/// <summary>
		/// 根据查询语句和参数创建 <see cref="OracleCommand"/> 实例
		/// </summary>
		/// <param name="cmdText">查询语句</param>
		/// <returns></returns>
		public OracleCommand CreateCmd(string cmdText)
		{
			OracleCommand newCmd = new OracleCommand(cmdText, conn);

            if (this.trans != null)
            {
                newCmd.Transaction = this.trans;
            }

			return newCmd;
		}

		/// <summary>
		/// 根据查询语句和附加参数集合来创建 <see cref="OracleCommand"/> 实例
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleCommand CreateCmd(string cmdText, params OracleParameter[] parameters)
		{
			return this.CreateCmd(cmdText, false, parameters);
		}

		/// <summary>
		/// 根据查询语句和附加参数集合来创建 <see cref="OracleCommand"/> 实例
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
		public OracleCommand CreateCmd(string cmdText, OracleParameterCollection parameters)
		{
            return this.CreateCmd(cmdText, false, parameters);
		}

		/// <summary>
		/// 根据查询语句、是否为存储过程、附加参数集合来创建 <see cref="OracleCommand"/> 实例
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleCommand CreateCmd(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			OracleCommand newCmd = this.CreateCmd(cmdText);
			if (isStoredProcedure)
			{
				newCmd.CommandType = CommandType.StoredProcedure;
			}
			if (parameters != null)
			{
                OracleParameter[] ps = new OracleParameter[parameters.Length];
				for (int i = 0; i < parameters.Length; i++)
				{
					// 输出和返回值参数直接加入，调用方的参数对象才能取得其值
                    ps[i] = parameters[i] == null || parameters[i].Direction != ParameterDirection.Input ? parameters[i] : ((ICloneable)parameters[i]).Clone() as OracleParameter;
				}
				foreach (OracleParameter parameter in ps)
				{
					if (parameter == null)
						continue;

					newCmd.Parameters.Add(parameter);
				}
			}

			return newCmd;
		}

		/// <summary>
		/// 根据查询语句、是否为存储过程、附加参数集合来创建 <see cref="OracleCommand"/> 实例
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleCommand CreateCmd(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			OracleCommand newCmd = this.CreateCmd(cmdText);
			if (isStoredProcedure)
			{
				newCmd.CommandType = CommandType.StoredProcedure;
			}
			if (parameters != null)
			{
                OracleParameter[] ps = new OracleParameter[parameters.Count];
				for (int i = 0; i < parameters.Count; i++)
				{
                    ps[i] = ((ICloneable)parameters[i]).Clone() as OracleParameter;
				}
				foreach (OracleParameter parameter in ps)
				{
					if (parameter == null)
						continue;

					newCmd.Parameters.Add(parameter);
				}
			}

			return newCmd;
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		public DataSet CreateDataset(OracleCommand cmd)
		{
			DataSet newDataset = new DataSet();
            OracleDataAdapter da = new OracleDataAdapter(cmd);
			da.Fill(newDataset);

			return newDataset;
		}

		/// <summary>
		/// 根据查询语句或者存储过程名来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public DataSet CreateDataset(string cmdText)
		{
			return this.CreateDataset(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataSet CreateDataset(string cmdText, params OracleParameter[] parameters)
		{
			return this.CreateDataset(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
		public DataSet CreateDataset(string cmdText, OracleParameterCollection parameters)
		{
			return this.CreateDataset(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.CreateDataset(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="DataSet"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataSet CreateDataset(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.CreateDataset(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据参数名和参数类型创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType)
		{
            return new OracleParameter(paramName, paramType);
		}

		/// <summary>
		/// 根据参数名、参数类型、数据大小创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <param name="size">数据大小</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType, int size)
		{
            return new OracleParameter(paramName, paramType, size);
		}

		/// <summary>
		/// 根据参数名、参数类型、数据大小、参数值创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <param name="size">数据大小</param>
		/// <param name="value">参数值</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType, int size, object value)
		{
			OracleParameter param = this.CreateParameter(paramName, paramType, size);
			param.Value = value;

			return param;
		}

		/// <summary>
		/// 根据参数名、参数类型、参数方向创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <param name="paramDirection">参数方向</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType, ParameterDirection paramDirection)
		{
			OracleParameter param = this.CreateParameter(paramName, paramType);
			param.Direction = paramDirection;

			return param;
		}

		/// <summary>
		/// 根据参数名、参数类型、参数方向和数据大小创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <param name="paramDirection">参数方向</param>
		/// <param name="size">数据大小</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType, ParameterDirection paramDirection, int size)
		{
			OracleParameter param = this.CreateParameter(paramName, paramType, size);
			param.Direction = paramDirection;

			return param;
		}

		/// <summary>
		/// 根据参数名、参数类型、参数方向、数据大小和参数值创建一个 <see cref="OracleParameter"/> 类
		/// </summary>
		/// <param name="paramName">参数名</param>
		/// <param name="paramType">参数类型</param>
		/// <param name="paramDirection">参数方向</param>
		/// <param name="size">数据大小</param>
		/// <param name="value">参数值</param>
		/// <returns></returns>
        public OracleParameter CreateParameter(string paramName, OracleType paramType, ParameterDirection paramDirection, int size, object value)
		{
			OracleParameter param = this.CreateParameter(paramName, paramType, paramDirection, size);
			param.Value = value;

			return param;
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public OracleDataReader CreateReader(OracleCommand cmd)
		{
            OracleDataReader dr;
			using (cmd)
			{
                if (cmd.Connection == null)
				{
					cmd.Connection = this.conn;
				}
                
                dr = cmd.ExecuteReader();
			}

            return dr;
		}

		/// <summary>
		/// 根据查询语句或者存储过程名来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText)
		{
			return this.CreateReader(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, params OracleParameter[] parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, OracleParameterCollection parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmd"></param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(OracleCommand cmd, CommandBehavior behavior)
        {
            return cmd.ExecuteReader(behavior);
		}

		/// <summary>
		/// 根据查询语句或者存储过程名来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, CommandBehavior behavior)
		{
			return this.CreateReader(this.CreateCmd(cmdText), behavior);
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, CommandBehavior behavior, params OracleParameter[] parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, parameters), behavior);
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, CommandBehavior behavior, OracleParameterCollection parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, parameters), behavior);
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合来创建 <see cref="OracleDataReader"/> 对象
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
        /// <param name="behavior">指定由一次 CommandBehavior 调用填充的 Command 的行为</param>
		/// <returns></returns>
        public OracleDataReader CreateReader(string cmdText, CommandBehavior behavior, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.CreateReader(this.CreateCmd(cmdText, isStoredProcedure, parameters), behavior);
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象判断是否存在值
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public bool Exists(OracleCommand cmd)
		{
			using (DataTable dt = this.SelectTable(cmd))
			{
				if (dt != null)
				{
					if (dt.Rows.Count > 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 根据查询语句或者存储过程名判断是否存在值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public bool Exists(string cmdText)
		{
			return this.Exists(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合判断是否存在值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public bool Exists(string cmdText, params OracleParameter[] parameters)
		{
			return this.Exists(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合判断是否存在值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public bool Exists(string cmdText, OracleParameterCollection parameters)
		{
			return this.Exists(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合判断是否存在值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public bool Exists(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.Exists(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合判断是否存在值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public bool Exists(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.Exists(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象执行 SQL 语句
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public int Execute(OracleCommand cmd)
		{
			int i;

			using (cmd)
			{
				i = cmd.ExecuteNonQuery();
			}

			return i;
		}

		/// <summary>
		/// 根据查询语句或者存储过程名执行 SQL 语句
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public int Execute(string cmdText)
		{
			return this.Execute(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合执行 SQL 语句
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public int Execute(string cmdText, params OracleParameter[] parameters)
		{
			return this.Execute(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合执行 SQL 语句
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public int Execute(string cmdText, OracleParameterCollection parameters)
		{
			return this.Execute(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合执行 SQL 语句
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public int Execute(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.Execute(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合执行 SQL 语句
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public int Execute(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.Execute(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象选择单个值
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public object SelectCell(OracleCommand cmd)
		{
			object o;

			using (cmd)
			{
                if (cmd.Connection == null)
				{
					cmd.Connection = conn;
				}

				o = cmd.ExecuteScalar();
			}

			return o;
		}

		/// <summary>
		/// 根据查询语句或者存储过程名选择单个值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public object SelectCell(string cmdText)
		{
			return this.SelectCell(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择单个值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public object SelectCell(string cmdText, params OracleParameter[] parameters)
		{
			return this.SelectCell(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择单个值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public object SelectCell(string cmdText, OracleParameterCollection parameters)
		{
			return this.SelectCell(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择单个值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public object SelectCell(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.SelectCell(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择单个值
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public object SelectCell(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.SelectCell(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象选择单条记录
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public DataRow SelectRow(OracleCommand cmd)
		{
			using (DataTable dt = this.SelectTable(cmd))
			{
				if (dt != null)
				{
					if (dt.Rows.Count > 0)
					{
						return dt.Rows[0];
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 根据查询语句或者存储过程名选择单条记录
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public DataRow SelectRow(string cmdText)
		{
			return this.SelectRow(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择单条记录
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataRow SelectRow(string cmdText, params OracleParameter[] parameters)
		{
			return this.SelectRow(this.CreateCmd(cmdText, parameters ));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择单条记录
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataRow SelectRow(string cmdText, OracleParameterCollection parameters)
		{
			return this.SelectRow(this.CreateCmd(cmdText, parameters ));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择单条记录
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataRow SelectRow(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.SelectRow(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择单条记录
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataRow SelectRow(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.SelectRow(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 使用指定的 <see cref="OracleCommand"/> 对象选择记录集
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
        public DataTable SelectTable(OracleCommand cmd)
		{
			using (DataSet ds = this.CreateDataset(cmd))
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
		/// 根据查询语句或者存储过程名选择记录集
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <returns></returns>
		public DataTable SelectTable(string cmdText)
		{
			return this.SelectTable(this.CreateCmd(cmdText));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择记录集
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataTable SelectTable(string cmdText, params OracleParameter[] parameters)
		{
			return this.SelectTable(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名和附加参数集合选择记录集
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataTable SelectTable(string cmdText, OracleParameterCollection parameters)
		{
			return this.SelectTable(this.CreateCmd(cmdText, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择记录集
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataTable SelectTable(string cmdText, bool isStoredProcedure, params OracleParameter[] parameters)
		{
			return this.SelectTable(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}

		/// <summary>
		/// 根据查询语句或者存储过程名、表示是否为存储过程和附加参数集合选择记录集
		/// </summary>
		/// <param name="cmdText">查询语句或者存储过程名</param>
		/// <param name="isStoredProcedure">表示是否为存储过程</param>
		/// <param name="parameters">附加参数集合</param>
		/// <returns></returns>
        public DataTable SelectTable(string cmdText, bool isStoredProcedure, OracleParameterCollection parameters)
		{
			return this.SelectTable(this.CreateCmd(cmdText, isStoredProcedure, parameters));
		}
		#endregion

		#region IDisposable 成员
		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		public void Dispose()
		{
			this.Close();
		}
		#endregion
	}
}
