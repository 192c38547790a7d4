using System;
using System.Globalization;

namespace Nova.Control.Clock
{
    /// <summary>
    /// 时钟的时间分隔符
    /// </summary>
    public enum SeperateCharType
    {
        /// <summary>':'</summary>
        Char58 = 58,
        /// <summary>'.'</summary>
        Char46 = 46,
    }

    /// <summary>
    /// 数字钟和指针钟的公共设置: the separator of the time text, set for the language, and the
    /// texts both clocks draw.
    /// </summary>
    public static class DigAngClock
    {
        private static readonly string[] LunarMonths = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        private static readonly string[] LunarDayTens = { "初", "十", "廿", "三" };
        private static readonly string[] Digits = { "十", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static readonly string Stems = "甲乙丙丁戊己庚辛壬癸";
        private static readonly string Branches = "子丑寅卯辰巳午未申酉戌亥";

        /// <summary>
        /// The separator between hours, minutes and seconds (':' by default).
        /// </summary>
        public static SeperateCharType GSeperateChar = SeperateCharType.Char58;

        /// <summary>
        /// The time as hours, minutes and seconds joined by <see cref="GSeperateChar"/>.
        /// </summary>
        public static string GetTimeText(DateTime time)
        {
            string sep = ((char)GSeperateChar).ToString();
            return time.ToString("HH") + sep + time.ToString("mm") + sep + time.ToString("ss");
        }

        /// <summary>
        /// The Chinese lunar date, e.g. "甲辰年 闰四月 初八" (empty outside the calendar's range).
        /// </summary>
        public static string GetLunarDateText(DateTime date)
        {
            ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();
            if (date < calendar.MinSupportedDateTime || date > calendar.MaxSupportedDateTime)
                return string.Empty;
            int year = calendar.GetYear(date);
            int month = calendar.GetMonth(date);
            int day = calendar.GetDayOfMonth(date);
            // In a year with a leap month, the months after it count one more than their names.
            int leapMonth = calendar.GetLeapMonth(year);
            bool isLeap = leapMonth > 0 && month == leapMonth;
            if (leapMonth > 0 && month >= leapMonth)
                month--;
            int cycle = calendar.GetSexagenaryYear(date);
            string yearText = Stems[calendar.GetCelestialStem(cycle) - 1].ToString()
                + Branches[calendar.GetTerrestrialBranch(cycle) - 1];
            string dayText;
            if (day == 10)
                dayText = "初十";
            else if (day == 20)
                dayText = "二十";
            else if (day == 30)
                dayText = "三十";
            else
                dayText = LunarDayTens[day / 10] + Digits[day % 10];
            return yearText + "年 " + (isLeap ? "闰" : "") + LunarMonths[month - 1] + "月 " + dayText;
        }
    }
}
