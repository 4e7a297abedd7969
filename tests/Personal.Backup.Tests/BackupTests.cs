/*
 * Tests the backup window end to end. Each test builds folders, starts a backup through the UI,
 * waits on the status log, then checks what is left in the target folder: the .bak zip, its .meta
 * restore point and the entries inside it. Work on controls goes through Run. The last test swaps
 * in a fake IBackupBiz to check how the status control recovers from a failed poll and stops
 * polling when its window closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Library.XML;
using Xunit;
using static PELDEBEX.ServerCluster.Personal.Backup.Tests.TestApp;

namespace PELDEBEX.ServerCluster.Personal.Backup.Tests
{
    public class BackupTests
    {
        [Fact]
        public void GoSavesTheConfigurationAndTheStatusTabFollowsTheBackup()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt", "sub/b.txt");
                var target = NewFolder();
                var form = MainWindow();
                Go(form, source, target);
                // The status tab must be selected as soon as Go returns, while the backup may
                // still be running.
                Assert.Equal(Field<XtraTabPage>(form, "tpStatus"), Field<XtraTabControl>(form, "tcMain").SelectedTabPage);
                var log = WaitForBackup(form, source, target);

                // Entry names are relative to the source folder and use forward slashes, so the
                // nested file shows as sub/b.txt.
                Assert.Contains("sub/b.txt", log);
                var backup = Directory.GetFiles(target, "*.bak").Single();
                // An empty target holds no earlier full backup of the folder, so the first run is
                // full.
                Assert.True(XmlDataClass.FromXmlFile<RestoreEntity>(backup + ".meta").IsFullBackup);
                using (var zip = ZipFile.OpenRead(backup))
                {
                    Assert.Equal(new[] { "a.txt", "sub/b.txt" }, zip.Entries.Select(entry => entry.FullName).OrderBy(name => name));
                }
                SelectTab<CtrlHome>(form, "tpHome", "m_CtrlHome");
                var backupNow = SelectTab<CtrlBackupNow>(form, "tpBackupNow", "m_CtrlBackupNow");
                Assert.Equal(new[] { "立即备份", "马上备份所选的文件夹。", "强制完全备份", "差异备份的最大数量：" },
                    new[] { Field<Label>(backupNow, "lblTitle").Text, Field<Label>(backupNow, "lblDescription").Text,
                        Field<CheckEdit>(backupNow, "chkForceFullBackup").Properties.Caption, Field<LabelControl>(backupNow, "lblDifferentialsNumber").Text });
                // The Backup Now page shows the folders of the last Go, which shows that the
                // configuration was saved.
                Assert.Equal(source, SourceBox(backupNow).Text);
                Assert.Equal(target, Field<TextEdit>(backupNow, "txtTargetFolder").Text);
            });
        }

        [Fact]
        public void GoWithAnEmptyTargetFolderWarnsAndStartsNothing()
        {
            Run(() =>
            {
                var form = MainWindow();
                var backupNow = SelectTab<CtrlBackupNow>(form, "tpBackupNow", "m_CtrlBackupNow");
                // A single space must count as empty, so the check has to treat whitespace-only
                // text as blank.
                Field<TextEdit>(backupNow, "txtTargetFolder").Text = " ";
                Assert.Equal(new[] { "目标文件夹为空，请选择目标文件夹。" }, Answering(Field<SimpleButton>(backupNow, "btnGo").PerformClick));
                // The tab stays on Backup Now, so no backup was started.
                Assert.Equal(Field<XtraTabPage>(form, "tpBackupNow"), Field<XtraTabControl>(form, "tcMain").SelectedTabPage);
            });
        }

        [Fact]
        public void ADifferentialHoldsTheChangedFilesUntilMaximumDifferentialFollowTheFullBackup()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt", "b.txt");
                var target = NewFolder();
                var form = MainWindow();
                for (var i = 0; i < 3; i++)
                {
                    // With the outcome true, false, true, MaximumDifferential must be 1 here. Run
                    // 2 finds 0 records after the full backup (0 < 1, so differential). Run 3
                    // finds 1 (1 >= 1, so full again).
                    Go(form, source, target, differential: true);
                    WaitForBackup(form, source, target);
                    File.WriteAllText(Path.Combine(source, "a.txt"), "changed");
                    // The differential keeps a file only if its write time is later than the full
                    // backup's start time. Moving the time a minute ahead keeps the two from tying
                    // within clock resolution.
                    File.SetLastWriteTimeUtc(Path.Combine(source, "a.txt"), DateTime.UtcNow.AddMinutes(1));
                }

                // File names are local timestamps in yyyyMMddHHmmssfff form, so sorting by name
                // sorts by time.
                var points = Directory.GetFiles(target, "*.meta").OrderBy(file => file).Select(XmlDataClass.FromXmlFile<RestoreEntity>).ToList();
                Assert.Equal(new[] { true, false, true }, points.Select(point => point.IsFullBackup));
                // The differential points back to the first full backup, not to the one made after
                // it.
                Assert.Equal(points[0].Destination, points[1].FullBackupFile);
                using (var zip = ZipFile.OpenRead(points[1].Destination))
                {
                    // Only a.txt changed since the full backup, so b.txt is left out.
                    Assert.Equal("a.txt", zip.Entries.Single().FullName);
                }
            });
        }

        [Fact]
        public void CancelStopsTheBackupAndLeavesNoBackupFileNorRestorePoint()
        {
            Run(() =>
            {
                var source = NewFolder();
                var random = new Random(1);
                // Three hundred files of 64 KiB of seeded random bytes, about 19.7 MB that barely
                // compresses, keep the backup running long enough for the cancel to land before it
                // finishes.
                var data = new byte[65536];
                for (var i = 0; i < 300; i++)
                {
                    random.NextBytes(data);
                    File.WriteAllBytes(Path.Combine(source, i + ".dat"), data);
                }
                var target = NewFolder();
                var form = MainWindow();
                Go(form, source, target);
                Click(Field<HyperLinkEdit>(Field<CtrlStatus>(form, "m_CtrlStatus"), "linkCancel"));

                // The OperationCanceledException is reported as an error with the message 已取消。,
                // and the log shows it after "Error".
                Assert.Contains("Error 已取消。", WaitForBackup(form, source, target, "已取消"));
                // The catch around the zip deletes the partial .bak, and the .meta is never
                // written, so the target stays empty.
                Assert.Empty(Directory.GetFiles(target));
                // A cancelled run never reaches the step that saves the restore point.
                Assert.DoesNotContain(Get<IRestoreDao>("RestoreDao").LoadAll(), point => point.Destination.StartsWith(target));
            });
        }

        [Fact]
        public void AMissingFolderIsReportedAsAnError()
        {
            Run(() =>
            {
                var source = Path.Combine(NewFolder(), "missing");
                var target = NewFolder();
                var form = MainWindow();
                Go(form, source, target);
                // The folder check throws before any zip is opened, so its message becomes the
                // error line.
                WaitForBackup(form, source, target, "Error 要备份的文件夹不存在：" + source);
                Assert.Empty(Directory.GetFiles(target));
            });
        }

        /// <summary>
        /// A backup service whose first GetState fails, as in a short outage, and whose second ends one run and starts the next.
        /// </summary>
        private class OutageBackupBiz : IBackupBiz
        {
            /// <summary>
            /// Incremented atomically inside GetState; the test thread reads it to tell how many
            /// polls have run.
            /// </summary>
            public int Calls;

            public void BackupAsync(BackupConfiguration backupConfiguration) { }

            public void RestoreAsync(IList<string> files) { }

            public BackupState GetState()
            {
                if (Interlocked.Increment(ref Calls) == 1)
                {
                    throw new InvalidOperationException("outage");
                }
                var state = new BackupState();
                // Calls has already been incremented here, so this branch is the second poll. It
                // returns an old line followed by a start line.
                if (Calls == 2)
                {
                    state.BackupProgresses.Add(new BackupProgress { Message = "old" });
                    state.BackupProgresses.Add(new BackupProgress { IsStart = true, Message = "new" });
                }
                return state;
            }

            public void Cancel() { }
        }

        [Fact]
        public void TheStatusIsEnabledAgainAfterAnOutageAndStopsPollingWhenClosed()
        {
            var backupBiz = new OutageBackupBiz();
            var errors = new List<object>();
            // Catches exceptions on any thread. A throw on the polling thread would otherwise not
            // fail this test.
            UnhandledExceptionEventHandler unhandled = (sender, e) => errors.Add(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += unhandled;
            Form window = null;
            CtrlStatus status = null;
            Run(() =>
            {
                window = new Form();
                status = new CtrlStatus(backupBiz);
                window.Controls.Add(status);
                window.Show();
                status.LoadData();
            });
            // Waits up to 10 seconds for a third poll, which shows that polling went on after the
            // first call failed.
            Assert.True(SpinWait.SpinUntil(() => backupBiz.Calls >= 3, 10000));
            // The control must be enabled again once a poll succeeds after the outage.
            Run(() => Assert.True(status.Enabled));
            // A start progress clears the log, so only "new" is left and "old" is gone.
            Run(() => Assert.Equal("new", Field<MemoEdit>(status, "txtLog").Text.Trim()));

            Run(window.Dispose);
            // Disposing the window must end the polling thread within 5 seconds.
            Assert.True(Field<Thread>(status, "_thread").Join(5000));
            AppDomain.CurrentDomain.UnhandledException -= unhandled;
            // No exception may escape during the outage or the shutdown.
            Assert.Empty(errors);
        }
    }
}
