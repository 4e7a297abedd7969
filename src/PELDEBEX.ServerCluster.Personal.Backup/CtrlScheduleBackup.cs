/*
 * Loads, edits and saves a single scheduled backup task. LoadData takes the first stored task, or
 * a new task with the default backup configuration, and spreads it over the target-folder box, the
 * differential-count spinner, the schedule-type radio group and two embedded sub-controls. Saving
 * adds, updates or deletes the stored task depending on whether a schedule is set and whether the
 * task already has an Id. LoadData must run before any save, because _task is only assigned there.
 * The radio group's index and ScheduleType are cast to each other, so the item order and the enum
 * order are tied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.Schedule;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public class CtrlScheduleBackup : XtraUserControl
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IBackupConfigurationDao _backupConfigurationDao;
        private readonly IBackupScheduleDao _backupScheduleDao;

        private CtrlScheduleConfig _ctrlScheduleConfig;
        private CtrlServerConfig _ctrlServerConfig;

        /// <summary>
        /// Task being edited. Guid.Empty as its Id means it has no stored record yet.
        /// </summary>
        private IScheduleTask<BackupConfiguration> _task;

        private IContainer components = null;
        private PanelControl pnlSeparatorBottom;
        private RadioGroup radioScheduleType;
        private LabelControl lblSchedule;
        private PanelControl pnlScheduleContainer;
        private TextEdit txtTargetFolder;
        private PanelControl pnlSeparatorTop;
        private PanelControl pnlSeparatorSchedule;
        private PanelControl pnlSeparatorMiddle;
        private LabelControl lblDifferentialsNumber;
        private Label lblTitle;
        private LinkLabel linkChangeBackupDir;
        private Label lblDescription;
        private PictureBox picIcon;
        private SimpleButton btnSave;
        private FolderBrowserDialog folderBrowserDialog;
        private LabelControl lblSelectFolder;
        private PanelControl pnlConfigContainer;
        private SpinEdit numDiffsNumber;
        private XtraScrollableControl scrollableControl;

        public CtrlScheduleBackup(IBackupScheduleDao backupScheduleDao, IBackupConfigurationDao backupConfigurationDao)
        {
            _backupScheduleDao = backupScheduleDao;
            _backupConfigurationDao = backupConfigurationDao;

            // Order matters: the designer controls must exist before the sub-controls are placed
            // in their panels. Handlers are wired last, so the first schedule load in
            // InitializeDynamicComponent is made by a direct call.
            InitializeComponent();
            InitializeDynamicComponent();
            SetupEventHandler();
        }

        private void SetupEventHandler()
        {
            radioScheduleType.SelectedIndexChanged += RadioScheduleType_SelectedIndexChanged;
            btnSave.Click += BtnSave_Click;
            linkChangeBackupDir.Click += LinkChangeBackupDir_Click;
            numDiffsNumber.EditValueChanging += NumDiffsNumber_EditValueChanging;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Only the trimmed text is checked. The untrimmed Text is what gets stored below.
            if (string.IsNullOrEmpty(txtTargetFolder.Text.Trim()))
            {
                var message = LanguageService.GetString(LanguageCategoryStringResources.id_2670); //参数未设置，请完成参数设置后保存。
                var caption = LanguageService.GetString(LanguageCategoryStringResources.id_2387); //提示
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var schedule = _ctrlScheduleConfig.Schedule;
            // A null schedule deletes any stored task and resets Id, so a later save adds a new
            // record. If nothing was stored, nothing is touched and the success message still
            // shows.
            if (schedule == null)
            {
                if (_task.Id != Guid.Empty)
                {
                    _backupScheduleDao.Delete(_task.Id);
                    _task.Id = Guid.Empty;
                }
            }
            else
            {
                _task.Schedule = schedule;
                var config = _ctrlServerConfig.BackupConfiguration;
                config.TargetDir                     = txtTargetFolder.Text;
                // Each save clears ForceFullBackup, whatever the loaded configuration held.
                config.ForceFullBackup               = false;
                // Cast truncates toward zero, e.g. 6.9 becomes 6, though the spinner is set to
                // whole values.
                config.MaximumDifferential           = (int)numDiffsNumber.Value;
                _task.Data                           = config;
                if (_task.Id == Guid.Empty)
                {
                    // Add returns the new record's id. Keeping it makes the next save call Update
                    // instead of adding a duplicate.
                    _task.Id = _backupScheduleDao.Add(_task);
                }
                else
                {
                    _backupScheduleDao.Update(_task);
                }
            }

            var savedMessage = LanguageService.GetString(LanguageCategoryStringResources.id_558); //保存成功。
            var savedCaption = LanguageService.GetString(LanguageCategoryStringResources.id_502); //确认
            MessageBox.Show(savedMessage, savedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void LinkChangeBackupDir_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtTargetFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void RadioScheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index maps directly onto ScheduleType, e.g. index 2 ("Weekly") is cast as
            // (ScheduleType)2.
            _ctrlScheduleConfig.LoadData((ScheduleType)radioScheduleType.SelectedIndex);
        }

        private void NumDiffsNumber_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // New values outside 0..100 are cancelled, e.g. 101 or -1. Text that does not parse as
            // a decimal is not cancelled here.
            if (decimal.TryParse(e.NewValue.ToString(), out var num))
            {
                if (num >= 0 && num <= 100)
                {
                    return;
                }

                e.Cancel = true;
            }
        }

        private void InitializeDynamicComponent()
        {
            _ctrlServerConfig = new CtrlServerConfig
                                {
                                    Dock = DockStyle.Fill
                                };
            _ctrlScheduleConfig   = new CtrlScheduleConfig
                                    {
                                        Dock = DockStyle.Fill
                                    };

            pnlConfigContainer.Controls.Add(_ctrlServerConfig);
            pnlScheduleContainer.Controls.Add(_ctrlScheduleConfig);
            // The radio group has not been wired yet, so this loads the schedule control for its
            // initial index.
            RadioScheduleType_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void LoadData()
        {
            BackupConfiguration config;
            try
            {
                // Only the first stored task is edited. Any others are left as they are.
                var tasks = _backupScheduleDao.LoadAll();
                if (tasks.Count > 0)
                {
                    _task = tasks[0];
                    config   = _task.Data;
                }
                else
                {
                    _task = new ScheduleTask<BackupConfiguration>();
                    config   = _backupConfigurationDao.Get();
                }
            }
            catch (Exception ex)
            {
                var message = LanguageService.GetString(LanguageCategoryStringResources.id_50); //加载配置失败,请与客服人员联系。
                var caption = LanguageService.GetString(LanguageCategoryStringResources.id_368); //异常
                // Disabling the whole control on failure keeps Save from running with _task unset
                // or stale.
                Enabled = false;
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.LogError(ex, "加载备份配置信息失败。");
                return;
            }

            // Re-enables the control after an earlier failed load.
            Enabled                    = true;
            _ctrlServerConfig.BackupConfiguration = config;
            txtTargetFolder.Text       = config.TargetDir;
            numDiffsNumber.Value       = config.MaximumDifferential;

            var schedule = _task.Schedule;
            if (schedule != null)
            {
                // Setting SelectedIndex fires the handler, which resets the schedule control for
                // this type. The stored schedule is then loaded on top of it. A null schedule
                // leaves the radio group's current selection in place.
                radioScheduleType.SelectedIndex = (int)schedule.Type;
                _ctrlScheduleConfig.LoadData(schedule);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls go with the base
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The spinner starts at 6 with a maximum of 100, and the radio
        /// items None through Yearly occupy indices 0 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            pnlSeparatorBottom = new PanelControl();
            radioScheduleType = new RadioGroup();
            lblSchedule = new LabelControl();
            pnlScheduleContainer = new PanelControl();
            txtTargetFolder = new TextEdit();
            pnlSeparatorTop = new PanelControl();
            pnlSeparatorSchedule = new PanelControl();
            pnlSeparatorMiddle = new PanelControl();
            lblDifferentialsNumber = new LabelControl();
            lblTitle = new Label();
            linkChangeBackupDir = new LinkLabel();
            lblDescription = new Label();
            picIcon = new PictureBox();
            btnSave = new SimpleButton();
            folderBrowserDialog = new FolderBrowserDialog();
            lblSelectFolder = new LabelControl();
            pnlConfigContainer = new PanelControl();
            numDiffsNumber = new SpinEdit();
            scrollableControl = new XtraScrollableControl();
            ((ISupportInitialize)pnlSeparatorBottom).BeginInit();
            ((ISupportInitialize)radioScheduleType.Properties).BeginInit();
            ((ISupportInitialize)pnlScheduleContainer).BeginInit();
            ((ISupportInitialize)txtTargetFolder.Properties).BeginInit();
            ((ISupportInitialize)pnlSeparatorTop).BeginInit();
            ((ISupportInitialize)pnlSeparatorSchedule).BeginInit();
            ((ISupportInitialize)pnlSeparatorMiddle).BeginInit();
            ((ISupportInitialize)picIcon).BeginInit();
            ((ISupportInitialize)pnlConfigContainer).BeginInit();
            ((ISupportInitialize)numDiffsNumber.Properties).BeginInit();
            scrollableControl.SuspendLayout();
            SuspendLayout();
            //
            // pnlSeparatorBottom
            //
            pnlSeparatorBottom.Location = new Point(22, 669);
            pnlSeparatorBottom.Name = "";
            pnlSeparatorBottom.Size = new Size(511, 2);
            pnlSeparatorBottom.TabIndex = 52;
            //
            // radioScheduleType
            //
            radioScheduleType.EditValue = "None";
            radioScheduleType.Location = new Point(131, 360);
            radioScheduleType.Name = "";
            radioScheduleType.Properties.Appearance.BackColor = Color.Transparent;
            radioScheduleType.Properties.Appearance.Options.UseBackColor = true;
            radioScheduleType.Properties.BorderStyle = BorderStyles.NoBorder;
            radioScheduleType.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem("None", "None"),
                new RadioGroupItem("Daily", "Daily"),
                new RadioGroupItem("Weekly", "Weekly"),
                new RadioGroupItem("Monthly", "Monthly"),
                new RadioGroupItem("Yearly", "Yearly")
            });
            radioScheduleType.Size = new Size(353, 21);
            radioScheduleType.TabIndex = 51;
            //
            // lblSchedule
            //
            lblSchedule.Location = new Point(46, 364);
            lblSchedule.Name = "";
            lblSchedule.Size = new Size(47, 13);
            lblSchedule.TabIndex = 50;
            lblSchedule.Text = "Schedule:";
            //
            // pnlScheduleContainer
            //
            pnlScheduleContainer.BorderStyle = BorderStyles.NoBorder;
            pnlScheduleContainer.Location = new Point(24, 387);
            pnlScheduleContainer.Name = "";
            pnlScheduleContainer.Size = new Size(511, 264);
            pnlScheduleContainer.TabIndex = 49;
            //
            // txtTargetFolder
            //
            txtTargetFolder.Location = new Point(46, 273);
            txtTargetFolder.Name = "";
            txtTargetFolder.Size = new Size(387, 20);
            txtTargetFolder.TabIndex = 37;
            //
            // pnlSeparatorTop
            //
            pnlSeparatorTop.Location = new Point(24, 71);
            pnlSeparatorTop.Name = "";
            pnlSeparatorTop.Size = new Size(511, 2);
            pnlSeparatorTop.TabIndex = 48;
            //
            // pnlSeparatorSchedule
            //
            pnlSeparatorSchedule.Location = new Point(24, 346);
            pnlSeparatorSchedule.Name = "";
            pnlSeparatorSchedule.Size = new Size(511, 2);
            pnlSeparatorSchedule.TabIndex = 46;
            //
            // pnlSeparatorMiddle
            //
            pnlSeparatorMiddle.Location = new Point(24, 236);
            pnlSeparatorMiddle.Name = "";
            pnlSeparatorMiddle.Size = new Size(511, 2);
            pnlSeparatorMiddle.TabIndex = 45;
            //
            // lblDifferentialsNumber
            //
            lblDifferentialsNumber.Location = new Point(48, 310);
            lblDifferentialsNumber.Name = "";
            lblDifferentialsNumber.Size = new Size(197, 13);
            lblDifferentialsNumber.TabIndex = 44;
            lblDifferentialsNumber.Text = "Maximum number of differential backups:";
            //
            // lblTitle
            //
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new Point(81, 24);
            lblTitle.Name = "";
            lblTitle.Size = new Size(116, 16);
            lblTitle.TabIndex = 42;
            lblTitle.Text = "Schedule Backup";
            //
            // linkChangeBackupDir
            //
            linkChangeBackupDir.AutoSize = true;
            linkChangeBackupDir.Location = new Point(451, 276);
            linkChangeBackupDir.Name = "";
            linkChangeBackupDir.Size = new Size(54, 13);
            linkChangeBackupDir.TabIndex = 41;
            linkChangeBackupDir.TabStop = true;
            linkChangeBackupDir.Text = "&Browse...";
            //
            // lblDescription
            //
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(81, 43);
            lblDescription.Name = "";
            lblDescription.Size = new Size(338, 13);
            lblDescription.TabIndex = 40;
            lblDescription.Text = "Schedule InfoFlo Backup to automatically run at predefined intervals.";
            //
            // picIcon
            //
            picIcon.Image = StringResources.configuration;
            picIcon.Location = new Point(24, 24);
            picIcon.Name = "";
            picIcon.Size = new Size(32, 32);
            picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            picIcon.TabIndex = 39;
            picIcon.TabStop = false;
            //
            // btnSave
            //
            btnSave.Appearance.Font = new Font("", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSave.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            btnSave.Appearance.Options.UseFont = true;
            btnSave.Appearance.Options.UseForeColor = true;
            btnSave.Location = new Point(219, 692);
            btnSave.Name = "";
            btnSave.Size = new Size(136, 29);
            btnSave.TabIndex = 38;
            btnSave.Text = "&Save";
            //
            // lblSelectFolder
            //
            lblSelectFolder.Location = new Point(46, 254);
            lblSelectFolder.Name = "";
            lblSelectFolder.Size = new Size(91, 13);
            lblSelectFolder.TabIndex = 36;
            lblSelectFolder.Text = "Destination Folder:";
            //
            // pnlConfigContainer
            //
            pnlConfigContainer.BorderStyle = BorderStyles.NoBorder;
            pnlConfigContainer.Location = new Point(24, 88);
            pnlConfigContainer.Name = "";
            pnlConfigContainer.Size = new Size(511, 133);
            pnlConfigContainer.TabIndex = 47;
            //
            // numDiffsNumber
            //
            numDiffsNumber.EditValue = new decimal(new int[] { 6, 0, 0, 0 });
            numDiffsNumber.Location = new Point(262, 307);
            numDiffsNumber.Name = "";
            numDiffsNumber.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            numDiffsNumber.Properties.IsFloatValue = false;
            numDiffsNumber.Properties.Mask.EditMask = "";
            numDiffsNumber.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            numDiffsNumber.Size = new Size(63, 20);
            numDiffsNumber.TabIndex = 43;
            //
            // scrollableControl
            //
            scrollableControl.AutoScrollMargin = new Size(0, 24);
            scrollableControl.Controls.Add(picIcon);
            scrollableControl.Controls.Add(pnlSeparatorBottom);
            scrollableControl.Controls.Add(numDiffsNumber);
            scrollableControl.Controls.Add(radioScheduleType);
            scrollableControl.Controls.Add(pnlConfigContainer);
            scrollableControl.Controls.Add(lblSchedule);
            scrollableControl.Controls.Add(lblSelectFolder);
            scrollableControl.Controls.Add(pnlScheduleContainer);
            scrollableControl.Controls.Add(btnSave);
            scrollableControl.Controls.Add(txtTargetFolder);
            scrollableControl.Controls.Add(lblDescription);
            scrollableControl.Controls.Add(pnlSeparatorTop);
            scrollableControl.Controls.Add(linkChangeBackupDir);
            scrollableControl.Controls.Add(pnlSeparatorSchedule);
            scrollableControl.Controls.Add(lblTitle);
            scrollableControl.Controls.Add(pnlSeparatorMiddle);
            scrollableControl.Controls.Add(lblDifferentialsNumber);
            scrollableControl.Dock = DockStyle.Fill;
            scrollableControl.Location = new Point(0, 0);
            scrollableControl.Name = "";
            scrollableControl.Size = new Size(568, 745);
            scrollableControl.TabIndex = 53;
            //
            // CtrlScheduleBackup
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(scrollableControl);
            Name = "";
            Size = new Size(568, 745);
            ((ISupportInitialize)pnlSeparatorBottom).EndInit();
            ((ISupportInitialize)radioScheduleType.Properties).EndInit();
            ((ISupportInitialize)pnlScheduleContainer).EndInit();
            ((ISupportInitialize)txtTargetFolder.Properties).EndInit();
            ((ISupportInitialize)pnlSeparatorTop).EndInit();
            ((ISupportInitialize)pnlSeparatorSchedule).EndInit();
            ((ISupportInitialize)pnlSeparatorMiddle).EndInit();
            ((ISupportInitialize)picIcon).EndInit();
            ((ISupportInitialize)pnlConfigContainer).EndInit();
            ((ISupportInitialize)numDiffsNumber.Properties).EndInit();
            scrollableControl.ResumeLayout(false);
            scrollableControl.PerformLayout();
            ResumeLayout(false);
        }
    }
}
