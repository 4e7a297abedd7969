/*
 * Holds the process-wide logger factory. It starts as the no-op NullLoggerFactory, so loggers
 * created before LogProviderUtils.InitLogging replaces it discard everything.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// 日志工厂
    /// </summary>
    public static class AppLogger
    {
        public static ILoggerFactory LoggerFactory { get; set; } = NullLoggerFactory.Instance;

        public static ILogger CreateLogger(Type type)
        {
            return LoggerFactory.CreateLogger(type);
        }
    }
}
