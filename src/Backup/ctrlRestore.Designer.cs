namespace PELDEBEX.ServerCluster.Personal.Backup
{
    partial class ctrlRestore
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lstRestore = new DevExpress.XtraTreeList.TreeList();
            this.m_colDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colIsFullBackup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colFullBackupPath = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colDestination = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colSize = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_cmdRestore = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdImportFrom = new DevExpress.XtraEditors.SimpleButton();
            this.m_ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.m_cmdRemove = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_pictureBoxTitle = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lstRestore
            // 
            this.m_lstRestore.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_colDate,
            this.m_colIsFullBackup,
            this.m_colFullBackupPath,
            this.m_colDestination,
            this.m_colSize,
            this.m_colStatus});
            this.m_lstRestore.Location = new System.Drawing.Point(24, 72);
            this.m_lstRestore.Name = "m_lstRestore";
            this.m_lstRestore.OptionsBehavior.Editable = false;
            this.m_lstRestore.OptionsMenu.EnableColumnMenu = false;
            this.m_lstRestore.OptionsMenu.EnableFooterMenu = false;
            this.m_lstRestore.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_lstRestore.OptionsView.ShowIndicator = false;
            this.m_lstRestore.OptionsView.ShowRoot = false;
            this.m_lstRestore.Size = new System.Drawing.Size(519, 314);
            this.m_lstRestore.TabIndex = 1;
            // 
            // m_colDate
            // 
            this.m_colDate.Caption = "Date";
            this.m_colDate.FieldName = "Date";
            this.m_colDate.Name = "m_colDate";
            this.m_colDate.Visible = true;
            this.m_colDate.VisibleIndex = 0;
            this.m_colDate.Width = 136;
            // 
            // m_colIsFullBackup
            // 
            this.m_colIsFullBackup.Caption = "Full";
            this.m_colIsFullBackup.FieldName = "IsFullBackup";
            this.m_colIsFullBackup.Name = "m_colIsFullBackup";
            this.m_colIsFullBackup.Visible = true;
            this.m_colIsFullBackup.VisibleIndex = 1;
            this.m_colIsFullBackup.Width = 76;
            // 
            // m_colFullBackupPath
            // 
            this.m_colFullBackupPath.Caption = "Full Backup Path";
            this.m_colFullBackupPath.FieldName = "FullBackupPath";
            this.m_colFullBackupPath.Name = "m_colFullBackupPath";
            this.m_colFullBackupPath.Visible = true;
            this.m_colFullBackupPath.VisibleIndex = 2;
            this.m_colFullBackupPath.Width = 91;
            // 
            // m_colDestination
            // 
            this.m_colDestination.Caption = "Destination";
            this.m_colDestination.FieldName = "Destination";
            this.m_colDestination.Name = "m_colDestination";
            this.m_colDestination.Visible = true;
            this.m_colDestination.VisibleIndex = 3;
            this.m_colDestination.Width = 120;
            // 
            // m_colSize
            // 
            this.m_colSize.Caption = "Size";
            this.m_colSize.FieldName = "Size";
            this.m_colSize.Name = "m_colSize";
            this.m_colSize.Visible = true;
            this.m_colSize.VisibleIndex = 4;
            this.m_colSize.Width = 45;
            // 
            // m_colStatus
            // 
            this.m_colStatus.Caption = "Status";
            this.m_colStatus.FieldName = "Status";
            this.m_colStatus.Name = "m_colStatus";
            this.m_colStatus.Visible = true;
            this.m_colStatus.VisibleIndex = 5;
            this.m_colStatus.Width = 49;
            // 
            // m_cmdRestore
            // 
            this.m_cmdRestore.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_cmdRestore.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_cmdRestore.Appearance.Options.UseFont = true;
            this.m_cmdRestore.Appearance.Options.UseForeColor = true;
            this.m_cmdRestore.Enabled = false;
            this.m_cmdRestore.Location = new System.Drawing.Point(311, 402);
            this.m_cmdRestore.Name = "m_cmdRestore";
            this.m_cmdRestore.Size = new System.Drawing.Size(121, 27);
            this.m_cmdRestore.TabIndex = 3;
            this.m_cmdRestore.Text = "&Restore Now";
            // 
            // m_cmdImportFrom
            // 
            this.m_cmdImportFrom.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdImportFrom.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_cmdImportFrom.Appearance.Options.UseFont = true;
            this.m_cmdImportFrom.Appearance.Options.UseForeColor = true;
            this.m_cmdImportFrom.Location = new System.Drawing.Point(173, 402);
            this.m_cmdImportFrom.Name = "m_cmdImportFrom";
            this.m_cmdImportFrom.Size = new System.Drawing.Size(132, 27);
            this.m_cmdImportFrom.TabIndex = 2;
            this.m_cmdImportFrom.Text = "&Import From...";
            // 
            // m_ofdFile
            // 
            this.m_ofdFile.Filter = "Meta Files(*.meta)|*.meta|Backup files (*.bak;*.zip)|*.bak;*.zip";
            // 
            // m_cmdRemove
            // 
            this.m_cmdRemove.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmdRemove.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_cmdRemove.Appearance.Options.UseFont = true;
            this.m_cmdRemove.Appearance.Options.UseForeColor = true;
            this.m_cmdRemove.Location = new System.Drawing.Point(438, 402);
            this.m_cmdRemove.Name = "m_cmdRemove";
            this.m_cmdRemove.Size = new System.Drawing.Size(105, 27);
            this.m_cmdRemove.TabIndex = 2;
            this.m_cmdRemove.Text = "&Remove";
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTitle.Location = new System.Drawing.Point(81, 24);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(60, 16);
            this.m_labelTitle.TabIndex = 12;
            this.m_labelTitle.Text = "Restore";
            // 
            // m_labelDescription
            // 
            this.m_labelDescription.AutoSize = true;
            this.m_labelDescription.Location = new System.Drawing.Point(81, 43);
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.Size = new System.Drawing.Size(224, 13);
            this.m_labelDescription.TabIndex = 11;
            this.m_labelDescription.Text = "Restore InfoFlo from previous backup points.";
            // 
            // m_pictureBoxTitle
            // 
            this.m_pictureBoxTitle.Image = global::PELDEBEX.ServerCluster.Personal.Backup.StringResources.restore;
            this.m_pictureBoxTitle.Location = new System.Drawing.Point(24, 24);
            this.m_pictureBoxTitle.Name = "m_pictureBoxTitle";
            this.m_pictureBoxTitle.Size = new System.Drawing.Size(32, 32);
            this.m_pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBoxTitle.TabIndex = 10;
            this.m_pictureBoxTitle.TabStop = false;
            // 
            // ctrlRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_pictureBoxTitle);
            this.Controls.Add(this.m_cmdRemove);
            this.Controls.Add(this.m_cmdImportFrom);
            this.Controls.Add(this.m_cmdRestore);
            this.Controls.Add(this.m_lstRestore);
            this.Name = "ctrlRestore";
            this.Size = new System.Drawing.Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)(this.m_lstRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraTreeList.TreeList m_lstRestore;
        private DevExpress.XtraEditors.SimpleButton m_cmdRestore;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colDestination;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colSize;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colStatus;
        private DevExpress.XtraEditors.SimpleButton m_cmdImportFrom;
        private System.Windows.Forms.OpenFileDialog m_ofdFile;
        private DevExpress.XtraEditors.SimpleButton m_cmdRemove;
        private System.Windows.Forms.Label m_labelTitle;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.PictureBox m_pictureBoxTitle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colIsFullBackup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colFullBackupPath;


    }
}
