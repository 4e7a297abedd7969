/*
 * Starts the backup desktop application. It sets the working directory to the executable's folder
 * and registers encrypted channels for "gbackup" and "gagent". It then loads string resources from
 * a Language subfolder, gets the main form from the Spring application context and runs it.
 * Exceptions raised from the try block onward are logged and shown in a message box, and Main then
 * returns 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Channel.Encrypted;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    static class Program
    {
        private static readonly log4net.ILog m_logger
            = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        private static int Main()
        {
            // The relative Language folder path used below resolves against this directory, not
            // the directory the program was launched from.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            EncryptedClientChannel.RegisterEncryptedTcpChannel("gbackup");
            EncryptedClientChannel.RegisterEncryptedTcpChannel("gagent");
            // Only failures from here on are caught; errors from the directory or channel setup
            // above are not handled here.
            try
            {
                string sarrFilePath =
                    String.Format("Language{0}", Path.DirectorySeparatorChar);
                LanguageService.init("StringResources.resources", sarrFilePath);

                IApplicationContext ctx = ContextRegistry.GetContext();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                var main = (frmMain)ctx.GetObject("frmMain");
                Application.Run(main);
            }
            catch (Exception ex)
            {
                m_logger.Error("Error on backup", ex);
                PELDEBEXMessageBox.Show(ex.Message);
            }
            return 0;
        }
    }
}
