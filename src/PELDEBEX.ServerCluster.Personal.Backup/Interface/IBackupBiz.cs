using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 备份服务
    /// </summary>
    public interface IBackupBiz
    {
        /// <summary>
        /// 在后台按配置备份
        /// </summary>
        void BackupAsync(BackupConfiguration backupConfiguration);

        /// <summary>
        /// 在后台依次恢复这些备份文件 (先完全备份，再差异备份)
        /// </summary>
        void RestoreAsync(IList<string> files);

        /// <summary>
        /// 取得上次调用以来的进度
        /// </summary>
        BackupState GetState();

        /// <summary>
        /// 取消正在运行的备份或恢复
        /// </summary>
        void Cancel();
    }
}
