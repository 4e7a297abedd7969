/*
 * Hosts a tabbed backup window whose Backup Now, Schedule Backup, Restore and Status pages each
 * hold a child control built from the injected business and data-access objects. The constructor
 * stores the dependencies, builds the designer layout, then localizes captions and creates the
 * child controls, then wires events; InitEvents subscribes to child-control events, so it must run
 * after InitControls. A page's control reloads its data when that page becomes selected, and
 * starting a backup or restore switches to the Status page. Any attempt to close the window asks
 * for confirmation and can be cancelled.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraTab;

using log4net;

using PELDEBEX.ServerCluster.Personal.Backup.Interface;

using PELDEBEX.Library.FormLibrary;

using Language = PELDEBEX.Client.Language;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
	public class frmMain : DevExpress.XtraEditors.XtraForm
	{

		

#region Variable declaration...

		/// <summary>
		/// The form calls none of these itself; they are only handed on to the child controls in
		/// InitControls.
		/// </summary>
		private readonly IBackupBiz m_backupBiz;
		private readonly IBackupConfigurationDao m_backupConfigurationDao;
		private readonly IBackupScheduleDao m_backupScheduleDao;
		private readonly IRestoreDao m_restoreDao;

		/// <summary>
		/// Null until InitControls runs in the constructor.
		/// </summary>
		private ctrlHome m_ctrlHome;
		private ctrlBackupNow m_ctrlBackupNow;
		private ctrlRestore m_ctrlRestore;
		private ctrlScheduleBackup m_ctrlScheduleBackup;
		private ctrlStatus m_ctrlStatus;

		private DevExpress.LookAndFeel.DefaultLookAndFeel m_defaultLookAndFeel;
		private DevExpress.XtraEditors.PanelControl m_pnlHeader;
		private DevExpress.XtraEditors.LabelControl m_lblTitleSub;
		private DevExpress.XtraEditors.LabelControl m_lblTitle;
		private DevExpress.XtraEditors.SimpleButton m_cmdExit;
		private XtraTabControl m_xtraTabControlMain;
		private XtraTabPage m_xtraTabPageHome;
		private XtraTabPage m_xtraTabPageBackupNow;
		private XtraTabPage m_xtraTabPageScheduleBackup;
		private XtraTabPage m_xtraTabPageRestore;
		private XtraTabPage m_xtraTabPageStatus;
		private System.ComponentModel.IContainer components = null;

		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

#endregion



#region Constructor...

		public frmMain(
			IBackupBiz backupBiz
			, IRestoreDao restoreDao
			, IBackupConfigurationDao backupConfigurationDao
			, IBackupScheduleDao backupScheduleDao
			)
		{
			m_backupBiz = backupBiz;
			m_restoreDao = restoreDao;
			m_backupConfigurationDao = backupConfigurationDao;
			m_backupScheduleDao = backupScheduleDao;

			// Must precede InitControls, because the tab pages, labels and button it configures
			// are created here.
			InitializeComponent();

			InitControls();

			InitEvents();
		}

#endregion



#region Private members...
		private void InitControls()
		{
			// Localized captions replace the English defaults written by InitializeComponent.
			m_xtraTabPageHome.Text = Language.LanguageService.GetString("Backup.frmMain.Home.Text");
			m_xtraTabPageBackupNow.Text = Language.LanguageService.GetString("Backup.frmMain.BackupNow.Text");
			m_xtraTabPageScheduleBackup.Text = Language.LanguageService.GetString("Backup.frmMain.ScheduleBackup.Text");
			m_xtraTabPageRestore.Text = Language.LanguageService.GetString("Backup.frmMain.Restore.Text");
			m_xtraTabPageStatus.Text = Language.LanguageService.GetString("Backup.frmMain.Status.Text");

			m_ctrlHome = new ctrlHome { Dock = DockStyle.Fill };
			// Backup Now and Restore receive the same IBackupBiz and IRestoreDao instances.
			m_ctrlBackupNow = new ctrlBackupNow(m_backupBiz, m_backupConfigurationDao, m_restoreDao) { Dock = DockStyle.Fill };
			m_ctrlScheduleBackup = new ctrlScheduleBackup(m_backupScheduleDao, m_backupConfigurationDao) { Dock = DockStyle.Fill };
			m_ctrlRestore = new ctrlRestore(m_backupBiz, m_restoreDao) { Dock = DockStyle.Fill };
			m_ctrlStatus = new ctrlStatus(m_backupBiz) { Dock = DockStyle.Fill };

			m_xtraTabPageHome.Controls.Add(m_ctrlHome);
			m_xtraTabPageBackupNow.Controls.Add(m_ctrlBackupNow);
			m_xtraTabPageScheduleBackup.Controls.Add(m_ctrlScheduleBackup);
			m_xtraTabPageRestore.Controls.Add(m_ctrlRestore);
			m_xtraTabPageStatus.Controls.Add(m_ctrlStatus);


			m_cmdExit.Text = Language.LanguageService.GetString("Backup.frmMain.m_cmdExit.Text");
			m_lblTitle.Text = Language.LanguageService.GetString("Backup.frmMain.m_lblTitle.Text");
			m_lblTitleSub.Text = Language.LanguageService.GetString("Backup.frmMain.m_lblTitleSub.Text");
			Text = Language.LanguageService.GetString("Backup.frmMain.Text");

			// The Schedule Backup page is hidden unless Utils.HasFullBackupLicense returns true;
			// its control is still created and added to the hidden page.
			m_xtraTabPageScheduleBackup.PageVisible = Utils.HasFullBackupLicense();
		}
		private void InitEvents()
		{
			m_xtraTabControlMain.SelectedPageChanged += m_xtraTabControlMain_SelectedPageChanged;
			m_cmdExit.Click += m_cmdExit_Click;
			FormClosing += frmMain_FormClosing;

			// Both events share one handler, so backups and restores lead to the same page.
			m_ctrlBackupNow.BackupStarted += BackupRestored_Started;
			m_ctrlRestore.RestoreStarted += BackupRestored_Started;
		}

		private void BackupRestored_Started(object sender, EventArgs e)
		{
			// Changing the selected page raises SelectedPageChanged, which calls
			// m_ctrlStatus.LoadData.
			m_xtraTabControlMain.SelectedTabPage = m_xtraTabPageStatus;
		}

		private void m_xtraTabControlMain_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Home has no data to load; since the designer selects Home first, no other control
			// loads data until its page is chosen.
			if(e.Page == m_xtraTabPageHome)
			{
			}
			else if(e.Page == m_xtraTabPageBackupNow)
			{
				m_ctrlBackupNow.LoadData();
			}
			else if(e.Page == m_xtraTabPageScheduleBackup)
			{
				m_ctrlScheduleBackup.LoadData();
			}
			else if(e.Page == m_xtraTabPageRestore)
			{
				m_ctrlRestore.LoadData();
			}
			else if (e.Page == m_xtraTabPageStatus)
			{
				m_ctrlStatus.LoadData();
			}
		}

		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			string strProductName = Language.LanguageService.GetString("Constants.ProductName");

			// The localized product name fills the message's format placeholder.
			string strExitMessageText = string.Format(Language.LanguageService.GetString("Backup.frmMain.ExitMessageText"), strProductName);
			string strExitMessageTitle = Language.LanguageService.GetString("Backup.frmMain.ExitMessageTitle");
			// Answering No cancels the close and keeps the form open; Yes lets closing continue.
			if (PELDEBEXMessageBox.Show(this, strExitMessageText, strExitMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				e.Cancel = true;
		}

		private void m_cmdExit_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, so the Exit button goes through the same confirmation
			// prompt.
			Close();
		}
#endregion



#region Windows Form Designer generated code...

		/// <summary>
		/// Disposing the container also releases the look-and-feel component registered with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the Black skin and fixed window size; the header panel opts out of the default look
		/// and feel to keep its white flat style.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.m_cmdExit = new DevExpress.XtraEditors.SimpleButton();
			this.m_defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.m_pnlHeader = new DevExpress.XtraEditors.PanelControl();
			this.m_lblTitleSub = new DevExpress.XtraEditors.LabelControl();
			this.m_lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.m_xtraTabControlMain = new DevExpress.XtraTab.XtraTabControl();
			this.m_xtraTabPageHome = new DevExpress.XtraTab.XtraTabPage();
			this.m_xtraTabPageBackupNow = new DevExpress.XtraTab.XtraTabPage();
			this.m_xtraTabPageScheduleBackup = new DevExpress.XtraTab.XtraTabPage();
			this.m_xtraTabPageRestore = new DevExpress.XtraTab.XtraTabPage();
			this.m_xtraTabPageStatus = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.m_pnlHeader)).BeginInit();
			this.m_pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControlMain)).BeginInit();
			this.m_xtraTabControlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cmdExit
			// 
			this.m_cmdExit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.m_cmdExit.Image = StringResources.close;
			this.m_cmdExit.Location = new System.Drawing.Point(39, 510);
			this.m_cmdExit.Name = "m_cmdExit";
			this.m_cmdExit.Size = new System.Drawing.Size(75, 25);
			this.m_cmdExit.TabIndex = 4;
			this.m_cmdExit.Text = "&Exit";
			// 
			// m_defaultLookAndFeel
			// 
			this.m_defaultLookAndFeel.LookAndFeel.SkinName = "Black";
			// 
			// m_pnlHeader
			// 
			this.m_pnlHeader.Appearance.BackColor = System.Drawing.Color.White;
			this.m_pnlHeader.Appearance.Options.UseBackColor = true;
			this.m_pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_pnlHeader.Controls.Add(this.m_lblTitleSub);
			this.m_pnlHeader.Controls.Add(this.m_lblTitle);
			this.m_pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.m_pnlHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.m_pnlHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.m_pnlHeader.Name = "m_pnlHeader";
			this.m_pnlHeader.Size = new System.Drawing.Size(765, 65);
			this.m_pnlHeader.TabIndex = 0;
			// 
			// m_lblTitleSub
			// 
			this.m_lblTitleSub.Location = new System.Drawing.Point(46, 37);
			this.m_lblTitleSub.Name = "m_lblTitleSub";
			this.m_lblTitleSub.Size = new System.Drawing.Size(508, 13);
			this.m_lblTitleSub.TabIndex = 1;
			this.m_lblTitleSub.Text = "You can make backup points of your InfoFlo database, and restore your system from any of those points.";
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.m_lblTitle.Location = new System.Drawing.Point(26, 12);
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Size = new System.Drawing.Size(226, 18);
			this.m_lblTitle.TabIndex = 0;
			this.m_lblTitle.Text = "InfoFlo Backup / Restore Tool";
			// 
			// m_xtraTabControlMain
			// 
			this.m_xtraTabControlMain.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
			this.m_xtraTabControlMain.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			this.m_xtraTabControlMain.Location = new System.Drawing.Point(26, 86);
			this.m_xtraTabControlMain.Name = "m_xtraTabControlMain";
			this.m_xtraTabControlMain.SelectedTabPage = this.m_xtraTabPageHome;
			this.m_xtraTabControlMain.Size = new System.Drawing.Size(712, 455);
			this.m_xtraTabControlMain.TabIndex = 0;
			this.m_xtraTabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.m_xtraTabPageHome,
				this.m_xtraTabPageBackupNow,
				this.m_xtraTabPageScheduleBackup,
				this.m_xtraTabPageRestore,
				this.m_xtraTabPageStatus});
			// 
			// m_xtraTabPageHome
			// 
			this.m_xtraTabPageHome.Image = StringResources.home;
			this.m_xtraTabPageHome.Name = "m_xtraTabPageHome";
			this.m_xtraTabPageHome.Size = new System.Drawing.Size(577, 449);
			this.m_xtraTabPageHome.Text = "&Home";
			// 
			// m_xtraTabPageBackupNow
			// 
			this.m_xtraTabPageBackupNow.Image = StringResources.backup;
			this.m_xtraTabPageBackupNow.Name = "m_xtraTabPageBackupNow";
			this.m_xtraTabPageBackupNow.Size = new System.Drawing.Size(577, 449);
			this.m_xtraTabPageBackupNow.Text = "&Backup Now";
			// 
			// m_xtraTabPageScheduleBackup
			// 
			this.m_xtraTabPageScheduleBackup.Image = ((System.Drawing.Image)(resources.GetObject("m_xtraTabPageScheduleBackup.Image")));
			this.m_xtraTabPageScheduleBackup.Name = "m_xtraTabPageScheduleBackup";
			this.m_xtraTabPageScheduleBackup.Size = new System.Drawing.Size(577, 449);
			this.m_xtraTabPageScheduleBackup.Text = "&Schedule Backup";
			// 
			// m_xtraTabPageRestore
			// 
			this.m_xtraTabPageRestore.Image = StringResources.restore;
			this.m_xtraTabPageRestore.Name = "m_xtraTabPageRestore";
			this.m_xtraTabPageRestore.Size = new System.Drawing.Size(577, 449);
			this.m_xtraTabPageRestore.Text = "&Restore";
			// 
			// m_xtraTabPageStatus
			// 
			this.m_xtraTabPageStatus.Image = StringResources.status;
			this.m_xtraTabPageStatus.Name = "m_xtraTabPageStatus";
			this.m_xtraTabPageStatus.Size = new System.Drawing.Size(577, 449);
			this.m_xtraTabPageStatus.Text = "Sta&tus";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(765, 553);
			this.Controls.Add(this.m_cmdExit);
			this.Controls.Add(this.m_xtraTabControlMain);
			this.Controls.Add(this.m_pnlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.Text = "InfoFlo Backup / Restore Tool";
			((System.ComponentModel.ISupportInitialize)(this.m_pnlHeader)).EndInit();
			this.m_pnlHeader.ResumeLayout(false);
			this.m_pnlHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControlMain)).EndInit();
			this.m_xtraTabControlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

#endregion
	}
}
