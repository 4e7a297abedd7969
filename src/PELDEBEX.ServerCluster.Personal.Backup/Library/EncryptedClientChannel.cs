using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace PELDEBEX.ServerCluster.Channel.Encrypted
{
    /// <summary>
    /// 客户端通道
    /// </summary>
    public static class EncryptedClientChannel
    {
        /// <summary>
        /// 注册客户端 TCP 通道 (Mono 的 TCP 通道不能加密，只注册不加密的通道)
        /// </summary>
        /// <param name="name">通道名</param>
        /// <param name="connectionTimeout">连接超时 (毫秒)</param>
        /// <param name="timeout">超时 (毫秒)</param>
        public static void RegisterEncryptedTcpChannel(string name, int connectionTimeout, int timeout)
        {
            var properties = new Hashtable
            {
                ["name"] = name,
                ["connectionTimeout"] = connectionTimeout,
                ["timeout"] = timeout
            };
            ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
        }
    }
}
