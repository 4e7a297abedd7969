/*
 * Builds the shared IConfiguration from a JSON string. The string is encoded as UTF-8 into memory
 * and parsed by Build before the stream is disposed.
 */
using System.IO;
using System.Text;
using Microsoft.Extensions.Configuration;

namespace PELDEBEX.Utils.Configuration
{
    /// <summary>
    /// 全局配置
    /// </summary>
    public static class GlobalConfigurationUtils
    {
        /// <summary>
        /// Null until InitConfiguration runs. Each call replaces the whole configuration rather
        /// than merging into it.
        /// </summary>
        public static IConfiguration Configuration { get; private set; }

        /// <summary>
        /// 由 JSON 文本建立全局配置
        /// </summary>
        /// <param name="json">配置 (JSON)</param>
        public static void InitConfiguration(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                Configuration = new ConfigurationBuilder().AddJsonStream(stream).Build();
            }
        }
    }
}
