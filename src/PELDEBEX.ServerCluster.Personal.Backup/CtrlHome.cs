/*
 * Builds a fixed home page in code. It shows an icon, a bold title and a description at the top,
 * then one label for each key in LineKeys, all at absolute positions. Every text is looked up
 * through LanguageService once, in the constructor, so an existing control keeps the language it
 * was built with.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 首页：说明本工具能做什么
    /// </summary>
    public class CtrlHome : XtraUserControl
    {
        /// <summary>
        /// The order here is the display order: a key added at the end gets its own label below the
        /// last one, with no other change needed.
        /// </summary>
        private static readonly string[] LineKeys =
        {
            "首页.TextBackupNow",
            "首页.TextScheduleBackup",
            "首页.TextRestore",
            "首页.TextStatus"
        };

        public CtrlHome()
        {
            var pictureBox = new PictureBox
            {
                Image = StringResources.home,
                Location = new Point(24, 24),
                Size = new Size(32, 32),
                SizeMode = PictureBoxSizeMode.AutoSize
            };
            var lblTitle = new Label
            {
                AutoSize = true,
                Font = new Font(DefaultFont.FontFamily, 9.75F, FontStyle.Bold),
                Location = new Point(81, 24),
                Text = LanguageService.GetString("首页.TextTitle")
            };
            var lblDescription = new Label
            {
                AutoSize = true,
                Location = new Point(81, 48),
                Text = LanguageService.GetString("首页.TextDescription")
            };
            Controls.AddRange(new Control[] { pictureBox, lblTitle, lblDescription });

            for (var i = 0; i < LineKeys.Length; i++)
            {
                Controls.Add(new Label
                {
                    AutoSize = true,
                    Location = new Point(46, 100 + i * 32),
                    Text = LanguageService.GetString(LineKeys[i])
                });
            }
            // The control's size is fixed because every child uses an absolute location and
            // nothing docks or anchors.
            Size = new Size(568, 449);
        }
    }
}
