/*
 * Runs as a window that lives in the tray. It logs in through an F3101Upload session, then three
 * WinForms timers drive the work on the UI thread: timerSendNop checks the session,
 * timerUploadF3101 walks the operations returned by DA.getF3101ProximoPendiente and uploads each
 * family file and its ticket, and timerRefreshGrid reloads the four grids. Each timer handler
 * stops all three timers while it works, because the Application.DoEvents and Sleep calls inside
 * would otherwise let another tick run in the middle. Grid rows keep their id in Tag, and a
 * right-click copies it to _idFamilia, which every context-menu action then reads. Closing the
 * window only hides it to the tray; the Salir menu item is the way to exit.
 */
using F3101SetiForm.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace F3101SetiForm
{
    public class Form1 : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the components created with it in InitializeComponent: the three
            // timers, the tray icon and both context menus. Disposing it therefore stops the
            // timers and removes the tray icon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerSendNop = new System.Windows.Forms.Timer(this.components);
            this.timerUploadF3101 = new System.Windows.Forms.Timer(this.components);
            this.mnuAdmin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAdminOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdminSalir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdminLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdminStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdminUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBkupDataBase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdminRecargarGrilla = new System.Windows.Forms.ToolStripMenuItem();
            this.timerRefreshGrid = new System.Windows.Forms.Timer(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.optExacta = new System.Windows.Forms.RadioButton();
            this.optContenga = new System.Windows.Forms.RadioButton();
            this.optTermine = new System.Windows.Forms.RadioButton();
            this.optEmpieze = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.gvF3101 = new System.Windows.Forms.DataGridView();
            this.tabPagePendientes = new System.Windows.Forms.TabPage();
            this.gvF3101Pendientes = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gvF3101Error = new System.Windows.Forms.DataGridView();
            this.tabPageInconsistentes = new System.Windows.Forms.TabPage();
            this.gvF3101Inconsistencias = new System.Windows.Forms.DataGridView();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuContextItemBorrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContexItemCerrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContexItemReprocesar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContexItemInconsitenteRepro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextSetTicket = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextVerDetalle = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusOperacion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusFamilia = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusBBDD = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripBBDD = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuAdmin.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101)).BeginInit();
            this.tabPagePendientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Pendientes)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Error)).BeginInit();
            this.tabPageInconsistentes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Inconsistencias)).BeginInit();
            this.mnuContext.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // timerSendNop
            // 
            this.timerSendNop.Tick += new System.EventHandler(this.timerSendNop_Tick);
            // 
            // timerUploadF3101
            // 
            this.timerUploadF3101.Tick += new System.EventHandler(this.timerUploadF3101_Tick);
            // 
            // mnuAdmin
            // 
            this.mnuAdmin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdminOpen,
            this.toolStripSeparator1,
            this.mnuAdminSalir,
            this.mnuAdminLogin,
            this.mnuAdminStop,
            this.mnuAdminUpload,
            this.mnuClearConfig,
            this.mnuBkupDataBase,
            this.mnuAdminRecargarGrilla});
            this.mnuAdmin.Name = "mnuAdmin";
            this.mnuAdmin.Size = new System.Drawing.Size(199, 186);
            this.mnuAdmin.Opening += new System.ComponentModel.CancelEventHandler(this.mnuAdmin_Opening);
            // 
            // mnuAdminOpen
            // 
            this.mnuAdminOpen.Name = "mnuAdminOpen";
            this.mnuAdminOpen.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminOpen.Text = "&Abrir";
            this.mnuAdminOpen.Click += new System.EventHandler(this.mnuAdminOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuAdminSalir
            // 
            this.mnuAdminSalir.Name = "mnuAdminSalir";
            this.mnuAdminSalir.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminSalir.Text = "&Salir";
            this.mnuAdminSalir.Click += new System.EventHandler(this.mnuAdminSalir_Click);
            // 
            // mnuAdminLogin
            // 
            this.mnuAdminLogin.Name = "mnuAdminLogin";
            this.mnuAdminLogin.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminLogin.Text = "Login";
            this.mnuAdminLogin.Click += new System.EventHandler(this.mnuAdminLogin_Click);
            // 
            // mnuAdminStop
            // 
            this.mnuAdminStop.Name = "mnuAdminStop";
            this.mnuAdminStop.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminStop.Text = "Stop";
            this.mnuAdminStop.Click += new System.EventHandler(this.mnuAdminStop_Click);
            // 
            // mnuAdminUpload
            // 
            this.mnuAdminUpload.Name = "mnuAdminUpload";
            this.mnuAdminUpload.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminUpload.Text = "Subir pdfs F3101";
            this.mnuAdminUpload.Click += new System.EventHandler(this.mnuAdminUpload_Click);
            // 
            // mnuClearConfig
            // 
            this.mnuClearConfig.Name = "mnuClearConfig";
            this.mnuClearConfig.Size = new System.Drawing.Size(198, 22);
            this.mnuClearConfig.Text = "Recargar Configuracion";
            this.mnuClearConfig.Visible = false;
            this.mnuClearConfig.Click += new System.EventHandler(this.mnuClearConfig_Click);
            // 
            // mnuBkupDataBase
            // 
            this.mnuBkupDataBase.Enabled = false;
            this.mnuBkupDataBase.Name = "mnuBkupDataBase";
            this.mnuBkupDataBase.Size = new System.Drawing.Size(198, 22);
            this.mnuBkupDataBase.Text = "Copia de seguridad";
            this.mnuBkupDataBase.Visible = false;
            this.mnuBkupDataBase.Click += new System.EventHandler(this.mnuBkupDataBase_Click);
            // 
            // mnuAdminRecargarGrilla
            // 
            this.mnuAdminRecargarGrilla.Name = "mnuAdminRecargarGrilla";
            this.mnuAdminRecargarGrilla.Size = new System.Drawing.Size(198, 22);
            this.mnuAdminRecargarGrilla.Text = "Actualizar Grillas";
            this.mnuAdminRecargarGrilla.Click += new System.EventHandler(this.mnuRecargarGrilla_Click);
            // 
            // timerRefreshGrid
            // 
            this.timerRefreshGrid.Tick += new System.EventHandler(this.timerRefreshGrid_Tick);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPagePendientes);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPageInconsistentes);
            this.tabControl.Location = new System.Drawing.Point(0, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(799, 378);
            this.tabControl.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.optExacta);
            this.tabPage1.Controls.Add(this.optContenga);
            this.tabPage1.Controls.Add(this.optTermine);
            this.tabPage1.Controls.Add(this.optEmpieze);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtSearch);
            this.tabPage1.Controls.Add(this.btnSearch);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.gvF3101);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(791, 352);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Todas las Oficializaciones";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // optExacta
            // 
            this.optExacta.AutoSize = true;
            this.optExacta.Location = new System.Drawing.Point(384, 46);
            this.optExacta.Name = "optExacta";
            this.optExacta.Size = new System.Drawing.Size(58, 17);
            this.optExacta.TabIndex = 21;
            this.optExacta.TabStop = true;
            this.optExacta.Text = "Exacta";
            this.optExacta.UseVisualStyleBackColor = true;
            // 
            // optContenga
            // 
            this.optContenga.AutoSize = true;
            this.optContenga.Checked = true;
            this.optContenga.Location = new System.Drawing.Point(289, 46);
            this.optContenga.Name = "optContenga";
            this.optContenga.Size = new System.Drawing.Size(71, 17);
            this.optContenga.TabIndex = 20;
            this.optContenga.TabStop = true;
            this.optContenga.Text = "Contenga";
            this.optContenga.UseVisualStyleBackColor = true;
            // 
            // optTermine
            // 
            this.optTermine.AutoSize = true;
            this.optTermine.Location = new System.Drawing.Point(183, 46);
            this.optTermine.Name = "optTermine";
            this.optTermine.Size = new System.Drawing.Size(81, 17);
            this.optTermine.TabIndex = 19;
            this.optTermine.TabStop = true;
            this.optTermine.Text = "Termine por";
            this.optTermine.UseVisualStyleBackColor = true;
            // 
            // optEmpieze
            // 
            this.optEmpieze.AutoSize = true;
            this.optEmpieze.Location = new System.Drawing.Point(78, 46);
            this.optEmpieze.Name = "optEmpieze";
            this.optEmpieze.Size = new System.Drawing.Size(83, 17);
            this.optEmpieze.TabIndex = 18;
            this.optEmpieze.TabStop = true;
            this.optEmpieze.Text = "Empieze por";
            this.optEmpieze.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Filtrar por Operación:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(147, 20);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(183, 20);
            this.txtSearch.TabIndex = 16;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(336, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(106, 23);
            this.btnSearch.TabIndex = 15;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(367, 192);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(174, 32);
            this.button1.TabIndex = 13;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_4);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(367, 130);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(170, 56);
            this.button3.TabIndex = 14;
            this.button3.Text = "Test Conexion";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click_3);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(367, 92);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(134, 32);
            this.button2.TabIndex = 12;
            this.button2.Text = "Llenar Grilla";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_10);
            // 
            // gvF3101
            // 
            this.gvF3101.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvF3101.Location = new System.Drawing.Point(8, 190);
            this.gvF3101.Name = "gvF3101";
            this.gvF3101.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvF3101.Size = new System.Drawing.Size(316, 141);
            this.gvF3101.TabIndex = 3;
            this.gvF3101.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvF3101_CellMouseClick);
            this.gvF3101.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101_CellDoubleClick_1);
            this.gvF3101.DoubleClick += new System.EventHandler(this.gvF3101_DoubleClick);
            this.gvF3101.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101_CellContentClick_1);
            // 
            // tabPagePendientes
            // 
            this.tabPagePendientes.Controls.Add(this.gvF3101Pendientes);
            this.tabPagePendientes.Location = new System.Drawing.Point(4, 22);
            this.tabPagePendientes.Name = "tabPagePendientes";
            this.tabPagePendientes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePendientes.Size = new System.Drawing.Size(791, 352);
            this.tabPagePendientes.TabIndex = 1;
            this.tabPagePendientes.Text = "Oficializaciones Pendientes";
            this.tabPagePendientes.UseVisualStyleBackColor = true;
            // 
            // gvF3101Pendientes
            // 
            this.gvF3101Pendientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvF3101Pendientes.Location = new System.Drawing.Point(131, 56);
            this.gvF3101Pendientes.Name = "gvF3101Pendientes";
            this.gvF3101Pendientes.Size = new System.Drawing.Size(383, 184);
            this.gvF3101Pendientes.TabIndex = 0;
            this.gvF3101Pendientes.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvF3101Pendientes_CellMouseClick);
            this.gvF3101Pendientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101Pendientes_CellDoubleClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gvF3101Error);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(791, 352);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Oficializaciones con Errores";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gvF3101Error
            // 
            this.gvF3101Error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvF3101Error.Location = new System.Drawing.Point(36, 33);
            this.gvF3101Error.Name = "gvF3101Error";
            this.gvF3101Error.Size = new System.Drawing.Size(463, 211);
            this.gvF3101Error.TabIndex = 0;
            this.gvF3101Error.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvF3101Error_CellMouseClick);
            this.gvF3101Error.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101Error_CellDoubleClick);
            this.gvF3101Error.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101Error_CellContentClick);
            // 
            // tabPageInconsistentes
            // 
            this.tabPageInconsistentes.Controls.Add(this.gvF3101Inconsistencias);
            this.tabPageInconsistentes.Location = new System.Drawing.Point(4, 22);
            this.tabPageInconsistentes.Name = "tabPageInconsistentes";
            this.tabPageInconsistentes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInconsistentes.Size = new System.Drawing.Size(791, 352);
            this.tabPageInconsistentes.TabIndex = 3;
            this.tabPageInconsistentes.Text = "Inconsistencias";
            this.tabPageInconsistentes.UseVisualStyleBackColor = true;
            // 
            // gvF3101Inconsistencias
            // 
            this.gvF3101Inconsistencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvF3101Inconsistencias.Location = new System.Drawing.Point(24, 21);
            this.gvF3101Inconsistencias.Name = "gvF3101Inconsistencias";
            this.gvF3101Inconsistencias.Size = new System.Drawing.Size(316, 195);
            this.gvF3101Inconsistencias.TabIndex = 4;
            this.gvF3101Inconsistencias.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvF3101Inconsistencias_CellMouseClick);
            this.gvF3101Inconsistencias.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvF3101Inconsistencias_CellDoubleClick);
            // 
            // mnuContext
            // 
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuContextItemBorrar,
            this.mnuContexItemCerrar,
            this.mnuContexItemReprocesar,
            this.mnuContexItemInconsitenteRepro,
            this.mnuContextSetTicket,
            this.mnuContextVerDetalle});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(214, 136);
            this.mnuContext.Opening += new System.ComponentModel.CancelEventHandler(this.mnuContext_Opening);
            // 
            // mnuContextItemBorrar
            // 
            this.mnuContextItemBorrar.Name = "mnuContextItemBorrar";
            this.mnuContextItemBorrar.Size = new System.Drawing.Size(213, 22);
            this.mnuContextItemBorrar.Text = "Borrar Operacion";
            this.mnuContextItemBorrar.Click += new System.EventHandler(this.mnuContextItemBorrar_Click);
            // 
            // mnuContexItemCerrar
            // 
            this.mnuContexItemCerrar.Name = "mnuContexItemCerrar";
            this.mnuContexItemCerrar.Size = new System.Drawing.Size(213, 22);
            this.mnuContexItemCerrar.Text = "Cerrar Manualmente";
            this.mnuContexItemCerrar.Visible = false;
            this.mnuContexItemCerrar.Click += new System.EventHandler(this.mnuContexItemCerrar_Click);
            // 
            // mnuContexItemReprocesar
            // 
            this.mnuContexItemReprocesar.Name = "mnuContexItemReprocesar";
            this.mnuContexItemReprocesar.Size = new System.Drawing.Size(213, 22);
            this.mnuContexItemReprocesar.Text = "Reprocesar Operacion";
            this.mnuContexItemReprocesar.Click += new System.EventHandler(this.mnuContexItemReprocesar_Click);
            // 
            // mnuContexItemInconsitenteRepro
            // 
            this.mnuContexItemInconsitenteRepro.Name = "mnuContexItemInconsitenteRepro";
            this.mnuContexItemInconsitenteRepro.Size = new System.Drawing.Size(213, 22);
            this.mnuContexItemInconsitenteRepro.Text = "Reprocesar Inconsistentes";
            this.mnuContexItemInconsitenteRepro.Click += new System.EventHandler(this.mnuContexItemInconsitenteRepro_Click);
            // 
            // mnuContextSetTicket
            // 
            this.mnuContextSetTicket.Name = "mnuContextSetTicket";
            this.mnuContextSetTicket.Size = new System.Drawing.Size(213, 22);
            this.mnuContextSetTicket.Text = "Cerrar Familia";
            this.mnuContextSetTicket.Click += new System.EventHandler(this.mnuContextSetTicket_Click);
            // 
            // mnuContextVerDetalle
            // 
            this.mnuContextVerDetalle.Name = "mnuContextVerDetalle";
            this.mnuContextVerDetalle.Size = new System.Drawing.Size(213, 22);
            this.mnuContextVerDetalle.Text = "Ver Detalle Familia";
            this.mnuContextVerDetalle.Click += new System.EventHandler(this.mnuContextVerDetalle_Click);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusOperacion,
            this.toolStripStatusFamilia,
            this.toolStripStatusBBDD,
            this.toolStripBBDD});
            this.statusMain.Location = new System.Drawing.Point(0, 402);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(811, 22);
            this.statusMain.TabIndex = 7;
            this.statusMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(67, 17);
            this.toolStripStatusLabel1.Text = "Procesando:";
            // 
            // toolStripStatusOperacion
            // 
            this.toolStripStatusOperacion.Name = "toolStripStatusOperacion";
            this.toolStripStatusOperacion.Size = new System.Drawing.Size(15, 17);
            this.toolStripStatusOperacion.Text = "--";
            // 
            // toolStripStatusFamilia
            // 
            this.toolStripStatusFamilia.Name = "toolStripStatusFamilia";
            this.toolStripStatusFamilia.Size = new System.Drawing.Size(15, 17);
            this.toolStripStatusFamilia.Text = "--";
            // 
            // toolStripStatusBBDD
            // 
            this.toolStripStatusBBDD.Name = "toolStripStatusBBDD";
            this.toolStripStatusBBDD.Padding = new System.Windows.Forms.Padding(300, 0, 0, 0);
            this.toolStripStatusBBDD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripStatusBBDD.Size = new System.Drawing.Size(409, 17);
            this.toolStripStatusBBDD.Text = "toolStripStatusLabel2";
            this.toolStripStatusBBDD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripBBDD
            // 
            this.toolStripBBDD.Name = "toolStripBBDD";
            this.toolStripBBDD.Size = new System.Drawing.Size(109, 17);
            this.toolStripBBDD.Text = "toolStripStatusLabel2";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 424);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Alpha Seti";
            this.Load += new System.EventHandler(this.Form1_Load_1);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.mnuAdmin.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101)).EndInit();
            this.tabPagePendientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Pendientes)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Error)).EndInit();
            this.tabPageInconsistentes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvF3101Inconsistencias)).EndInit();
            this.mnuContext.ResumeLayout(false);
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timerSendNop;
        private System.Windows.Forms.Timer timerUploadF3101;
        private System.Windows.Forms.ContextMenuStrip mnuAdmin;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminSalir;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminLogin;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminStop;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminUpload;
        private System.Windows.Forms.Timer timerRefreshGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPagePendientes;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView gvF3101;
        private System.Windows.Forms.DataGridView gvF3101Pendientes;
        private System.Windows.Forms.DataGridView gvF3101Error;
        private System.Windows.Forms.ContextMenuStrip mnuContext;
        private System.Windows.Forms.ToolStripMenuItem mnuContextItemBorrar;
        private System.Windows.Forms.ToolStripMenuItem mnuContexItemCerrar;
        private System.Windows.Forms.ToolStripMenuItem mnuClearConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuContexItemReprocesar;
        private System.Windows.Forms.TabPage tabPageInconsistentes;
        private System.Windows.Forms.DataGridView gvF3101Inconsistencias;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ToolStripMenuItem mnuContexItemInconsitenteRepro;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusOperacion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusFamilia;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton optContenga;
        private System.Windows.Forms.RadioButton optTermine;
        private System.Windows.Forms.RadioButton optEmpieze;
        private System.Windows.Forms.RadioButton optExacta;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusBBDD;
        private System.Windows.Forms.ToolStripStatusLabel toolStripBBDD;
        private System.Windows.Forms.ToolStripMenuItem mnuBkupDataBase;
        private System.Windows.Forms.ToolStripMenuItem mnuContextSetTicket;
        private System.Windows.Forms.ToolStripMenuItem mnuAdminRecargarGrilla;
        private System.Windows.Forms.ToolStripMenuItem mnuContextVerDetalle;

        /// <summary>
        /// Created in loadApp and null before then. The designer leaves the timers disabled, and
        /// only checkLogin, doTimerNop, doTimerUploadF3101Tick and timerRefreshGrid_Tick enable
        /// them, so no session call happens before loadApp has run.
        /// </summary>
        private F3101SetiUploadDll.F3101Upload fUpload;
        /// <summary>
        /// Read together with Causa after a frmIngresarCausa dialog closes; the dialog receives
        /// this form through setFormParent.
        /// </summary>
        public bool cancelIngresarCausa;

        /// <summary>
        /// usuario and clave are the values checkLogin passes to login after the frmLogin dialog
        /// closes.
        /// </summary>
        public string usuario = "";
        public string clave = "";
        /// <summary>
        /// checkLogin reads this after the dialog closes. True skips the login attempt and leaves
        /// the form disconnected.
        /// </summary>
        public bool cancelLogin = false;

        /// <summary>
        /// Text sent with code 20 or 30 to OperacionDA.updateLogError by the delete action and the
        /// inconsistent-reprocess action.
        /// </summary>
        public string Causa = "";

        /// <summary>
        /// This form's own record of the login, separate from fUpload.isLoged(). checkLogin sets
        /// it. doTimerNop clears it when the session is lost, and the Login menu item clears it to
        /// force a new dialog. timerRefreshGrid_Tick uses it to decide whether the upload and
        /// keep-alive timers restart.
        /// </summary>
        private bool m_IsLoged = false;
        /// <summary>
        /// Counts the retries doTimerNop has spent on result 2. It carries over from one tick to
        /// the next and returns to 0 only on result 0 or when the session is lost.
        /// </summary>
        private int TryRefreshLogin = 0;
        /// <summary>
        /// Tag of the row most recently right-clicked in any of the four grids; every context-menu
        /// action works on this id. It starts at -1.
        /// </summary>
        private int _idFamilia = -1;
        /// <summary>
        /// Set only by the Salir menu item; OnClosing lets a close go through only when this is
        /// true.
        /// </summary>
        private bool bSalir = false;


        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any close not started through Salir is cancelled and turned into a hide to the tray, so
        /// the title-bar close button does not end the program.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!bSalir)
            {
                e.Cancel = true;
                MinimizeInTray();
            }

            base.OnClosing(e);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            System.IO.StreamReader file = new System.IO.StreamReader(@"C:\works\F3101Seti\NUnitTests\FileTest\LoginError.html");

            string html = file.ReadToEnd();
            file.Close();

            F3101SetiUploadDll.F3101Response fResponse =  F3101SetiUploadDll.F3101Parse.parseLoginHtml(html);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            gvF3101.AllowUserToAddRows = false;
            gvF3101.AutoGenerateColumns = false;
            gvF3101.AllowUserToDeleteRows = false;
            gvF3101.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { new System.Windows.Forms.DataGridViewColumn() });
        }

        private void button3_Click(object sender, EventArgs e)
        {
            llenarGrillas();
        }

        /// <summary>
        /// A nonzero result from fUpload.login counts as failure. The code and message are then
        /// shown, stored through DA.InsertError with -1 in the place where other calls pass a
        /// family item id, and logged, and the tray icon switches to the disconnected image.
        /// </summary>
        private bool login(string usuario, string token)
        {
            if (fUpload.login(usuario, token) != 0)
            {
                MessageBox.Show(fUpload.fResponse.Message, "Error en el login - Codigo: " + fUpload.fResponse.Code, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DA.InsertError(fUpload.fResponse.Code, fUpload.fResponse.Message, -1);
                MyLog.getLog().Error(fUpload.fResponse.Message);

                notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.desconectado;

                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Puts the operation number and the current file path in the status bar. uploadF3101 calls
        /// it once per family and sets both back to "--" once the queue is empty.
        /// </summary>
        public void updateEstadoProceso(string operacion, string familia)
        {
            toolStripStatusOperacion.Text = operacion;
            toolStripStatusFamilia.Text = familia;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Minimizing hides the window to the tray. Every resize then lays out the tab control and
        /// the four grids by hand, because InitializeComponent sets no Anchor or Dock on any of
        /// them.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                MinimizeInTray();
            }

            // Example: a form 830 px wide and 470 px tall gives a tab control of 820 x 405.
            tabControl.Width = this.Width - 10;
            tabControl.Height = this.Height - 65;

            // The first grid starts 50 px below the page's Top so the search row stays visible.
            // With the page at Top 22, as InitializeComponent places it, the grid lands at 72,
            // below the radio buttons that span y 46 to 63.
            gvF3101.Top = tabControl.TabPages[tabControl.SelectedIndex].Top + 50;
            gvF3101.Left = tabControl.TabPages[tabControl.SelectedIndex].Left - 10;
            gvF3101.Width = tabControl.TabPages[tabControl.SelectedIndex].Width - 10;
            gvF3101.Height = tabControl.TabPages[tabControl.SelectedIndex].Height - 70;

            // The other three grids fill their pages, trimmed by 10 px. All pages of one
            // TabControl share the same bounds, so the selected page's numbers fit each grid
            // whichever tab is showing.
            gvF3101Pendientes.Top = tabControl.TabPages[tabControl.SelectedIndex].Top - 10;
            gvF3101Pendientes.Left = tabControl.TabPages[tabControl.SelectedIndex].Left - 10;
            gvF3101Pendientes.Width = tabControl.TabPages[tabControl.SelectedIndex].Width - 10;
            gvF3101Pendientes.Height = tabControl.TabPages[tabControl.SelectedIndex].Height - 10;

            gvF3101Error.Top = tabControl.TabPages[tabControl.SelectedIndex].Top - 10;
            gvF3101Error.Left = tabControl.TabPages[tabControl.SelectedIndex].Left - 10;
            gvF3101Error.Width = tabControl.TabPages[tabControl.SelectedIndex].Width - 10;
            gvF3101Error.Height = tabControl.TabPages[tabControl.SelectedIndex].Height - 10;

            gvF3101Inconsistencias.Top = tabControl.TabPages[tabControl.SelectedIndex].Top - 10;
            gvF3101Inconsistencias.Left = tabControl.TabPages[tabControl.SelectedIndex].Left - 10;
            gvF3101Inconsistencias.Width = tabControl.TabPages[tabControl.SelectedIndex].Width - 10;
            gvF3101Inconsistencias.Height = tabControl.TabPages[tabControl.SelectedIndex].Height - 10;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowFromTray();
        }

        /// <summary>
        /// The login dialog appears only while m_IsLoged is false; if already logged in, the call
        /// just minimizes the window and refreshes the grids. mnuAdminLogin_Click clears the flag
        /// first so the dialog is shown.
        /// </summary>
        private void checkLogin()
        {
            frmLogin lf;
            if (!m_IsLoged)
            {
                lf = new frmLogin();
                lf.setFormParent(this);

                lf.ShowDialog();
                lf.Dispose();
                // The dialog was cancelled: no login is tried, and the timers keep the state they
                // had before.
                if (cancelLogin)
                {
                    notifyIcon1.BalloonTipText = "Alpha Seti no ingreso Cuit y Token";
                    notifyIcon1.BalloonTipTitle = "Alpha Seti - desconectado";
                    notifyIcon1.Text = "Alpha Seti - desconectado ";
                    notifyIcon1.ShowBalloonTip(1000);
                    notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.desconectado;
                    m_IsLoged = false;
                }
                else
                {
                    if (login(usuario, clave))
                    {
                        notifyIcon1.BalloonTipText = "Alpha Seti esta minimizada";
                        notifyIcon1.BalloonTipTitle = "Alpha Seti - conectado";
                        notifyIcon1.Text = "Alpha Seti - conectado ";
                        notifyIcon1.ShowBalloonTip(1000);
                        notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.Login;

                        // Only a successful login starts all three timers. loadApp has already set
                        // their intervals before this first runs.
                        timerSendNop.Enabled = true;
                        timerUploadF3101.Enabled = true;
                        timerRefreshGrid.Enabled = true;
                        m_IsLoged = true;
                    }
                    else
                    {
                        notifyIcon1.BalloonTipText = "Alpha Seti no ingreso Cuit y Token";
                        notifyIcon1.BalloonTipTitle = "Alpha Seti - desconectado";
                        notifyIcon1.Text = "Alpha Seti - desconectado ";
                        notifyIcon1.ShowBalloonTip(1000);
                        notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.desconectado;

                        timerSendNop.Enabled = false;
                        timerUploadF3101.Enabled = false;
                        // After a failed login the grid refresh keeps running, so the lists stay
                        // current while uploads and keep-alives are stopped.
                        timerRefreshGrid.Enabled = true;
                        m_IsLoged = false;
                    }
                }
            }

            // Runs on every path, logged in or not. The manual upload menu item is enabled only
            // when a session exists.
            WindowState = FormWindowState.Minimized;
            mnuAdminUpload.Enabled = m_IsLoged;
            llenarGrillas();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            if (isLoged())
            {
                if (uploadF3101())
                {
                    notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.Login;
                }
                else
                {
                    notifyIcon1.BalloonTipText = "Alpha Seti se produjo un error al subir un archivo";
                    notifyIcon1.BalloonTipTitle = "Alpha Seti";
                    notifyIcon1.Text = "Alpha Seti - Error upload ";
                    notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.error;
                    notifyIcon1.ShowBalloonTip(100);
                }
            }
        }

        /// <summary>
        /// Asks fUpload for its own session state rather than checking m_IsLoged. When the answer
        /// is false it changes only the tray icon and balloon; m_IsLoged and the timers stay as
        /// they are.
        /// </summary>
        private bool isLoged()
        {
            if (!fUpload.isLoged())
            {
                notifyIcon1.BalloonTipText = "Alpha Seti Perdio la conección con el sito www.afip.gov.ar.";
                notifyIcon1.BalloonTipTitle = "Alpha Seti";
                notifyIcon1.Text = "Alpha Seti - desconectado ";
                notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.desconectado;
                notifyIcon1.ShowBalloonTip(100);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes operations one at a time until DA.getF3101ProximoPendiente returns null. Each
        /// operation's families are handled in list order, and the first failure stops that
        /// operation's remaining families. Returns true once the queue is drained and false as soon
        /// as a family is reported as already processed. Any exception is logged and thrown again.
        /// </summary>
        private bool uploadF3101()
        {
            // DoEvents keeps the window and tray responsive during this long synchronous run, but
            // it also lets clicks and timer ticks run. That is why doTimerUploadF3101Tick disables
            // them first.
            Application.DoEvents();

            MyLog.getLog().Debug("Form.UploadF3101 INI");

            try
            {
                Application.DoEvents();
                List<ItemFamilia> familias;
                Operacion currentF3101;

                currentF3101 = DA.getF3101ProximoPendiente();
                while (currentF3101 != null)
                {
                    MyLog.getLog().Debug("Proximo pendiente:" + currentF3101.ToString());

                    // Families are sent in the order of the list that Operacion.getFamilia
                    // returns.
                    familias = currentF3101.getFamilia();
                    foreach (ItemFamilia item in familias)
                    {
                        MyLog.getLog().Debug("Un item: " + item.ToString());
                        updateEstadoProceso(currentF3101.NroOperacion, item.FullPath);

                        // When the file is missing, no upload is tried. The item and its operation
                        // get the error updates and the error is stored with code File_Not_Exist
                        // before the loop stops.
                        if (!System.IO.File.Exists(item.FullPath))
                        {
                            Application.DoEvents();
                            MyLog.getLog().Info("UploadF3101 Archivo no existe - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                            DA.updateProcesadoError(item);
                            DA.updateOperacionError(currentF3101);
                            DA.InsertError((int)F3101SetiUploadDll.ErrorUpload.File_Not_Exist, "El archivo No existe. Path: " + item.FullPath, item.Id);
                            MyLog.getLog().Error(fUpload.fResponse.Message);
                            break;
                        }

                        // An item goes to fUpload only when DA.isProccess returns false for it; a
                        // true result ends the whole run in the else branch below.
                        if (!DA.isProccess(item))
                        {
                            MyLog.getLog().Info("Inicio Upload Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                            // A result of 0 means success. LegajoYaPresentado goes to the
                            // ticket-retry branch, and any other code counts as an upload failure.
                            int resultado = fUpload.upload(item.FullPath);

                            if (resultado == 0)
                            {
                                MyLog.getLog().Info("Upload Ok - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                DA.updateProcesadoOK(item);

                                // The ticket is saved next to the source file with ".ticket.pdf"
                                // in place of the extension, for example C:\ops\OFICIALIZACION.pdf
                                // gives C:\ops\OFICIALIZACION.ticket.pdf.
                                string nombre = System.IO.Path.GetFileNameWithoutExtension(item.FullPath);
                                string pathTicket = System.IO.Path.GetDirectoryName(item.FullPath) + "\\" + nombre + ".ticket.pdf";

                                MyLog.getLog().Info("Inicio GetTicket - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                // DA.updateTicket receives the path only when getTicket returned
                                // 0. Otherwise the item and operation get the ticket-error
                                // updates, the response is stored, and the remaining families are
                                // skipped.
                                if (fUpload.getTicket(pathTicket) == 0)
                                {
                                    MyLog.getLog().Info("GetTicket OK - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                    Application.DoEvents();
                                    DA.updateTicket(item, pathTicket);
                                    Application.DoEvents();
                                }
                                else
                                {
                                    MyLog.getLog().Info("GetTicket ERROR - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                    DA.updateProcesadoErrorTicket(item);
                                    DA.updateOperacionErrorTicket(currentF3101);
                                    DA.InsertError(fUpload.fResponse.Code, fUpload.fResponse.Message, item.Id);
                                    MyLog.getLog().Error(fUpload.fResponse.Message);
                                    break;
                                }
                            }
                            else if (resultado == (int)F3101SetiUploadDll.ErrorUpload.LegajoYaPresentado)
                            {
                                // This branch makes no updateProcesadoOK call. It fetches the
                                // ticket with getReTryTicket instead of getTicket, using the same
                                // file naming.
                                string nombre = System.IO.Path.GetFileNameWithoutExtension(item.FullPath);
                                string pathTicket = System.IO.Path.GetDirectoryName(item.FullPath) + "\\" + nombre + ".ticket.pdf";

                                if (fUpload.getReTryTicket(pathTicket) == 0)
                                {
                                    MyLog.getLog().Info("GetTicket OK - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                    Application.DoEvents();
                                    DA.updateTicket(item, pathTicket);
                                    Application.DoEvents();
                                }
                                else
                                {
                                    MyLog.getLog().Info("GetTicket ERROR - Familia: " + item.Familia + " - Archivo:" + item.FullPath);
                                    DA.updateProcesadoErrorTicket(item);
                                    DA.updateOperacionErrorTicket(currentF3101);
                                    DA.InsertError(fUpload.fResponse.Code, fUpload.fResponse.Message, item.Id);
                                    MyLog.getLog().Error(fUpload.fResponse.Message);
                                    break;
                                }
                            }
                            else
                            {
                                MyLog.getLog().Info("Upload ERROR " + fUpload.fResponse.Message + " - Familia: " + item.Familia + " - Archivo:" + item.FullPath);

                                // The split is made on fUpload.fResponse.Code, not on resultado.
                                // AccesoDenegado and Exception get the Error updates and every
                                // other code gets the Problema updates; in both cases the response
                                // is stored and the operation's remaining families are skipped.
                                if (fUpload.fResponse.Code == (int)F3101SetiUploadDll.ErrorUpload.AccesoDenegado || fUpload.fResponse.Code == (int)F3101SetiUploadDll.ErrorUpload.Exception)
                                {
                                    DA.updateProcesadoError(item);
                                    DA.updateOperacionError(currentF3101);
                                }
                                else
                                {
                                    DA.updateProcesadoProblema(item);
                                    DA.updateOperacionProblema(currentF3101);
                                }
                                DA.InsertError(fUpload.fResponse.Code, fUpload.fResponse.Message, item.Id);
                                break;
                            }
                        }
                        else
                        {
                            // Returning here skips resetF3101ProximoPendiente and the status-bar
                            // reset below, and the caller shows the upload-error balloon.
                            MyLog.getLog().Error("Error Intenta reprocesar una oficilizacion, Id = " + item.Id + " IdF3101=" + item.parent.IdOperacion);
                            return false;
                        }
                    }

                    // Runs once the family loop ends, and then the next operation is fetched.
                    DA.updateOperacionOk(currentF3101);
                    currentF3101 = DA.getF3101ProximoPendiente();
                }

                // Reached only after getF3101ProximoPendiente has returned null, before the status
                // bar goes back to "--".
                DA.resetF3101ProximoPendiente();
                updateEstadoProceso("--", "--");

                return true;
            }
            catch (Exception e)
            {
                // After logging here, the exception is thrown on. The inner catch of
                // doTimerUploadF3101Tick shows it in a message box, and its finally block turns
                // the timers back on.
                MyLog.getLog().Error("Form->uploadF3101() Error: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Each of the four fill methods loads one grid from a DA query through llenarGrilla, which
        /// rebuilds that grid from scratch.
        /// </summary>
        private void llenarGrillaConError()
        {

            List<F3101> F3101s = DA.getAllsF3101Error();
            llenarGrilla(F3101s, gvF3101Error);
        }

        private void llenarGrillaConPendientes()
        {
            List<F3101> F3101s = DA.getAllsF3101Pendientes();
            llenarGrilla(F3101s, gvF3101Pendientes);
        }

        private void llenarGrillaInconsistencias()
        {
            List<F3101> F3101s = DA.getInconsistenciasF3101();
            llenarGrilla(F3101s, gvF3101Inconsistencias);
        }

        private void llenarGrillaConImagen()
        {
            // Passes the search text and the four radio flags. The radio buttons share tabPage1,
            // so exactly one flag is true after any user choice, and optContenga is the one
            // checked at start.
            List<F3101> F3101s = DA.getActivasF3101(txtSearch.Text, optExacta.Checked, optEmpieze.Checked, optTermine.Checked, optContenga.Checked);
            llenarGrilla(F3101s, gvF3101);
        }

        /// <summary>
        /// Rows are filled cell by cell by position, with no DataSource, so the DataPropertyName
        /// values do not control what is shown.
        /// </summary>
        private void llenarGrilla(List<F3101> F3101s, DataGridView gv)
        {
            // Every refresh, whether from a timer, a menu item or the search, comes through here,
            // so the user's selection and scroll position reset each time.
            gv.Rows.Clear();
            gv.Columns.Clear();

            gv.AllowUserToAddRows = false;
            gv.AutoGenerateColumns = false;
            gv.AllowUserToDeleteRows = false;

            
            DataGridViewImageColumn columnaImagen = new DataGridViewImageColumn();
            columnaImagen.DataPropertyName = "Estado";
            columnaImagen.HeaderText = "Estado";

            gv.Columns.Add(columnaImagen);

            columnaImagen.Width = 45;

            DataGridViewTextBoxColumn columna2 = new DataGridViewTextBoxColumn();
            columna2.DataPropertyName = "Num. Operacion";
            columna2.HeaderText = "Num. Operacion";
            columna2.Width = 110;
            gv.Columns.Add(columna2);

            DataGridViewTextBoxColumn columna3 = new DataGridViewTextBoxColumn();
            columna3.DataPropertyName = "Tip. Documentacion";
            columna3.HeaderText = "Tip. Documentacion";
            columna3.Width = 128;
            gv.Columns.Add(columna3);

            DataGridViewTextBoxColumn columna4 = new DataGridViewTextBoxColumn();
            columna4.DataPropertyName = "Ticket Adicional";
            columna4.HeaderText = "Ticket Adicional";
            columna4.Width = 150;
            gv.Columns.Add(columna4);

            DataGridViewTextBoxColumn columna5 = new DataGridViewTextBoxColumn();
            columna5.DataPropertyName = "Familia";
            columna5.HeaderText = "Familia";
            gv.Columns.Add(columna5);
            columna5.Width = 300;

            DataGridViewTextBoxColumn columna6 = new DataGridViewTextBoxColumn();
            columna6.DataPropertyName = "Archivo";
            columna6.HeaderText = "Archivo";
            gv.Columns.Add(columna6);
            columna6.Width = 400;


            
            // rowIndex always matches the row Rows.Add just created. This holds because the grid
            // was emptied above and AllowUserToAddRows is false, so no blank new-row line sits at
            // the end.
            int rowIndex = 0;
            int colIndex;
            foreach (F3101 f in F3101s)
            {
                gv.Rows.Add();
                // The row's Tag keeps f.Id. The double-click and right-click handlers read it back
                // with Convert.ToInt32.
                gv.Rows[rowIndex].Tag = f.Id;
                setBackColorRow(gv.Rows[rowIndex].DefaultCellStyle, f);
                colIndex = 0;
                // colIndex++ fills the six columns in the order they were added above, so adding
                // or moving a column requires the same change here.
                gv[colIndex++, rowIndex].Value = getImageFromEstado(f.Estado);
                gv[colIndex++, rowIndex].Value = f.NroOperacion;
                gv[colIndex++, rowIndex].Value = f.TipoDocumentacion;
                gv[colIndex++, rowIndex].Value = f.NroTicketEntregaAdicional;
                gv[colIndex++, rowIndex].Value = f.Familia;
                // Only the file name is shown; for example, C:\ops\F3001.pdf appears as F3001.pdf.
                gv[colIndex++, rowIndex].Value = System.IO.Path.GetFileName(f.FullPath);

                rowIndex += 1;
            }
        }

        /// <summary>
        /// Colours by whether IdF3101 is even or odd, not by row position. All rows with the same
        /// IdF3101 therefore share a colour and consecutive ids alternate: 12 gives AliceBlue and
        /// 13 gives Beige.
        /// </summary>
        private void setBackColorRow(DataGridViewCellStyle dgvStyle, F3101 f)
        {
            if (f.IdF3101 % 2 == 0)
                dgvStyle.BackColor = System.Drawing.Color.AliceBlue;
            else
                dgvStyle.BackColor = System.Drawing.Color.Beige;

        }

        /// <summary>
        /// Refreshes the four grids in a fixed order. The Inconsistencias grid is filled even when
        /// loadApp has removed its tab.
        /// </summary>
        private void llenarGrillas()
        {
            llenarGrillaConImagen();
            llenarGrillaConError();
            llenarGrillaConPendientes();
            llenarGrillaInconsistencias();
        }

        /// <summary>
        /// Any code not listed, including negative ones, also gets red, so state 5 and unknown
        /// states look the same in the grid.
        /// </summary>
        private Bitmap getImageFromEstado(int estado)
        {
            switch (estado)
            {
                case 0: return F3101SetiForm.Properties.Resources.blue;
                case 5: return F3101SetiForm.Properties.Resources.red;
                case 7: return F3101SetiForm.Properties.Resources.yellow;
                case 8: return F3101SetiForm.Properties.Resources.grey;
                case 10: return F3101SetiForm.Properties.Resources.grey;
                case 15: return F3101SetiForm.Properties.Resources.green;
                default: return F3101SetiForm.Properties.Resources.red;
            }

        }

        private void button4_Click(object sender, EventArgs e)
        {
            fUpload.isLoged();
        }


        private void timerSendNop_Tick(object sender, EventArgs e)
        {
            doTimerNop();
        }

        /// <summary>
        /// Checks the session through fUpload.nopUpload and acts on the result. 0 keeps the session
        /// and clears the retry count, and 1 is treated as a lost session. 2 is retried with
        /// one-second pauses up to the configured limit. Any other value restarts the timers
        /// without clearing the count, so retries spent in earlier ticks still count against the
        /// limit.
        /// </summary>
        private void doTimerNop()
        {
            MyLog.getLog().Debug("Form1->timerSendNop_Tick->doTimerNop() Verificado la sesion");
            // All three timers stop first because the retry loop below calls Sleep and DoEvents,
            // which would otherwise let another tick run inside this one.
            timerSendNop.Enabled = false;
            timerUploadF3101.Enabled = false;
            timerRefreshGrid.Enabled = false;
            if (m_IsLoged)
                MyLog.getLog().Info("Form1->timerSendNop_Tick->doTimerNop() - Tiene session");
            else
                MyLog.getLog().Info("Form1->timerSendNop_Tick->doTimerNop() - NO Tiene session");

            MyLog.getLog().Debug("Form1->timerSendNop_Tick->doTimerNop() NopUpload Inicio");
            int errUPl;

            // The call sits in the loop condition, so it repeats on every pass. Example with a
            // limit of 3 and nopUpload always returning 2: calls one to three each add a retry and
            // sleep one second, the fourth call returns 2 with TryRefreshLogin already at 3, the
            // loop ends, and the test below sees the limit reached.
            while ((errUPl = fUpload.nopUpload()) == 2 && TryRefreshLogin < Configuracion.getMaxTryRefreshSession)
            {
                TryRefreshLogin++;
                MyLog.getLog().Debug("Intento nro:" + Convert.ToString(TryRefreshLogin));
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
            }
            MyLog.getLog().Debug("TryRefreshLogin:" + Convert.ToString(TryRefreshLogin));
            MyLog.getLog().Debug("errUPload:" + Convert.ToString(errUPl));

            // The session counts as lost on result 1 or when the retry count has reached the
            // limit. If the limit setting is 0, the counter already equals it, and this branch
            // runs whatever nopUpload returned.
            if (errUPl == 1 || TryRefreshLogin == Configuracion.getMaxTryRefreshSession)
            {
                MyLog.getLog().Debug("Entro en perdida de sesion");


                MyLog.getLog().Info("Form1->timerSendNop_Tick->doTimerNop() -NopUpload Perdio session");
                MyLog.getLog().Error(fUpload.fResponse.Message);
                notifyIcon1.BalloonTipText = "Alpha Seti Perdio la session, por favor ingrese nuevamente Cuit y Token";
                notifyIcon1.BalloonTipTitle = "Alpha Seti";
                notifyIcon1.Text = "Alpha Seti - desconectado ";
                notifyIcon1.ShowBalloonTip(1000);
                notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.desconectado;

                timerUploadF3101.Enabled = false;
                timerSendNop.Enabled = false;
                // After a lost session only the grid refresh restarts. timerRefreshGrid_Tick
                // restarts uploads and keep-alives only while m_IsLoged is true, and this branch
                // has just cleared it.
                timerRefreshGrid.Enabled = true;
                m_IsLoged = false;
                TryRefreshLogin = 0;

                llenarGrillas();

                MyLog.getLog().Debug("Form1->timerSendNop_Tick->doTimerNop() NopUpload Fin Verificado la sesion");
            }
            else
            {
                if (errUPl == 0)
                {
                    MyLog.getLog().Debug("Tiene sesion");
                    TryRefreshLogin = 0;
                }
                MyLog.getLog().Debug("Form1->timerSendNop_Tick->doTimerNop() NopUpload Fin");
                // The session is kept or still being retried, so all three timers resume.
                timerSendNop.Enabled = true;
                timerUploadF3101.Enabled = true;
                timerRefreshGrid.Enabled = true;
                MyLog.getLog().Debug("Form1->timerSendNop_Tick->doTimerNop() Fin Verificado la sesion");
            }
        }

        /// <summary>
        /// Startup runs in this order: the license check through a COM component, then
        /// DA.checkConnection, then loadApp. Only a passing connection check reaches loadApp.
        /// </summary>
        private void Form1_Load_1(object sender, EventArgs e)
        {
            try
            {
                // GetTypeFromProgID returns null for an unregistered ProgID, and
                // Activator.CreateInstance(null) then throws ArgumentNullException. A missing
                // component therefore lands in the catch below.
                Type typeAlpha = Type.GetTypeFromProgID("alphadll2.cls_main");
                object alphaDll = Activator.CreateInstance(typeAlpha);

                // The member is called late-bound by its name. A missing member, or a result that
                // is not a bool, also throws into the catch.
                bool isValid = (bool)typeAlpha.InvokeMember("csys_validate",
                System.Reflection.BindingFlags.InvokeMethod, null, alphaDll,
                new object[] {"10" });

                if (!isValid)
                {
                    Application.Exit();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Error en licencia, por favor ejecute el aplicativo de licencia.", "Alpha Seti");
                MyLog.getLog().Debug("Form1_Load_1, Error en licencia. " + err.Message);
                System.Windows.Forms.Application.Exit();
            }

            if (DA.checkConnection())
            {
            loadApp();
            }
            else
            {
                MessageBox.Show("No se puede establer la conexión con el servidor sql.", "Alpha Seti");
                Application.Exit();
            }

        }

        /// <summary>
        /// The order matters to later steps: fUpload is built first, and the timer intervals are
        /// set before checkLogin can start the timers.
        /// </summary>
        private void loadApp()
        {
            fUpload = new F3101SetiUploadDll.F3101Upload(Configuracion.getSizePacketUpload, Configuracion.getDelayUpload, Configuracion.getKeepAlive, Configuracion.DoAfipDummy, Configuracion.HostDummy);

            notifyIcon1.Text = "Alpha Seti";
            notifyIcon1.ContextMenuStrip = mnuAdmin;

            // A WinForms Timer rejects intervals below 1 with ArgumentOutOfRangeException, so each
            // of the three settings must be a positive number of milliseconds.
            timerUploadF3101.Interval = Configuracion.getTimerUploadF3101;
            timerSendNop.Interval = Configuracion.getTimerNopValue;
            timerRefreshGrid.Interval = Configuracion.getTimerRefreshGrid;
            if (Configuracion.isDebugForm)
            {
                button1.Visible = true;
                button2.Visible = true; 
                button3.Visible = true;
            }
            else
            {
                button1.Visible = false;
                button2.Visible = false;
                button3.Visible = false;
            }

            if (!Configuracion.MostrarOperacionesInconsistentes)
            {
                // Index 3 is tabPageInconsistentes, the fourth page added in InitializeComponent.
                // After removal the control has three pages, and TabPages[3] no longer exists.
                tabControl.TabPages.Remove(tabControl.TabPages[3]);
                mnuContexItemInconsitenteRepro.Visible = false;
            }
            checkLogin();

            // Fixed text, because loadApp is reached only after DA.checkConnection returned true
            // in Form1_Load_1.
            toolStripStatusBBDD.Text = "BBDD:OK";

            if (Configuracion.WorkSqlServer)
                toolStripBBDD.Text = " - SQLServer Version";
            else
                toolStripBBDD.Text = " - Access Version";

            // Pressing Enter in the search box runs btnSearch's click.
            this.AcceptButton = btnSearch;

        }

       

        /// <summary>
        /// Exceptions that escape the tick are logged here and go no further. The finally block in
        /// doTimerUploadF3101Tick has already turned the timers back on by then.
        /// </summary>
        private void timerUploadF3101_Tick(object sender, EventArgs e)
        {
            MyLog.getLog().Debug("timerUploadF3101_Tick");

            try
            {
                doTimerUploadF3101Tick();
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
            }
        }

        /// <summary>
        /// Used by the upload timer, the manual upload menu item and the debug buttons.
        /// </summary>
        private void doTimerUploadF3101Tick()
        {
            MyLog.getLog().Debug("doTimerUploadF3101Tick");

            // For the whole run, this disables the timers and every menu item or button that could
            // start another upload, refresh, search or row action. uploadF3101 calls DoEvents, so
            // otherwise they could fire in the middle of an upload.
            timerSendNop.Enabled = false;
            timerUploadF3101.Enabled = false;
            timerRefreshGrid.Enabled = false;
            mnuAdminUpload.Enabled = false;
            mnuAdminSalir.Enabled = false;
            mnuAdminRecargarGrilla.Enabled = false;
            mnuAdminStop.Enabled = false;
            mnuContexItemCerrar.Enabled = false;
            mnuContexItemReprocesar.Enabled = false;
            mnuContextItemBorrar.Enabled = false;
            mnuContextSetTicket.Enabled = false;
            mnuContextVerDetalle.Enabled = false;

            btnSearch.Enabled = false;
            try
            {
                // The grids are refreshed both before and after the upload, so the lists on screen
                // match the queue at the start and at the end.
                llenarGrillas();

                try
                {
                    // With isDebugForm set, the fUpload session check is skipped and the upload
                    // runs without it.
                    if (Configuracion.isDebugForm || isLoged())
                    {
                        if (uploadF3101())
                        {
                            notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.Login;
                        }
                        else
                        {
                            notifyIcon1.BalloonTipText = "Alpha Seti se produjo un error al subir un archivo";
                            notifyIcon1.BalloonTipTitle = "Alpha Seti";
                            notifyIcon1.Text = "Alpha Seti - Error en upload ";
                            notifyIcon1.Icon = global::F3101SetiForm.Properties.Resources.error;
                            notifyIcon1.ShowBalloonTip(100);
                        }
                    }
                }
                catch (Exception ex1)
                {
                
                    // Any exception from the upload, including the one uploadF3101 throws on, is
                    // shown here and does not reach timerUploadF3101_Tick. The grids are still
                    // refreshed afterwards.
                    MessageBox.Show(ex1.ToString());
                }

                llenarGrillas();
            }
            finally
            {
                // Everything disabled above is enabled again here, including all three timers,
                // whatever the login state. timerRefreshGrid_Tick later ties the upload and
                // keep-alive timers back to m_IsLoged.
                mnuAdminUpload.Enabled = true;
                mnuAdminSalir.Enabled = true;
                mnuAdminRecargarGrilla.Enabled = true;
                mnuAdminStop.Enabled = true;
                timerSendNop.Enabled = true;
                timerUploadF3101.Enabled = true;
                timerRefreshGrid.Enabled = true;
                mnuContexItemCerrar.Enabled = true;
                mnuContexItemReprocesar.Enabled = true;
                mnuContextItemBorrar.Enabled = true;
                mnuContextSetTicket.Enabled = true;
                mnuContextVerDetalle.Enabled = true;

                btnSearch.Enabled = true;
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// bSalir is set first so OnClosing lets the close through instead of hiding the window to
        /// the tray.
        /// </summary>
        private void mnuAdminSalir_Click(object sender, EventArgs e)
        {
            bSalir = true;
            Application.Exit();
        }

        

        /// <summary>
        /// Manual upload from the tray menu. It takes the same path as the timer, and exceptions
        /// that escape are logged the same way.
        /// </summary>
        private void mnuAdminUpload_Click(object sender, EventArgs e)
        {
            try
            {
                doTimerUploadF3101Tick();
            }
            catch (Exception ex)
            {
                MyLog.getLog().Error(ex.ToString());
            }
        }

        /// <summary>
        /// Clearing m_IsLoged makes checkLogin show the login dialog again even when a session
        /// still exists.
        /// </summary>
        private void mnuAdminLogin_Click(object sender, EventArgs e)
        {
            m_IsLoged = false;
            checkLogin();
        }

        private void gvF3101_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gvF3101_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            showMsgEstado(Convert.ToInt32(gvF3101.Rows[e.RowIndex].Tag));
        }

        /// <summary>
        /// Reloads the row by id through DA.getF3101ById and reacts to its state. 0 shows an
        /// information message and 15 opens the ticket file. Every other state, listed or not,
        /// shows DescError as an error with CodError in the title.
        /// </summary>
        private void showMsgEstado(int id)
        {
            F3101 f3101 = DA.getF3101ById(id);

            switch (f3101.Estado)
            {
                case 0:
                    {
                        MessageBox.Show("Pendiente en subir.", f3101.NroOperacion+ " - " + f3101.Familia, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                case 5:
                case 7:
                case 8:
                case 10:
                    {
                        MessageBox.Show(f3101.NroOperacion + " - " + f3101.Familia + "\n" + f3101.DescError, "Codigo de error: " + f3101.CodError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                case 15:
                    {
                        // Here Ticket holds a file path. UseShellExecute lets the shell open it
                        // with the program registered for its extension, and a missing file only
                        // produces a message.
                        if (System.IO.File.Exists(f3101.Ticket))
                        {
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo.UseShellExecute = true;
                            p.StartInfo.FileName = f3101.Ticket;
                            p.Start();
                        }
                        else
                        {
                            MessageBox.Show("No se encuentra el archivo: " + f3101.Ticket, "Alpha Seti", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;
                    }
                default:
                    {

                        MessageBox.Show(f3101.NroOperacion + " - " + f3101.Familia + "\n" + f3101.DescError, "Codigo de error: " + f3101.CodError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
            }

        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {
            llenarGrillas();
            
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
            DA.getF3101Pendientes();
        }

        /// <summary>
        /// Stops all three timers while the grids reload. Afterwards the refresh timer always
        /// restarts, and the upload and keep-alive timers restart only when m_IsLoged is true.
        /// </summary>
        private void timerRefreshGrid_Tick(object sender, EventArgs e)
        {
            timerRefreshGrid.Enabled = false;
            timerUploadF3101.Enabled = false;
            timerSendNop.Enabled = false;
            try
            {
                llenarGrillas();
            }
            finally
            {
                timerRefreshGrid.Enabled = true;
                timerUploadF3101.Enabled = m_IsLoged;
                timerSendNop.Enabled = m_IsLoged;
            }
        }

        private void mnuAdmin_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void ShowFromTray()
        {
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }

        /// <summary>
        /// ShowInTaskbar is cleared before minimizing, so the window leaves the taskbar and only
        /// the tray icon remains; ShowFromTray reverses both settings.
        /// </summary>
        private void MinimizeInTray()
        {
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            this.notifyIcon1.BalloonTipText = "Alpha Seti esta minimizada";
            this.notifyIcon1.ShowBalloonTip(500);
        }

        private void mnuAdminOpen_Click(object sender, EventArgs e)
        {
            ShowFromTray();
        }

        private void mnuAdminStop_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_3(object sender, EventArgs e)
        {
            llenarGrillas();
        }

        private void gvF3101_DoubleClick(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// RowIndex is -1 when a column header is double-clicked, and a header row has no Tag to
        /// read. The other three double-click handlers use the same guard.
        /// </summary>
        private void gvF3101_CellDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            showMsgEstado(Convert.ToInt32(((DataGridView)(sender)).Rows[e.RowIndex].Tag));
        }

        private void gvF3101Pendientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            showMsgEstado(Convert.ToInt32(((DataGridView)(sender)).Rows[e.RowIndex].Tag));
        }

        private void gvF3101Error_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            showMsgEstado(Convert.ToInt32(((DataGridView)(sender)).Rows[e.RowIndex].Tag));
        }

        private void button2_Click_2(object sender, EventArgs e)
        {
            uploadF3101();
        }

        private void button2_Click_3(object sender, EventArgs e)
        {
            MessageBox.Show(DA.getNewF3101Id().ToString());
        }

        private void gvF3101_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
        }

        /// <summary>
        /// Right-click handler shared by all four grids. It selects only the clicked row, stores
        /// that row's Tag in _idFamilia and opens mnuContext near the click; header clicks and
        /// other mouse buttons do nothing. mnuContext is opened only from here, so its items always
        /// act on the row most recently right-clicked.
        /// </summary>
        private void CellMouseClick(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right && e.RowIndex > -1)
            {
                // unselect all rows
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    row.Selected = false;
                }

                // select current cell/row
                dgv.Rows[e.RowIndex].Selected = true;

                // calculate context menu X position
                int MenuPosX = 0;
                // The X offset is the sum of the widths of the displayed columns left of the
                // clicked one, plus e.X inside the cell. A click 20 px into the third column,
                // after columns 45 and 110 wide, gives 175.
                for (int i = 0; i < e.ColumnIndex; i++)
                {
                    if (dgv.Columns[i].Displayed) MenuPosX += dgv.Columns[i].Width;
                }

                // calculate context menu Y position
                int MenuPosY = 0;
                // The Y offset likewise sums the heights of the displayed rows above, so rows
                // scrolled out of view add nothing.
                for (int i = 0; i < e.RowIndex; i++)
                {
                    if (dgv.Rows[i].Displayed) MenuPosY += dgv.Rows[i].Height;
                }

                // Stored before the menu opens, because the menu handlers read _idFamilia rather
                // than the grid's selection.
                _idFamilia = Convert.ToInt32(dgv.Rows[e.RowIndex].Tag);
                // show it
                mnuContext.Show(this.Left + dgv.Left + MenuPosX + e.X, this.Top + dgv.Top + MenuPosY + e.Y);
            }
        }



        private void button3_Click_1(object sender, EventArgs e)
        {
            uploadF3101();
        }

        /// <summary>
        /// Times a loop of 1,000,000 additions with two DateTime.Now readings and shows the
        /// difference in milliseconds.
        /// </summary>
        private void button2_Click_4(object sender, EventArgs e)
        {
            int i = 0;  
            TimeSpan t, n;
            

            n = new TimeSpan(System.DateTime.Now.Ticks);

            for (int k = 0; k < 1000000; k++)
            {
                i += 10;
            }

            t = new TimeSpan(System.DateTime.Now.Ticks);

            MessageBox.Show(Convert.ToString(t.Subtract(n).TotalMilliseconds));
        }

        private void gvF3101Error_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gvF3101_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void button2_Click_5(object sender, EventArgs e)
        {
            uploadF3101();
        }

        private void button2_Click_6(object sender, EventArgs e)
        {
            doTimerUploadF3101Tick();
        }

        private void button2_Click_7(object sender, EventArgs e)
        {
            doTimerUploadF3101Tick();
        }

        private void button2_Click_8(object sender, EventArgs e)
        {
            doTimerUploadF3101Tick();
        }

        private void mnuClearConfig_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click_9(object sender, EventArgs e)
        {
            doTimerUploadF3101Tick();
        }

        /// <summary>
        /// Opens and then closes a connection from Base.getConexion to test the configured engine.
        /// Any failure is logged and shown.
        /// </summary>
        private void button3_Click_2(object sender, EventArgs e)
        {
            System.Data.Common.DbConnection m_Connection = Base.getConexion();

            try
            {
                m_Connection.Open();
 
            }
            catch (Exception e1)
            {
                MyLog.getLog().Error("Da->getF3101Pendientes() Error: " + e1.ToString());
                MessageBox.Show(e1.ToString());
            }
            finally
            {
                if (m_Connection.State == System.Data.ConnectionState.Open)
                    m_Connection.Close();
            }

        }

        /// <summary>
        /// Deletes the right-clicked operation once esBorrableOperacion allows it and the user
        /// gives a cause. The cause is logged with code 20, then the families are removed, then the
        /// operation; each call is keyed by _idFamilia.
        /// </summary>
        private void mnuContextItemBorrar_Click(object sender, EventArgs e)
        {
            string nroOperacion;

            if (OperacionDA.esBorrableOperacion(_idFamilia))
            {
                nroOperacion = OperacionDA.getNroOperacionByIdFamilia(_idFamilia);

                frmIngresarCausa frm = new frmIngresarCausa();
                frm.setFormParent(this, "Ingrese la causa por la cual eliminará la operacion: " + nroOperacion);
                frm.ShowDialog();
                if (!cancelIngresarCausa)
                {
                    OperacionDA.updateLogError(_idFamilia, 20, Causa);
                    OperacionDA.borrarFamilias(_idFamilia);
                    OperacionDA.borrarOperacion(_idFamilia);
                }
                // The grids are refreshed whether or not the cause dialog was cancelled, but not
                // when the deletion was refused.
                llenarGrillas();
            }
            else
                MessageBox.Show("No se puede eliminar porque alguna de las familias estan procesadas. Contacetese con el administrador del sistema.", "Eliminando operacion");

        }

        private void mnuContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Reprocessing needs both esReProcesableOperacion and hasFamiliaEn7 to pass, and then
        /// reprocesarFamilias and resetListado run in that order. The grids are refreshed on every
        /// outcome.
        /// </summary>
        private void mnuContexItemReprocesar_Click(object sender, EventArgs e)
        {
            string nroOperacion = OperacionDA.getNroOperacionByIdFamilia(_idFamilia);


            if (OperacionDA.esReProcesableOperacion(_idFamilia))
            {
                if (OperacionDA.hasFamiliaEn7(_idFamilia))
                {
                    OperacionDA.reprocesarFamilias(_idFamilia);
                    OperacionDA.resetListado(_idFamilia);
                }
                else
                {
                    MessageBox.Show("No hay familias en estado con errores para reprocesar.", "Reprocesando Operación");
                }
            }
            else
                MessageBox.Show("No se puede reprocesar la operacion.", "Reprocesando Operación");
            llenarGrillas();
        }

        private void gvF3101Pendientes_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
        }

        private void gvF3101Error_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
        }

        private void mnuContexItemCerrar_Click(object sender, EventArgs e)
        {
        }

        private void gvF3101Inconsistencias_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellMouseClick(e, (DataGridView)sender);
        }

        private void gvF3101Inconsistencias_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            showMsgEstado(Convert.ToInt32(((DataGridView)(sender)).Rows[e.RowIndex].Tag));
        }

        /// <summary>
        /// Runs a fixed executable path with a /t argument naming a fixed pdf, and blocks until
        /// that process exits.
        /// </summary>
        private void button1_Click_4(object sender, EventArgs e)
        {
            RunExecutable(@"C:\Archivos de programa\Adobe\Reader 9.0\Reader\acrord32.exe ", @"/t ""C:\test.pdf"" ");
        }

        /// <summary>
        /// Starts the program hidden through the shell and waits for it to finish. WaitForExit
        /// blocks the UI thread, so the tray and the timers stop responding until the process ends.
        /// </summary>
        private static void RunExecutable(
           string executable,
           string arguments)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo _procStartInfo =
                    new System.Diagnostics.ProcessStartInfo();
                _procStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                _procStartInfo.UseShellExecute = true;
                _procStartInfo.FileName = executable;
                _procStartInfo.Arguments = arguments;

                System.Diagnostics.Process _process =
                    System.Diagnostics.Process.Start(_procStartInfo);

                _process.WaitForExit();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Parses a saved HTML response from a fixed path with parseUploadF3101 and stores its code
        /// and message through DA.InsertError, using the fixed item id 64.
        /// </summary>
        private void button3_Click_3(object sender, EventArgs e)
        {
            System.IO.StreamReader file =
        new System.IO.StreamReader(@"C:\works\Uploader V 9.3\NUnitTests\FileTest\Upload - Error - Pdf con Cuit erroneo.html");

            string html = file.ReadToEnd();
            file.Close();

            F3101SetiUploadDll.F3101Response fResponse = F3101SetiUploadDll.F3101Parse.parseUploadF3101(html);
            DA.InsertError(fResponse.Code, fResponse.Message, 64);

        }

        private void button2_Click_10(object sender, EventArgs e)
        {
            llenarGrillas();            
        }

        /// <summary>
        /// The cause is asked for before any check, so a refusal by esReProcesableInconsistente or
        /// hasFamiliaEn2 comes only after the user has typed it. On success the cause is logged
        /// with code 30, then reprocesarFamiliasEn2 and resetListado run.
        /// </summary>
        private void mnuContexItemInconsitenteRepro_Click(object sender, EventArgs e)
        {
            string nroOperacion = OperacionDA.getNroOperacionByIdFamilia(_idFamilia);

            frmIngresarCausa frm = new frmIngresarCausa();
            frm.setFormParent(this, "Ingrese la causa por la cual eliminará la operacion: " + nroOperacion);
            frm.ShowDialog();
            if (!cancelIngresarCausa)
            {

                if (OperacionDA.esReProcesableInconsistente(_idFamilia))
                {
                    if (OperacionDA.hasFamiliaEn2(_idFamilia))
                    {
                        OperacionDA.updateLogError(_idFamilia, 30, Causa);
                        OperacionDA.reprocesarFamiliasEn2(_idFamilia);
                        OperacionDA.resetListado(_idFamilia);
                    }
                    else
                    {
                        MessageBox.Show("No hay familias en estado con errores para reprocesar.", "Reprocesando Operación");
                    }
                }
                else
                    MessageBox.Show("No se puede reprocesar la operacion.", "Reprocesando Operación");
            }
            llenarGrillas();
        }

        /// <summary>
        /// Only the first grid is filtered; the other three keep their last contents.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            llenarGrillaConImagen();
        }

        /// <summary>
        /// Acts only when SQL Server is configured; with Access the click does nothing. The success
        /// message appears whenever DA.bkupSql returns without an exception.
        /// </summary>
        private void mnuBkupDataBase_Click(object sender, EventArgs e)
        {
            if (Configuracion.WorkSqlServer)
            {
                DA.bkupSql();
                MessageBox.Show("Se realizo con exito la copia de seguridad de la base de datos");
            }
        }

        /// <summary>
        /// Closes one family by hand once esCerrableFamilia allows it and the user confirms with
        /// OK. The steps are Set15CuandoEstaEn8, then resetListado, then DA.updateOperacionOkById
        /// with the operation id found for the family. Cancel, which is also what Esc or closing
        /// the box returns, changes nothing.
        /// </summary>
        private void mnuContextSetTicket_Click(object sender, EventArgs e)
        {
            string nroOperacion = OperacionDA.getNroOperacionByIdFamilia(_idFamilia);
            string familia = OperacionDA.getFamiliaDescById(_idFamilia);

            if (OperacionDA.esCerrableFamilia(_idFamilia))
            {
                switch ( MessageBox.Show("Verifique que la familia [" + familia + "] \n de la operacion: " + nroOperacion + " Se encuentra en el sitio del Afip." +
                 "\nEn caso afirmativo presione Aceptar.", Application.ProductName ,
                  MessageBoxButtons.OKCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.OK:
                        {
                            OperacionDA.Set15CuandoEstaEn8(_idFamilia);
                            OperacionDA.resetListado(_idFamilia);
                            DA.updateOperacionOkById(OperacionDA.getIdOperacionByIdFamilia(_idFamilia));
                            break; 
                        } 
                   case DialogResult.Cancel:
                        {
                            break;
                        }
               }
            }
            else
            {
                MessageBox.Show("No se puede cerrar la familia [" + familia + "] seleccionada de la operación: " + nroOperacion + ". \nVerfique el estado en que se encuentra y vuelva a intentar.", "Cerrando Familia.");
            }

            llenarGrillas();

        }

        private void mnuRecargarGrilla_Click(object sender, EventArgs e)
        {
            llenarGrillas();
        }

        /// <summary>
        /// Shows the same detail as a double-click, for the row last right-clicked. The -1 test
        /// covers the time before any row has been right-clicked.
        /// </summary>
        private void mnuContextVerDetalle_Click(object sender, EventArgs e)
        {

            if (_idFamilia < 0) return;
            showMsgEstado(_idFamilia);
        
        }





    }
}
