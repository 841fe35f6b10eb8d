/*
 * Exercises Ixrario.DateTime, aliased as IxDate so that it does not clash with System.DateTime.
 * The tests cover Format token expansion, falling back to now for unparsable text, and the date
 * arithmetic, part and builder functions.
 */
using Xunit;
using IxDate = Ixrario.DateTime;

namespace Ixrario.Tests
{
    public class DateTimeTests
    {
        static readonly System.DateTime Day = new System.DateTime(2024, 3, 5, 9, 7, 2);

        [Fact]
        public void FormatFillsEveryToken()
        {
            Assert.Equal("2024-03-05 09:07:02", IxDate.Format(Day, "yyyy-MM-dd hh:mm:ss"));
            // Single-letter tokens leave parts unpadded, while yy still yields the four-digit
            // year.
            Assert.Equal("2024/3/5 9:7:2", IxDate.Format(Day, "yy/M/d h:m:s"));
            Assert.Equal("2024-03-05 09:07:02", IxDate.Format("2024-03-05 09:07:02", "yyyy-MM-dd hh:mm:ss"));
            // With a marker as the third argument, only tokens prefixed with % are replaced, so
            // bare yyyy and mm stay literal. mm is minutes, 07, not the month.
            Assert.Equal("yyyy=2024 mm=07", IxDate.Format(Day, "yyyy=%yyyy mm=%mm", "%"));
        }

        [Fact]
        public void FormatOfAnUnparsableStringUsesNow()
        {
            // Only the year of now is compared.
            Assert.Equal(System.DateTime.Now.Year.ToString(), IxDate.Format("not a date", "yyyy"));
        }

        [Fact]
        public void ArithmeticAndParts()
        {
            // The interval codes are m for months, d for days and n for minutes, and a later date
            // minus an earlier one gives a positive count.
            Assert.Equal(2L, IxDate.DateDiff("m", Day, Day.AddMonths(2)));
            Assert.Equal(-3L, IxDate.DateDiff("d", Day, Day.AddDays(-3)));
            Assert.Equal(Day.AddMinutes(90), IxDate.DateAdd("n", 90, Day));
            Assert.Equal(3, IxDate.DatePart("m", Day));
            Assert.Equal(new System.DateTime(2024, 3, 5), IxDate.DateValue("2024-03-05"));
            // Overflowing parts roll over: month 14 becomes February of the next year, and 61
            // minutes below becomes one hour and one minute.
            Assert.Equal(new System.DateTime(2025, 2, 1), IxDate.DateSerial(2024, 14, 1));
            Assert.Equal(new System.TimeSpan(9, 7, 2), IxDate.TimeValue("09:07:02").TimeOfDay);
            Assert.Equal(new System.TimeSpan(10, 1, 0), IxDate.TimeSerial(9, 61, 0).TimeOfDay);
            // Day falls on a Tuesday, so WeekDay counts Sunday as 1.
            Assert.Equal(3, IxDate.WeekDay(Day));
            Assert.Equal(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DayOfWeek.Tuesday), IxDate.WeekDayName(3, false));
        }
    }
}
