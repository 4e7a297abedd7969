using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;
#pragma warning disable 1591

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public class CtrlStatus : XtraUserControl
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IBackupBiz _backupBiz;

        private Action<BackupState> _displayAction;
        private Thread _thread;
        private System.ComponentModel.IContainer components;
        private MemoEdit txtLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;

        public CtrlStatus(IBackupBiz backupBiz)
        {
            _backupBiz = backupBiz;
            InitComponent();
            InitDisplay();
            InitEvent();
        }

        private void InitEvent()
        {
            hyperLinkEdit1.Click += HyperLinkEdit1OnClick;
        }

        private void HyperLinkEdit1OnClick(object sender, EventArgs e)
        {
            _backupBiz.Cancel();
        }

        private void InitDisplay()
        {
            label1.Text = LanguageService.GetString("LabelState");
            label2.Text = LanguageService.GetString("LabelInfo");
        }

        public void LoadData()
        {
            if (_thread != null && _thread.IsAlive)
            {
                return;
            }

            _thread = new Thread(LoopLoadData)
            {
                IsBackground = true,
                Name = @"CtrlStatus.LoadData",
            };
            _thread.Start();

            txtLog.Focus();
        }

        private void LoopLoadData()
        {
            while (!IsDisposed)
            {
                BackupState state;

                try
                {
                    state = _backupBiz.GetState();
                }
                catch (ThreadAbortException ex)
                {
                    Logger.LogDebug(ex, @"ThreadAbortException.LoadData.");
                    Thread.ResetAbort();
                    break;
                }
                catch (Exception ex)
                {
                    Display(null);
                    Logger.LogError(ex, @"LoadData");
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    continue;
                }

                Display(state);

                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        private void DisplayCore(BackupState e)
        {
            // 取不到状态时禁用，取到后再启用
            Enabled = e != null;
            if (e == null)
            {
                return;
            }

            var sb = new StringBuilder();

            foreach (var progress in e.BackupProgresses)
            {
                if (progress.IsStart)
                {
                    txtLog.Text = string.Empty;
                }

                if (progress.Percentage != 0)
                {
                    progressBarControl1.EditValue = progress.Percentage;
                }

                if (progress.IsError)
                {
                    sb.Append(@"Error ");
                }

                if (!string.IsNullOrWhiteSpace(progress.Message))
                {
                    sb.AppendLine(progress.Message);
                }

                if (progress.IsComplete || progress.IsError)
                {
                    progressBarControl1.EditValue = 0;
                }
            }

            if (sb.Length > 0)
            {
                if (txtLog.Text.Length > 2_097_152)
                {
                    txtLog.Text = string.Empty;
                }

                txtLog.Text += sb.ToString();
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.SelectionLength = 0;
                txtLog.ScrollToCaret();
            }
        }

        private void Display(BackupState backupState)
        {
            if (InvokeRequired)
            {
                if (_displayAction == null)
                {
                    _displayAction = DisplayCore;
                }

                try
                {
                    Invoke(_displayAction, backupState);
                }
                catch (InvalidOperationException) when (!IsHandleCreated)
                {
                    // 控件已关闭：循环随之结束
                }

                return;
            }

            DisplayCore(backupState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitComponent()
        {
            txtLog = new MemoEdit();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)txtLog.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtLog
            // 
            txtLog.Location = new System.Drawing.Point(24, 119);
            txtLog.Name = "txtLog";
            txtLog.Properties.Appearance.BackColor = System.Drawing.Color.White;
            txtLog.Properties.Appearance.Options.UseBackColor = true;
            txtLog.Properties.ReadOnly = true;
            txtLog.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLog.Properties.WordWrap = false;
            txtLog.Size = new System.Drawing.Size(525, 311);
            txtLog.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(81, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(51, 16);
            label1.TabIndex = 15;
            label1.Text = @"label1";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(81, 43);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(184, 13);
            label2.TabIndex = 14;
            label2.Text = @"pictureBox1";
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new System.Drawing.Point(24, 24);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 13;
            pictureBox1.TabStop = false;
            // 
            // progressBarControl1
            // 
            progressBarControl1.Location = new System.Drawing.Point(24, 81);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Size = new System.Drawing.Size(463, 18);
            progressBarControl1.TabIndex = 16;
            // 
            // hyperLinkEdit1
            // 
            hyperLinkEdit1.EditValue = @"Cancel";
            hyperLinkEdit1.Location = new System.Drawing.Point(506, 81);
            hyperLinkEdit1.Name = "hyperLinkEdit1";
            hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            hyperLinkEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            hyperLinkEdit1.Size = new System.Drawing.Size(43, 18);
            hyperLinkEdit1.TabIndex = 17;
            // 
            // CtrlStatus
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(hyperLinkEdit1);
            Controls.Add(progressBarControl1);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(pictureBox1);
            Controls.Add(txtLog);
            Name = @"CtrlStatus";
            Size = new System.Drawing.Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)txtLog.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBarControl1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
