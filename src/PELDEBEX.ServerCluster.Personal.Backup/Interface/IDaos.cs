/*
 * Persistence contracts for the backup module. Backup configuration and restore configuration are
 * each a single object, read with Get and replaced with Save. Schedule tasks are keyed by Guid and
 * carry a BackupConfiguration as their data. Restore points are listed, saved and removed as
 * RestoreEntity records.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Library.Schedule;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 备份配置Dao
    /// </summary>
    public interface IBackupConfigurationDao
    {
        BackupConfiguration Get();

        void Save(BackupConfiguration backupConfiguration);
    }

    /// <summary>
    /// 备份计划Dao
    /// </summary>
    public interface IBackupScheduleDao
    {
        /// <summary>
        /// Each returned task pairs an ISchedule, whose Type tells which kind it is, with the
        /// BackupConfiguration it holds.
        /// </summary>
        IList<IScheduleTask<BackupConfiguration>> LoadAll();

        /// <summary>
        /// 添加计划任务，返回新的 Id
        /// </summary>
        Guid Add(IScheduleTask<BackupConfiguration> task);

        void Update(IScheduleTask<BackupConfiguration> task);

        void Delete(Guid id);
    }

    /// <summary>
    /// 恢复点Dao
    /// </summary>
    public interface IRestoreDao
    {
        IList<RestoreEntity> LoadAll();

        /// <summary>
        /// 保存恢复点；Destination 相同的恢复点被替换
        /// </summary>
        void Save(RestoreEntity restoreEntity);

        void Remove(RestoreEntity restoreEntity);
    }

    /// <summary>
    /// 恢复配置Dao
    /// </summary>
    public interface IRestoreConfigurationDao
    {
        RestoreConfiguration Get();

        void Save(RestoreConfiguration restoreConfiguration);
    }
}
