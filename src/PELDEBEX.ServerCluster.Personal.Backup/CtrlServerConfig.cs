/*
 * Edits only the source folder of a BackupConfiguration. Setting the property shows SourceDir;
 * reading it copies the text box into the held object and returns that object, leaving TargetDir
 * and the other fields as they were set. The control has no Save button or event, so its owner
 * collects the edit by reading BackupConfiguration, after having set it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 备份配置的服务器部分：要备份的文件夹
    /// </summary>
    public class CtrlServerConfig : XtraUserControl
    {
        private readonly TextEdit txtSourceDir;
        private BackupConfiguration _backupConfiguration;

        public CtrlServerConfig()
        {
            var lblSourceDir = new LabelControl
            {
                Location = new Point(22, 18),
                Text = LanguageService.GetString("备份配置.TextSourceDir")
            };
            txtSourceDir = new TextEdit
            {
                Location = new Point(22, 37),
                Size = new Size(360, 20)
            };
            Controls.Add(lblSourceDir);
            Controls.Add(txtSourceDir);
            Size = new Size(511, 133);
        }

        /// <summary>
        /// 设置时显示配置；读取时把文本框写回同一配置
        /// </summary>
        public BackupConfiguration BackupConfiguration
        {
            get
            {
                // The same instance given to the setter comes back, now holding the typed folder.
                _backupConfiguration.SourceDir = txtSourceDir.Text;
                return _backupConfiguration;
            }
            set
            {
                _backupConfiguration = value;
                txtSourceDir.Text = value.SourceDir;
            }
        }
    }
}
