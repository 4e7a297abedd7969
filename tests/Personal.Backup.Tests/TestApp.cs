using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Client.Language;
using Spring.Context.Support;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.ServerCluster.Personal.Backup.Tests
{
    /// <summary>
    /// The program's objects as its App.config wires them, with the data folder in a temporary folder; one UI
    /// thread for every window, and the modal dialogs answered by a timer.
    /// </summary>
    internal static class TestApp
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly Control UiThread;

        static TestApp()
        {
            LanguageService.Initialize("PeldeTro.Backup.App", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language"));
            // Relative data paths now land in a new empty folder, so each test run starts without
            // stored data.
            Environment.CurrentDirectory = NewFolder();
            var ready = new ManualResetEventSlim();
            Control uiThread = null;
            var thread = new Thread(() =>
            {
                uiThread = new Control();
                // Reading Handle creates the window handle on this thread. Invoke needs it, and
                // calls are then marshalled here.
                uiThread.Handle.ToString();
                ready.Set();
                // A message loop with no form keeps this thread pumping messages for every window
                // the tests open.
                Application.Run();
            }) { IsBackground = true };
            // WinForms windows and the common file dialogs need an STA thread. This must be set
            // before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            UiThread = uiThread;
        }

        public static T Get<T>(string name) => (T)ContextRegistry.GetContext().GetObject(name);

        /// <summary>
        /// The program's main window, as Startup has it built, shown.
        /// </summary>
        public static FrmMain MainWindow()
        {
            var form = Get<FrmMain>("FrmMain");
            form.Show();
            return form;
        }

        /// <summary>
        /// Runs a test on the UI thread.
        /// </summary>
        public static void Run(Action test)
        {
            Exception error = null;
            UiThread.Invoke((Action)(() =>
            {
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            if (error != null)
            {
                // Rethrows on the test's own thread and keeps the original stack trace.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static string NewFolder(params string[] files)
        {
            // Each call gets its own folder because a new GUID is used every time.
            var folder = Path.Combine(Path.GetTempPath(), "backup-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in files)
            {
                // Creates parent folders for nested names such as "a/b.txt".
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.WriteAllText(Path.Combine(folder, file), "text of " + file);
            }
            return folder;
        }

        /// <summary>
        /// Reads only private instance fields. An unknown name makes GetField return null, and the
        /// call then throws.
        /// </summary>
        public static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        /// <summary>
        /// Calls the protected OnClick directly, for controls that have no PerformClick.
        /// </summary>
        public static void Click(Control control) => control.GetType().GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Selects a tab of the main window and returns its control.
        /// </summary>
        public static T SelectTab<T>(FrmMain form, string page, string control)
        {
            Field<XtraTabControl>(form, "tcMain").SelectedTabPage = Field<XtraTabPage>(form, page);
            return Field<T>(form, control);
        }

        public static TextEdit SourceBox(Control owner) => Field<TextEdit>(Field<CtrlServerConfig>(owner, "_ctrlServerConfig"), "txtSourceDir");

        public static MemoEdit Log(FrmMain form) => Field<MemoEdit>(Field<CtrlStatus>(form, "m_CtrlStatus"), "txtLog");

        /// <summary>
        /// Starts a backup on the Backup Now tab; a differential one is let, as the licence would.
        /// </summary>
        public static void Go(FrmMain form, string source, string target, bool differential = false)
        {
            var backupNow = SelectTab<CtrlBackupNow>(form, "tpBackupNow", "m_CtrlBackupNow");
            SourceBox(backupNow).Text = source;
            Field<TextEdit>(backupNow, "txtTargetFolder").Text = target;
            if (differential)
            {
                Field<CheckEdit>(backupNow, "chkForceFullBackup").Checked = false;
                // A count of 1 with force-full off allows a differential backup.
                Field<SpinEdit>(backupNow, "numDiffsNumber").Value = 1;
            }
            // Clears the log so that WaitForLog only matches lines from this backup.
            Log(form).Text = string.Empty;
            Field<SimpleButton>(backupNow, "btnGo").PerformClick();
        }

        public static string WaitForBackup(FrmMain form, string source, string target, string end = "备份完成：")
        {
            return WaitForLog(form, $"开始备份 {source} 到 {target}", end);
        }

        /// <summary>
        /// Waits, the UI going on, until the Status tab's log holds all the texts; returns the log.
        /// </summary>
        public static string WaitForLog(FrmMain form, params string[] texts)
        {
            var log = Log(form);
            var until = DateTime.Now.AddSeconds(60);
            while (!texts.All(log.Text.Contains))
            {
                Assert.True(DateTime.Now < until, "The log lacks " + string.Join(", ", texts) + ":\n" + log.Text);
                // The test itself runs on the UI thread, so pending messages are pumped here.
                // Without this the backup's log lines would never reach the box.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return log.Text;
        }

        /// <summary>
        /// Runs the action and answers each modal dialog it opens; returns the dialogs' texts.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer)
        {
            var texts = new List<string>();
            Form answered = null;
            // A WinForms timer ticks on the UI thread, even while a modal dialog runs its own
            // message loop.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The last visible modal form is the topmost dialog.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    // Ticks repeat while a dialog is closing, so each dialog is recorded and
                    // answered only once.
                    if (form != null && form != answered)
                    {
                        answered = form;
                        // Message boxes keep their text in msgbox_text. Other forms report their
                        // title instead.
                        texts.Add(form.GetType().GetField("msgbox_text", Private)?.GetValue(form) as string ?? form.Text);
                        answer(form);
                    }
                };
                timer.Start();
                // The action blocks inside any modal dialog until a tick answers it.
                action();
            }
            return texts;
        }

        public static List<string> Answering(Action action, DialogResult result = DialogResult.OK)
        {
            return Answering(action, form => form.DialogResult = result);
        }

        /// <summary>
        /// Runs the action and picks the file in the file dialog it opens; returns the texts of the message boxes after it.
        /// </summary>
        public static List<string> Choosing(string file, FileDialog dialog, Action action)
        {
            // The first entry is the file dialog itself, so it is skipped.
            return Answering(action, form =>
            {
                // A form without msgbox_text is taken to be the file dialog. The file name is
                // typed and the open/save button is clicked.
                if (form.GetType().GetField("msgbox_text", Private) == null)
                {
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
                }
                else
                {
                    form.DialogResult = DialogResult.OK;
                }
            }).Skip(1).ToList();
        }
    }
}
