/*
 * Shows backup progress by polling m_backupBiz.GetState about once a second on a background thread
 * that LoadData starts. Each state is passed to the UI thread through ChangeStatus, and
 * ChangeStatusInvoke writes it to the progress bar and the read-only log memo. If GetState throws,
 * a null state is passed instead, which disables the control until a later poll succeeds. The
 * Cancel link calls m_backupBiz.Cancel, and the polling loop stops once the control is disposed.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using System.Reflection;
using PELDEBEX.Client.Language;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public partial class ctrlStatus : XtraUserControl
    {
        #region Fields

        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IBackupBiz m_backupBiz;

        /// <summary>
        /// Built on first use and reused, so the polls don't create a new delegate each time.
        /// </summary>
        private Action<BackupState> m_changeSatus;

        private Thread m_thread;

        #endregion

        #region Constructors

        public ctrlStatus(IBackupBiz backupBiz)
        {
            m_backupBiz = backupBiz;

            InitializeComponent();
            InitializeControls();
            InitializeEvents();
        }

        #endregion

        #region Initilaize

        private void InitializeEvents()
        {
            m_lnkCancel.Click += m_lnkCancel_Click;
        }

        private void m_lnkCancel_Click(object sender, EventArgs e)
        {
            m_backupBiz.Cancel();
        }

        #endregion

        private void InitializeControls()
        {
            m_labelTitle.Text = LanguageService.GetString("Backup.ctrlStatus.m_labelTitle.Text");
            m_labelDescription.Text = LanguageService.GetString("Backup.ctrlStatus.m_labelDescription.Text");
        }

        public void LoadData()
        {
            // Keeps repeated LoadData calls from starting a second poller while the first is still
            // running.
            if (m_thread != null && m_thread.IsAlive) return;

            m_thread = new Thread(CheckStatus)
            {
                IsBackground = true,
                Name = "Backup Status Monitor"
            };

            m_thread.Start();
            m_memoEditStatus.Focus();
        }

        private void CheckStatus()
        {
            // Disposal is checked once per pass, so the loop can run one more GetState and sleep
            // after the control is gone.
            while (!IsDisposed)
            {
                BackupState backupState;

                try
                {
                    backupState = m_backupBiz.GetState();
                }
                catch (Exception exception)
                {
                    // Null disables the control. The loop then waits one second and tries again.
                    ChangeStatus(null);

                    m_logger.Error("Error on load backup configuration.", exception);

                    Thread.Sleep(TimeSpan.FromSeconds(1));

                    continue;
                }

                ChangeStatus(backupState);

                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        private void ChangeStatusInvoke(BackupState backupState)
        {
            // disabled while the state can't be had, enabled again once it can
            Enabled = backupState != null;
            if (backupState == null) return;

            StringBuilder statusTemp = new StringBuilder();

            foreach (BackupProgress progress in backupState.BackupProgresses)
            {
                // An IsStart entry clears the memo and the buffer, so the log starts fresh. Any
                // text gathered from earlier entries in the same batch is dropped.
                if (progress.IsStart)
                {
                    m_memoEditStatus.Text = string.Empty;
                    statusTemp.Clear();
                }

                // A percentage of zero is skipped, so the bar keeps its last value. A complete or
                // error entry resets it to 0 after the entry is handled.
                if (progress.Percentage != 0)
                    m_pgbMain.EditValue = progress.Percentage;

                if (progress.IsError)
                {
                    // If the error entry has no message, the prefix runs into the next entry's
                    // text. For example, an empty error followed by "Done" gives "Backup Error:
                    // Done".
                    statusTemp.Append("Backup Error: ");
                }

                if (!string.IsNullOrWhiteSpace(progress.Message))
                {
                    statusTemp.AppendLine(progress.Message);
                }
                if (progress.IsComplete || progress.IsError)
                    m_pgbMain.EditValue = 0;
            }

            if (statusTemp.Length > 0)
            {
                // Once the memo holds more than 2,097,152 (2×1024×1024) characters, it is cleared
                // before new text is appended.
                if (m_memoEditStatus.Text.Length > 2097152)
                    m_memoEditStatus.Text = string.Empty;

                m_memoEditStatus.Text += statusTemp.ToString();

                // Moves the caret to the end and scrolls, so the newest lines are visible.
                m_memoEditStatus.SelectionStart = m_memoEditStatus.Text.Length;
                m_memoEditStatus.SelectionLength = 0;
                m_memoEditStatus.ScrollToCaret();
            }
        }

        private void ChangeStatus(BackupState backupState)
        {
            // True on the polling thread. Invoke blocks until the UI thread has applied the state,
            // so each update finishes before the next sleep.
            if (InvokeRequired)
            {
                if (m_changeSatus == null)
                    m_changeSatus = ChangeStatusInvoke;

                try
                {
                    // The exception is swallowed only once the window handle is gone. While the
                    // handle exists, it is rethrown.
                    Invoke(m_changeSatus, backupState);
                }
                catch (InvalidOperationException)
                {
                    // the control is closed: the loop ends with it
                    if (IsHandleCreated) throw;
                }
            }
            else
                ChangeStatusInvoke(backupState);
        }
    }
}
