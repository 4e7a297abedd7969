/*
 * Asks LicenseClient whether the full-backup license name is licensed and returns its answer
 * unchanged.
 */
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 工具
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 向许可证服务器查询是否有完全备份许可
        /// </summary>
        public static bool HasFullBackupLicense()
        {
            return LicenseClient.HasLicense("PELDEBEX.ServerCluster.Personal.Backup.Full");
        }
    }
}
