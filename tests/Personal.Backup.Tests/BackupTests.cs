using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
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
                Assert.Equal(Field<XtraTabPage>(form, "tpStatus"), Field<XtraTabControl>(form, "tcMain").SelectedTabPage);
                var log = WaitForBackup(form, source, target);

                Assert.Contains("sub/b.txt", log);
                var backup = Directory.GetFiles(target, "*.bak").Single();
                Assert.True(XmlDataClass.FromXmlFile<RestoreEntity>(backup + ".meta").IsFullBackup);
                using (var zip = ZipFile.OpenRead(backup))
                {
                    Assert.Equal(new[] { "a.txt", "sub/b.txt" }, zip.Entries.Select(entry => entry.FullName).OrderBy(name => name));
                }
                SelectTab<CtrlHome>(form, "tpHome", "m_CtrlHome");
                var backupNow = SelectTab<CtrlBackupNow>(form, "tpBackupNow", "m_CtrlBackupNow");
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
                Field<TextEdit>(backupNow, "txtTargetFolder").Text = " ";
                Assert.Equal(new[] { "目标文件夹为空，请选择目标文件夹。" }, Answering(Field<SimpleButton>(backupNow, "btnGo").PerformClick));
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
                    Go(form, source, target, differential: true);
                    WaitForBackup(form, source, target);
                    File.WriteAllText(Path.Combine(source, "a.txt"), "changed");
                    File.SetLastWriteTimeUtc(Path.Combine(source, "a.txt"), DateTime.UtcNow.AddMinutes(1));
                }

                var points = Directory.GetFiles(target, "*.meta").OrderBy(file => file).Select(XmlDataClass.FromXmlFile<RestoreEntity>).ToList();
                Assert.Equal(new[] { true, false, true }, points.Select(point => point.IsFullBackup));
                Assert.Equal(points[0].Destination, points[1].FullBackupFile);
                using (var zip = ZipFile.OpenRead(points[1].Destination))
                {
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
                var data = new byte[65536];
                for (var i = 0; i < 300; i++)
                {
                    random.NextBytes(data);
                    File.WriteAllBytes(Path.Combine(source, i + ".dat"), data);
                }
                var target = NewFolder();
                var form = MainWindow();
                Go(form, source, target);
                Click(Field<HyperLinkEdit>(Field<CtrlStatus>(form, "m_CtrlStatus"), "hyperLinkEdit1"));

                Assert.Contains("Error 已取消。", WaitForBackup(form, source, target, "已取消"));
                Assert.Empty(Directory.GetFiles(target));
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
                WaitForBackup(form, source, target, "Error 要备份的文件夹不存在：" + source);
                Assert.Empty(Directory.GetFiles(target));
            });
        }
    }
}
