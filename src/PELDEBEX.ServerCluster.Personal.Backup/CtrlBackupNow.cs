/*
 * A user control that lets the user choose a backup target folder, force a full backup and set the
 * maximum number of differentials, and then saves that configuration and starts a backup. The
 * constructor builds the controls, localizes their texts and wires the click handlers. The host
 * must then call LoadData, which fills the fields from the stored configuration and shows or hides
 * the differential options depending on the license. Both click handlers copy the field values
 * into the BackupConfiguration held by the embedded CtrlServerConfig and save it. Only the Go
 * button also starts the backup and raises BackupStarted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Personal.Backup;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// Esta pantalla controla la realización de la copia de seguridad.
    /// </summary>
    public class CtrlBackupNow : XtraUserControl
    {
        #region Atributos de clase
        /// <summary>
        /// One logger is shared by every instance. Inside this static initializer the current
        /// method belongs to this class, so the logger category is CtrlBackupNow.
        /// </summary>
        static ILogger logger = AppLogger.CreateLogger
            (System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Objeto de negocio que controla todo lo relativo a la copia de seguridad.
        /// </summary>
        private IBackupBiz _backupBiz;

        /// <summary>
        /// Objeto de acceso a datos para la entidad de configuración de la copia de seguridad.
        /// </summary>
        private IBackupConfigurationDao _backupConfigurationDao;

        /// <summary>
        /// Created in InitializeTexts. LoadData gives it the loaded configuration, and both click
        /// handlers read that same object back, edit it and save it.
        /// </summary>
        private CtrlServerConfig _ctrlServerConfig;

        /// <summary>
        /// Raised by OnBackupStarted after the backup call returns; this control is passed as the
        /// sender.
        /// </summary>
        public EventHandler<EventArgs> BackupStarted;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private TextEdit txtTargetFolder;
        private LabelControl lblSelectFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private SimpleButton btnGo;
        private Label lblDescription;
        private LinkLabel linkChangeBackupDir;
        private CheckEdit chkForceFullBackup;
        private PictureBox picBackup;
        private Label lblTitle;
        private SpinEdit numDiffsNumber;
        private LabelControl lblDifferentialsNumber;
        private PanelControl pnlSeparatorMiddle;
        private PanelControl pnlSeparatorBottom;
        private PanelControl pnlConfigContainer;
        private PanelControl pnlSeparatorTop;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor de clase.
        /// </summary>
        public CtrlBackupNow(IBackupBiz backupBiz, IBackupConfigurationDao backupConfigurationDao)
        {
            _backupBiz = backupBiz;
            _backupConfigurationDao = backupConfigurationDao;

            // InitializeComponent must run first, because the next two calls use the controls it
            // creates. InitializeTexts also creates _ctrlServerConfig, which LoadData and the
            // click handlers need.
            InitializeComponent();
            InitializeTexts();
            InitializeEvents();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Muestra los textos de la pantalla en el idioma seleccionado por el 
        /// usuario final.
        /// </summary>
        private void InitializeTexts()
        {
            lblTitle.Text = LanguageService.GetString("T_BackupNow_lblTitle");
            lblDescription.Text = LanguageService.GetString("T_BackupNow_lblDescription");
            chkForceFullBackup.Properties.Caption = LanguageService.GetString("T_BackupNow_chkForceFullBackup");
            lblDifferentialsNumber.Text = LanguageService.GetString("T_BackupNow_lblDifferentialsNumber");
            lblSelectFolder.Text = LanguageService.GetString("T_BackupNow_lblSelectFolder");
            linkChangeBackupDir.Text = LanguageService.GetString("T_BackupNow_linkChangeBackupDir");
            btnGo.Text = LanguageService.GetString("T_BackupNow_btnGo");
            // The server settings control is placed inside the empty panel that the designer
            // reserves between the top and middle separators.
            _ctrlServerConfig = new CtrlServerConfig();
            pnlConfigContainer.Controls.Add(_ctrlServerConfig);
        }

        /// <summary>
        /// Inicializa los eventos de la pantalla.
        /// </summary>
        private void InitializeEvents()
        {
            linkChangeBackupDir.Click += LinkChangeBackupDirOnClick;
            btnGo.Click += BtnGoOnClick;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Loads the stored backup configuration and the license state into the controls. Call this
        /// before the user clicks Go, because the click handlers work on the configuration assigned
        /// here.
        /// </summary>
        public void LoadData()
        {
            BackupConfiguration backupConfiguration;
            bool hasConfigLicense;
            // Both reads share one try block. If either one fails, none of the controls are
            // changed.
            try
            {
                backupConfiguration = _backupConfigurationDao.Get();
                hasConfigLicense = Utils.HasFullBackupLicense();
            }
            catch (Exception exception)
            {
                string message = LanguageService.GetString("T_Backup_ConfigurationLoadError");
                string caption = LanguageService.GetString("T_Backup_ConfigurationLoadErrorTitle");
                // Disabling the control stops the user from saving or starting a backup with a
                // configuration that never loaded. A later successful LoadData turns it back on at
                // the first line after the catch.
                Enabled = false;
                PELDEBEXMessageBox.Show(message, caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                logger.LogError(exception, "LoadData");
                return;
            }

            Enabled = true;
            _ctrlServerConfig.BackupConfiguration = backupConfiguration;
            this.txtTargetFolder.Text = backupConfiguration.TargetDir;
            this.numDiffsNumber.Value = backupConfiguration.MaximumDifferential;
            // Without the license, the differential options are hidden and the check box is forced
            // on. Saves from this screen then always store ForceFullBackup as true, plus whatever
            // MaximumDifferential was loaded into the hidden spin editor, for example 6 stays 6.
            if (hasConfigLicense)
            {
                this.lblDifferentialsNumber.Visible = true;
                this.chkForceFullBackup.Visible = true;
                this.numDiffsNumber.Visible = true;
                this.chkForceFullBackup.Checked = backupConfiguration.ForceFullBackup;
            }
            else
            {
                this.lblDifferentialsNumber.Visible = false;
                this.chkForceFullBackup.Visible = false;
                this.numDiffsNumber.Visible = false;
                this.chkForceFullBackup.Checked = true;
            }
        }
        #endregion
        
        #region Control events
        /// <summary>
        /// Lanza el evento BackupStarted.
        /// </summary>
        private void OnBackupStarted()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<EventArgs> handler = BackupStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Controla la pulsación sobre el botón para iniciar la copia de seguridad.
        /// </summary>
        /// <param name="sender">Objeto que llama al evento.</param>
        /// <param name="eventArgs">Parámetros del evento.</param>
        private void BtnGoOnClick(object sender, EventArgs eventArgs)
        {
            // Trimming rejects a path made only of blanks, such as "   ". A path that passes is
            // still saved untrimmed at the assignment below.
            if (string.IsNullOrEmpty(txtTargetFolder.Text.Trim()))
            {
                string message = LanguageService.GetString("T_Backup_ConfigWithoutDir");
                string caption = LanguageService.GetString("T_Backup_ConfigWithoutDirTitle");
                PELDEBEXMessageBox.Show(message, caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This edits the instance that the embedded config control holds, so that control and
            // the saved data stay the same object.
            BackupConfiguration bkupConfig = _ctrlServerConfig.BackupConfiguration;
            bkupConfig.TargetDir = txtTargetFolder.Text;
            bkupConfig.ForceFullBackup = chkForceFullBackup.Checked;
            // The spin editor is set to whole numbers only (IsFloatValue false, mask "d"), so this
            // cast from decimal loses no fraction.
            bkupConfig.MaximumDifferential = (int)numDiffsNumber.Value;
            // The configuration is saved before the backup starts, so the stored settings match
            // the ones the run uses.
            _backupConfigurationDao.Save(bkupConfig);
            // The call's result is not waited on here. BackupStarted is raised as soon as this
            // call returns.
            _backupBiz.BackupAsync(bkupConfig);
            OnBackupStarted();
        }

        /// <summary>
        /// Controla la pulsación sobre el enlace para seleccionar el destino de la copia de 
        /// seguridad.
        /// </summary>
        /// <param name="sender">Objeto que llama al evento.</param>
        /// <param name="eventArgs">Parámetros del evento.</param>
        private void LinkChangeBackupDirOnClick(object sender, EventArgs eventArgs)
        {
            // Cancelling the dialog leaves the field and the stored configuration unchanged.
            // Choosing OK saves all current settings at once but does not start a backup.
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtTargetFolder.Text = folderBrowserDialog.SelectedPath;
                BackupConfiguration bkupConfig = _ctrlServerConfig.BackupConfiguration;
                bkupConfig.TargetDir = txtTargetFolder.Text;
                bkupConfig.ForceFullBackup = chkForceFullBackup.Checked;
                bkupConfig.MaximumDifferential = (int)numDiffsNumber.Value;
                _backupConfigurationDao.Save(bkupConfig);
            }
        }
        #endregion

        #region Diseñador
        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when it exists. The base call then disposes
            // the child controls added in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Crea y dispone los controles de la pantalla.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTargetFolder = new TextEdit();
            this.lblSelectFolder = new LabelControl();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.btnGo = new SimpleButton();
            this.lblDescription = new Label();
            this.linkChangeBackupDir = new LinkLabel();
            this.chkForceFullBackup = new CheckEdit();
            this.picBackup = new PictureBox();
            this.lblTitle = new Label();
            this.numDiffsNumber = new SpinEdit();
            this.lblDifferentialsNumber = new LabelControl();
            this.pnlSeparatorMiddle = new PanelControl();
            this.pnlSeparatorBottom = new PanelControl();
            this.pnlConfigContainer = new PanelControl();
            this.pnlSeparatorTop = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceFullBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiffsNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConfigContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorTop)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTargetFolder
            // 
            this.txtTargetFolder.Location = new Point(46, 273);
            this.txtTargetFolder.Name = "txtTargetFolder";
            this.txtTargetFolder.Size = new Size(360, 20);
            this.txtTargetFolder.TabIndex = 1;
            // 
            // lblSelectFolder
            // 
            this.lblSelectFolder.Location = new Point(46, 254);
            this.lblSelectFolder.Name = "lblSelectFolder";
            this.lblSelectFolder.Size = new Size(91, 13);
            this.lblSelectFolder.TabIndex = 0;
            this.lblSelectFolder.Text = "";
            // 
            // btnGo
            // 
            this.btnGo.Appearance.Font = new Font(Control.DefaultFont.FontFamily, 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnGo.Appearance.Options.UseFont = true;
            this.btnGo.Appearance.Options.UseForeColor = true;
            this.btnGo.Location = new Point(216, 392);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(136, 29);
            this.btnGo.TabIndex = 2;
            this.btnGo.Text = "";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(81, 43);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(244, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "";
            // 
            // linkChangeBackupDir
            // 
            this.linkChangeBackupDir.AutoSize = true;
            this.linkChangeBackupDir.Location = new Point(424, 276);
            this.linkChangeBackupDir.Name = "linkChangeBackupDir";
            this.linkChangeBackupDir.Size = new Size(54, 13);
            this.linkChangeBackupDir.TabIndex = 6;
            this.linkChangeBackupDir.TabStop = true;
            this.linkChangeBackupDir.Text = "";
            // 
            // chkForceFullBackup
            // 
            this.chkForceFullBackup.EditValue = true;
            this.chkForceFullBackup.Location = new Point(44, 306);
            this.chkForceFullBackup.Name = "chkForceFullBackup";
            this.chkForceFullBackup.Properties.Caption = "";
            this.chkForceFullBackup.Size = new Size(121, 19);
            this.chkForceFullBackup.TabIndex = 7;
            // 
            // picBackup
            // 
            this.picBackup.Image = StringResources.backup;
            this.picBackup.Location = new Point(24, 24);
            this.picBackup.Name = "picBackup";
            this.picBackup.Size = new Size(32, 32);
            this.picBackup.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picBackup.TabIndex = 3;
            this.picBackup.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(Control.DefaultFont.FontFamily, 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(81, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(89, 16);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "";
            // 
            // numDiffsNumber
            // 
            this.numDiffsNumber.EditValue = new decimal(new int[] { 6, 0, 0, 0 });
            this.numDiffsNumber.Location = new Point(262, 334);
            this.numDiffsNumber.Name = "numDiffsNumber";
            this.numDiffsNumber.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.numDiffsNumber.Properties.IsFloatValue = false;
            this.numDiffsNumber.Properties.Mask.EditMask = "d";
            this.numDiffsNumber.Size = new Size(63, 20);
            this.numDiffsNumber.TabIndex = 10;
            // 
            // lblDifferentialsNumber
            // 
            this.lblDifferentialsNumber.Location = new Point(48, 337);
            this.lblDifferentialsNumber.Name = "lblDifferentialsNumber";
            this.lblDifferentialsNumber.Size = new Size(197, 13);
            this.lblDifferentialsNumber.TabIndex = 11;
            this.lblDifferentialsNumber.Text = "";
            // 
            // pnlSeparatorMiddle
            // 
            this.pnlSeparatorMiddle.Location = new Point(24, 236);
            this.pnlSeparatorMiddle.Name = "pnlSeparatorMiddle";
            this.pnlSeparatorMiddle.Size = new Size(511, 2);
            this.pnlSeparatorMiddle.TabIndex = 14;
            // 
            // pnlSeparatorBottom
            // 
            this.pnlSeparatorBottom.Location = new Point(24, 369);
            this.pnlSeparatorBottom.Name = "pnlSeparatorBottom";
            this.pnlSeparatorBottom.Size = new Size(511, 2);
            this.pnlSeparatorBottom.TabIndex = 15;
            // 
            // pnlConfigContainer
            // 
            this.pnlConfigContainer.BorderStyle = BorderStyles.NoBorder;
            this.pnlConfigContainer.Location = new Point(24, 88);
            this.pnlConfigContainer.Name = "pnlConfigContainer";
            this.pnlConfigContainer.Size = new Size(511, 133);
            this.pnlConfigContainer.TabIndex = 16;
            // 
            // pnlSeparatorTop
            // 
            this.pnlSeparatorTop.Location = new Point(24, 71);
            this.pnlSeparatorTop.Name = "pnlSeparatorTop";
            this.pnlSeparatorTop.Size = new Size(511, 2);
            this.pnlSeparatorTop.TabIndex = 17;
            // 
            // CtrlBackupNow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlSeparatorTop);
            this.Controls.Add(this.pnlConfigContainer);
            this.Controls.Add(this.pnlSeparatorBottom);
            this.Controls.Add(this.pnlSeparatorMiddle);
            this.Controls.Add(this.lblDifferentialsNumber);
            this.Controls.Add(this.numDiffsNumber);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.chkForceFullBackup);
            this.Controls.Add(this.linkChangeBackupDir);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.picBackup);
            this.Controls.Add(this.txtTargetFolder);
            this.Controls.Add(this.lblSelectFolder);
            this.Controls.Add(this.btnGo);
            this.Name = "CtrlBackupNow";
            this.Size = new Size(568, 449);
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceFullBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiffsNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConfigContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSeparatorTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
