/*
 * Declares the schedule kinds, the ISchedule contract that reports its kind, and an immutable
 * hour-minute-second time of day.
 */
using System;

namespace PELDEBEX.Library.Schedule
{
    /// <summary>
    /// 计划类型 (与定时备份单选项的顺序一致)
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>
        /// Unknown is 0, so a default-initialised value matches no real schedule; Daily through
        /// Yearly then take the values 1 to 4.
        /// </summary>
        Unknown = 0,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    /// <summary>
    /// 计划
    /// </summary>
    public interface ISchedule
    {
        ScheduleType Type { get; }
    }

    /// <summary>
    /// 一天中的时刻
    /// </summary>
    [Serializable]
    public class Time
    {
        public Time(int hour, int minute, int second)
        {
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        public int Hour { get; }

        public int Minute { get; }

        public int Second { get; }
    }
}
