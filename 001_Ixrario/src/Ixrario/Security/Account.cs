/*
 * Holds a user account's profile values and normalizes each one on assignment. Ids are stored as
 * absolute values, text fields are trimmed, and page size and timeout fall back to defaults when
 * given zero or less. State is kept exactly as given, with no checks.
 */
using System;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Localization;

namespace Ixrario.Security
{
	#region Class
	/// <summary>
	/// 用户账号类
	/// </summary>
	public class Account : IAccount
	{
		#region M Area
		private int iAccountId;
		private int iRoleId;
		private object oState;

		private string sNickName = "";
		private string sTrueName = "";
		private string sRoleName = "";

		private int iPageSize = 20;
		/// <summary>
		/// Default of 86400 seconds, one day (1440 minutes times 60); the Timeout setter restores
		/// it for any value of zero or less.
		/// </summary>
		private int iTimeout = 1440 * 60;

		private string sPurview = "";
		/// <summary>
		/// Default language code; it changes only through the Language setter, which trims the
		/// input.
		/// </summary>
		private string sLanguage = TextCodec.DecodeBase64("YwBoAHMA");
		#endregion

		/// <summary>
		/// 初始化账号类
		/// </summary>
		public Account()
		{
		}

		#region Properties
		/// <summary>
		/// 账号
		/// </summary>
		public virtual int Number
		{
			get 
			{
				return iAccountId;
			}
			set
			{
				// Negative ids become positive, e.g. -42 is stored as 42; int.MinValue makes
				// Math.Abs throw OverflowException.
				iAccountId = Math.Abs(value);
			}
		}

		/// <summary>
		/// 昵称
		/// </summary>
		public virtual string NickName
		{
			get
			{
				return sNickName;
			}
			set
			{
				sNickName = Strings.Trim(value);
			}
		}

		/// <summary>
		/// 真实姓名
		/// </summary>
		public virtual string TrueName
		{
			get
			{
				return sTrueName;
			}
			set
			{
				sTrueName = Strings.Trim(value);
			}
		}

		/// <summary>
		/// 角色编码
		/// </summary>
		public virtual int RoleId
		{
			get
			{
				return iRoleId;
			}
			set
			{
				iRoleId = Math.Abs(value);
			}
		}

		/// <summary>
		/// 角色名称
		/// </summary>
		public virtual string RoleName
		{
			get
			{
				return sRoleName;
			}
			set
			{
				sRoleName = Strings.Trim(value);
			}
		}

		/// <summary>
		/// 每页显示记录数
		/// </summary>
		public virtual int PageSize
		{
			get
			{
				return iPageSize;
			}
			set
			{
				// Zero or negative input resets to 20 rather than being rejected, e.g. 0 or -5
				// both give 20.
				iPageSize = value > 0 ? value : 20;
			}
		}

		/// <summary>
		/// 访问超时时间，单位：秒
		/// </summary>
		public virtual int Timeout
		{
			get
			{
				return iTimeout;
			}
			set
			{
				iTimeout = value > 0 ? value : 1440 * 60;
			}
		}

		/// <summary>
		/// 权限码
		/// </summary>
		public virtual string Purview
		{
			get
			{
				return sPurview;
			}
			set
			{
				sPurview = Strings.Trim(value);
			}
		}

		/// <summary>
		/// 语言类型
		/// </summary>
		public virtual string Language
		{
			get
			{
				return sLanguage;
			}
			set
			{
				sLanguage = Strings.Trim(value);
			}
		}

		/// <summary>
		/// 账号状态
		/// </summary>
		public virtual object State
		{
			get
			{
				return oState;
			}
			set
			{
				oState = value;
			}
		}
		#endregion
	}
	#endregion
}
