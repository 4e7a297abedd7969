using System;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 恢复点状态
    /// </summary>
    public enum RestoreStatus
    {
        /// <summary>
        /// 可以恢复
        /// </summary>
        Waiting
    }

    /// <summary>
    /// 恢复点 (备份文件旁的 .meta 文件)
    /// </summary>
    [Serializable]
    public class RestoreEntity
    {
        /// <summary>
        /// 备份时间 (UTC)
        /// </summary>
        public DateTime Date { get; set; }

        public bool IsFullBackup { get; set; }

        /// <summary>
        /// 差异备份所依据的完全备份文件
        /// </summary>
        public string FullBackupFile { get; set; }

        /// <summary>
        /// 备份文件
        /// </summary>
        public string Destination { get; set; }

        public long Size { get; set; }

        public RestoreStatus Status { get; set; }
    }
}
