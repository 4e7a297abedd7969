/*
 * Lists stored restore points in a tree list and lets the user import new points from .meta, .zip
 * or .bak files, remove them, and start a restore of the selected point. LoadData fills the list
 * from the restore DAO and keeps each RestoreEntity in its node's Tag, which removal and restore
 * read back. The focus handler keeps the Restore and Remove buttons in step with the selection.
 * Import reads or builds an entity, saves it through the DAO, and then either updates the row with
 * the same destination or appends a new row. Restore checks that the backup files exist, hands the
 * file list to the backup business object and raises RestoreStarted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.XML;
using System.IO;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    public partial class ctrlRestore : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly log4net.ILog m_logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IBackupBiz m_backupBiz;
        /// <summary>
        /// LoadAll fills the list, Save stores imported entries and Remove deletes them.
        /// </summary>
        private readonly IRestoreDao m_restoreDao;

        public ctrlRestore(IBackupBiz backupBiz, IRestoreDao restoreDao)
        {
            m_backupBiz = backupBiz;
            m_restoreDao = restoreDao;
            // This must run first, because the localization and event wiring below dereference the
            // controls it creates.
            InitializeComponent();

            InitializeControl();
            InitializeEvent();
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        public void LoadData()
        {
            IList<RestoreEntity> entities;

            try
            {
                // Any exception here disables the whole control and shows the
                // backup-service-unavailable message under the ctrlBackupNow keys. It then logs
                // and returns, leaving the existing rows untouched.
                entities = m_restoreDao.LoadAll();
            }
            catch (Exception ex)
            {
                string message = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Message");
                string caption = LanguageService.GetString("Backup.ctrlBackupNow.BackupServiceNotAvailable.Caption");

                Enabled = false;
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                m_logger.Error("Error on load backup configuration.", ex);
                return;
            }

            // Turns the control back on in case an earlier failed load disabled it.
            Enabled = true;

            // Clearing first makes each call a full reload, so repeated calls don't duplicate
            // rows.
            m_lstRestore.ClearNodes();

            foreach (RestoreEntity restore in entities)
            {
                // The values must follow the designer column order: Date, IsFullBackup,
                // FullBackupFile, Destination, Size, Status. The date is converted from stored
                // time to local time, and the full flag is shown as the text Yes or No.
                TreeListNode node = m_lstRestore.AppendNode(new object[]
                                                                {
                                                                    restore.Date.ToLocalTime(),
                                                                    restore.IsFullBackup ? "Yes" : "No",
                                                                    restore.FullBackupFile,
                                                                    restore.Destination, 
                                                                    restore.Size, 
                                                                    restore.Status
                                                                }, null);
                node.Tag = restore;
            }

            // Invoked directly so the button states match the reloaded list; for example, both
            // buttons are disabled when no entity was loaded.
            m_lstRestore_FocusedNodeChanged(this, EventArgs.Empty);
        }

        private void InitializeControl()
        {
            // Replaces the designer texts with localized strings looked up by key.
            m_labelTitle.Text = LanguageService.GetString("Backup.ctrlRestore.m_labelTitle.Text");
            m_labelDescription.Text = LanguageService.GetString("Backup.ctrlRestore.m_labelDescription.Text");

            m_colDate.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colDate.Caption");
            m_colIsFullBackup.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colIsFullBackup.Caption");
            m_colFullBackupPath.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colFullBackupPath.Caption");
            m_colDestination.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colDestination.Caption");
            m_colSize.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colSize.Caption");
            m_colStatus.Caption = LanguageService.GetString("Backup.ctrlRestore.m_colStatus.Caption");

            m_cmdRestore.Text = LanguageService.GetString("Backup.ctrlRestore.m_cmdRestore.Text");
            m_cmdImportFrom.Text = LanguageService.GetString("Backup.ctrlRestore.m_cmdImportFrom.Text");
            m_cmdRemove.Text = LanguageService.GetString("Backup.ctrlRestore.m_cmdRemove.Text");
        }

        private void InitializeEvent()
        {
            m_cmdImportFrom.Click += m_cmdImportFrom_Click;
            m_cmdRestore.Click += m_cmdRestore_Click;
            m_cmdRemove.Click += m_cmdRemove_Click;
            m_lstRestore.FocusedNodeChanged += m_lstRestore_FocusedNodeChanged;
        }

        #region Event Handlers
        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign it as well as
        /// add to it. It is raised only after a restore has been handed to the backup business
        /// object.
        /// </summary>
        public EventHandler<EventArgs> RestoreStarted;

        private void OnRestoreStarted()
        {
            // Copying into a local makes the null check and the call see the same delegate.
            var handler = RestoreStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void m_cmdRemove_Click(object sender, EventArgs e)
        {
            // Only the first selected node is removed, even if more are selected.
            if (m_lstRestore.Selection.Count > 0)
            {
                TreeListNode node = m_lstRestore.Selection[0];

                // If the DAO call throws, the row stays, because the node is removed from the list
                // only afterwards.
                m_restoreDao.Remove((RestoreEntity)node.Tag);

                m_lstRestore.Nodes.Remove(node);
            }
        }

        private void m_lstRestore_FocusedNodeChanged(object sender, EventArgs e)
        {
            if (m_lstRestore.Selection.Count > 0)
            {
                // The status cell is cast to RestoreStatus, so it must hold the enum value, as
                // LoadData and import both store it. Restore is allowed only for Pending entries.
                var status = (RestoreStatus)m_lstRestore.Selection[0].GetValue(m_colStatus);

                m_cmdRestore.Enabled = (status == RestoreStatus.Pending);
            }
            else
                m_cmdRestore.Enabled = false;

            // Remove is enabled whenever something is selected, whatever its status.
            m_cmdRemove.Enabled = (m_lstRestore.Selection.Count > 0);
        }

        private void m_cmdRestore_Click(object sender, EventArgs e)
        {
            // Relies on the button being enabled only while a selection exists, as the focus
            // handler sets it.
            var restore = (RestoreEntity)m_lstRestore.Selection[0].Tag;

            // A full backup needs only its Destination file, while an incremental one needs both
            // Destination and FullBackupFile. For example, an incremental entry whose full backup
            // was deleted shows the warning.
            if ((restore.IsFullBackup && !File.Exists(restore.Destination)) ||
                (!restore.IsFullBackup && (!File.Exists(restore.Destination) || !File.Exists(restore.FullBackupFile))))
            {
                PELDEBEXMessageBox.Show(StringResources.Message_TargetDirIsEmpty_Text, StringResources.Message_TargetDirIsEmpty_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Order matters: a non-full restore yields [FullBackupFile, Destination], and a
                // full one yields just [Destination].
                var files = new List<String>();
                if (!restore.IsFullBackup)
                    files.Add(restore.FullBackupFile);
                files.Add(restore.Destination);

                // Not awaited, so RestoreStarted is raised as soon as this call returns.
                m_backupBiz.RestoreAsync(files);

                OnRestoreStarted();
            }
        }

        private void m_cmdImportFrom_Click(object sender, EventArgs e)
        {
            if (m_ofdFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = m_ofdFile.FileName;
                string exe = Path.GetExtension(fileName);

                RestoreEntity restore;
                string message;
                string caption = LanguageService.GetString("Backup.ctrlRestore.ImportError.Caption");

                // The extension includes the dot and is compared ignoring case, so .ZIP and .zip
                // take the same branch.
                if (string.Compare(exe, ".meta", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // GetRestoreEntity has already shown its own error when it returns null, so
                    // this branch just stops.
                    restore = GetRestoreEntity(fileName);
                    if (restore == null)
                        return;
                }
                else if (string.Compare(exe, ".zip", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // A bare zip has no metadata, so the entry is built from the file itself. It
                    // is always full, with the last write time as the date converted to UTC, the
                    // length as its size, Pending status and no FullBackupFile.
                    var fileInfo = new FileInfo(m_ofdFile.FileName);
                    restore = new RestoreEntity
                        {
                            Date = fileInfo.LastWriteTime.ToUniversalTime(),
                            IsFullBackup = true,
                            Destination = m_ofdFile.FileName,
                            Size = fileInfo.Length,
                            Status = RestoreStatus.Pending
                        };
                }
                else if (string.Compare(exe, ".bak", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The metadata is expected beside the .bak file, with .meta appended to the
                    // full name; for example, data.bak is read from data.bak.meta.
                    var metaFile = fileName + ".meta";

                    if (!File.Exists(metaFile))
                    {
                        message = string.Format(LanguageService.GetString("Backup.ctrlRestore.CannotFindFile.Message"), metaFile);
                        PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    restore = GetRestoreEntity(metaFile);
                    if (restore == null)
                        return;
                }
                else
                {
                    // Any other extension ends here, such as a name typed outside the dialog
                    // filter.
                    message = string.Format(LanguageService.GetString("Backup.ctrlRestore.InvalidFile.Message"), fileName);
                    PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                m_restoreDao.Save(restore);

                // Rows are matched by Destination ignoring case, so re-importing the same
                // destination overwrites that row in place instead of adding a duplicate.
                bool updated = false;
                foreach (TreeListNode node in m_lstRestore.Nodes)
                {
                    var destination = (string) node.GetValue(m_colDestination);

                    if (destination.ToLower() == restore.Destination.ToLower())
                    {
                        node.SetValue(m_colDate, restore.Date.ToLocalTime());
                        node.SetValue(m_colIsFullBackup, restore.IsFullBackup ? "Yes" : "No");
                        node.SetValue(m_colFullBackupPath, restore.FullBackupFile);
                        node.SetValue(m_colDestination, restore.Destination);
                        node.SetValue(m_colSize, restore.Size);
                        node.SetValue(m_colStatus, restore.Status);
                        node.Tag = restore;

                        updated = true;

                        // Moving selection and focus to the updated row raises FocusedNodeChanged
                        // when focus changes, which refreshes the buttons.
                        m_lstRestore.Selection.Clear();
                        m_lstRestore.Selection.Add(node);
                        m_lstRestore.FocusedNode = node;
                    }
                }

                // No row matched, so a new one is appended in the same column order as LoadData
                // and selected.
                if (!updated)
                {
                    TreeListNode node = m_lstRestore.AppendNode(new object[]
                                                                    {
                                                                        restore.Date.ToLocalTime(),
                                                                        restore.IsFullBackup ? "Yes" : "No",
                                                                        restore.FullBackupFile,
                                                                        restore.Destination, 
                                                                        restore.Size, 
                                                                        restore.Status
                                                                    }, null);
                    node.Tag = restore;

                    m_lstRestore.Selection.Clear();
                    m_lstRestore.Selection.Add(node);
                    m_lstRestore.FocusedNode = node;
                }
            }
        }

        /// <summary>
        /// Deserializes a RestoreEntity from an XML meta file and checks that its backup files
        /// exist. When a check fails or the file can't be read, it shows a message and returns
        /// null.
        /// </summary>
        private RestoreEntity GetRestoreEntity(string metaFile)
        {
            string message;
            string caption = LanguageService.GetString("Backup.ctrlRestore.ImportError.Caption");

            try
            {
                RestoreEntity restore = XmlDataClass.FromXmlFile<RestoreEntity>(metaFile);

                if (restore.IsFullBackup)
                {
                    // For full backups only Destination is checked. For incremental ones
                    // FullBackupFile is checked before Destination, so only the first missing file
                    // is reported.
                    if (!File.Exists(restore.Destination))
                    {
                        message = string.Format(LanguageService.GetString("Backup.ctrlRestore.CannotFindFile.Message"), restore.Destination);
                        PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return null;
                    }
                }
                else
                {
                    if (!File.Exists(restore.FullBackupFile))
                    {
                        message = string.Format(LanguageService.GetString("Backup.ctrlRestore.CannotFindFile.Message"), restore.FullBackupFile);
                        PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return null;
                    }

                    if (!File.Exists(restore.Destination))
                    {
                        message = string.Format(LanguageService.GetString("Backup.ctrlRestore.CannotFindFile.Message"), restore.Destination);
                        PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return null;
                    }
                }

                return restore;
            }
            catch (Exception ex)
            {
                // Any exception from deserializing or checking the files is logged and reported as
                // an invalid file. Here the path goes to GetString as an argument, whereas the
                // other messages use string.Format.
                m_logger.Error("Error on read restore meta file", ex);
                message = LanguageService.GetString("Backup.ctrlRestore.InvalidFile.Message", metaFile);
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
        }
        #endregion
    }
}
