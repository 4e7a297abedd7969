/*
 * Shows the stored restore entries in a tree list and lets the user add entries from files on
 * disk, remove them and start a restore. LoadData fills the list from the restore store, and each
 * node's Tag holds its entity, which the Remove and Restore handlers read back. UpdateButtonStates
 * runs on focus changes and after loading, and it enables Restore only when the selected row's
 * status is Waiting. BtnOpen_Click accepts three file extensions and turns each into an entity,
 * saves it, and then either refreshes the row with the same destination or appends a new one.
 * BtnRestore_Click passes the file paths to the backup logic and raises RestoreStarted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.XML;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal.Backup;

public class CtrlRestore : XtraUserControl
{
	private static readonly ILogger Logger = AppLogger.CreateLogger(typeof(CtrlRestore));

	private readonly IBackupBiz _backupBiz;

	private readonly IRestoreDao _restoreDao;

	private readonly IRestoreConfigurationDao _restoreConfigurationDao;

	/// <summary>
	/// Raised after a restore has been requested. Subscribers get this control as sender and empty
	/// event args.
	/// </summary>
	public EventHandler<EventArgs> RestoreStarted;

	private IContainer components;

	private TreeList treeListRestores;

	private SimpleButton btnRestore;

	private TreeListColumn colDate;

	private TreeListColumn colDestination;

	private TreeListColumn colSize;

	private TreeListColumn colStatus;

	private SimpleButton btnOpen;

	private OpenFileDialog openFileDialog;

	private SimpleButton btnRemove;

	private Label lblTitle;

	private Label lblDescription;

	private PictureBox picIcon;

	private TreeListColumn colType;

	private SimpleButton btnConfiguration;

	private TreeListColumn colFullBackupFile;

	/// <summary>
	/// InitializeComponent must run first, because ApplyLanguage and AttachEvents both use the
	/// controls it creates. Rows are not loaded here, so the owner has to call LoadData.
	/// </summary>
	public CtrlRestore(IBackupBiz backupBiz, IRestoreDao restoreDao, IRestoreConfigurationDao restoreConfigurationDao)
	{
		_backupBiz = backupBiz;
		_restoreDao = restoreDao;
		_restoreConfigurationDao = restoreConfigurationDao;
		InitializeComponent();
		ApplyLanguage();
		AttachEvents();
	}

	public void LoadData()
	{
		IList<RestoreEntity> list;
		try
		{
			// If loading fails, the whole control is disabled and the existing rows are left
			// untouched.
			list = _restoreDao.LoadAll();
		}
		catch (Exception exception)
		{
			string message = LanguageService.GetString(ClientStrings.Decoder.Get(7634));
			string caption = LanguageService.GetString(ClientStrings.Decoder.Get(354));
			Enabled = false;
			PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			Logger.LogError(exception, ClientStrings.Decoder.Get(466));
			return;
		}
		// Re-enables the control in case an earlier load failed and disabled it.
		Enabled = true;
		treeListRestores.ClearNodes();
		foreach (RestoreEntity item in list)
		{
			// The value order must match the column order in InitializeComponent: date, type, full
			// backup file, destination, size, status. Dates are stored in UTC and shown in local
			// time.
			TreeListNode node = treeListRestores.AppendNode(new object[]
			{
				item.Date.ToLocalTime(),
				item.IsFullBackup ? ClientStrings.Decoder.Get(7754) : ClientStrings.Decoder.Get(7746),
				item.FullBackupFile,
				item.Destination,
				item.Size,
				item.Status
			}, null);
			node.Tag = item;
		}
		// Refreshes the buttons for whatever selection remains after the list is rebuilt.
		UpdateButtonStates(this, EventArgs.Empty);
	}

	private void ApplyLanguage()
	{
		lblTitle.Text = LanguageService.GetString(ClientStrings.Decoder.Get(7764));
		lblDescription.Text = LanguageService.GetString(ClientStrings.Decoder.Get(7840));
		colDate.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(7928));
		colType.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(8004));
		colFullBackupFile.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(8096));
		colDestination.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(8192));
		colSize.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(8282));
		colStatus.Caption = LanguageService.GetString(ClientStrings.Decoder.Get(8358));
		btnRestore.Text = LanguageService.GetString(ClientStrings.Decoder.Get(8438));
		btnOpen.Text = LanguageService.GetString(ClientStrings.Decoder.Get(8514));
		btnRemove.Text = LanguageService.GetString(ClientStrings.Decoder.Get(8596));
		btnConfiguration.Text = LanguageService.GetString(ClientStrings.Decoder.Get(8670));
	}

	private void AttachEvents()
	{
		btnOpen.Click += BtnOpen_Click;
		btnRestore.Click += BtnRestore_Click;
		btnRemove.Click += BtnRemove_Click;
		treeListRestores.FocusedNodeChanged += UpdateButtonStates;
	}

	private void OnRestoreStarted()
	{
		// Copies the delegate to a local first, so a handler removed between the check and the
		// call cannot cause a null invocation.
		EventHandler<EventArgs> restoreStarted = RestoreStarted;
		if (restoreStarted != null)
		{
			restoreStarted(this, EventArgs.Empty);
		}
	}

	private void BtnRemove_Click(object sender, EventArgs e)
	{
		// Only the first selected row is removed, first from the store and then from the tree.
		if (treeListRestores.Selection.Count > 0)
		{
			TreeListNode item = treeListRestores.Selection[0];
			_restoreDao.Remove((RestoreEntity)item.Tag);
			treeListRestores.Nodes.Remove(item);
		}
	}

	private void UpdateButtonStates(object sender, EventArgs e)
	{
		if (treeListRestores.Selection.Count > 0)
		{
			// Reads the status from the cell rather than from the Tag. BtnOpen_Click keeps the two
			// in step when it refreshes a row.
			RestoreStatus restoreStatus = (RestoreStatus)treeListRestores.Selection[0].GetValue(colStatus);
			btnRestore.Enabled = restoreStatus == RestoreStatus.Waiting;
		}
		else
		{
			btnRestore.Enabled = false;
		}
		btnRemove.Enabled = treeListRestores.Selection.Count > 0;
	}

	private void BtnRestore_Click(object sender, EventArgs e)
	{
		// Relies on btnRestore being enabled only while a row is selected.
		RestoreEntity restoreEntity = (RestoreEntity)treeListRestores.Selection[0].Tag;
		// A full backup needs only its Destination file, while an incremental backup needs both
		// Destination and FullBackupFile. For example, an incremental entry whose full backup file
		// is missing shows the warning and starts nothing.
		if ((restoreEntity.IsFullBackup && !File.Exists(restoreEntity.Destination)) || (!restoreEntity.IsFullBackup && (!File.Exists(restoreEntity.Destination) || !File.Exists(restoreEntity.FullBackupFile))))
		{
			PELDEBEXMessageBox.Show(StringResources.Message_TargetDirIsEmpty_Text, StringResources.Message_TargetDirIsEmpty_Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// The full backup comes first, then the destination. An incremental entry gives
		// [FullBackupFile, Destination], and a full entry gives [Destination].
		IList<string> list = new List<string>();
		if (!restoreEntity.IsFullBackup)
		{
			list.Add(restoreEntity.FullBackupFile);
		}
		list.Add(restoreEntity.Destination);
		// The call's result is not awaited, so RestoreStarted fires once the restore is requested,
		// not when it finishes.
		_backupBiz.RestoreAsync(list);
		OnRestoreStarted();
	}

	private void BtnOpen_Click(object sender, EventArgs e)
	{
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		string fileName = openFileDialog.FileName;
		string extension = Path.GetExtension(fileName);
		RestoreEntity restoreEntity;
		string caption = LanguageService.GetString(ClientStrings.Decoder.Get(8758));
		// All three extension checks ignore case. An unknown extension shows an error and adds
		// nothing.
		if (string.Compare(extension, ClientStrings.Decoder.Get(8838), StringComparison.OrdinalIgnoreCase) == 0)
		{
			restoreEntity = LoadFromConfigFile(fileName);
			if (restoreEntity == null)
			{
				return;
			}
		}
		else if (string.Compare(extension, ClientStrings.Decoder.Get(8852), StringComparison.OrdinalIgnoreCase) == 0)
		{
			// A bare full backup file is described from its file info. Its date is converted to
			// UTC to match the stored entries, and its status is Waiting, so it can be restored
			// right away.
			FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
			restoreEntity = new RestoreEntity
			{
				Date = fileInfo.LastWriteTime.ToUniversalTime(),
				IsFullBackup = true,
				Destination = openFileDialog.FileName,
				Size = fileInfo.Length,
				Status = RestoreStatus.Waiting
			};
		}
		else if (string.Compare(extension, ClientStrings.Decoder.Get(8864), StringComparison.OrdinalIgnoreCase) == 0)
		{
			// The metadata path is the chosen file's full name with the first branch's extension
			// appended. Its paths are then resolved by LoadFromConfigFile.
			string metaFile = fileName + ClientStrings.Decoder.Get(8838);
			if (!File.Exists(metaFile))
			{
				PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(ClientStrings.Decoder.Get(8876)), metaFile), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			restoreEntity = LoadFromConfigFile(metaFile);
			if (restoreEntity == null)
			{
				return;
			}
		}
		else
		{
			PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(ClientStrings.Decoder.Get(8962)), fileName), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// The entity is saved before the tree changes. Rows are then matched by destination path,
		// ignoring case.
		_restoreDao.Save(restoreEntity);
		bool updated = false;
		// The loop does not stop at the first match, so every row with the same destination is
		// overwritten and ends up as the selection.
		foreach (TreeListNode node in treeListRestores.Nodes)
		{
			if (string.Compare((string)node.GetValue(colDestination), restoreEntity.Destination, StringComparison.OrdinalIgnoreCase) == 0)
			{
				node.SetValue(colDate, restoreEntity.Date.ToLocalTime());
				node.SetValue(colType, restoreEntity.IsFullBackup ? ClientStrings.Decoder.Get(7754) : ClientStrings.Decoder.Get(7746));
				node.SetValue(colFullBackupFile, restoreEntity.FullBackupFile);
				node.SetValue(colDestination, restoreEntity.Destination);
				node.SetValue(colSize, restoreEntity.Size);
				node.SetValue(colStatus, restoreEntity.Status);
				node.Tag = restoreEntity;
				updated = true;
				treeListRestores.Selection.Clear();
				treeListRestores.Selection.Add(node);
				treeListRestores.FocusedNode = node;
			}
		}
		// No row had this destination, so a new row is appended and focused. Focusing it triggers
		// UpdateButtonStates.
		if (!updated)
		{
			TreeListNode treeListNode = treeListRestores.AppendNode(new object[]
			{
				restoreEntity.Date.ToLocalTime(),
				restoreEntity.IsFullBackup ? ClientStrings.Decoder.Get(7754) : ClientStrings.Decoder.Get(7746),
				restoreEntity.FullBackupFile,
				restoreEntity.Destination,
				restoreEntity.Size,
				restoreEntity.Status
			}, null);
			treeListNode.Tag = restoreEntity;
			treeListRestores.Selection.Clear();
			treeListRestores.Selection.Add(treeListNode);
			treeListRestores.FocusedNode = treeListNode;
		}
	}

	/// <summary>
	/// Returns null after showing a message when a required file is missing or when reading fails,
	/// and callers then just return.
	/// </summary>
	private RestoreEntity LoadFromConfigFile(string configFile)
	{
		string caption = LanguageService.GetString(ClientStrings.Decoder.Get(8758));
		try
		{
			string directoryName = Path.GetDirectoryName(configFile);
			RestoreEntity restoreEntity = XmlDataClass.FromXmlFile<RestoreEntity>(configFile);
			string fullBackupFile = restoreEntity.FullBackupFile;
			// Paths in the metadata keep only their file names and are rebased onto the metadata
			// file's folder. For example, metadata in D:\b naming C:\old\inc.bin resolves to
			// D:\b\inc.bin.
			restoreEntity.Destination = Path.Combine(directoryName, Path.GetFileName(restoreEntity.Destination));
			// A null FullBackupFile stays null, because Path.Combine would throw on a null
			// argument.
			restoreEntity.FullBackupFile = ((fullBackupFile == null) ? null : Path.Combine(directoryName, Path.GetFileName(fullBackupFile)));
			if (restoreEntity.IsFullBackup)
			{
				if (!File.Exists(restoreEntity.Destination))
				{
					PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(ClientStrings.Decoder.Get(8876)), restoreEntity.Destination), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
			}
			else
			{
				// For incremental entries the full backup file is checked before the destination,
				// so only the first missing file is reported.
				if (!File.Exists(restoreEntity.FullBackupFile))
				{
					PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(ClientStrings.Decoder.Get(8876)), restoreEntity.FullBackupFile), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
				if (!File.Exists(restoreEntity.Destination))
				{
					PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(ClientStrings.Decoder.Get(8876)), restoreEntity.Destination), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
			}
			return restoreEntity;
		}
		catch (Exception exception)
		{
			Logger.LogError(exception, ClientStrings.Decoder.Get(9042));
			PELDEBEXMessageBox.Show(LanguageService.GetString(ClientStrings.Decoder.Get(8962), configFile), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return null;
		}
	}

	private void BtnConfiguration_Click(object sender, EventArgs e)
	{
		// The dialog is modal and centred on the parent, and it is disposed as soon as it closes.
		using (FrmRestoreConfiguration frmRestoreConfiguration = new FrmRestoreConfiguration(_restoreConfigurationDao)
		{
			StartPosition = FormStartPosition.CenterParent
		})
		{
			frmRestoreConfiguration.ShowDialog();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer container only on an explicit Dispose, not from the finalizer
		// path.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Captions and texts set here are overwritten by ApplyLanguage right after. The configuration
	/// button's click handler is wired here rather than in AttachEvents.
	/// </summary>
	private void InitializeComponent()
	{
		treeListRestores = new TreeList();
		colDate = new TreeListColumn();
		colType = new TreeListColumn();
		colFullBackupFile = new TreeListColumn();
		colDestination = new TreeListColumn();
		colSize = new TreeListColumn();
		colStatus = new TreeListColumn();
		btnRestore = new SimpleButton();
		btnOpen = new SimpleButton();
		openFileDialog = new OpenFileDialog();
		btnRemove = new SimpleButton();
		lblTitle = new Label();
		lblDescription = new Label();
		picIcon = new PictureBox();
		btnConfiguration = new SimpleButton();
		((ISupportInitialize)treeListRestores).BeginInit();
		((ISupportInitialize)picIcon).BeginInit();
		SuspendLayout();
		treeListRestores.Columns.AddRange(new TreeListColumn[] { colDate, colType, colFullBackupFile, colDestination, colSize, colStatus });
		treeListRestores.Cursor = Cursors.Default;
		treeListRestores.Location = new Point(24, 72);
		treeListRestores.Name = ClientStrings.Decoder.Get(9108);
		treeListRestores.OptionsBehavior.Editable = false;
		treeListRestores.OptionsMenu.EnableColumnMenu = false;
		treeListRestores.OptionsMenu.EnableFooterMenu = false;
		treeListRestores.OptionsSelection.EnableAppearanceFocusedCell = false;
		treeListRestores.OptionsView.ShowIndicator = false;
		treeListRestores.OptionsView.ShowRoot = false;
		treeListRestores.Size = new Size(519, 314);
		treeListRestores.TabIndex = 1;
		colDate.Caption = ClientStrings.Decoder.Get(9136);
		colDate.FieldName = ClientStrings.Decoder.Get(9136);
		colDate.Name = ClientStrings.Decoder.Get(9148);
		colDate.Visible = true;
		colDate.VisibleIndex = 0;
		colDate.Width = 136;
		colType.Caption = ClientStrings.Decoder.Get(9170);
		colType.FieldName = ClientStrings.Decoder.Get(9182);
		colType.Name = ClientStrings.Decoder.Get(9210);
		colType.Visible = true;
		colType.VisibleIndex = 1;
		colType.Width = 76;
		colFullBackupFile.Caption = ClientStrings.Decoder.Get(9248);
		colFullBackupFile.FieldName = ClientStrings.Decoder.Get(9284);
		colFullBackupFile.Name = ClientStrings.Decoder.Get(9316);
		colFullBackupFile.Visible = true;
		colFullBackupFile.VisibleIndex = 2;
		colFullBackupFile.Width = 91;
		colDestination.Caption = ClientStrings.Decoder.Get(9358);
		colDestination.FieldName = ClientStrings.Decoder.Get(9358);
		colDestination.Name = ClientStrings.Decoder.Get(9384);
		colDestination.Visible = true;
		colDestination.VisibleIndex = 3;
		colDestination.Width = 120;
		colSize.Caption = ClientStrings.Decoder.Get(9420);
		colSize.FieldName = ClientStrings.Decoder.Get(9420);
		colSize.Name = ClientStrings.Decoder.Get(9432);
		colSize.Visible = true;
		colSize.VisibleIndex = 4;
		colSize.Width = 45;
		colStatus.Caption = ClientStrings.Decoder.Get(9454);
		colStatus.FieldName = ClientStrings.Decoder.Get(9454);
		colStatus.Name = ClientStrings.Decoder.Get(9470);
		colStatus.Visible = true;
		colStatus.VisibleIndex = 5;
		colStatus.Width = 49;
		btnRestore.Appearance.Font = new Font(ClientStrings.Decoder.Get(810), 9f, FontStyle.Bold);
		btnRestore.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
		btnRestore.Appearance.Options.UseFont = true;
		btnRestore.Appearance.Options.UseForeColor = true;
		btnRestore.Enabled = false;
		btnRestore.Location = new Point(311, 402);
		btnRestore.Name = ClientStrings.Decoder.Get(9496);
		btnRestore.Size = new Size(121, 27);
		btnRestore.TabIndex = 3;
		btnRestore.Text = ClientStrings.Decoder.Get(9524);
		btnOpen.Appearance.Font = new Font(ClientStrings.Decoder.Get(810), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		btnOpen.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
		btnOpen.Appearance.Options.UseFont = true;
		btnOpen.Appearance.Options.UseForeColor = true;
		btnOpen.Location = new Point(173, 402);
		btnOpen.Name = ClientStrings.Decoder.Get(9552);
		btnOpen.Size = new Size(132, 27);
		btnOpen.TabIndex = 2;
		btnOpen.Text = ClientStrings.Decoder.Get(9586);
		openFileDialog.Filter = ClientStrings.Decoder.Get(9620);
		btnRemove.Appearance.Font = new Font(ClientStrings.Decoder.Get(810), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		btnRemove.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
		btnRemove.Appearance.Options.UseFont = true;
		btnRemove.Appearance.Options.UseForeColor = true;
		btnRemove.Location = new Point(438, 402);
		btnRemove.Name = ClientStrings.Decoder.Get(9752);
		btnRemove.Size = new Size(105, 27);
		btnRemove.TabIndex = 2;
		btnRemove.Text = ClientStrings.Decoder.Get(9778);
		lblTitle.AutoSize = true;
		lblTitle.Font = new Font(ClientStrings.Decoder.Get(810), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		lblTitle.Location = new Point(81, 24);
		lblTitle.Name = ClientStrings.Decoder.Get(1190);
		lblTitle.Size = new Size(60, 16);
		lblTitle.TabIndex = 12;
		lblTitle.Text = ClientStrings.Decoder.Get(9796);
		lblDescription.AutoSize = true;
		lblDescription.Location = new Point(81, 43);
		lblDescription.Name = ClientStrings.Decoder.Get(866);
		lblDescription.Size = new Size(224, 13);
		lblDescription.TabIndex = 11;
		lblDescription.Text = ClientStrings.Decoder.Get(9814);
		picIcon.Image = StringResources.restore;
		picIcon.Location = new Point(24, 24);
		picIcon.Name = ClientStrings.Decoder.Get(1152);
		picIcon.Size = new Size(32, 32);
		picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		picIcon.TabIndex = 10;
		picIcon.TabStop = false;
		btnConfiguration.Appearance.Font = new Font(ClientStrings.Decoder.Get(810), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		btnConfiguration.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
		btnConfiguration.Appearance.Options.UseFont = true;
		btnConfiguration.Appearance.Options.UseForeColor = true;
		btnConfiguration.Location = new Point(35, 402);
		btnConfiguration.Name = ClientStrings.Decoder.Get(9906);
		btnConfiguration.Size = new Size(132, 27);
		btnConfiguration.TabIndex = 2;
		btnConfiguration.Text = ClientStrings.Decoder.Get(9960);
		btnConfiguration.Click += BtnConfiguration_Click;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(lblTitle);
		Controls.Add(lblDescription);
		Controls.Add(picIcon);
		Controls.Add(btnRemove);
		Controls.Add(btnConfiguration);
		Controls.Add(btnOpen);
		Controls.Add(btnRestore);
		Controls.Add(treeListRestores);
		Name = ClientStrings.Decoder.Get(9990);
		Size = new Size(568, 449);
		((ISupportInitialize)treeListRestores).EndInit();
		((ISupportInitialize)picIcon).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
