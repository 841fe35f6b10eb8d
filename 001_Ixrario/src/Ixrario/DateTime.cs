using System;
using Microsoft.VisualBasic;
using Localization;

namespace Ixrario
{
	/// <summary>
	/// 时间操作类
	/// </summary>
	public class DateTime
	{
		/// <summary>
		/// 一段时间之间的间隔
		/// </summary>
        /// <param name="interval">yyyy-年份, m-月份, d-天数, w-周, h-小时, n-分钟, s-秒</param>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static long DateDiff(string interval, object date1, object date2)
		{
			return DateAndTime.DateDiff(interval, date1, date2, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
		}

		/// <summary>
		/// 将一个日期值与一个时间间隔相加
		/// </summary>
		/// <param name="interval">yyyy-年份, m-月份, d-天数, w-周, h-小时, n-分钟, s-秒</param>
		/// <param name="number"></param>
		/// <param name="dateValue"></param>
		/// <returns></returns>
		public static System.DateTime DateAdd(string interval, double number, object dateValue)
		{
			return DateAndTime.DateAdd(interval, number, dateValue);
		}

		/// <summary>
		/// 返回一个日期的指定部分
		/// </summary>
		/// <param name="interval">yyyy-年份, m-月份, d-天数, w-周, h-小时, n-分钟, s-秒</param>
		/// <param name="dateValue"></param>
		/// <returns></returns>
		public static int DatePart(string interval, object dateValue)
		{
			return DateAndTime.DatePart(interval, dateValue, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
		}

		/// <summary>
		/// 返回日期值
		/// </summary>
		/// <param name="dateValue"></param>
		/// <returns></returns>
		public static System.DateTime DateValue(string dateValue)
		{
			return DateAndTime.DateValue(dateValue);
		}

		/// <summary>
		/// 返回一个指定年、月、日的日期数值
		/// </summary>
		/// <param name="year">年份 1～9999</param>
		/// <param name="month">月份 1～12</param>
		/// <param name="day">天 1～31</param>
		/// <returns></returns>
		public static System.DateTime DateSerial(int year, int month, int day)
		{
			return DateAndTime.DateSerial(year, month, day);
		}

		/// <summary>
		/// 返回时间值
		/// </summary>
		/// <param name="timeValue"></param>
		/// <returns></returns>
		public static System.DateTime TimeValue(string timeValue)
		{
			return DateAndTime.TimeValue(timeValue);
		}

		/// <summary>
		/// 返回指定的时、分、秒的时间值
		/// </summary>
		/// <param name="hour">小时 0～23</param>
		/// <param name="minute">分钟 0～59</param>
		/// <param name="second">秒数 0～59</param>
		/// <returns></returns>
		public static System.DateTime TimeSerial(int hour, int minute, int second)
		{
			return DateAndTime.TimeSerial(hour, minute, second);
		}

		/// <summary>
		/// 返回表示星期几的整数
		/// </summary>
		/// <param name="dateValue"></param>
		/// <returns></returns>
		public static int WeekDay(System.DateTime dateValue)
		{
			return DateAndTime.Weekday(dateValue, FirstDayOfWeek.Sunday);
		}

		/// <summary>
		/// 返回指定一个代表周中天的字符串
		/// </summary>
		/// <param name="weekDay">1-星期天..7-星期六</param>
		/// <param name="abbrevate"></param>
		/// <returns></returns>
		public static string WeekDayName(int weekDay, bool abbrevate)
		{
			return DateAndTime.WeekdayName(weekDay, abbrevate, FirstDayOfWeek.Sunday);
		}

        /// <summary>
        /// 返回格式化后的时间字符串
        /// </summary>
        /// <param name="input">自定义格式的时间字符串</param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string Format(string input, string format)
        {
            System.DateTime myDate;
            if (!System.DateTime.TryParse(input, out myDate))
                myDate = System.DateTime.Now;

            return Format(myDate, format);
        }

		/// <summary>
		/// 返回格式化后的时间字符串
		/// </summary>
		/// <param name="dateValue"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public static string Format(System.DateTime dateValue, string format)
		{
			return Format(dateValue, format, "");
		}

		/// <summary>
		/// 返回格式化后的时间字符串, 自定义格式前缀
		/// </summary>
		/// <param name="dateValue"></param>
		/// <param name="format"></param>
		/// <param name="prefix"></param>
		/// <returns></returns>
		public static string Format(System.DateTime dateValue, string format, string prefix)
		{
			string[] strDate = new string[11] 
				{
					dateValue.Year.ToString(),
					dateValue.Month.ToString(),
					dateValue.Day.ToString(),
					dateValue.Hour.ToString(),
					dateValue.Minute.ToString(),
					dateValue.Second.ToString(),
					"",
					"",
					"",
					"",
					""
				};

			//把传入的时间补齐
			for (int i = 1; i < 6; ++i)
			{
				strDate[i + 5] = strDate[i].PadLeft(2, '0');
			}

			//格式化时间
            string retVal = format.Replace(prefix + TextCodec.DecodeBase64("eQB5AHkAeQA="), strDate[0]); //年份
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("eQB5AA=="), strDate[0]).Replace(prefix + TextCodec.DecodeBase64("eQA="), strDate[0]); //年份
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("TQBNAA=="), strDate[6]).Replace(prefix + TextCodec.DecodeBase64("TQA="), strDate[1]); //月份
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("ZABkAA=="), strDate[7]).Replace(prefix + TextCodec.DecodeBase64("ZAA="), strDate[2]); //日期
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("aABoAA=="), strDate[8]).Replace(prefix + TextCodec.DecodeBase64("aAA="), strDate[3]); //小时
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("bQBtAA=="), strDate[9]).Replace(prefix + TextCodec.DecodeBase64("bQA="), strDate[4]); //分钟
            retVal = retVal.Replace(prefix + TextCodec.DecodeBase64("cwBzAA=="), strDate[10]).Replace(prefix + TextCodec.DecodeBase64("cwA="), strDate[5]); //秒数
				
			return retVal;
		}

    }
}
