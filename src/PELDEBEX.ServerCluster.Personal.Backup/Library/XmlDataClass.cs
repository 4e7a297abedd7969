using System.IO;
using System.Xml.Serialization;

namespace PELDEBEX.Library.XML
{
    /// <summary>
    /// XML 数据读取
    /// </summary>
    public static class XmlDataClass
    {
        /// <summary>
        /// 从 XML 文件读取对象
        /// </summary>
        public static T FromXmlFile<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
