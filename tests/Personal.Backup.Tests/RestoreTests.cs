/*
 * Drives the Restore tab through TestApp. Most tests back up a temporary folder twice, giving a
 * full point and then a differential one. They then restore, import or remove points and check
 * both the tree list rows and what RestoreDao stores; a last test edits the restore folder through
 * the configuration dialog. Row cells are read by column position: column 1 holds Yes for a full
 * point and No for a differential, column 2 the backup file it builds on, column 3 its own backup
 * file, column 4 its size and column 5 its status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using static PELDEBEX.ServerCluster.Personal.Backup.Tests.TestApp;

namespace PELDEBEX.ServerCluster.Personal.Backup.Tests
{
    public class RestoreTests
    {
        /// <summary>
        /// A full backup of the folder into a new target, then a differential of a.txt changed; returns the two backup files.
        /// </summary>
        private static string[] BackUpTwice(FrmMain form, string source)
        {
            var target = NewFolder();
            // Passing differential: true makes Go clear the force-full flag. The first run into
            // the empty target still yields a point with no base, as the assertions on rows[0]
            // show.
            Go(form, source, target, differential: true);
            WaitForBackup(form, source, target);
            File.WriteAllText(Path.Combine(source, "a.txt"), "changed");
            // Moving the write time a minute ahead keeps a.txt's timestamp clearly apart from the
            // one the full backup saw, even when both runs happen close together.
            File.SetLastWriteTimeUtc(Path.Combine(source, "a.txt"), DateTime.UtcNow.AddMinutes(1));
            Go(form, source, target, differential: true);
            WaitForBackup(form, source, target);
            // The tests rely on [0] being the full point and [1] the differential after this
            // ordering by name.
            return Directory.GetFiles(target, "*.bak").OrderBy(file => file).ToArray();
        }

        private static List<object[]> Rows(CtrlRestore restore)
        {
            var list = Field<TreeList>(restore, "treeListRestores");
            // The method builds one array per top-level node, calling GetValue for every column in
            // collection order, so array indexes follow column positions.
            return list.Nodes.Cast<TreeListNode>().Select(node => list.Columns.Cast<TreeListColumn>().Select(node.GetValue).ToArray()).ToList();
        }

        private static void Select(CtrlRestore restore, string backup)
        {
            var list = Field<TreeList>(restore, "treeListRestores");
            list.Selection.Clear();
            // Single throws if no row, or more than one row, holds this backup in colDestination,
            // so a wrong lookup fails here instead of restoring another point.
            list.Selection.Add(list.Nodes.Cast<TreeListNode>().Single(node => Equals(node.GetValue(Field<TreeListColumn>(restore, "colDestination")), backup)));
        }

        /// <summary>
        /// Restores the backup from the Restore tab and waits until the Status tab's log ends.
        /// </summary>
        private static void RestoreNow(FrmMain form, string backup, string output)
        {
            var restore = SelectTab<CtrlRestore>(form, "tpRestore", "m_CtrlRestore");
            Select(restore, backup);
            // The log is cleared so that WaitForLog cannot match text left by an earlier backup or
            // restore.
            Log(form).Text = string.Empty;
            Field<SimpleButton>(restore, "btnRestore").PerformClick();
            // An accepted restore switches to the Status tab; a refused one stays on the Restore
            // tab, as ARestorePointWhoseBackupFileIsGone checks.
            Assert.Equal(Field<XtraTabPage>(form, "tpStatus"), Field<XtraTabControl>(form, "tcMain").SelectedTabPage);
            WaitForLog(form, "开始恢复到 " + output, "恢复完成：");
        }

        [Fact]
        public void RestoreNowExtractsTheFullAndTheDifferentialPointIntoTheConfiguredFolder()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt", "sub/b.txt");
                var output = NewFolder();
                var form = MainWindow();
                var backups = BackUpTwice(form, source);
                var target = Path.GetDirectoryName(backups[0]);
                // The restore folder is saved through the DAO, and the start text RestoreNow waits
                // for names this same folder.
                Get<IRestoreConfigurationDao>("RestoreConfigurationDao").Save(new RestoreConfiguration { RestoreDir = output });

                var restore = SelectTab<CtrlRestore>(form, "tpRestore", "m_CtrlRestore");
                // Other tests leave points in the shared store, so only rows under this target are
                // kept; sorting by path keeps the full point first.
                var rows = Rows(restore).Where(row => ((string)row[3]).StartsWith(target)).OrderBy(row => row[3]).ToList();
                // The full point reads Yes, has no base file, and reports its own path, its file
                // length and Waiting.
                Assert.Equal(new object[] { "Yes", null, backups[0], new FileInfo(backups[0]).Length, RestoreStatus.Waiting }, rows[0].Skip(1));
                // The differential reads No and names the full backup as its base.
                Assert.Equal(new object[] { "No", backups[0], backups[1] }, rows[1].Skip(1).Take(3));

                RestoreNow(form, backups[0], output);
                Assert.Equal("text of a.txt", File.ReadAllText(Path.Combine(output, "a.txt")));
                Assert.Equal("text of sub/b.txt", File.ReadAllText(Path.Combine(output, "sub", "b.txt")));

                // Restoring the differential point into the same folder leaves a.txt with its
                // changed text.
                RestoreNow(form, backups[1], output);
                Assert.Equal("changed", File.ReadAllText(Path.Combine(output, "a.txt")));
            });
        }

        [Fact]
        public void ARestorePointWhoseBackupFileIsGoneWarnsAndRestoresNothing()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt");
                var form = MainWindow();
                var backups = BackUpTwice(form, source);
                // Deleting the full backup removes the differential point's base file.
                File.Delete(backups[0]);

                var restore = SelectTab<CtrlRestore>(form, "tpRestore", "m_CtrlRestore");
                Select(restore, backups[1]);
                // The restore is refused with one message, and the Status tab is not selected.
                Assert.Equal(new[] { "目标文件夹中没有备份文件。" }, Answering(Field<SimpleButton>(restore, "btnRestore").PerformClick));
                Assert.Equal(Field<XtraTabPage>(form, "tpRestore"), Field<XtraTabControl>(form, "tcMain").SelectedTabPage);
            });
        }

        [Fact]
        public void ImportAddsBackupsMovedWithTheirMetaFilesAndZipFilesAndRefusesOtherFiles()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt");
                var form = MainWindow();
                var target = Path.GetDirectoryName(BackUpTwice(form, source)[0]);
                var moved = NewFolder();
                foreach (var file in Directory.GetFiles(target))
                {
                    File.Copy(file, Path.Combine(moved, Path.GetFileName(file)));
                }
                var backups = Directory.GetFiles(moved, "*.bak").OrderBy(file => file).ToArray();
                // The zip holds a bare directory entry and two files copied from a.txt, which
                // BackUpTwice has already changed.
                var zip = Path.Combine(NewFolder(), "plain.zip");
                var text = Path.Combine(source, "a.txt");
                using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    archive.CreateEntry("inner/");
                    archive.CreateEntryFromFile(text, "inner/n.txt");
                    archive.CreateEntryFromFile(text, "a.txt");
                }
                // Only the full backup loses its meta file, so importing it must fail while the
                // differential still imports.
                File.Delete(backups[0] + ".meta");

                var restore = SelectTab<CtrlRestore>(form, "tpRestore", "m_CtrlRestore");
                var dialog = Field<OpenFileDialog>(restore, "openFileDialog");
                var open = Field<SimpleButton>(restore, "btnOpen");
                var count = Rows(restore).Count;
                // Choosing the differential's meta file, the zip, or the differential's .bak
                // raises no message box.
                Assert.Empty(Choosing(backups[1] + ".meta", dialog, open.PerformClick));
                Assert.Empty(Choosing(zip, dialog, open.PerformClick));
                Assert.Empty(Choosing(backups[1], dialog, open.PerformClick));
                // The full backup without its meta file is refused with a message naming the
                // missing meta path.
                Assert.Equal(new[] { $"找不到文件 {backups[0]}.meta。" }, Choosing(backups[0], dialog, open.PerformClick));
                Assert.Equal(new[] { $"无效的文件 {text}。" }, Choosing(text, dialog, open.PerformClick));

                var rows = Rows(restore);
                // Three imports succeeded but only two rows were added, because the differential's
                // meta file and its .bak yield a single row between them.
                Assert.Equal(count + 2, rows.Count);
                Assert.Contains(rows, row => Equals(row[2], backups[0]) && Equals(row[3], backups[1]));
                // The zip appears as a full point whose size is the zip's file length.
                Assert.Contains(rows, row => Equals(row[1], "Yes") && Equals(row[3], zip) && Equals(row[4], new FileInfo(zip).Length));
                var stored = Get<IRestoreDao>("RestoreDao").LoadAll().Select(point => point.Destination).ToList();
                Assert.Contains(backups[1], stored);
                Assert.Contains(zip, stored);

                var output = NewFolder();
                Get<IRestoreConfigurationDao>("RestoreConfigurationDao").Save(new RestoreConfiguration { RestoreDir = output });
                RestoreNow(form, zip, output);
                // inner/n.txt was created from a.txt after it changed, so it reads changed; the
                // bare directory entry does not stop extraction.
                Assert.Equal("changed", File.ReadAllText(Path.Combine(output, "inner", "n.txt")));
                Assert.True(File.Exists(Path.Combine(output, "a.txt")));
            });
        }

        [Fact]
        public void RemoveDropsTheRowAndTheStoredRestorePoint()
        {
            Run(() =>
            {
                var source = NewFolder("a.txt");
                var form = MainWindow();
                var backup = BackUpTwice(form, source)[1];

                var restore = SelectTab<CtrlRestore>(form, "tpRestore", "m_CtrlRestore");
                Select(restore, backup);
                // Remove acts on the selected row and must drop it from both the tree list and
                // RestoreDao.
                Field<SimpleButton>(restore, "btnRemove").PerformClick();
                Assert.DoesNotContain(Rows(restore), row => Equals(row[3], backup));
                Assert.DoesNotContain(Get<IRestoreDao>("RestoreDao").LoadAll(), point => point.Destination == backup);
            });
        }

        [Fact]
        public void TheConfigurationDialogShowsTheRestoreFolderAndSavesANewOne()
        {
            Run(() =>
            {
                var dao = Get<IRestoreConfigurationDao>("RestoreConfigurationDao");
                var before = NewFolder();
                var after = NewFolder();
                dao.Save(new RestoreConfiguration { RestoreDir = before });
                var restore = SelectTab<CtrlRestore>(MainWindow(), "tpRestore", "m_CtrlRestore");
                string shown = null;
                Form shownDialog = null;
                // Instead of setting DialogResult, the callback edits the dialog's folder box and
                // clicks the configuration control's only SimpleButton. Single fails unless
                // exactly one such button exists.
                Answering(Field<SimpleButton>(restore, "btnConfiguration").PerformClick, dialog =>
                {
                    shownDialog = dialog;
                    var configuration = Field<CtrlRestoreConfiguration>(dialog, "ctrlRestoreConfiguration");
                    var folder = Field<TextEdit>(configuration, "txtRestoreDir");
                    shown = folder.Text;
                    folder.Text = after;
                    configuration.Controls.OfType<SimpleButton>().Single().PerformClick();
                });
                Assert.Equal(before, shown);
                Assert.Equal(after, dao.Get().RestoreDir);
                // The disposed dialog shows that clicking the button both saved and closed it.
                Assert.True(shownDialog.IsDisposed);
            });
        }
    }
}
