/*
 * Date and time helpers. They find the Monday that starts an ISO 8601 week, format dates in
 * day-month-year order, round on tick multiples, display spans as hours and minutes, and compute
 * ages. Each nullable overload maps null to an empty string and otherwise defers to its
 * non-nullable counterpart. The "WithoutSameYear" variants compare against the device's current
 * year.
 */
using System;
using System.Globalization;

namespace Ixtedex.Mobile.App.Model.Utils
{
    public static class IxtedexDateTimeExtension
    {
        public static DateTime FirstDateOfWeekISO8601(int year, int weekOfYear)
        {
            // The offset is 4 minus the day number, with Sunday as 0. This lands on the Thursday
            // of the Sunday-to-Saturday week that holds 1 January, and that Thursday may fall in
            // the previous year. If GetWeekOfYear calls it week 1, weekOfYear drops by one.
            // Otherwise it lies in the prior year's last week and the count is kept. Example: 1
            // January is a Tuesday, so the offset is 2 and the Thursday is 3 January. Week 1
            // becomes 0, and 3 January minus three days is Monday 31 December.
            DateTime jan1 = new DateTime(year, 1, 1);
            int daysOffset = 4 - (int)jan1.DayOfWeek;

            DateTime firstWeekDay = jan1.AddDays(daysOffset);
            int firstWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(firstWeekDay, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            if (firstWeek <= 1)
            {
                weekOfYear -= 1;
            }
            return firstWeekDay.AddDays(weekOfYear * 7).AddDays(-3);
        }

        #region Methods

        public static string ToDateTimeFriendlyString(this DateTime dt)
        {
            return dt.ToString("dd-MM-yyyy HH:mm");
        }
        public static string ToDateTimeWithoutSameYearFriendlyString(this DateTime dt)
        {
            // Only dates in the current year lose their year. The same value therefore prints
            // differently once the clock passes into a new year.
            if (dt.Year == DateTime.Now.Year)
            {
                return dt.ToString("dd-MM HH:mm");
            }
            return dt.ToString("dd-MM-yyyy HH:mm");
        }

        /// <summary>
        /// Null gives an empty string, as in every nullable overload here.
        /// </summary>
        public static string ToDateTimeWithoutSameYearFriendlyString(this DateTime? dt)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToDateTimeWithoutSameYearFriendlyString();
            }
            return "";
        }
        public static string ToDateFriendlyString(this DateTime dt)
        {
            return dt.ToString("dd-MM-yyyy");
        }
        public static string ToDateWithoutSameYearFriendlyString(this DateTime dt)
        {
            if (dt.Year == DateTime.Now.Year)
            {
                return dt.ToString("dd-MM");
            }
            return dt.ToString("dd-MM-yyyy");
        }
        public static string ToDateWithoutSameYearFriendlyString(this DateTime? dt)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToDateWithoutSameYearFriendlyString();
            }
            return "";
        }
        public static string ToTimeFriendlyString(this DateTime dt)
        {
            return dt.ToString("HH:mm");
        }

        public static string ToDateTimeFriendlyString(this DateTime? dt)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToDateTimeFriendlyString();
            }
            return "";
        }

        public static string ToDateFriendlyString(this DateTime? dt)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToDateFriendlyString();
            }
            return "";
        }

        public static DateTime EndOfTheDay(this DateTime dt)
        {
            // The result has zero milliseconds and an unspecified Kind, whatever Kind the input
            // had. So 23:59:59.5 on that day still sorts after it.
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }

        public static string DisplayAsHourAndMinutes(this TimeSpan input)
        {
            // Whole days are folded into the hour field, so 1 day 3 h 5 min prints as 27:05.
            // Seconds are dropped, not rounded.
            return String.Format("{0:D2}:{1:D2}", (input.Days * 24 + input.Hours), input.Minutes);
        }

        public static string ToTimeFriendlyString(this DateTime? dt)
        {
            if (dt.HasValue)
            {
                return dt.Value.ToTimeFriendlyString();
            }
            return "";
        }

        public static DateTime RoundUp(this DateTime dt, TimeSpan d)
        {
            // Moves up to the next multiple of d counted from tick zero, and exact multiples stay
            // as they are. For 10:07 and 15 minutes, the remainder is 7 min and the delta is 8
            // min, giving 10:15. A zero span throws on the modulo.
            long remainder = dt.Ticks % d.Ticks;
            long delta = remainder != 0 ? d.Ticks - remainder : 0;
            return new DateTime(dt.Ticks + delta, dt.Kind);
        }

        public static DateTime RoundDown(this DateTime dt, TimeSpan d)
        {
            // Subtracts the remainder, so 10:07 with 15 minutes gives 10:00.
            var delta = dt.Ticks % d.Ticks;
            return new DateTime(dt.Ticks - delta, dt.Kind);
        }

        public static DateTime RoundToNearest(this DateTime dt, TimeSpan d)
        {
            var delta = dt.Ticks % d.Ticks;
            // The test is strictly greater than half, so exact halves round down. 10:07:30 with 15
            // minutes gives 10:00, while 10:08 gives 10:15.
            bool roundUp = delta > d.Ticks / 2;
            var offset = roundUp ? d.Ticks : 0;

            return new DateTime(dt.Ticks + offset - delta, dt.Kind);
        }

        public static int CalculateAge(this DateTime birthdate, DateTime dateCheck)
        {
            // Starts from the year difference and subtracts one if the check date's month and day
            // come before the birthday's. Born 15 June and checked on 14 June ten years later
            // gives 9. A 29 February birthday counts as reached on 1 March in non-leap years.
            int age = dateCheck.Year - birthdate.Year;

            if (dateCheck.Month < birthdate.Month || (dateCheck.Month == birthdate.Month && dateCheck.Day < birthdate.Day))
                age--;

            return age;
        }

        #endregion
    }
}
