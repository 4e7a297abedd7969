namespace PELDEBEX.ServerCluster.Personal.Backup
{
    partial class ctrlScheduleBackup
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_panelControlLine4 = new DevExpress.XtraEditors.PanelControl();
            this.m_radioGroupScheduleType = new DevExpress.XtraEditors.RadioGroup();
            this.m_lblSchedule = new DevExpress.XtraEditors.LabelControl();
            this.m_panelControlScheduleConfig = new DevExpress.XtraEditors.PanelControl();
            this.m_txtDestination = new DevExpress.XtraEditors.TextEdit();
            this.m_panelControlLine1 = new DevExpress.XtraEditors.PanelControl();
            this.m_panelControlLine3 = new DevExpress.XtraEditors.PanelControl();
            this.m_panelControlLine2 = new DevExpress.XtraEditors.PanelControl();
            this.m_labelControlMaxNum = new DevExpress.XtraEditors.LabelControl();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_cmdBrowse = new System.Windows.Forms.LinkLabel();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.m_cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this.m_fbdFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.m_lblDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_panelControlServerConfig = new DevExpress.XtraEditors.PanelControl();
            this.m_spinEditMaxNum = new DevExpress.XtraEditors.SpinEdit();
            this.m_xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupScheduleType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlScheduleConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlServerConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditMaxNum.Properties)).BeginInit();
            this.m_xtraScrollableControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelControlLine4
            // 
            this.m_panelControlLine4.Location = new System.Drawing.Point(22, 669);
            this.m_panelControlLine4.Name = "m_panelControlLine4";
            this.m_panelControlLine4.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine4.TabIndex = 52;
            // 
            // m_radioGroupScheduleType
            // 
            this.m_radioGroupScheduleType.EditValue = "None";
            this.m_radioGroupScheduleType.Location = new System.Drawing.Point(131, 360);
            this.m_radioGroupScheduleType.Name = "m_radioGroupScheduleType";
            this.m_radioGroupScheduleType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_radioGroupScheduleType.Properties.Appearance.Options.UseBackColor = true;
            this.m_radioGroupScheduleType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_radioGroupScheduleType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("None", "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Daily", "Daily"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Weekly", "Weekly"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Monthly", "Monthly"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Yearly", "Yearly")});
            this.m_radioGroupScheduleType.Size = new System.Drawing.Size(353, 21);
            this.m_radioGroupScheduleType.TabIndex = 51;
            // 
            // m_lblSchedule
            // 
            this.m_lblSchedule.Location = new System.Drawing.Point(46, 364);
            this.m_lblSchedule.Name = "m_lblSchedule";
            this.m_lblSchedule.Size = new System.Drawing.Size(47, 13);
            this.m_lblSchedule.TabIndex = 50;
            this.m_lblSchedule.Text = "Schedule:";
            // 
            // m_panelControlScheduleConfig
            // 
            this.m_panelControlScheduleConfig.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelControlScheduleConfig.Location = new System.Drawing.Point(24, 387);
            this.m_panelControlScheduleConfig.Name = "m_panelControlScheduleConfig";
            this.m_panelControlScheduleConfig.Size = new System.Drawing.Size(511, 264);
            this.m_panelControlScheduleConfig.TabIndex = 49;
            // 
            // m_txtDestination
            // 
            this.m_txtDestination.Location = new System.Drawing.Point(46, 273);
            this.m_txtDestination.Name = "m_txtDestination";
            this.m_txtDestination.Size = new System.Drawing.Size(387, 20);
            this.m_txtDestination.TabIndex = 37;
            // 
            // m_panelControlLine1
            // 
            this.m_panelControlLine1.Location = new System.Drawing.Point(24, 71);
            this.m_panelControlLine1.Name = "m_panelControlLine1";
            this.m_panelControlLine1.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine1.TabIndex = 48;
            // 
            // m_panelControlLine3
            // 
            this.m_panelControlLine3.Location = new System.Drawing.Point(24, 346);
            this.m_panelControlLine3.Name = "m_panelControlLine3";
            this.m_panelControlLine3.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine3.TabIndex = 46;
            // 
            // m_panelControlLine2
            // 
            this.m_panelControlLine2.Location = new System.Drawing.Point(24, 236);
            this.m_panelControlLine2.Name = "m_panelControlLine2";
            this.m_panelControlLine2.Size = new System.Drawing.Size(511, 2);
            this.m_panelControlLine2.TabIndex = 45;
            // 
            // m_labelControlMaxNum
            // 
            this.m_labelControlMaxNum.Location = new System.Drawing.Point(48, 310);
            this.m_labelControlMaxNum.Name = "m_labelControlMaxNum";
            this.m_labelControlMaxNum.Size = new System.Drawing.Size(197, 13);
            this.m_labelControlMaxNum.TabIndex = 44;
            this.m_labelControlMaxNum.Text = "Maximum number of differential backups:";
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTitle.Location = new System.Drawing.Point(81, 24);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(116, 16);
            this.m_labelTitle.TabIndex = 42;
            this.m_labelTitle.Text = "Schedule Backup";
            // 
            // m_cmdBrowse
            // 
            this.m_cmdBrowse.AutoSize = true;
            this.m_cmdBrowse.Location = new System.Drawing.Point(451, 276);
            this.m_cmdBrowse.Name = "m_cmdBrowse";
            this.m_cmdBrowse.Size = new System.Drawing.Size(54, 13);
            this.m_cmdBrowse.TabIndex = 41;
            this.m_cmdBrowse.TabStop = true;
            this.m_cmdBrowse.Text = "&Browse...";
            // 
            // m_labelDescription
            // 
            this.m_labelDescription.AutoSize = true;
            this.m_labelDescription.Location = new System.Drawing.Point(81, 43);
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.Size = new System.Drawing.Size(338, 13);
            this.m_labelDescription.TabIndex = 40;
            this.m_labelDescription.Text = "Schedule InfoFlo Backup to automatically run at predefined intervals.";
            // 
            // m_pictureBoxTitle
            // 
            this.m_pictureBoxTitle.Image = StringResources.configuration;
            this.m_pictureBoxTitle.Location = new System.Drawing.Point(24, 24);
            this.m_pictureBoxTitle.Name = "m_pictureBoxTitle";
            this.m_pictureBoxTitle.Size = new System.Drawing.Size(32, 32);
            this.m_pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBoxTitle.TabIndex = 39;
            this.m_pictureBoxTitle.TabStop = false;
            // 
            // m_cmdSave
            // 
            this.m_cmdSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdSave.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_cmdSave.Appearance.Options.UseFont = true;
            this.m_cmdSave.Appearance.Options.UseForeColor = true;
            this.m_cmdSave.Location = new System.Drawing.Point(219, 692);
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.Size = new System.Drawing.Size(136, 29);
            this.m_cmdSave.TabIndex = 38;
            this.m_cmdSave.Text = "&Save";
            // 
            // m_lblDestination
            // 
            this.m_lblDestination.Location = new System.Drawing.Point(46, 254);
            this.m_lblDestination.Name = "m_lblDestination";
            this.m_lblDestination.Size = new System.Drawing.Size(91, 13);
            this.m_lblDestination.TabIndex = 36;
            this.m_lblDestination.Text = "Destination Folder:";
            // 
            // m_panelControlServerConfig
            // 
            this.m_panelControlServerConfig.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_panelControlServerConfig.Location = new System.Drawing.Point(24, 88);
            this.m_panelControlServerConfig.Name = "m_panelControlServerConfig";
            this.m_panelControlServerConfig.Size = new System.Drawing.Size(511, 133);
            this.m_panelControlServerConfig.TabIndex = 47;
            // 
            // m_spinEditMaxNum
            // 
            this.m_spinEditMaxNum.EditValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.m_spinEditMaxNum.Location = new System.Drawing.Point(262, 307);
            this.m_spinEditMaxNum.Name = "m_spinEditMaxNum";
            this.m_spinEditMaxNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditMaxNum.Properties.IsFloatValue = false;
            this.m_spinEditMaxNum.Properties.Mask.EditMask = "N00";
            this.m_spinEditMaxNum.Size = new System.Drawing.Size(63, 20);
            this.m_spinEditMaxNum.TabIndex = 43;
            // 
            // m_xtraScrollableControl
            // 
            this.m_xtraScrollableControl.AutoScrollMargin = new System.Drawing.Size(0, 24);
            this.m_xtraScrollableControl.Controls.Add(this.m_pictureBoxTitle);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlLine4);
            this.m_xtraScrollableControl.Controls.Add(this.m_spinEditMaxNum);
            this.m_xtraScrollableControl.Controls.Add(this.m_radioGroupScheduleType);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlServerConfig);
            this.m_xtraScrollableControl.Controls.Add(this.m_lblSchedule);
            this.m_xtraScrollableControl.Controls.Add(this.m_lblDestination);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlScheduleConfig);
            this.m_xtraScrollableControl.Controls.Add(this.m_cmdSave);
            this.m_xtraScrollableControl.Controls.Add(this.m_txtDestination);
            this.m_xtraScrollableControl.Controls.Add(this.m_labelDescription);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlLine1);
            this.m_xtraScrollableControl.Controls.Add(this.m_cmdBrowse);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlLine3);
            this.m_xtraScrollableControl.Controls.Add(this.m_labelTitle);
            this.m_xtraScrollableControl.Controls.Add(this.m_panelControlLine2);
            this.m_xtraScrollableControl.Controls.Add(this.m_labelControlMaxNum);
            this.m_xtraScrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtraScrollableControl.Location = new System.Drawing.Point(0, 0);
            this.m_xtraScrollableControl.Name = "m_xtraScrollableControl";
            this.m_xtraScrollableControl.Size = new System.Drawing.Size(568, 745);
            this.m_xtraScrollableControl.TabIndex = 53;
            // 
            // ctrlScheduleBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_xtraScrollableControl);
            this.Name = "ctrlScheduleBackup";
            this.Size = new System.Drawing.Size(568, 745);
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupScheduleType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlScheduleConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDestination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlServerConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditMaxNum.Properties)).EndInit();
            this.m_xtraScrollableControl.ResumeLayout(false);
            this.m_xtraScrollableControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl m_panelControlLine4;
        private DevExpress.XtraEditors.RadioGroup m_radioGroupScheduleType;
        private DevExpress.XtraEditors.LabelControl m_lblSchedule;
        private DevExpress.XtraEditors.PanelControl m_panelControlScheduleConfig;
        private DevExpress.XtraEditors.TextEdit m_txtDestination;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine1;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine3;
        private DevExpress.XtraEditors.PanelControl m_panelControlLine2;
        private DevExpress.XtraEditors.LabelControl m_labelControlMaxNum;
        private System.Windows.Forms.Label m_labelTitle;
        private System.Windows.Forms.LinkLabel m_cmdBrowse;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.PictureBox m_pictureBoxTitle;
        private DevExpress.XtraEditors.SimpleButton m_cmdSave;
        private System.Windows.Forms.FolderBrowserDialog m_fbdFolder;
        private DevExpress.XtraEditors.LabelControl m_lblDestination;
        private DevExpress.XtraEditors.PanelControl m_panelControlServerConfig;
        private DevExpress.XtraEditors.SpinEdit m_spinEditMaxNum;
        private DevExpress.XtraEditors.XtraScrollableControl m_xtraScrollableControl;
    }
}
