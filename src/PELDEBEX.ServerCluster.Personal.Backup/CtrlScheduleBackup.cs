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

        private IScheduleTask<BackupConfiguration> _task;

        private IContainer components = null;
        private PanelControl panel5;
        private RadioGroup radioGroup1;
        private LabelControl labelControl3;
        private PanelControl panel2;
        private TextEdit textEdit2;
        private PanelControl panel1;
        private PanelControl panel3;
        private PanelControl panel6;
        private LabelControl labelControl2;
        private Label label1;
        private LinkLabel linkLabel2;
        private Label label2;
        private PictureBox pictureBox1;
        private SimpleButton simpleButton2;
        private FolderBrowserDialog folderBrowserDialog1;
        private LabelControl labelControl1;
        private PanelControl panel4;
        private SpinEdit spinEdit1;
        private XtraScrollableControl xtraScrollableControl1;

        public CtrlScheduleBackup(IBackupScheduleDao backupScheduleDao, IBackupConfigurationDao backupConfigurationDao)
        {
            _backupScheduleDao = backupScheduleDao;
            _backupConfigurationDao = backupConfigurationDao;

            InitializeComponent();
            InitializeDynamicComponent();
            SetupEventHandler();
        }

        private void SetupEventHandler()
        {
            radioGroup1.SelectedIndexChanged += RadioGroup1_SelectedIndexChanged;
            simpleButton2.Click += SimpleButton2_Click;
            linkLabel2.Click += LinkLabel2_Click;
            spinEdit1.EditValueChanging += SpinEdit1_EditValueChanging;
        }

        private void SimpleButton2_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEdit2.Text.Trim()))
            {
                var message   = LanguageService.GetString(LanguageCategoryStringResources.id_2670); //参数未设置，请完成参数设置后保存。
                var __messger = LanguageService.GetString(LanguageCategoryStringResources.id_2387); //提示
                PELDEBEXMessageBox.Show(message, __messger, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var schedule = _ctrlScheduleConfig.Schedule;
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
                config.TargetDir                     = textEdit2.Text;
                config.ForceFullBackup               = false;
                config.MaximumDifferential           = (int)spinEdit1.Value;
                _task.Data                           = config;
                if (_task.Id == Guid.Empty)
                {
                    _task.Id = _backupScheduleDao.Add(_task);
                }
                else
                {
                    _backupScheduleDao.Update(_task);
                }
            }

            var message2 = LanguageService.GetString(LanguageCategoryStringResources.id_558); //保存成功。
            var _messger = LanguageService.GetString(LanguageCategoryStringResources.id_502); //确认
            MessageBox.Show(message2, _messger, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void LinkLabel2_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textEdit2.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void RadioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ctrlScheduleConfig.LoadData((ScheduleType)radioGroup1.SelectedIndex);
        }

        private void SpinEdit1_EditValueChanging(object sender, ChangingEventArgs e)
        {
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

            panel4.Controls.Add(_ctrlServerConfig);
            panel2.Controls.Add(_ctrlScheduleConfig);
            RadioGroup1_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void LoadData()
        {
            BackupConfiguration config;
            try
            {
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
                var _message2 = LanguageService.GetString(LanguageCategoryStringResources.id_368); //异常
                Enabled = false;
                PELDEBEXMessageBox.Show(message, _message2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.LogError(ex, "加载备份配置信息失败。");
                return;
            }

            Enabled                    = true;
            _ctrlServerConfig.BackupConfiguration = config;
            textEdit2.Text             = config.TargetDir;
            spinEdit1.Value            = config.MaximumDifferential;

            var schedule = _task.Schedule;
            if (schedule != null)
            {
                radioGroup1.SelectedIndex = (int)schedule.Type;
                _ctrlScheduleConfig.LoadData(schedule);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel5 = new PanelControl();
            radioGroup1 = new RadioGroup();
            labelControl3 = new LabelControl();
            panel2 = new PanelControl();
            textEdit2 = new TextEdit();
            panel1 = new PanelControl();
            panel3 = new PanelControl();
            panel6 = new PanelControl();
            labelControl2 = new LabelControl();
            label1 = new Label();
            linkLabel2 = new LinkLabel();
            label2 = new Label();
            pictureBox1 = new PictureBox();
            simpleButton2 = new SimpleButton();
            folderBrowserDialog1 = new FolderBrowserDialog();
            labelControl1 = new LabelControl();
            panel4 = new PanelControl();
            spinEdit1 = new SpinEdit();
            xtraScrollableControl1 = new XtraScrollableControl();
            ((ISupportInitialize)panel5).BeginInit();
            ((ISupportInitialize)radioGroup1.Properties).BeginInit();
            ((ISupportInitialize)panel2).BeginInit();
            ((ISupportInitialize)textEdit2.Properties).BeginInit();
            ((ISupportInitialize)panel1).BeginInit();
            ((ISupportInitialize)panel3).BeginInit();
            ((ISupportInitialize)panel6).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)panel4).BeginInit();
            ((ISupportInitialize)spinEdit1.Properties).BeginInit();
            xtraScrollableControl1.SuspendLayout();
            SuspendLayout();
            //
            // panel5
            //
            panel5.Location = new Point(22, 669);
            panel5.Name = "";
            panel5.Size = new Size(511, 2);
            panel5.TabIndex = 52;
            //
            // radioGroup1
            //
            radioGroup1.EditValue = "None";
            radioGroup1.Location = new Point(131, 360);
            radioGroup1.Name = "";
            radioGroup1.Properties.Appearance.BackColor = Color.Transparent;
            radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            radioGroup1.Properties.BorderStyle = BorderStyles.NoBorder;
            radioGroup1.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem("None", "None"),
                new RadioGroupItem("Daily", "Daily"),
                new RadioGroupItem("Weekly", "Weekly"),
                new RadioGroupItem("Monthly", "Monthly"),
                new RadioGroupItem("Yearly", "Yearly")
            });
            radioGroup1.Size = new Size(353, 21);
            radioGroup1.TabIndex = 51;
            //
            // labelControl3
            //
            labelControl3.Location = new Point(46, 364);
            labelControl3.Name = "";
            labelControl3.Size = new Size(47, 13);
            labelControl3.TabIndex = 50;
            labelControl3.Text = "Schedule:";
            //
            // panel2
            //
            panel2.BorderStyle = BorderStyles.NoBorder;
            panel2.Location = new Point(24, 387);
            panel2.Name = "";
            panel2.Size = new Size(511, 264);
            panel2.TabIndex = 49;
            //
            // textEdit2
            //
            textEdit2.Location = new Point(46, 273);
            textEdit2.Name = "";
            textEdit2.Size = new Size(387, 20);
            textEdit2.TabIndex = 37;
            //
            // panel1
            //
            panel1.Location = new Point(24, 71);
            panel1.Name = "";
            panel1.Size = new Size(511, 2);
            panel1.TabIndex = 48;
            //
            // panel3
            //
            panel3.Location = new Point(24, 346);
            panel3.Name = "";
            panel3.Size = new Size(511, 2);
            panel3.TabIndex = 46;
            //
            // panel6
            //
            panel6.Location = new Point(24, 236);
            panel6.Name = "";
            panel6.Size = new Size(511, 2);
            panel6.TabIndex = 45;
            //
            // labelControl2
            //
            labelControl2.Location = new Point(48, 310);
            labelControl2.Name = "";
            labelControl2.Size = new Size(197, 13);
            labelControl2.TabIndex = 44;
            labelControl2.Text = "Maximum number of differential backups:";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(81, 24);
            label1.Name = "";
            label1.Size = new Size(116, 16);
            label1.TabIndex = 42;
            label1.Text = "Schedule Backup";
            //
            // linkLabel2
            //
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new Point(451, 276);
            linkLabel2.Name = "";
            linkLabel2.Size = new Size(54, 13);
            linkLabel2.TabIndex = 41;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "&Browse...";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(81, 43);
            label2.Name = "";
            label2.Size = new Size(338, 13);
            label2.TabIndex = 40;
            label2.Text = "Schedule InfoFlo Backup to automatically run at predefined intervals.";
            //
            // pictureBox1
            //
            pictureBox1.Image = StringResources.configuration;
            pictureBox1.Location = new Point(24, 24);
            pictureBox1.Name = "";
            pictureBox1.Size = new Size(32, 32);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 39;
            pictureBox1.TabStop = false;
            //
            // simpleButton2
            //
            simpleButton2.Appearance.Font = new Font("", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            simpleButton2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            simpleButton2.Appearance.Options.UseFont = true;
            simpleButton2.Appearance.Options.UseForeColor = true;
            simpleButton2.Location = new Point(219, 692);
            simpleButton2.Name = "";
            simpleButton2.Size = new Size(136, 29);
            simpleButton2.TabIndex = 38;
            simpleButton2.Text = "&Save";
            //
            // labelControl1
            //
            labelControl1.Location = new Point(46, 254);
            labelControl1.Name = "";
            labelControl1.Size = new Size(91, 13);
            labelControl1.TabIndex = 36;
            labelControl1.Text = "Destination Folder:";
            //
            // panel4
            //
            panel4.BorderStyle = BorderStyles.NoBorder;
            panel4.Location = new Point(24, 88);
            panel4.Name = "";
            panel4.Size = new Size(511, 133);
            panel4.TabIndex = 47;
            //
            // spinEdit1
            //
            spinEdit1.EditValue = new decimal(new int[] { 6, 0, 0, 0 });
            spinEdit1.Location = new Point(262, 307);
            spinEdit1.Name = "";
            spinEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            spinEdit1.Properties.IsFloatValue = false;
            spinEdit1.Properties.Mask.EditMask = "";
            spinEdit1.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            spinEdit1.Size = new Size(63, 20);
            spinEdit1.TabIndex = 43;
            //
            // xtraScrollableControl1
            //
            xtraScrollableControl1.AutoScrollMargin = new Size(0, 24);
            xtraScrollableControl1.Controls.Add(pictureBox1);
            xtraScrollableControl1.Controls.Add(panel5);
            xtraScrollableControl1.Controls.Add(spinEdit1);
            xtraScrollableControl1.Controls.Add(radioGroup1);
            xtraScrollableControl1.Controls.Add(panel4);
            xtraScrollableControl1.Controls.Add(labelControl3);
            xtraScrollableControl1.Controls.Add(labelControl1);
            xtraScrollableControl1.Controls.Add(panel2);
            xtraScrollableControl1.Controls.Add(simpleButton2);
            xtraScrollableControl1.Controls.Add(textEdit2);
            xtraScrollableControl1.Controls.Add(label2);
            xtraScrollableControl1.Controls.Add(panel1);
            xtraScrollableControl1.Controls.Add(linkLabel2);
            xtraScrollableControl1.Controls.Add(panel3);
            xtraScrollableControl1.Controls.Add(label1);
            xtraScrollableControl1.Controls.Add(panel6);
            xtraScrollableControl1.Controls.Add(labelControl2);
            xtraScrollableControl1.Dock = DockStyle.Fill;
            xtraScrollableControl1.Location = new Point(0, 0);
            xtraScrollableControl1.Name = "";
            xtraScrollableControl1.Size = new Size(568, 745);
            xtraScrollableControl1.TabIndex = 53;
            //
            // CtrlScheduleBackup
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraScrollableControl1);
            Name = "";
            Size = new Size(568, 745);
            ((ISupportInitialize)panel5).EndInit();
            ((ISupportInitialize)radioGroup1.Properties).EndInit();
            ((ISupportInitialize)panel2).EndInit();
            ((ISupportInitialize)textEdit2.Properties).EndInit();
            ((ISupportInitialize)panel1).EndInit();
            ((ISupportInitialize)panel3).EndInit();
            ((ISupportInitialize)panel6).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)panel4).EndInit();
            ((ISupportInitialize)spinEdit1.Properties).EndInit();
            xtraScrollableControl1.ResumeLayout(false);
            xtraScrollableControl1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
