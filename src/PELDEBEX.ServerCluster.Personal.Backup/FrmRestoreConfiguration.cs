/*
 * Dialog that edits the restore configuration through an embedded control. When the form loads, it
 * reads the current configuration from the data-access object into that control. When the control
 * raises Saved, the configuration carried by the event is written back and the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
	/// <summary>
	/// 恢复配置窗口
	/// </summary>
	public class FrmRestoreConfiguration : Form
	{
		private readonly IRestoreConfigurationDao m_RestoreConfigurationDao;

		/// <summary>
		/// 恢复配置窗口 构造函数
		/// </summary>
		/// <param name="restoreConfigurationDao">恢复配置Dao</param>
		public FrmRestoreConfiguration(IRestoreConfigurationDao restoreConfigurationDao)
		{
			// InitializeComponent must run first, because it creates the control whose Saved event
			// m_EnableEvent subscribes to.
			m_RestoreConfigurationDao = restoreConfigurationDao;
			InitializeComponent();
			m_EnableEvent();
		}

		/// <summary>
		/// 启用事件
		/// </summary>
		private void m_EnableEvent()
		{
			ctrlRestoreConfiguration.Saved += m_ctrlRestoreConfiguration_Saved;

			Load += m_FrmRestoreConfiguration_Load;
		}

		/// <summary>
		/// 窗口 加载事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_FrmRestoreConfiguration_Load(object sender, EventArgs e)
		{
			// Reading happens in Load rather than the constructor, so the values come from storage
			// when the form is about to appear.
			ctrlRestoreConfiguration.RestoreConfiguration = m_RestoreConfigurationDao.Get();
		}

		/// <summary>
		/// 保存事件
		/// </summary>
		/// <param name="sender">事件源</param>
		/// <param name="e">事件参数</param>
		private void m_ctrlRestoreConfiguration_Saved(object sender, RestoreConfigurationSaveEventArgs e)
		{
			// Save comes before Close, so if Save throws, Close is skipped and the dialog stays
			// open with the edits.
			m_RestoreConfigurationDao.Save(e.RestoreConfiguration);

			Close();
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing">是否释放托管资源</param>
		protected override void Dispose(bool disposing)
		{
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
			var resources = new ComponentResourceManager(typeof(FrmRestoreConfiguration));
			this.pcMain = new PanelControl();
			this.ctrlRestoreConfiguration = new CtrlRestoreConfiguration();
			((ISupportInitialize)(this.pcMain)).BeginInit();
			this.pcMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pcMain
			// 
			this.pcMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pcMain.Controls.Add(this.ctrlRestoreConfiguration);
			this.pcMain.Dock = DockStyle.Fill;
			this.pcMain.Location = new System.Drawing.Point(0, 0);
			this.pcMain.Name = "pcMain";
			this.pcMain.Size = new System.Drawing.Size(495, 161);
			this.pcMain.TabIndex = 0;
			// 
			// ctrlRestoreConfiguration
			// 
			this.ctrlRestoreConfiguration.Dock = DockStyle.Fill;
			this.ctrlRestoreConfiguration.Location = new System.Drawing.Point(0, 0);
			this.ctrlRestoreConfiguration.Name = "ctrlRestoreConfiguration";
			this.ctrlRestoreConfiguration.Size = new System.Drawing.Size(495, 161);
			this.ctrlRestoreConfiguration.TabIndex = 0;
			// 
			// FrmRestoreConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(495, 161);
			this.Controls.Add(this.pcMain);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "FrmRestoreConfiguration";
			this.Text = "FrmRestoreConfiguration";
			((ISupportInitialize)(this.pcMain)).EndInit();
			this.pcMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;

		private PanelControl pcMain;
		private CtrlRestoreConfiguration ctrlRestoreConfiguration;
		#endregion
	}
}
