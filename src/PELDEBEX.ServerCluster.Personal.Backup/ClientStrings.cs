/*
 * Maps fixed integer ids to strings for a restore control: dotted resource-style keys under
 * Backup.ctrlRestore and Backup.ctrlBackupNow, control names, default captions and column titles,
 * a font name, backup file extensions and an open-file filter. An id passed to Decoder.Get is
 * looked up in a single read-only dictionary. The dictionary is built the first time the nested
 * class is used, and nothing adds to or changes it afterwards.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// CtrlRestore 的字符串表：编号为表中的偏移
    /// </summary>
    internal static class ClientStrings
    {
        internal static class Decoder
        {
            /// <summary>
            /// The ids are sparse and unevenly spaced, so an id can only be looked up, never worked
            /// out from its neighbours. Each key is listed once; in this indexer-initializer form a
            /// repeated key would silently overwrite the earlier entry instead of throwing. The
            /// pipe-separated entry follows the file-dialog Filter format of description|pattern
            /// pairs, where *.bak;*.zip puts two patterns in one pair.
            /// </summary>
            private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
            {
                [354] = "Backup.ctrlBackupNow.BackupServiceNotAvailable.Caption",
                [466] = "Error on load backup configuration.",
                [810] = "Tahoma",
                [866] = "m_labelDescription",
                [1152] = "m_pictureBoxTitle",
                [1190] = "m_labelTitle",
                [7634] = "Backup.ctrlBackupNow.BackupServiceNotAvailable.Message",
                [7746] = "No",
                [7754] = "Yes",
                [7764] = "Backup.ctrlRestore.m_labelTitle.Text",
                [7840] = "Backup.ctrlRestore.m_labelDescription.Text",
                [7928] = "Backup.ctrlRestore.m_colDate.Caption",
                [8004] = "Backup.ctrlRestore.m_colIsFullBackup.Caption",
                [8096] = "Backup.ctrlRestore.m_colFullBackupPath.Caption",
                [8192] = "Backup.ctrlRestore.m_colDestination.Caption",
                [8282] = "Backup.ctrlRestore.m_colSize.Caption",
                [8358] = "Backup.ctrlRestore.m_colStatus.Caption",
                [8438] = "Backup.ctrlRestore.m_cmdRestore.Text",
                [8514] = "Backup.ctrlRestore.m_cmdImportFrom.Text",
                [8596] = "Backup.ctrlRestore.m_cmdRemove.Text",
                [8670] = "Backup.ctrlRestore.m_cmdConfiguration.Text",
                [8758] = "Backup.ctrlRestore.ImportError.Caption",
                [8838] = ".meta",
                [8852] = ".zip",
                [8864] = ".bak",
                [8876] = "Backup.ctrlRestore.CannotFindFile.Message",
                [8962] = "Backup.ctrlRestore.InvalidFile.Message",
                [9042] = "Error on read restore meta file",
                [9108] = "m_lstRestore",
                [9136] = "Date",
                [9148] = "m_colDate",
                [9170] = "Full",
                [9182] = "IsFullBackup",
                [9210] = "m_colIsFullBackup",
                [9248] = "Full Backup Path",
                [9284] = "FullBackupPath",
                [9316] = "m_colFullBackupPath",
                [9358] = "Destination",
                [9384] = "m_colDestination",
                [9420] = "Size",
                [9432] = "m_colSize",
                [9454] = "Status",
                [9470] = "m_colStatus",
                [9496] = "m_cmdRestore",
                [9524] = "&Restore Now",
                [9552] = "m_cmdImportFrom",
                [9586] = "&Import From...",
                [9620] = "Meta Files(*.meta)|*.meta|Backup files (*.bak;*.zip)|*.bak;*.zip",
                [9752] = "m_cmdRemove",
                [9778] = "&Remove",
                [9796] = "Restore",
                [9814] = "Restore InfoFlo from previous backup points.",
                [9906] = "m_cmdRestoreConfiguration",
                [9960] = "Configuration",
                [9990] = "ctrlRestore"
            };

            public static string Get(int id)
            {
                // The dictionary indexer throws KeyNotFoundException for an id that is not in the
                // table, rather than returning null or an empty string. For example, Get(7746)
                // returns "No", while Get(7747) throws.
                return Strings[id];
            }
        }
    }
}
