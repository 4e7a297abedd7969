/*
 * Checks the backup program from outside and from inside. The first test runs the built executable
 * under mono from a copied folder and reads its standard output. It passes only if the process is
 * still running three seconds after the data folder appears, the start message was logged, and no
 * failure was logged. The second test builds the main window on TestApp's shared UI thread and
 * reads its private controls by reflection. It uses Answering to respond to the dialog a click
 * opens, so the close button can be checked with both a No and a Yes answer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;
using static PELDEBEX.ServerCluster.Personal.Backup.Tests.TestApp;

namespace PELDEBEX.ServerCluster.Personal.Backup.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ProgramStartsAndLogsItsStart()
        {
            // The program's own folder, copied, so that its data folder is a temporary one.
            var bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // The path climbs five levels from the test's output folder to the repository root,
            // then descends into the program's bin. The name of the output folder's parent picks
            // the same build configuration: a base directory ending bin/Debug/net48 leads to the
            // program's bin/Debug/net48.
            var program = Path.Combine(bin, "../../../../../src/PELDEBEX.ServerCluster.Personal.Backup/bin", Path.GetFileName(Path.GetDirectoryName(bin)), "net48");
            var folder = NewFolder();
            foreach (var file in Directory.GetFiles(program, "*", SearchOption.AllDirectories))
            {
                // Adding 1 to program.Length drops the program folder and its separator, so each
                // copy keeps its relative path and the next line can rebuild its subfolders.
                var copy = Path.Combine(folder, file.Substring(program.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // UseShellExecute must be false for RedirectStandardOutput to work; the redirected
            // lines reach the handler below.
            var info = new ProcessStartInfo("mono", Path.Combine(folder, "PELDEBEX.ServerCluster.Personal.Backup.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            var output = new StringBuilder();
            using (var process = new Process { StartInfo = info })
            {
                process.OutputDataReceived += (sender, e) =>
                {
                    // The handler runs on a thread-pool thread while Logged reads on the test
                    // thread, so both lock the same builder.
                    lock (output)
                    {
                        output.AppendLine(e.Data);
                    }
                };
                process.Start();
                process.BeginOutputReadLine();
                // Spring builds the data folder once the settings, the logging and the language file are loaded.
                for (var i = 0; i < 600 && !Directory.Exists(Path.Combine(folder, "data")) && !Logged("Program failed"); i++)
                {
                    process.WaitForExit(100);
                }
                // WaitForExit returns false when the process has not exited within 3 seconds,
                // which is what running records.
                var running = !process.WaitForExit(3000);
                process.Kill();
                // The parameterless WaitForExit also waits for the asynchronous output handler to
                // drain, so the Logged checks below see every line.
                process.WaitForExit();
                Assert.True(running);
            }
            Assert.True(Logged("Application running in"));
            Assert.False(Logged("Program failed"));

            bool Logged(string text)
            {
                lock (output)
                {
                    return output.ToString().Contains(text);
                }
            }
        }

        [Fact]
        public void MainWindowShowsItsTabsAndTextsAndAsksBeforeClosing()
        {
            Run(() =>
            {
                var form = MainWindow();
                Assert.Equal("telterio余额备份工具", form.Text);
                Assert.Equal("telterio余额备份工具", Field<LabelControl>(form, "lblMachine").Text);
                Assert.Equal("余额备份工具", Field<LabelControl>(form, "lblCaption").Text);
                var tabs = Field<XtraTabControl>(form, "tcMain");
                Assert.Equal(new[] { "首页", "立即备份", "恢复", "状态" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                // The schedule page stays hidden, which is why ScheduleTests builds its control
                // directly.
                Assert.False(Field<XtraTabPage>(form, "tpScheduleBackup").PageVisible);
                var home = Field<CtrlHome>(form, "m_CtrlHome").Controls.Cast<Control>().Select(control => control.Text).ToList();
                Assert.Contains("欢迎使用余额备份工具", home);
                Assert.Contains("恢复：从以前的备份点恢复文件。", home);

                var close = Field<SimpleButton>(form, "btnClose");
                // With No as the answer, exactly one dialog appears, carrying the quit
                // confirmation, and the window must stay shown.
                Assert.Equal(new[] { "确定要退出telterio余额备份工具吗？" }, Answering(close.PerformClick, DialogResult.No));
                Assert.True(form.Visible);

                // A window of its own to close, the others' stays.
                var other = new FrmMain(Get<IBackupBiz>("BackupBiz"), Get<IRestoreDao>("RestoreDao"), Get<IBackupConfigurationDao>("BackupConfigurationDao"),
                    Get<IBackupScheduleDao>("BackupScheduleDao"), Get<IRestoreConfigurationDao>("RestoreConfigurationDao"));
                other.Show();
                Answering(Field<SimpleButton>(other, "btnClose").PerformClick, DialogResult.Yes);
                // A form opened with Show is disposed when it closes, so IsDisposed proves that
                // the Yes answer closed it.
                Assert.True(other.IsDisposed);
            });
        }
    }
}
