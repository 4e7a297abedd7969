/*
 * Shows the live state of a backup job in a DevExpress user control. After LoadData is called, a
 * background thread polls IBackupBiz.GetState once a second and passes each result to the UI
 * thread. There, each progress entry moves the progress bar and adds its message to a read-only
 * log box. When a state can't be read, the control is disabled until the next successful poll. The
 * Cancel link forwards to the same backup service, and polling stops once the control is disposed.
 */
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

        /// <summary>
        /// Delegate passed to Invoke; it is created on the first cross-thread call and reused by
        /// every later poll.
        /// </summary>
        private Action<BackupState> _displayAction;
        /// <summary>
        /// The polling thread, kept so LoadData can tell whether a loop is already running.
        /// </summary>
        private Thread _thread;
        private System.ComponentModel.IContainer components;
        private MemoEdit txtLog;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.PictureBox picIcon;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.HyperLinkEdit linkCancel;

        /// <summary>
        /// InitComponent must run first because InitDisplay and InitEvent use the child controls it
        /// creates.
        /// </summary>
        public CtrlStatus(IBackupBiz backupBiz)
        {
            _backupBiz = backupBiz;
            InitComponent();
            InitDisplay();
            InitEvent();
        }

        private void InitEvent()
        {
            linkCancel.Click += LinkCancelOnClick;
        }

        private void LinkCancelOnClick(object sender, EventArgs e)
        {
            // Only sends the request to the backup service; whatever results from it appears
            // through a later poll.
            _backupBiz.Cancel();
        }

        private void InitDisplay()
        {
            // These localized texts replace the designer's placeholder texts.
            lblTitle.Text = LanguageService.GetString("LabelState");
            lblDescription.Text = LanguageService.GetString("LabelInfo");
        }

        public void LoadData()
        {
            // Calling this while the loop is alive does nothing, so it never starts a second
            // poller. Once the thread has ended, a new call starts a fresh one.
            if (_thread != null && _thread.IsAlive)
            {
                return;
            }

            // A background thread, so it does not keep the process alive.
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
            // IsDisposed is checked once per pass, so the loop ends at the first check after
            // disposal.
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
                    // Cancels the pending abort, then breaks so the loop ends without rethrowing.
                    Thread.ResetAbort();
                    break;
                }
                catch (Exception ex)
                {
                    // A null state disables the control. The loop then waits a second and retries,
                    // so a passing failure only greys the UI until the next successful read.
                    Display(null);
                    Logger.LogError(ex, @"LoadData");
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    continue;
                }

                Display(state);

                // Sets the poll interval: one state read per second plus the time the UI update
                // takes.
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// Runs on the UI thread and walks the state's progress entries in order, building the text
        /// to append in sb.
        /// </summary>
        private void DisplayCore(BackupState backupState)
        {
            // 取不到状态时禁用，取到后再启用
            Enabled = backupState != null;
            if (backupState == null)
            {
                return;
            }

            var sb = new StringBuilder();

            foreach (var progress in backupState.BackupProgresses)
            {
                if (progress.IsStart)
                {
                    // A start entry wipes both the visible log and any text already gathered for
                    // this batch. For a batch [A, start "S", B], only "S" and "B" are added.
                    txtLog.Text = string.Empty;
                    sb.Clear();
                }

                // A zero percentage leaves the bar as it is; the bar is reset only by the
                // complete/error check below.
                if (progress.Percentage != 0)
                {
                    progressBar.EditValue = progress.Percentage;
                }

                if (progress.IsError)
                {
                    sb.Append(@"Error ");
                }

                if (!string.IsNullOrWhiteSpace(progress.Message))
                {
                    sb.AppendLine(progress.Message);
                }

                // Runs after the percentage check, so a finishing entry with a percentage still
                // leaves the bar at 0.
                if (progress.IsComplete || progress.IsError)
                {
                    progressBar.EditValue = 0;
                }
            }

            // The log is touched only when this batch produced text, so empty polls don't move the
            // scroll position.
            if (sb.Length > 0)
            {
                // Once the log passes 2,097,152 characters it is cleared and the new batch starts
                // an empty box, which keeps the log from growing without limit.
                if (txtLog.Text.Length > 2_097_152)
                {
                    txtLog.Text = string.Empty;
                }

                txtLog.Text += sb.ToString();
                // Moves the caret to the end and scrolls there, so the newest lines are in view.
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.SelectionLength = 0;
                txtLog.ScrollToCaret();
            }
        }

        /// <summary>
        /// Called from the polling thread. Invoke waits for DisplayCore to finish, so the loop
        /// sleeps only after the UI has been updated.
        /// </summary>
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

                // Returns so that DisplayCore does not also run on the worker thread.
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

            // The base dispose sets IsDisposed, which LoopLoadData checks to end polling.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the child controls. The BeginInit/EndInit pairs and
        /// SuspendLayout/ResumeLayout defer property and layout processing until every setting has
        /// been applied.
        /// </summary>
        private void InitComponent()
        {
            txtLog = new MemoEdit();
            lblTitle = new System.Windows.Forms.Label();
            lblDescription = new System.Windows.Forms.Label();
            picIcon = new System.Windows.Forms.PictureBox();
            progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            linkCancel = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)txtLog.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picIcon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)linkCancel.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtLog
            // 
            txtLog.Location = new System.Drawing.Point(24, 119);
            txtLog.Name = "txtLog";
            txtLog.Properties.Appearance.BackColor = System.Drawing.Color.White;
            txtLog.Properties.Appearance.Options.UseBackColor = true;
            // Read-only with word wrap off, so each progress message stays on one line and
            // horizontal scrolling shows long lines.
            txtLog.Properties.ReadOnly = true;
            txtLog.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLog.Properties.WordWrap = false;
            txtLog.Size = new System.Drawing.Size(525, 311);
            txtLog.TabIndex = 2;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(81, 24);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(51, 16);
            lblTitle.TabIndex = 15;
            // Placeholder text that InitDisplay replaces.
            lblTitle.Text = @"label1";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new System.Drawing.Point(81, 43);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(184, 13);
            lblDescription.TabIndex = 14;
            // Placeholder text that InitDisplay replaces as well.
            lblDescription.Text = @"pictureBox1";
            // 
            // picIcon
            // 
            picIcon.Location = new System.Drawing.Point(24, 24);
            picIcon.Name = "picIcon";
            picIcon.Size = new System.Drawing.Size(32, 32);
            picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picIcon.TabIndex = 13;
            picIcon.TabStop = false;
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(24, 81);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(463, 18);
            progressBar.TabIndex = 16;
            // 
            // linkCancel
            // 
            linkCancel.EditValue = @"Cancel";
            linkCancel.Location = new System.Drawing.Point(506, 81);
            linkCancel.Name = "linkCancel";
            linkCancel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            linkCancel.Properties.Appearance.Options.UseBackColor = true;
            linkCancel.Properties.BorderStyle = BorderStyles.NoBorder;
            linkCancel.Size = new System.Drawing.Size(43, 18);
            linkCancel.TabIndex = 17;
            // 
            // CtrlStatus
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(linkCancel);
            Controls.Add(progressBar);
            Controls.Add(lblTitle);
            Controls.Add(lblDescription);
            Controls.Add(picIcon);
            Controls.Add(txtLog);
            Name = @"CtrlStatus";
            Size = new System.Drawing.Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)txtLog.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)picIcon).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)linkCancel.Properties).EndInit();
            // Layout is resumed without an immediate pass; the following PerformLayout then lays
            // out all controls once.
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
