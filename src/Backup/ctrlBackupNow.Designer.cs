using PELDEBEX.ServerCluster.Personal.Backup.Properties;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    partial class ctrlBackupNow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_txtDestination = new DevExpress.XtraEditors.TextEdit();
            this.m_lblDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_fbdFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.m_cmdStart = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_cmdBrowse = new System.Windows.Forms.LinkLabel();
            this.m_checkEditForceFullBackup = new DevExpress.XtraEditors.CheckEdit();
            this.m_pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_spinEditMaxNum = new DevExpress.XtraEditors.SpinEdit();
            this.m_labelControlMaxNum = new DevExpress.XtraEditors.LabelControl();
            this.m_panelControlLine2 = new DevExpress.XtraEditors.PanelControl();
            this.m_panelControlLine3 = new DevExpress.XtraEditors.PanelControl();
            this.m_panelControlServerConfig = new DevExpress.XtraEditors.PanelControl();
            this.m_panelControlLine1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditForceFullBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditMaxNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlServerConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_txtDestination
            // 
            this.m_txtDestination.Location = new System.Drawing.Point(46, 273);
            this.m_txtDestination.Name = "m_txtDestination";
            this.m_txtDestination.Size = new System.Drawing.Size(360, 20);
            this.m_txtDestination.TabIndex = 1;
            // 
            // m_lblDestination
            // 
            this.m_lblDestination.Location = new System.Drawing.Point(46, 254);
            this.m_lblDestination.Name = "m_lblDestination";
            this.m_lblDestination.Size = new System.Drawing.Size(91, 13);
            this.m_lblDestination.TabIndex = 0;
            this.m_lblDestination.Text = "Destination Folder:";
            // 
            // m_cmdStart
            // 
            this.m_cmdStart.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdStart.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_cmdStart.Appearance.Options.UseFont = true;
            this.m_cmdStart.Appearance.Options.UseForeColor = true;
            this.m_cmdStart.Location = new System.Drawing.Point(216, 392);
            this.m_cmdStart.Name = "m_cmdStart";
            this.m_cmdStart.Size = new System.Drawing.Size(136, 29);
            this.m_cmdStart.TabIndex = 2;
            this.m_cmdStart.Text = "&Start";
            // 
            // m_labelDescription
            // 
            this.m_labelDescription.AutoSize = true;
            this.m_labelDescription.Location = new System.Drawing.Point(81, 43);
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.Size = new System.Drawing.Size(244, 13);
            this.m_labelDescription.TabIndex = 5;
            this.m_labelDescription.Text = "Back up InfoFlo database and depot immediately.";
            // 
            // m_cmdBrowse
            // 
            this.m_cmdBrowse.AutoSize = true;
            this.m_cmdBrowse.Location = new System.Drawing.Point(424, 276);
            this.m_cmdBrowse.Name = "m_cmdBrowse";
            this.m_cmdBrowse.Size = new System.Drawing.Size(54, 13);
            this.m_cmdBrowse.TabIndex = 6;
            this.m_cmdBrowse.TabStop = true;
            this.m_cmdBrowse.Text = "&Browse...";
            // 
            // m_checkEditForceFullBackup
            // 
            this.m_checkEditForceFullBackup.EditValue = true;
            this.m_checkEditForceFullBackup.Location = new System.Drawing.Point(44, 306);
            this.m_checkEditForceFullBackup.Name = "m_checkEditForceFullBackup";
            this.m_checkEditForceFullBackup.Properties.Caption = "Force a full backup";
            this.m_checkEditForceFullBackup.Size = new System.Drawing.Size(121, 19);
            this.m_checkEditForceFullBackup.TabIndex = 7;
            // 
            // m_pictureBoxTitle
            // 
            this.m_pictureBoxTitle.Image = StringResources.backup;
            this.m_pictureBoxTitle.Location = new System.Drawing.Point(24, 24);
            this.m_pictureBoxTitle.Name = "m_pictureBoxTitle";
            this.m_pictureBoxTitle.Size = new System.Drawing.Size(32, 32);
            this.m_pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBoxTitle.TabIndex = 3;
            this.m_pictureBoxTitle.TabStop = false;
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTitle.Location = new System.Drawing.Point(81, 24);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(89, 16);
            this.m_labelTitle.TabIndex = 9;
            this.m_labelTitle.Text = "Back up Now";
            // 
            // m_spinEditMaxNum
            // 
            this.m_spinEditMaxNum.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.m_spinEditMaxNum.Location = new System.Drawing.Point(262, 334);
            this.m_spinEditMaxNum.Name = "m_spinEditMaxNum";
            this.m_spinEditMaxNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditMaxNum.Properties.IsFloatValue = false;
            this.m_spinEditMaxNum.Properties.Mask.EditMask = "N00";
            this.m_spinEditMaxNum.Size = new System.Drawing.Size(63, 20);
            this.m_spinEditMaxNum.TabIndex = 10;
            // 
            // m_labelControlMaxNum
            // 
            this.m_labelControlMaxNum.Location = new System.Drawing.Point(48, 337);
            this.m_labelControlMaxNum.Name = "m_labelControlMaxNum";
            this.m_labelControlMaxNum.Size = new System.Drawing.Size(197, 13);
            this.m_labelControlMaxNum.TabIndex = 11;
            this.m_labelControlMaxNum.Text = "Maximum number of differential backups:";
            // 
            // m_panelControlLine2
            // 
            this.m_panelControlLine2.Location = new System.Drawing.Point(24, 236);
            this.m_panelControlLine2.Name = "m_panelControlLine2";
            this.m_panelControlLine2.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine2.TabIndex = 14;
            // 
            // m_panelControlLine3
            // 
            this.m_panelControlLine3.Location = new System.Drawing.Point(24, 369);
            this.m_panelControlLine3.Name = "m_panelControlLine3";
            this.m_panelControlLine3.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine3.TabIndex = 15;
            // 
            // m_panelControlServerConfig
            // 
            this.m_panelControlServerConfig.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelControlServerConfig.Location = new System.Drawing.Point(24, 88);
            this.m_panelControlServerConfig.Name = "m_panelControlServerConfig";
            this.m_panelControlServerConfig.Size = new System.Drawing.Size(511, 133);
            this.m_panelControlServerConfig.TabIndex = 16;
            // 
            // m_panelControlLine1
            // 
            this.m_panelControlLine1.Location = new System.Drawing.Point(24, 71);
            this.m_panelControlLine1.Name = "m_panelControlLine1";
            this.m_panelControlLine1.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine1.TabIndex = 17;
            // 
            // ctrlBackupNow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelControlLine1);
            this.Controls.Add(this.m_panelControlServerConfig);
            this.Controls.Add(this.m_panelControlLine3);
            this.Controls.Add(this.m_panelControlLine2);
            this.Controls.Add(this.m_labelControlMaxNum);
            this.Controls.Add(this.m_spinEditMaxNum);
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_checkEditForceFullBackup);
            this.Controls.Add(this.m_cmdBrowse);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_pictureBoxTitle);
            this.Controls.Add(this.m_txtDestination);
            this.Controls.Add(this.m_lblDestination);
            this.Controls.Add(this.m_cmdStart);
            this.Name = "ctrlBackupNow";
            this.Size = new System.Drawing.Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditForceFullBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditMaxNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlServerConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit m_txtDestination;
        private DevExpress.XtraEditors.LabelControl m_lblDestination;
        private System.Windows.Forms.FolderBrowserDialog m_fbdFolder;
        private DevExpress.XtraEditors.SimpleButton m_cmdStart;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.LinkLabel m_cmdBrowse;
        private DevExpress.XtraEditors.CheckEdit m_checkEditForceFullBackup;
        private System.Windows.Forms.PictureBox m_pictureBoxTitle;
        private System.Windows.Forms.Label m_labelTitle;
        private DevExpress.XtraEditors.SpinEdit m_spinEditMaxNum;
        private DevExpress.XtraEditors.LabelControl m_labelControlMaxNum;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine2;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine3;
        private DevExpress.XtraEditors.PanelControl m_panelControlServerConfig;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine1;
    }
}
