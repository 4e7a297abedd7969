/*
 * Pairs a Guid id and an ISchedule with a data object of any type. ScheduleTask is the plain
 * serializable implementation, with every member settable.
 */
using System;

namespace PELDEBEX.Library.Schedule
{
    /// <summary>
    /// 计划任务：按计划执行，带数据
    /// </summary>
    public interface IScheduleTask<T>
    {
        Guid Id { get; set; }

        ISchedule Schedule { get; set; }

        T Data { get; set; }
    }

    [Serializable]
    public class ScheduleTask<T> : IScheduleTask<T>
    {
        public Guid Id { get; set; }

        public ISchedule Schedule { get; set; }

        public T Data { get; set; }
    }
}
