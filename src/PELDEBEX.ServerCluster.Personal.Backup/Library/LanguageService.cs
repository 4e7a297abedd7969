/*
 * Loads one language file into a static key-to-text table and answers lookups from it, falling
 * back to the key itself. Calling Initialize again clears and refills the table.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PELDEBEX.Client.Language
{
    /// <summary>
    /// 语言服务：读取语言文件 (每行 键=文本)
    /// </summary>
    public static class LanguageService
    {
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();

        /// <summary>
        /// 加载语言文件 folder/name.txt
        /// </summary>
        /// <param name="name">语言文件名</param>
        /// <param name="folder">语言文件夹</param>
        public static void Initialize(string name, string folder)
        {
            Strings.Clear();
            foreach (var line in File.ReadAllLines(Path.Combine(folder, name + ".txt"), Encoding.UTF8))
            {
                var index = line.IndexOf('=');
                // An index above 0 skips lines with no '=' as well as lines that start with '='
                // (an empty key). A later line with the same key overwrites an earlier one.
                if (index > 0)
                {
                    // Only the first '=' splits the line: "A.Caption = x=y" gives the key
                    // "A.Caption" and the text "x=y".
                    Strings[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
        }

        /// <summary>
        /// 取得文本；语言文件没有的键原样返回
        /// </summary>
        public static string GetString(string key)
        {
            return Strings.TryGetValue(key, out var text) ? text : key;
        }

        /// <summary>
        /// 取得文本并格式化
        /// </summary>
        public static string GetString(string key, params object[] args)
        {
            // The found text, or the key when it is missing, becomes the format string, so braces
            // in it act as placeholders for args.
            return string.Format(GetString(key), args);
        }
    }
}
