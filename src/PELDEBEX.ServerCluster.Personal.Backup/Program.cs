/*
 * Program entry point. It sets the working directory to the executable's folder and initializes
 * configuration and logging from embedded settings. It then registers two encrypted client
 * channels and loads language resources. Finally it resolves the main form from the Spring context
 * and runs it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Microsoft.Extensions.Logging;
using Spring.Context.Support;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Channel.Encrypted;
using PELDEBEX.ServerCluster.Personal.Backup;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.LogProvider;

namespace Launcher
{
	/// <summary>
	/// 程序入口
	/// </summary>
	internal static class Startup
	{
		static ILogger logger;

		[STAThread]
		static int Main()
		{
			// Relative paths, such as the language folder, then resolve against the executable's
			// folder wherever the program is launched from.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

			// This must come before CreateLogger, because logging is set up here.
			m_InitializeConfigurationUtils();

			logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

			// In a 64-bit process IntPtr.Size equals sizeof(long), which is 8, so 64 is logged;
			// otherwise 32.
			logger.LogInformation("Application running in {Count} bits.", IntPtr.Size == sizeof(long) ? 64 : 32);

			// Channel registration sits outside the try block, so an exception here is not logged
			// or shown by the handler below.
			EncryptedClientChannel.RegisterEncryptedTcpChannel("EncryptedClientChannel", 60000, 60000 * 10);
			EncryptedClientChannel.RegisterEncryptedTcpChannel("EncryptedClientChannel.300000", 60000, 60000 * 10);

			try
			{
				// On Windows this yields "language\".
				var language = string.Format("language{0}", Path.DirectorySeparatorChar);
				LanguageService.Initialize("PeldeTro.Backup.App", language);
				var context = ContextRegistry.GetContext();

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				UserLookAndFeel.Default.SetSkinStyle(SkinStyle.WXICompact);
				// Application.Run blocks until the main form closes. Any exception from the
				// context or the form lands in the catch below.
				Application.Run((FrmMain)context.GetObject("FrmMain"));
			}
			catch (Exception ex)
			{
				logger.LogError(ex, "Program failed:");
				PELDEBEXMessageBox.Show(ex.Message);
			}
			// The exit code is 0 even after a caught failure.
			return 0;
		}

		private static void m_InitializeConfigurationUtils()
		{
			GlobalConfigurationUtils.InitConfiguration(PELDEBEX.ServerCluster.Personal.Backup.Properties.Resources.AppSettings);
			LogProviderUtils.InitLogging(null);
		}
	}
}
