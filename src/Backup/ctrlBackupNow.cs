/*
 * A user control where the user picks a destination folder and backup options, then starts a
 * backup. LoadData reads the stored configuration and license state, fills the fields, and gives
 * the configuration object to the embedded ctrlServerConfig. Start and Browse both write the field
 * values back onto the object that ctrlServerConfig holds and save it through
 * m_backupConfigurationDao. Start then also calls BackupAsync and raises BackupStarted. In this
 * class only LoadData sets that object, so LoadData is meant to run before either click.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Library.FormLibrary;

using log4net;
using PELDEBEX.Server.Services.Core.Interfaces.Common;

using Utils = PELDEBEX.ServerCluster.Personal.Backup.Utils;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public partial class ctrlBackupNow : XtraUserControl
    {
        /// <summary>
        /// Used only by LoadData, to log a failed configuration read or license check.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        readonly IBackupBiz m_backupBiz;
        readonly IBackupConfigurationDao m_backupConfigurationDao;

        readonly IDateTime m_dateTime;

        readonly IRestoreDao m_restoreDao;

        ctrlServerConfig m_ctrlServerConfig;

        /// <summary>
        /// This is a public delegate field, not an event, so outside code can assign it directly
        /// and replace every handler already attached.
        /// </summary>
        public EventHandler<EventArgs> BackupStarted;

        /// <summary>
        /// Supplies DateTimeProxy and FileProxy for the last two parameters of the full
        /// constructor.
        /// </summary>
        public ctrlBackupNow(IBackupBiz backupBiz, IBackupConfigurationDao backupConfigurationDao, IRestoreDao restoreDao) : this(backupBiz, backupConfigurationDao, restoreDao, new DateTimeProxy(), new FileProxy())
        {
        }

        public ctrlBackupNow(IBackupBiz backupBiz, IBackupConfigurationDao backupConfigurationDao, IRestoreDao restoreDao, IDateTime dateTime, IFile file)
        {
            m_backupBiz = backupBiz;
            m_backupConfigurationDao = backupConfigurationDao;
            m_restoreDao = restoreDao;

            m_dateTime = dateTime;

            // Must run before the next two calls, because they use the controls it creates.
            // Without it they would throw NullReferenceException.
            InitializeComponent();

            InitializeControl();

            InitializeEvent();
        }

        private void InitializeControl()
        {
            // Localized texts replace the English defaults set by the designer.
            m_lblDestination.Text = LanguageService.GetString("Backup.ctrlBackup.m_lblDestination.Text");
            m_cmdBrowse.Text = LanguageService.GetString("Backup.ctrlBackup.m_cmdBrowse.Text");
            m_cmdStart.Text = LanguageService.GetString("Backup.ctrlBackup.m_cmdStart.Text");

            // The embedded control gets its configuration later, in LoadData.
            m_ctrlServerConfig = new ctrlServerConfig();

            m_panelControlServerConfig.Controls.Add(m_ctrlServerConfig);
        }

        private void InitializeEvent()
        {
            m_cmdBrowse.Click += m_cmdBrowse_Click;
            m_cmdStart.Click += m_cmdStart_Click;
        }

        public void LoadData()
        {
            IBackupConfiguration backupConfiguration;
            bool isAllowFullBackup;

            // The read and the license check share one try block, so a failure in either one
            // disables the whole control, shows an error box and skips filling the fields.
            try
            {
                backupConfiguration = m_backupConfigurationDao.Get();
                isAllowFullBackup = Utils.HasFullBackupLicense();
            }
            catch (Exception exception)
            {
                var message = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Message");
                var caption = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Caption");

                Enabled = false;

                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                m_logger.Error("Error on load backup configuration.", exception);

                return;
            }

            // Clears a disable left by an earlier failed LoadData, so calling LoadData again after
            // the service comes back enables the control.
            Enabled = true;

            m_ctrlServerConfig.BackupConfiguration = backupConfiguration;

            m_txtDestination.Text = backupConfiguration.TargetDir;

            // Replaces the designer default of 6 with the stored value.
            m_spinEditMaxNum.Value = backupConfiguration.MaximumDifferential;

            // Without the license, the differential options are hidden and the checkbox is forced
            // to true. The user can't change a hidden box, so a later Start or Browse saves
            // ForceFullBackup as true.
            if (isAllowFullBackup)
            {
                m_labelControlMaxNum.Visible = true;
                m_checkEditForceFullBackup.Visible = true;
                m_spinEditMaxNum.Visible = true;

                m_checkEditForceFullBackup.Checked = backupConfiguration.ForceFullBackup;
            }
            else
            {
                m_labelControlMaxNum.Visible = false;
                m_checkEditForceFullBackup.Visible = false;
                m_spinEditMaxNum.Visible = false;

                m_checkEditForceFullBackup.Checked = true;
            }
        }

        private void OnBackupStarted()
        {
            // Copying to a local first means a handler removed between the null check and the call
            // can't cause a NullReferenceException.
            EventHandler<EventArgs> handler = BackupStarted;

            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void m_cmdStart_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only path only shows a warning: nothing is saved and no backup
            // starts. Otherwise the untrimmed text is stored.
            if (string.IsNullOrEmpty(m_txtDestination.Text.Trim()))
            {
                var message = LanguageService.GetString("Backup.Message_TargetDirIsEmpty_Text");
                var caption = LanguageService.GetString("Backup.Message_TargetDirIsEmpty_Caption");

                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                IBackupConfiguration backupConfig = m_ctrlServerConfig.BackupConfiguration;
                backupConfig.TargetDir = m_txtDestination.Text;
                backupConfig.ForceFullBackup = m_checkEditForceFullBackup.Checked;
                backupConfig.MaximumDifferential = (int) m_spinEditMaxNum.Value;

                // The configuration is saved before BackupAsync is called, and BackupStarted is
                // raised once that call returns.
                m_backupConfigurationDao.Save(backupConfig);

                m_backupBiz.BackupAsync(backupConfig);

                OnBackupStarted();
            }
        }

        private void m_cmdBrowse_Click(object sender, EventArgs e)
        {
            // Choosing a folder saves the configuration at once, without Start. Cancelling the
            // dialog leaves the text box and the stored configuration unchanged.
            if (m_fbdFolder.ShowDialog() == DialogResult.OK)
            {
                m_txtDestination.Text = m_fbdFolder.SelectedPath;

                IBackupConfiguration backupConfig = m_ctrlServerConfig.BackupConfiguration;
                backupConfig.TargetDir = m_txtDestination.Text;
                backupConfig.ForceFullBackup = m_checkEditForceFullBackup.Checked;
                backupConfig.MaximumDifferential = (int) m_spinEditMaxNum.Value;

                m_backupConfigurationDao.Save(backupConfig);
            }
        }
    }
}
