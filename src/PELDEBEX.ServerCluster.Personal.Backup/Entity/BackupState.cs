/*
 * Serializable progress report for a backup or restore, kept as an ordered list of steps, each
 * with a percentage, a message and start, error and completion flags.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 备份或恢复的状态
    /// </summary>
    [Serializable]
    public class BackupState
    {
        /// <summary>
        /// Starts as an empty list rather than null, so steps can be added without assigning it
        /// first.
        /// </summary>
        public IList<BackupProgress> BackupProgresses { get; set; } = new List<BackupProgress>();
    }

    /// <summary>
    /// 一步进度
    /// </summary>
    [Serializable]
    public class BackupProgress
    {
        public bool IsStart { get; set; }

        public int Percentage { get; set; }

        public bool IsError { get; set; }

        public string Message { get; set; }

        public bool IsComplete { get; set; }
    }
}
