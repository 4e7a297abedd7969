// Stand-in for the backup server of the ServerCluster: its configuration, restore point and schedule
// records, kept in its data folder. Its scheduler is not rebuilt: saved schedules are kept, not run.
using System;
using System.Collections.Generic;
using PELDEBEX.Library.Schedule;

namespace PELDEBEX.ServerCluster.Personal.Backup.Server
{
    public class BackupConfigurationDao : IBackupConfigurationDao
    {
        private readonly DataFolder _dataFolder;

        public BackupConfigurationDao(DataFolder dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public BackupConfiguration Get()
        {
            return _dataFolder.Load("backup-configuration", () => new BackupConfiguration { MaximumDifferential = 6 });
        }

        public void Save(BackupConfiguration backupConfiguration)
        {
            _dataFolder.Save("backup-configuration", backupConfiguration);
        }
    }

    public class RestoreConfigurationDao : IRestoreConfigurationDao
    {
        private readonly DataFolder _dataFolder;
        private readonly IBackupConfigurationDao _backupConfigurationDao;

        public RestoreConfigurationDao(DataFolder dataFolder, IBackupConfigurationDao backupConfigurationDao)
        {
            _dataFolder = dataFolder;
            _backupConfigurationDao = backupConfigurationDao;
        }

        /// <summary>
        /// The saved configuration; until one is saved, restores go to the folder that the backups cover.
        /// </summary>
        public RestoreConfiguration Get()
        {
            return _dataFolder.Load("restore-configuration", () => new RestoreConfiguration { RestoreDir = _backupConfigurationDao.Get().SourceDir });
        }

        public void Save(RestoreConfiguration restoreConfiguration)
        {
            _dataFolder.Save("restore-configuration", restoreConfiguration);
        }
    }

    public class RestoreDao : IRestoreDao
    {
        private readonly DataFolder _dataFolder;

        public RestoreDao(DataFolder dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public IList<RestoreEntity> LoadAll()
        {
            return Load();
        }

        public void Save(RestoreEntity restoreEntity)
        {
            lock (_dataFolder)
            {
                var restores = Load();
                restores.RemoveAll(restore => IsSame(restore, restoreEntity));
                restores.Add(restoreEntity);
                _dataFolder.Save("restore-points", restores);
            }
        }

        public void Remove(RestoreEntity restoreEntity)
        {
            lock (_dataFolder)
            {
                var restores = Load();
                restores.RemoveAll(restore => IsSame(restore, restoreEntity));
                _dataFolder.Save("restore-points", restores);
            }
        }

        private List<RestoreEntity> Load()
        {
            return _dataFolder.Load("restore-points", () => new List<RestoreEntity>());
        }

        private static bool IsSame(RestoreEntity restore, RestoreEntity other)
        {
            return string.Equals(restore.Destination, other.Destination, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class BackupScheduleDao : IBackupScheduleDao
    {
        private readonly DataFolder _dataFolder;

        public BackupScheduleDao(DataFolder dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public IList<IScheduleTask<BackupConfiguration>> LoadAll()
        {
            return Load();
        }

        public Guid Add(IScheduleTask<BackupConfiguration> task)
        {
            task.Id = Guid.NewGuid();
            Store(task, true);
            return task.Id;
        }

        public void Update(IScheduleTask<BackupConfiguration> task)
        {
            Store(task, false);
        }

        /// <summary>
        /// Update stores only a task that is stored already: one that was deleted stays deleted.
        /// </summary>
        private void Store(IScheduleTask<BackupConfiguration> task, bool add)
        {
            lock (_dataFolder)
            {
                var tasks = Load();
                if (tasks.RemoveAll(item => item.Id == task.Id) > 0 || add)
                {
                    tasks.Add(task);
                    _dataFolder.Save("schedules", tasks);
                }
            }
        }

        public void Delete(Guid id)
        {
            lock (_dataFolder)
            {
                var tasks = Load();
                tasks.RemoveAll(item => item.Id == id);
                _dataFolder.Save("schedules", tasks);
            }
        }

        private List<IScheduleTask<BackupConfiguration>> Load()
        {
            return _dataFolder.Load("schedules", () => new List<IScheduleTask<BackupConfiguration>>());
        }
    }
}
