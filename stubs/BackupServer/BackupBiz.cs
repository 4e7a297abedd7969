// Stand-in for the backup server of the ServerCluster: backs a folder up into zip files (<time>.bak, with
// the restore point beside it as <time>.bak.meta) and restores them, in the background, reporting its progress.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace PELDEBEX.ServerCluster.Personal.Backup.Server
{
    public class BackupBiz : IBackupBiz
    {
        private readonly DataFolder _dataFolder;
        private readonly IRestoreDao _restoreDao;
        private readonly IRestoreConfigurationDao _restoreConfigurationDao;
        private readonly List<BackupProgress> _progresses = new List<BackupProgress>();
        private CancellationTokenSource _cancellation = new CancellationTokenSource();
        private Task _job = Task.CompletedTask;

        public BackupBiz(DataFolder dataFolder, IRestoreDao restoreDao, IRestoreConfigurationDao restoreConfigurationDao)
        {
            _dataFolder = dataFolder;
            _restoreDao = restoreDao;
            _restoreConfigurationDao = restoreConfigurationDao;
        }

        public void BackupAsync(BackupConfiguration backupConfiguration)
        {
            Start(token => Backup(backupConfiguration, token));
        }

        public void RestoreAsync(IList<string> files)
        {
            Start(token => Restore(files, token));
        }

        public BackupState GetState()
        {
            lock (_progresses)
            {
                var state = new BackupState { BackupProgresses = _progresses.ToList() };
                _progresses.Clear();
                return state;
            }
        }

        public void Cancel()
        {
            _cancellation.Cancel();
        }

        private void Start(Action<CancellationToken> job)
        {
            lock (_progresses)
            {
                if (!_job.IsCompleted)
                {
                    Report(new BackupProgress { IsError = true, Message = "另一个任务正在运行。" });
                    return;
                }
                _cancellation = new CancellationTokenSource();
                var token = _cancellation.Token;
                _job = Task.Run(() =>
                {
                    try
                    {
                        job(token);
                    }
                    catch (OperationCanceledException)
                    {
                        Report(new BackupProgress { IsError = true, Message = "已取消。" });
                    }
                    catch (Exception ex)
                    {
                        Report(new BackupProgress { IsError = true, Message = ex.Message });
                    }
                });
            }
        }

        /// <summary>
        /// A full backup when it is forced, when the target holds no full backup of the folder yet, or when
        /// MaximumDifferential differentials already follow the last one; else a differential of the files
        /// changed since the last full backup.
        /// </summary>
        private void Backup(BackupConfiguration configuration, CancellationToken token)
        {
            var started = DateTime.UtcNow;
            Report(new BackupProgress { IsStart = true, Message = $"开始备份 {configuration.SourceDir} 到 {configuration.TargetDir}" });
            if (!Directory.Exists(configuration.SourceDir))
            {
                throw new DirectoryNotFoundException($"要备份的文件夹不存在：{configuration.SourceDir}");
            }
            var source = Path.GetFullPath(configuration.SourceDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var target = Path.GetFullPath(configuration.TargetDir);
            Directory.CreateDirectory(target);

            var records = _dataFolder.Load("backups", () => new List<BackupRecord>());
            var ofFolder = records.Where(record => IsSamePath(record.SourceDir, source)
                && IsSamePath(Path.GetDirectoryName(record.File), target) && File.Exists(record.File)).ToList();
            var full = ofFolder.LastOrDefault(record => record.IsFullBackup);
            var isFull = configuration.ForceFullBackup || full == null
                || ofFolder.Count(record => record.Date > full.Date) >= configuration.MaximumDifferential;
            var files = Directory.GetFiles(source, "*", SearchOption.AllDirectories)
                .Where(path => isFull || File.GetLastWriteTimeUtc(path) > full.Date).ToList();
            Report(new BackupProgress { Message = $"{(isFull ? "完全" : "差异")}备份：{files.Count} 个文件" });

            var file = Path.Combine(target, started.ToLocalTime().ToString("yyyyMMddHHmmssfff") + ".bak");
            try
            {
                using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                {
                    for (var i = 0; i < files.Count; i++)
                    {
                        token.ThrowIfCancellationRequested();
                        var name = files[i].Substring(source.Length).Replace('\\', '/');
                        zip.CreateEntryFromFile(files[i], name);
                        Report(new BackupProgress { Percentage = (i + 1) * 100 / files.Count, Message = name });
                    }
                }
                token.ThrowIfCancellationRequested();
            }
            catch
            {
                File.Delete(file);
                throw;
            }

            var restore = new RestoreEntity
            {
                Date = started,
                IsFullBackup = isFull,
                FullBackupFile = isFull ? null : full.File,
                Destination = file,
                Size = new FileInfo(file).Length,
                Status = RestoreStatus.Waiting
            };
            using (var stream = File.Create(file + ".meta"))
            {
                new XmlSerializer(typeof(RestoreEntity)).Serialize(stream, restore);
            }
            _restoreDao.Save(restore);
            records.Add(new BackupRecord { SourceDir = source, File = file, IsFullBackup = isFull, Date = started });
            _dataFolder.Save("backups", records);
            Report(new BackupProgress { IsComplete = true, Message = $"备份完成：{file}" });
        }

        /// <summary>
        /// Extracts the files in their order into the folder of the restore configuration.
        /// </summary>
        private void Restore(IList<string> files, CancellationToken token)
        {
            var folder = _restoreConfigurationDao.Get().RestoreDir;
            Report(new BackupProgress { IsStart = true, Message = $"开始恢复到 {folder}" });
            foreach (var file in files)
            {
                using (var zip = ZipFile.OpenRead(file))
                {
                    for (var i = 0; i < zip.Entries.Count; i++)
                    {
                        token.ThrowIfCancellationRequested();
                        var entry = zip.Entries[i];
                        var path = Path.Combine(folder, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        if (entry.Name.Length > 0)
                        {
                            entry.ExtractToFile(path, true);
                        }
                        Report(new BackupProgress { Percentage = (i + 1) * 100 / zip.Entries.Count, Message = entry.FullName });
                    }
                }
            }
            Report(new BackupProgress { IsComplete = true, Message = $"恢复完成：{folder}" });
        }

        private void Report(BackupProgress progress)
        {
            lock (_progresses)
            {
                _progresses.Add(progress);
            }
        }

        private static bool IsSamePath(string path, string other)
        {
            return string.Equals(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar),
                Path.GetFullPath(other).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        [Serializable]
        private class BackupRecord
        {
            public string SourceDir { get; set; }

            public string File { get; set; }

            public bool IsFullBackup { get; set; }

            public DateTime Date { get; set; }
        }
    }
}
