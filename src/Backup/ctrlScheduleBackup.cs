/*
 * Lets the user set up one scheduled backup task. The constructor embeds a server-configuration
 * control and a schedule-configuration control in the designer panels. LoadData fills them from
 * the first stored schedule task, or from the default backup configuration when no task exists.
 * The Save button writes the edited settings back through the schedule DAO. Save reads
 * m_scheduleTask, which only LoadData assigns, so LoadData must run first. When the schedule
 * control yields no schedule, Save deletes any stored task; otherwise it adds or updates the task
 * depending on its Id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Library.Schedule;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public partial class ctrlScheduleBackup : DevExpress.XtraEditors.XtraUserControl
    {
        #region member

        readonly IBackupConfigurationDao m_backupConfigurationDao;
        readonly IBackupScheduleDao m_backupScheduleDao;

        ctrlScheduleConfig m_ctrlScheduleConfig;
        ctrlServerConfig m_ctrlServerConfig;

        private static readonly log4net.ILog m_logger
            = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The task being edited. Its Id is Guid.Empty until the task is stored, and Add then
        /// supplies the real Id.
        /// </summary>
        IScheduleTask<IBackupConfiguration> m_scheduleTask;
        #endregion member

        #region constructor

        public ctrlScheduleBackup(
            IBackupScheduleDao backupScheduleDao,
            IBackupConfigurationDao backupConfigurationDao)
        {
            m_backupScheduleDao = backupScheduleDao;
            m_backupConfigurationDao = backupConfigurationDao;
            this.InitializeComponent();
            // InitializeControl uses the panels and radio group that InitializeComponent creates,
            // so this order is required.
            this.InitializeControl();
            this.InitializeEvent();
        }

        #endregion constructor

        #region override

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion override

        #region private method

        private void InitializeEvent()
        {
            this.m_radioGroupScheduleType.SelectedIndexChanged 
                += new EventHandler(m_radioGroupScheduleType_SelectedIndexChanged);
            this.m_cmdSave.Click += new EventHandler(m_cmdSave_Click);
            this.m_cmdBrowse.Click += new EventHandler(m_cmdBrowse_Click);
        }

        void m_cmdSave_Click(object sender, EventArgs e)
        {
            //
            // validate
            //
            if (String.IsNullOrEmpty(m_txtDestination.Text.Trim()))
            {
                string errMessage = LanguageService.GetString("Backup.Message_TargetDirIsEmpty_Text");
                string caption = LanguageService.GetString("Backup.Message_TargetDirIsEmpty_Caption");
                PELDEBEXMessageBox.Show(
                    errMessage, 
                    caption, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
                return;
            }
            
            //
            // add schedule task
            //
            var schedule = m_ctrlScheduleConfig.Schedule;
            if (schedule == null)
            {
                // An Empty Id means the task was never stored, so there is nothing to delete;
                // resetting the Id makes a later save add a new task.
                if (m_scheduleTask.Id != Guid.Empty)
                    m_backupScheduleDao.Delete(m_scheduleTask.Id);
                m_scheduleTask.Id = Guid.Empty;
                return;
            }
            m_scheduleTask.Schedule = schedule;
            // Destination, full-backup flag and differential limit are set on this configuration
            // before it becomes the task's data.
            var config = m_ctrlServerConfig.BackupConfiguration;
            config.TargetDir = m_txtDestination.Text;
            config.ForceFullBackup = false;
            // The spin editor holds whole numbers, so the cast keeps the value as entered, e.g. 6
            // stays 6.
            config.MaximumDifferential = (int)m_spinEditMaxNum.Value;
            m_scheduleTask.Data = config;

            // The Id returned by Add is kept, so the next save updates the task instead of adding
            // a second one.
            if (m_scheduleTask.Id == Guid.Empty)
                m_scheduleTask.Id = m_backupScheduleDao.Add(m_scheduleTask);
            else
                m_backupScheduleDao.Update(m_scheduleTask);
        }

        void m_cmdBrowse_Click(object sender, EventArgs e)
        {
            if (m_fbdFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_txtDestination.Text = m_fbdFolder.SelectedPath;
            }
        }

        void m_radioGroupScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is cast straight to ScheduleType, so the radio items' order
            // (None, Daily, Weekly, Monthly, Yearly) must match the enum's numeric values.
            m_ctrlScheduleConfig.LoadData((ScheduleType)m_radioGroupScheduleType.SelectedIndex);
        }
        #endregion private method

        #region public method

        void InitializeControl()
        {
            m_ctrlServerConfig = new ctrlServerConfig() { Dock = DockStyle.Fill };
            m_ctrlScheduleConfig = new ctrlScheduleConfig() { Dock = DockStyle.Fill };

            m_panelControlServerConfig.Controls.Add(m_ctrlServerConfig);
            m_panelControlScheduleConfig.Controls.Add(m_ctrlScheduleConfig);

            // Calling the handler directly shows the schedule editor for the initial selection
            // before any user input.
            m_radioGroupScheduleType_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void LoadData()
        {
            IBackupConfiguration config;
            IList<IScheduleTask<IBackupConfiguration>> tasks;
            try
            {
                tasks = m_backupScheduleDao.LoadAll();
                // Only the first stored task is edited; any further tasks in the list are left
                // untouched.
                if (tasks.Count > 0)
                {
                    m_scheduleTask = tasks[0];
                    config = m_scheduleTask.Data;
                }
                else
                {
                    // A new unsaved task starts from the default configuration, so the first save
                    // goes through Add.
                    m_scheduleTask = new ScheduleTask<IBackupConfiguration>();
                    config = m_backupConfigurationDao.Get();
                }
            }
            catch(Exception ex)
            {
                string errMessage = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Message");
                string caption = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Caption");
                // Disabling the control stops the user from editing or saving when the service
                // could not be reached.
                Enabled = false;
                PELDEBEXMessageBox.Show(
                    errMessage,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                m_logger.Error("Error on load backup configuration.", ex);
                return;
            }

            this.Enabled = true;
            m_ctrlServerConfig.BackupConfiguration = config;
            m_txtDestination.Text = config.TargetDir;
            m_spinEditMaxNum.Value = config.MaximumDifferential;

            var schedule = m_scheduleTask.Schedule;
            // A task without a schedule leaves the radio group and schedule editor as they were.
            if (schedule != null)
            {
                // Setting SelectedIndex can fire the change handler, which loads a blank editor
                // for the type, so the stored schedule must be loaded after it.
                m_radioGroupScheduleType.SelectedIndex = (int)schedule.Type;
                m_ctrlScheduleConfig.LoadData(schedule);
            }
        }
        #endregion public method

    }
}
