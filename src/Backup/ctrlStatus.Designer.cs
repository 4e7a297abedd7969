namespace PELDEBEX.ServerCluster.Personal.Backup
{
    partial class ctrlStatus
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
            this.m_memoEditStatus = new DevExpress.XtraEditors.MemoEdit();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.m_pgbMain = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_lnkCancel = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_memoEditStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pgbMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lnkCancel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_memoEditStatus
            // 
            this.m_memoEditStatus.Location = new System.Drawing.Point(24, 119);
            this.m_memoEditStatus.Name = "m_memoEditStatus";
            this.m_memoEditStatus.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_memoEditStatus.Properties.Appearance.Options.UseBackColor = true;
            this.m_memoEditStatus.Properties.ReadOnly = true;
            this.m_memoEditStatus.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_memoEditStatus.Properties.WordWrap = false;
            this.m_memoEditStatus.Size = new System.Drawing.Size(525, 311);
            this.m_memoEditStatus.TabIndex = 2;
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTitle.Location = new System.Drawing.Point(81, 24);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(51, 16);
            this.m_labelTitle.TabIndex = 15;
            this.m_labelTitle.Text = "Status";
            // 
            // m_labelDescription
            // 
            this.m_labelDescription.AutoSize = true;
            this.m_labelDescription.Location = new System.Drawing.Point(81, 43);
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.Size = new System.Drawing.Size(184, 13);
            this.m_labelDescription.TabIndex = 14;
            this.m_labelDescription.Text = "View backup and restore status logs.";
            // 
            // m_pictureBoxTitle
            // 
            this.m_pictureBoxTitle.Location = new System.Drawing.Point(24, 24);
            this.m_pictureBoxTitle.Name = "m_pictureBoxTitle";
            this.m_pictureBoxTitle.Size = new System.Drawing.Size(32, 32);
            this.m_pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBoxTitle.TabIndex = 13;
            this.m_pictureBoxTitle.TabStop = false;
            // 
            // m_pgbMain
            // 
            this.m_pgbMain.Location = new System.Drawing.Point(24, 81);
            this.m_pgbMain.Name = "m_pgbMain";
            this.m_pgbMain.Size = new System.Drawing.Size(463, 18);
            this.m_pgbMain.TabIndex = 16;
            // 
            // m_lnkCancel
            // 
            this.m_lnkCancel.EditValue = "Cancel";
            this.m_lnkCancel.Location = new System.Drawing.Point(506, 81);
            this.m_lnkCancel.Name = "m_lnkCancel";
            this.m_lnkCancel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_lnkCancel.Properties.Appearance.Options.UseBackColor = true;
            this.m_lnkCancel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_lnkCancel.Size = new System.Drawing.Size(43, 18);
            this.m_lnkCancel.TabIndex = 17;
            // 
            // ctrlStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lnkCancel);
            this.Controls.Add(this.m_pgbMain);
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_pictureBoxTitle);
            this.Controls.Add(this.m_memoEditStatus);
            this.Name = "ctrlStatus";
            this.Size = new System.Drawing.Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)(this.m_memoEditStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pgbMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lnkCancel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit m_memoEditStatus;
        private System.Windows.Forms.Label m_labelTitle;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.PictureBox m_pictureBoxTitle;
        private DevExpress.XtraEditors.ProgressBarControl m_pgbMain;
        private DevExpress.XtraEditors.HyperLinkEdit m_lnkCancel;
    }
}
