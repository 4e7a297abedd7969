using System;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 备份配置
    /// </summary>
    [Serializable]
    public class BackupConfiguration
    {
        /// <summary>
        /// 要备份的文件夹
        /// </summary>
        public string SourceDir { get; set; }

        /// <summary>
        /// 备份文件存放的文件夹
        /// </summary>
        public string TargetDir { get; set; }

        public bool ForceFullBackup { get; set; }

        /// <summary>
        /// 两次完全备份之间最多的差异备份数
        /// </summary>
        public int MaximumDifferential { get; set; }
    }

    /// <summary>
    /// 恢复配置
    /// </summary>
    [Serializable]
    public class RestoreConfiguration
    {
        /// <summary>
        /// 恢复到的文件夹
        /// </summary>
        public string RestoreDir { get; set; }
    }
}
