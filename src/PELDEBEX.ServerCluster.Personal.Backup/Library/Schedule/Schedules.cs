/*
 * Four serializable ISchedule implementations. Each fixes Type to its own ScheduleType and stores
 * a Time; all but the daily one also store a list of weekdays, month days or dates. The values are
 * set only through the constructor and have no setters, but the lists passed in are stored by
 * reference, not copied.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Library.Schedule
{
    /// <summary>
    /// 每天
    /// </summary>
    [Serializable]
    public class DailySchedule : ISchedule
    {
        public DailySchedule(Time time)
        {
            Time = time;
        }

        public ScheduleType Type => ScheduleType.Daily;

        public Time Time { get; }
    }

    /// <summary>
    /// 每周的某几天
    /// </summary>
    [Serializable]
    public class WeeklySchedule : ISchedule
    {
        public WeeklySchedule(Time time, IList<DayOfWeek> dayOfWeeks)
        {
            Time = time;
            DayOfWeeks = dayOfWeeks;
        }

        public ScheduleType Type => ScheduleType.Weekly;

        public Time Time { get; }

        /// <summary>
        /// Nothing here checks the list, so it may be empty or contain repeated days.
        /// </summary>
        public IList<DayOfWeek> DayOfWeeks { get; }
    }

    /// <summary>
    /// 每月的某几天 (32 为月末最后一天)
    /// </summary>
    [Serializable]
    public class MonthlySchedule : ISchedule
    {
        public MonthlySchedule(Time time, IList<int> days)
        {
            Time = time;
            Days = days;
        }

        public ScheduleType Type => ScheduleType.Monthly;

        public Time Time { get; }

        public IList<int> Days { get; }
    }

    /// <summary>
    /// 每年的某几个日期
    /// </summary>
    [Serializable]
    public class YearlySchedule : ISchedule
    {
        public YearlySchedule(Time time, IList<DateTime> dates)
        {
            Time = time;
            Dates = dates;
        }

        public ScheduleType Type => ScheduleType.Yearly;

        public Time Time { get; }

        public IList<DateTime> Dates { get; }
    }
}
