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
		/// <param name="e">事件源</param>
		/// <param name="o">事件参数</param>
		private void m_FrmRestoreConfiguration_Load(object e, EventArgs o)
		{
			ctrlRestoreConfiguration.RestoreConfiguration = m_RestoreConfigurationDao.Get();
		}

		/// <summary>
		/// 保存事件
		/// </summary>
		/// <param name="e">事件源</param>
		/// <param name="o">事件参数</param>
		private void m_ctrlRestoreConfiguration_Saved(object e, RestoreConfigurationSaveEventArgs o)
		{
			m_RestoreConfigurationDao.Save(o.RestoreConfiguration);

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
			this.radialMenu1 = new PanelControl();
			this.ctrlRestoreConfiguration = new CtrlRestoreConfiguration();
			((ISupportInitialize)(this.radialMenu1)).BeginInit();
			this.radialMenu1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radialMenu1
			// 
			this.radialMenu1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radialMenu1.Controls.Add(this.ctrlRestoreConfiguration);
			this.radialMenu1.Dock = DockStyle.Fill;
			this.radialMenu1.Location = new System.Drawing.Point(0, 0);
			this.radialMenu1.Name = "radialMenu1";
			this.radialMenu1.Size = new System.Drawing.Size(495, 161);
			this.radialMenu1.TabIndex = 0;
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
			this.Controls.Add(this.radialMenu1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "FrmRestoreConfiguration";
			this.Text = "FrmRestoreConfiguration";
			((ISupportInitialize)(this.radialMenu1)).EndInit();
			this.radialMenu1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components;

		private PanelControl radialMenu1;
		private CtrlRestoreConfiguration ctrlRestoreConfiguration;
		#endregion
	}
}
