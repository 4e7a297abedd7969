/*
 * Replaces AppLogger's factory with one that writes to the console, filtered by the Logging
 * section of a configuration.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;

namespace PELDEBEX.Utils.LogProvider
{
    /// <summary>
    /// 日志初始化
    /// </summary>
    public static class LogProviderUtils
    {
        /// <summary>
        /// 按配置的 Logging 节初始化日志，输出到控制台
        /// </summary>
        /// <param name="configuration">配置；null 时用全局配置</param>
        public static void InitLogging(IConfiguration configuration)
        {
            // With a null argument this reads GlobalConfigurationUtils.Configuration, so
            // InitConfiguration must have run first; otherwise GetSection is called on null.
            var logging = (configuration ?? GlobalConfigurationUtils.Configuration).GetSection("Logging");
            AppLogger.LoggerFactory = Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder.AddConfiguration(logging).AddConsole());
        }
    }
}
