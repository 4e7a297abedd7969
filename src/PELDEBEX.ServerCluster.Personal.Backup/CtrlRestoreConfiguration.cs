/*
 * Edits the restore folder of a RestoreConfiguration. The setter keeps the given object and shows
 * its RestoreDir in the text box. The Save button raises Saved with that same object, after the
 * getter has copied the box text back into it. The property must be set before Save is clicked or
 * the getter is read, because the getter writes into the held object.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 恢复配置：恢复到的文件夹
    /// </summary>
    public class CtrlRestoreConfiguration : XtraUserControl
    {
        private readonly TextEdit txtRestoreDir;
        /// <summary>
        /// This is the caller's own object, not a copy, so reading RestoreConfiguration also
        /// changes what the caller that set it holds.
        /// </summary>
        private RestoreConfiguration _restoreConfiguration;

        public CtrlRestoreConfiguration()
        {
            var lblRestoreDir = new LabelControl
            {
                Location = new Point(24, 24),
                Text = LanguageService.GetString("恢复配置.TextRestoreDir")
            };
            txtRestoreDir = new TextEdit
            {
                Location = new Point(24, 45),
                Size = new Size(440, 20)
            };
            var btnSave = new SimpleButton
            {
                Location = new Point(189, 90),
                Size = new Size(110, 27),
                Text = LanguageService.GetString("恢复配置.TextSave")
            };
            // The property is read at click time, so the event carries the text as it stands now
            // rather than the value last set.
            btnSave.Click += (sender, e) => Saved?.Invoke(this, new RestoreConfigurationSaveEventArgs(RestoreConfiguration));
            Controls.Add(lblRestoreDir);
            Controls.Add(txtRestoreDir);
            Controls.Add(btnSave);
        }

        /// <summary>
        /// 保存按钮 点击事件
        /// </summary>
        public event EventHandler<RestoreConfigurationSaveEventArgs> Saved;

        /// <summary>
        /// 设置时显示配置；读取时把文本框写回同一配置
        /// </summary>
        public RestoreConfiguration RestoreConfiguration
        {
            get
            {
                // The typed text is written back as it is, without trimming or any test for an
                // empty folder.
                _restoreConfiguration.RestoreDir = txtRestoreDir.Text;
                return _restoreConfiguration;
            }
            set
            {
                _restoreConfiguration = value;
                // The value must not be null: its RestoreDir is read at once to fill the box.
                txtRestoreDir.Text = value.RestoreDir;
            }
        }
    }

    /// <summary>
    /// 恢复配置保存事件参数
    /// </summary>
    public class RestoreConfigurationSaveEventArgs : EventArgs
    {
        public RestoreConfigurationSaveEventArgs(RestoreConfiguration restoreConfiguration)
        {
            RestoreConfiguration = restoreConfiguration;
        }

        public RestoreConfiguration RestoreConfiguration { get; }
    }
}
