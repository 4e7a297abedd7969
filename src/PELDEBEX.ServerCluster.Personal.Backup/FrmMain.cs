/*
 * Main window with five tab pages: home, backup now, scheduled backup, restore and status. Each
 * page holds a docked user control, and every control except the home control is built from the
 * injected business and data-access objects. A control loads its data only when its page is
 * selected, and it reloads on each later selection. When a backup or restore is started, the form
 * switches to the status page, which makes that page load. Every close, whether from the button or
 * not, passes through FormClosing, where the user must confirm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
	/// <summary>
	/// 主窗口
	/// </summary>
	public class FrmMain : XtraForm
	{
		/// <summary>
		/// These injected dependencies are only handed on to the child controls; the form itself
		/// never calls them.
		/// </summary>
		private readonly IBackupBiz m_BackupBiz;
		private readonly IBackupConfigurationDao m_BackupConfigurationDao;
		private readonly IBackupScheduleDao m_BackupScheduleDao;
		private readonly IRestoreDao m_RestoreDao;
		private readonly IRestoreConfigurationDao m_RestoreConfigurationDao;
		/// <summary>
		/// The child controls stay null until m_InitializeLanguage creates them.
		/// </summary>
		private CtrlHome m_CtrlHome;
		private CtrlBackupNow m_CtrlBackupNow;
		private CtrlRestore m_CtrlRestore;
		private CtrlScheduleBackup m_CtrlScheduleBackup;
		private CtrlStatus m_CtrlStatus;

		/// <summary>
		/// 主窗口 构造函数
		/// </summary>
		/// <param name="backupBiz">备份Biz</param>
		/// <param name="restoreDao">恢复Dao</param>
		/// <param name="backupConfigurationDao">备份配置Dao</param>
		/// <param name="backupScheduleDao">备份计划Dao</param>
		/// <param name="restoreConfigurationDao">恢复配置Dao</param>
		public FrmMain(IBackupBiz backupBiz, IRestoreDao restoreDao, IBackupConfigurationDao backupConfigurationDao, IBackupScheduleDao backupScheduleDao, IRestoreConfigurationDao restoreConfigurationDao)
		{
			m_BackupBiz = backupBiz;
			m_RestoreDao = restoreDao;
			m_BackupConfigurationDao = backupConfigurationDao;
			m_BackupScheduleDao = backupScheduleDao;
			m_RestoreConfigurationDao = restoreConfigurationDao;
			// Order matters here. InitializeComponent creates the tab pages and labels that
			// m_InitializeLanguage writes to. m_EnableEvent subscribes to controls that
			// m_InitializeLanguage creates, so running it earlier would throw
			// NullReferenceException.
			InitializeComponent();
			m_InitializeLanguage();
			m_EnableEvent();
		}

		/// <summary>
		/// 初始化语言
		/// </summary>
		private void m_InitializeLanguage()
		{
			// Localized captions looked up by key replace the default texts set by the designer.
			tpHome.Text = LanguageService.GetString("主窗口.TextHome");
			tpBackupNow.Text = LanguageService.GetString("主窗口.TextBackupNow");
			tpScheduleBackup.Text = LanguageService.GetString("主窗口.TextScheduleBackup");
			tpRestore.Text = LanguageService.GetString("主窗口.TextRestore");
			tpStatus.Text = LanguageService.GetString("主窗口.TextStatus");

			m_CtrlHome = new CtrlHome
			{
				Dock = DockStyle.Fill
			};

			// Backup-now and restore share the same business object, which is also passed to the
			// status control.
			m_CtrlBackupNow = new CtrlBackupNow(m_BackupBiz, m_BackupConfigurationDao)
			{
				Dock = DockStyle.Fill
			};

			m_CtrlScheduleBackup = new CtrlScheduleBackup(m_BackupScheduleDao, m_BackupConfigurationDao)
			{
				Dock = DockStyle.Fill
			};

			m_CtrlRestore = new CtrlRestore(m_BackupBiz, m_RestoreDao, m_RestoreConfigurationDao)
			{
				Dock = DockStyle.Fill
			};

			m_CtrlStatus = new CtrlStatus(m_BackupBiz)
			{
				Dock = DockStyle.Fill
			};

			tpHome.Controls.Add(m_CtrlHome);
			tpBackupNow.Controls.Add(m_CtrlBackupNow);
			tpScheduleBackup.Controls.Add(m_CtrlScheduleBackup);
			tpRestore.Controls.Add(m_CtrlRestore);
			tpStatus.Controls.Add(m_CtrlStatus);

			btnClose.Text = LanguageService.GetString("主窗口.TextClose");
			// The machine label fills the localized template's placeholder with a second localized
			// string.
			lblMachine.Text = string.Format(LanguageService.GetString("主窗口.TextMachine"), LanguageService.GetString("机构.TextMiddle"));
			lblCaption.Text = LanguageService.GetString("主窗口.TextCaption");
			Text = LanguageService.GetString("主窗口.TextTitle");
			// The scheduled-backup page is shown only when the license check returns true;
			// otherwise its header is hidden.
			this.tpScheduleBackup.PageVisible = Utils.HasFullBackupLicense();
		}

		/// <summary>
		/// 启用事件
		/// </summary>
		private void m_EnableEvent()
		{
			tcMain.SelectedPageChanged += m_tcMain_SelectedPageChanged;

			btnClose.Click += m_btnClose_Click;

			FormClosing += m_FrmMain_FormClosing;

			// One handler serves both Started events, because either action leads to the status
			// page.
			m_CtrlBackupNow.BackupStarted += m_Ctrl_EventHandleStarted;

			m_CtrlRestore.RestoreStarted += m_Ctrl_EventHandleStarted;
		}

		/// <summary>
		/// 立即备份或恢复 启动事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_Ctrl_EventHandleStarted(object sender, EventArgs e)
		{
			// Setting SelectedTabPage raises SelectedPageChanged, which reloads the status
			// control. If the status page is already selected, the event does not fire and nothing
			// is reloaded.
			tcMain.SelectedTabPage = tpStatus;
		}

		/// <summary>
		/// 主窗口选中页发生变化事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_tcMain_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// The home page has nothing to load. A page that matches none of the branches is
			// ignored.
			if (!Equals(e.Page, tpHome))
			{
				if (Equals(e.Page, tpBackupNow))
				{
					m_CtrlBackupNow.LoadData();
				}
				else if (Equals(e.Page, tpScheduleBackup))
				{
					m_CtrlScheduleBackup.LoadData();
				}
				else if (Equals(e.Page, tpRestore))
				{
					m_CtrlRestore.LoadData();
				}
				else if (Equals(e.Page, tpStatus))
				{
					m_CtrlStatus.LoadData();
				}
			}
		}

		/// <summary>
		/// 主窗口 关闭事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			var kMachine = LanguageService.GetString("机构.TextMiddle");
			var content = string.Format(LanguageService.GetString("主窗口.TextClosingToExitApp"), kMachine);
			var caption = LanguageService.GetString("公共.TextPrompt");

			// Only a No answer cancels the close. CloseReason is not checked, so the prompt
			// appears for every kind of close.
			if (PELDEBEXMessageBox.Show(this, content, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 主窗口 关闭按钮 点击事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_btnClose_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, so the close button also asks for confirmation.
			Close();
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing">是否释放托管资源</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on explicit disposal and only when it
			// exists.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FrmMain));
			this.btnClose = new SimpleButton();
			this.defaultLookAndFeel = new DefaultLookAndFeel();
			this.pcTop = new PanelControl();
			this.lblCaption = new LabelControl();
			this.lblMachine = new LabelControl();
			this.tcMain = new XtraTabControl();
			this.tpHome = new XtraTabPage();
			this.tpBackupNow = new XtraTabPage();
			this.tpScheduleBackup = new XtraTabPage();
			this.tpRestore = new XtraTabPage();
			this.tpStatus = new XtraTabPage();
			((ISupportInitialize)(this.pcTop)).BeginInit();
			this.pcTop.SuspendLayout();
			((ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.btnClose.Image = StringResources.close;
			this.btnClose.Location = new System.Drawing.Point(39, 510);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 25);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关闭";
			// 
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.SkinName = "WXICompact";
			// 
			// pcTop
			// 
			this.pcTop.Appearance.BackColor = System.Drawing.Color.White;
			this.pcTop.Appearance.Options.UseBackColor = true;
			this.pcTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pcTop.Controls.Add(this.lblCaption);
			this.pcTop.Controls.Add(this.lblMachine);
			this.pcTop.Dock = DockStyle.Top;
			this.pcTop.Location = new System.Drawing.Point(0, 0);
			this.pcTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.pcTop.LookAndFeel.UseDefaultLookAndFeel = false;
			this.pcTop.Name = "pcTop";
			this.pcTop.Size = new System.Drawing.Size(765, 65);
			this.pcTop.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.Location = new System.Drawing.Point(46, 37);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(508, 13);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "余额备份工具";
			// 
			// lblMachine
			// 
			this.lblMachine.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
			this.lblMachine.Location = new System.Drawing.Point(26, 12);
			this.lblMachine.Name = "lblMachine";
			this.lblMachine.Size = new System.Drawing.Size(224, 18);
			this.lblMachine.TabIndex = 0;
			this.lblMachine.Text = "telterio余额备份工具";
			// 
			// tcMain
			// 
			this.tcMain.HeaderLocation = TabHeaderLocation.Left;
			this.tcMain.HeaderOrientation = TabOrientation.Horizontal;
			this.tcMain.Location = new System.Drawing.Point(26, 86);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedTabPage = this.tpHome;
			this.tcMain.Size = new System.Drawing.Size(712, 455);
			this.tcMain.TabIndex = 0;
			this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpHome,
            this.tpBackupNow,
            this.tpScheduleBackup,
            this.tpRestore,
            this.tpStatus});
			// 
			// tpHome
			// 
			this.tpHome.Image = StringResources.home;
			this.tpHome.Name = "tpHome";
			this.tpHome.Size = new System.Drawing.Size(577, 449);
			this.tpHome.Text = "首页";
			// 
			// tpBackupNow
			// 
			this.tpBackupNow.Image = StringResources.backup;
			this.tpBackupNow.Name = "tpBackupNow";
			this.tpBackupNow.Size = new System.Drawing.Size(577, 449);
			this.tpBackupNow.Text = "立即备份";
			// 
			// tpScheduleBackup
			// 
			this.tpScheduleBackup.Image = (System.Drawing.Image)resources.GetObject("tpScheduleBackup.Image");
			this.tpScheduleBackup.Name = "tpScheduleBackup";
			this.tpScheduleBackup.Size = new System.Drawing.Size(577, 449);
			this.tpScheduleBackup.Text = "定时备份";
			// 
			// tpRestore
			// 
			this.tpRestore.Image = StringResources.restore;
			this.tpRestore.Name = "tpRestore";
			this.tpRestore.Size = new System.Drawing.Size(577, 449);
			this.tpRestore.Text = "恢复";
			// 
			// tpStatus
			// 
			this.tpStatus.Image = StringResources.status;
			this.tpStatus.Name = "tpStatus";
			this.tpStatus.Size = new System.Drawing.Size(577, 449);
			this.tpStatus.Text = "状态";
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(765, 553);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tcMain);
			this.Controls.Add(this.pcTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.Text = "telterio余额备份工具";
			((ISupportInitialize)(this.pcTop)).EndInit();
			this.pcTop.ResumeLayout(false);
			this.pcTop.PerformLayout();
			((ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;

		private DefaultLookAndFeel defaultLookAndFeel;
		private PanelControl pcTop;
		private LabelControl lblMachine;
		private LabelControl lblCaption;
		private SimpleButton btnClose;
		private XtraTabControl tcMain;
		private XtraTabPage tpStatus;
		private XtraTabPage tpHome;
		private XtraTabPage tpBackupNow;
		private XtraTabPage tpScheduleBackup;
		private XtraTabPage tpRestore;
		#endregion
	}
}
