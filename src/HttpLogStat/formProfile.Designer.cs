using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HttpLogStat.Properties;

namespace HttpLogStat
{
    public partial class formProfile : Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formProfile));
            this.tcProfile = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.txtLinkPrefixSample = new System.Windows.Forms.Label();
            this.txtIndexPageSample = new System.Windows.Forms.Label();
            this.txtHostNameSample = new System.Windows.Forms.Label();
            this.lblOwnReferrers = new System.Windows.Forms.Label();
            this.txtOwnReferrers = new System.Windows.Forms.TextBox();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.lblLinkPrefix = new System.Windows.Forms.Label();
            this.txtLinkPrefix = new System.Windows.Forms.TextBox();
            this.lblIndexPage = new System.Windows.Forms.Label();
            this.lblHostName = new System.Windows.Forms.Label();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.txtIndexPage = new System.Windows.Forms.TextBox();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.tabLogFile = new System.Windows.Forms.TabPage();
            this.pnlLogFile = new System.Windows.Forms.Panel();
            this.grpDebugOutput = new System.Windows.Forms.GroupBox();
            this.txtDebugOutFileName = new System.Windows.Forms.TextBox();
            this.btnDebugOutFileNameSel = new System.Windows.Forms.Button();
            this.chkDebugOutput = new System.Windows.Forms.CheckBox();
            this.grpLogFileFmt = new System.Windows.Forms.GroupBox();
            this.lblLogFileFmtUserDefStringFormat = new System.Windows.Forms.Label();
            this.cmbLogFileFmtUserDefStringFormat = new System.Windows.Forms.ComboBox();
            this.txtLogFileFmtUserDefString = new System.Windows.Forms.TextBox();
            this.rbLogFileFmtUserDefString = new System.Windows.Forms.RadioButton();
            this.rbLogFileFmtDefault = new System.Windows.Forms.RadioButton();
            this.txtLogFileMaskSample = new System.Windows.Forms.Label();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.txtLogFileMask = new System.Windows.Forms.TextBox();
            this.btnLogFileMaskSel = new System.Windows.Forms.Button();
            this.lblLogFileMask = new System.Windows.Forms.Label();
            this.tabLogFileSearchReplace = new System.Windows.Forms.TabPage();
            this.pnlLogFileSearchReplace = new System.Windows.Forms.Panel();
            this.grpAnonIPReplace = new System.Windows.Forms.GroupBox();
            this.txtAnonIPReplaceIPPart = new System.Windows.Forms.TextBox();
            this.txtAnonIPReplaceAnonIP = new System.Windows.Forms.TextBox();
            this.chkAnonIPReplace = new System.Windows.Forms.CheckBox();
            this.lblAnonIPReplaceIPPart = new System.Windows.Forms.Label();
            this.lblAnonIPReplaceAnonIP = new System.Windows.Forms.Label();
            this.grpLogLineSearchReplace = new System.Windows.Forms.GroupBox();
            this.txtLogLineReplace = new System.Windows.Forms.TextBox();
            this.txtLogLineSearch = new System.Windows.Forms.TextBox();
            this.chkLogLineSearchReplace = new System.Windows.Forms.CheckBox();
            this.lblLogLineReplace = new System.Windows.Forms.Label();
            this.lblLogLineSearch = new System.Windows.Forms.Label();
            this.lblLogFileSearchReplace = new System.Windows.Forms.Label();
            this.tabLogFileIncludeLines = new System.Windows.Forms.TabPage();
            this.pnlLogFileIncludeLines = new System.Windows.Forms.Panel();
            this.pnlIncludeLines = new System.Windows.Forms.Panel();
            this.lvIncludeLines = new System.Windows.Forms.ListView();
            this.colIncludeField = new System.Windows.Forms.ColumnHeader();
            this.colIncludeTerm = new System.Windows.Forms.ColumnHeader();
            this.colIncludeCaseSens = new System.Windows.Forms.ColumnHeader();
            this.pmnuIncludeLines = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuIncludeLinesAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuIncludeLinesEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuIncludeLinesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuIncludeLinesUp = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuIncludeLinesDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tbIncludeLines = new System.Windows.Forms.ToolStrip();
            this.tbIncludeLinesAdd = new System.Windows.Forms.ToolStripButton();
            this.tbIncludeLinesEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tbIncludeLinesDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tbIncludeLinesUp = new System.Windows.Forms.ToolStripButton();
            this.tbIncludeLinesDown = new System.Windows.Forms.ToolStripButton();
            this.chkIncludeLines = new System.Windows.Forms.CheckBox();
            this.lblLogFileIncludeLines = new System.Windows.Forms.Label();
            this.tabLogFileIgnoreLines = new System.Windows.Forms.TabPage();
            this.pnlLogFileIgnoreLines = new System.Windows.Forms.Panel();
            this.pnlIgnoreLines = new System.Windows.Forms.Panel();
            this.lvIgnoreLines = new System.Windows.Forms.ListView();
            this.colIgnoreField = new System.Windows.Forms.ColumnHeader();
            this.colIgnoreTerm = new System.Windows.Forms.ColumnHeader();
            this.colIgnoreCaseSens = new System.Windows.Forms.ColumnHeader();
            this.pmnuIgnoreLines = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuIgnoreLinesAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuIgnoreLinesEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuIgnoreLinesDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuIgnoreLinesUp = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuIgnoreLinesDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tbIgnoreLines = new System.Windows.Forms.ToolStrip();
            this.tbIgnoreLinesAdd = new System.Windows.Forms.ToolStripButton();
            this.tbIgnoreLinesEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbIgnoreLinesDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbIgnoreLinesUp = new System.Windows.Forms.ToolStripButton();
            this.tbIgnoreLinesDown = new System.Windows.Forms.ToolStripButton();
            this.chkIgnoreLines = new System.Windows.Forms.CheckBox();
            this.lblLogFileIgnoreLines = new System.Windows.Forms.Label();
            this.tabReport = new System.Windows.Forms.TabPage();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.lblPixel1 = new System.Windows.Forms.Label();
            this.grpReportOutput = new System.Windows.Forms.GroupBox();
            this.chkOutputFileAutoOpen = new System.Windows.Forms.CheckBox();
            this.chkOutputMultiFile = new System.Windows.Forms.CheckBox();
            this.lblOutputTemplate = new System.Windows.Forms.Label();
            this.cmbOutputTemplate = new System.Windows.Forms.ComboBox();
            this.btnOutputNameTest = new System.Windows.Forms.Button();
            this.btnOutputPathSel = new System.Windows.Forms.Button();
            this.lblOutputPath = new System.Windows.Forms.Label();
            this.txtOutputPath = new System.Windows.Forms.TextBox();
            this.txtOutputName = new System.Windows.Forms.TextBox();
            this.txtOutputExt = new System.Windows.Forms.TextBox();
            this.lblOutputExt = new System.Windows.Forms.Label();
            this.lblOutputName = new System.Windows.Forms.Label();
            this.grpExtensions = new System.Windows.Forms.GroupBox();
            this.lblExtImages = new System.Windows.Forms.Label();
            this.txtExtImages = new System.Windows.Forms.TextBox();
            this.lblExtDownloads = new System.Windows.Forms.Label();
            this.lblExtWebsites = new System.Windows.Forms.Label();
            this.txtExtDownloads = new System.Windows.Forms.TextBox();
            this.txtExtWebsites = new System.Windows.Forms.TextBox();
            this.lblMaxBarWidth = new System.Windows.Forms.Label();
            this.nudMaxBarWidth = new System.Windows.Forms.NumericUpDown();
            this.lblReport = new System.Windows.Forms.Label();
            this.lblMaxSubTableItems = new System.Windows.Forms.Label();
            this.lblMaxTableItems = new System.Windows.Forms.Label();
            this.nudMaxSubTableItems = new System.Windows.Forms.NumericUpDown();
            this.nudMaxTableItems = new System.Windows.Forms.NumericUpDown();
            this.tabReportExtended = new System.Windows.Forms.TabPage();
            this.pnlReportExtended = new System.Windows.Forms.Panel();
            this.chkHideNotOkItems = new System.Windows.Forms.CheckBox();
            this.grpFileDesc = new System.Windows.Forms.GroupBox();
            this.btnFileDescFileSel = new System.Windows.Forms.Button();
            this.chkShowFileDesc = new System.Windows.Forms.CheckBox();
            this.lblFileDescFile = new System.Windows.Forms.Label();
            this.lblFileDescFormat = new System.Windows.Forms.Label();
            this.lblFileDescSample = new System.Windows.Forms.Label();
            this.txtFileDescFile = new System.Windows.Forms.TextBox();
            this.txtFileDescFormat = new System.Windows.Forms.TextBox();
            this.grpHostnames = new System.Windows.Forms.GroupBox();
            this.chkShowHostnames = new System.Windows.Forms.CheckBox();
            this.lblHostFormat = new System.Windows.Forms.Label();
            this.lblHostFormatSample = new System.Windows.Forms.Label();
            this.txtHostFormat = new System.Windows.Forms.TextBox();
            this.chkErrorsNoRefUseIP = new System.Windows.Forms.CheckBox();
            this.lblReportExtended = new System.Windows.Forms.Label();
            this.tabReportWatch = new System.Windows.Forms.TabPage();
            this.pnlReportWatch = new System.Windows.Forms.Panel();
            this.lblWatchTable = new System.Windows.Forms.Label();
            this.cmbWatchTable = new System.Windows.Forms.ComboBox();
            this.pnlReportWatchList = new System.Windows.Forms.Panel();
            this.lvWatchList = new System.Windows.Forms.ListView();
            this.colWatchCaption = new System.Windows.Forms.ColumnHeader();
            this.colWatchTerm = new System.Windows.Forms.ColumnHeader();
            this.colWatchCaseSens = new System.Windows.Forms.ColumnHeader();
            this.pmnuWatchList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuWatchListAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuWatchListEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuWatchListDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuWatchListUp = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuWatchListDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tbWatchList = new System.Windows.Forms.ToolStrip();
            this.tbWatchListAdd = new System.Windows.Forms.ToolStripButton();
            this.tbWatchListEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbWatchListDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbWatchListUp = new System.Windows.Forms.ToolStripButton();
            this.tbWatchListDown = new System.Windows.Forms.ToolStripButton();
            this.lblReportWatch = new System.Windows.Forms.Label();
            this.tabReportOutput = new System.Windows.Forms.TabPage();
            this.pnlReportOutput = new System.Windows.Forms.Panel();
            this.lblReportOutput = new System.Windows.Forms.Label();
            this.tvOutItems = new System.Windows.Forms.TreeView();
            this.ilProfile = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.tvOpt = new System.Windows.Forms.TreeView();
            this.pnlOpt = new System.Windows.Forms.Panel();
            this.ttProfile = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tcProfile.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.tabLogFile.SuspendLayout();
            this.pnlLogFile.SuspendLayout();
            this.grpDebugOutput.SuspendLayout();
            this.grpLogFileFmt.SuspendLayout();
            this.tabLogFileSearchReplace.SuspendLayout();
            this.pnlLogFileSearchReplace.SuspendLayout();
            this.grpAnonIPReplace.SuspendLayout();
            this.grpLogLineSearchReplace.SuspendLayout();
            this.tabLogFileIncludeLines.SuspendLayout();
            this.pnlLogFileIncludeLines.SuspendLayout();
            this.pnlIncludeLines.SuspendLayout();
            this.pmnuIncludeLines.SuspendLayout();
            this.tbIncludeLines.SuspendLayout();
            this.tabLogFileIgnoreLines.SuspendLayout();
            this.pnlLogFileIgnoreLines.SuspendLayout();
            this.pnlIgnoreLines.SuspendLayout();
            this.pmnuIgnoreLines.SuspendLayout();
            this.tbIgnoreLines.SuspendLayout();
            this.tabReport.SuspendLayout();
            this.pnlReport.SuspendLayout();
            this.grpReportOutput.SuspendLayout();
            this.grpExtensions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBarWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSubTableItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTableItems)).BeginInit();
            this.tabReportExtended.SuspendLayout();
            this.pnlReportExtended.SuspendLayout();
            this.grpFileDesc.SuspendLayout();
            this.grpHostnames.SuspendLayout();
            this.tabReportWatch.SuspendLayout();
            this.pnlReportWatch.SuspendLayout();
            this.pnlReportWatchList.SuspendLayout();
            this.pmnuWatchList.SuspendLayout();
            this.tbWatchList.SuspendLayout();
            this.tabReportOutput.SuspendLayout();
            this.pnlReportOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcProfile
            // 
            this.tcProfile.Controls.Add(this.tabGeneral);
            this.tcProfile.Controls.Add(this.tabLogFile);
            this.tcProfile.Controls.Add(this.tabLogFileSearchReplace);
            this.tcProfile.Controls.Add(this.tabLogFileIncludeLines);
            this.tcProfile.Controls.Add(this.tabLogFileIgnoreLines);
            this.tcProfile.Controls.Add(this.tabReport);
            this.tcProfile.Controls.Add(this.tabReportExtended);
            this.tcProfile.Controls.Add(this.tabReportWatch);
            this.tcProfile.Controls.Add(this.tabReportOutput);
            this.tcProfile.Location = new System.Drawing.Point(81, 4);
            this.tcProfile.Name = "tcProfile";
            this.tcProfile.SelectedIndex = 0;
            this.tcProfile.Size = new System.Drawing.Size(480, 408);
            this.tcProfile.TabIndex = 0;
            this.tcProfile.Visible = false;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.pnlGeneral);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(472, 382);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.txtLinkPrefixSample);
            this.pnlGeneral.Controls.Add(this.txtIndexPageSample);
            this.pnlGeneral.Controls.Add(this.txtHostNameSample);
            this.pnlGeneral.Controls.Add(this.lblOwnReferrers);
            this.pnlGeneral.Controls.Add(this.txtOwnReferrers);
            this.pnlGeneral.Controls.Add(this.lblGeneral);
            this.pnlGeneral.Controls.Add(this.lblLinkPrefix);
            this.pnlGeneral.Controls.Add(this.txtLinkPrefix);
            this.pnlGeneral.Controls.Add(this.lblIndexPage);
            this.pnlGeneral.Controls.Add(this.lblHostName);
            this.pnlGeneral.Controls.Add(this.lblProfileName);
            this.pnlGeneral.Controls.Add(this.txtIndexPage);
            this.pnlGeneral.Controls.Add(this.txtHostName);
            this.pnlGeneral.Controls.Add(this.txtProfileName);
            this.pnlGeneral.Location = new System.Drawing.Point(3, 3);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(465, 375);
            this.pnlGeneral.TabIndex = 14;
            this.pnlGeneral.Tag = "GENERAL";
            this.pnlGeneral.Visible = false;
            // 
            // txtLinkPrefixSample
            // 
            this.txtLinkPrefixSample.AutoSize = true;
            this.txtLinkPrefixSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtLinkPrefixSample.Location = new System.Drawing.Point(123, 156);
            this.txtLinkPrefixSample.Name = "txtLinkPrefixSample";
            this.txtLinkPrefixSample.Size = new System.Drawing.Size(42, 13);
            this.txtLinkPrefixSample.TabIndex = 27;
            this.txtLinkPrefixSample.Text = "Beispiel";
            // 
            // txtIndexPageSample
            // 
            this.txtIndexPageSample.AutoSize = true;
            this.txtIndexPageSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtIndexPageSample.Location = new System.Drawing.Point(123, 117);
            this.txtIndexPageSample.Name = "txtIndexPageSample";
            this.txtIndexPageSample.Size = new System.Drawing.Size(42, 13);
            this.txtIndexPageSample.TabIndex = 26;
            this.txtIndexPageSample.Text = "Beispiel";
            // 
            // txtHostNameSample
            // 
            this.txtHostNameSample.AutoSize = true;
            this.txtHostNameSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHostNameSample.Location = new System.Drawing.Point(123, 78);
            this.txtHostNameSample.Name = "txtHostNameSample";
            this.txtHostNameSample.Size = new System.Drawing.Size(42, 13);
            this.txtHostNameSample.TabIndex = 25;
            this.txtHostNameSample.Text = "Beispiel";
            // 
            // lblOwnReferrers
            // 
            this.lblOwnReferrers.AutoSize = true;
            this.lblOwnReferrers.Location = new System.Drawing.Point(0, 177);
            this.lblOwnReferrers.Name = "lblOwnReferrers";
            this.lblOwnReferrers.Size = new System.Drawing.Size(87, 13);
            this.lblOwnReferrers.TabIndex = 24;
            this.lblOwnReferrers.Text = "Eigene Referrer:";
            // 
            // txtOwnReferrers
            // 
            this.txtOwnReferrers.Location = new System.Drawing.Point(123, 174);
            this.txtOwnReferrers.Multiline = true;
            this.txtOwnReferrers.Name = "txtOwnReferrers";
            this.txtOwnReferrers.ScrollBars = ScrollBars.Vertical;
            this.txtOwnReferrers.Size = new System.Drawing.Size(342, 60);
            this.txtOwnReferrers.TabIndex = 4;
            this.txtOwnReferrers.Enter += new System.EventHandler(this.txtOwnReferrer_Enter);
            // 
            // lblGeneral
            // 
            this.lblGeneral.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblGeneral.Location = new System.Drawing.Point(0, 0);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(465, 21);
            this.lblGeneral.TabIndex = 22;
            this.lblGeneral.Text = " Allgemein";
            this.lblGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLinkPrefix
            // 
            this.lblLinkPrefix.AutoSize = true;
            this.lblLinkPrefix.Location = new System.Drawing.Point(0, 138);
            this.lblLinkPrefix.Name = "lblLinkPrefix";
            this.lblLinkPrefix.Size = new System.Drawing.Size(61, 13);
            this.lblLinkPrefix.TabIndex = 21;
            this.lblLinkPrefix.Text = "Link-Präfix:";
            // 
            // txtLinkPrefix
            // 
            this.txtLinkPrefix.Location = new System.Drawing.Point(123, 135);
            this.txtLinkPrefix.Name = "txtLinkPrefix";
            this.txtLinkPrefix.Size = new System.Drawing.Size(342, 21);
            this.txtLinkPrefix.TabIndex = 3;
            this.txtLinkPrefix.Leave += new System.EventHandler(this.txtLinkPrefix_Leave);
            // 
            // lblIndexPage
            // 
            this.lblIndexPage.AutoSize = true;
            this.lblIndexPage.Location = new System.Drawing.Point(0, 99);
            this.lblIndexPage.Name = "lblIndexPage";
            this.lblIndexPage.Size = new System.Drawing.Size(58, 13);
            this.lblIndexPage.TabIndex = 19;
            this.lblIndexPage.Text = "Startseite:";
            // 
            // lblHostName
            // 
            this.lblHostName.AutoSize = true;
            this.lblHostName.Location = new System.Drawing.Point(0, 60);
            this.lblHostName.Name = "lblHostName";
            this.lblHostName.Size = new System.Drawing.Size(59, 13);
            this.lblHostName.TabIndex = 18;
            this.lblHostName.Text = "Hostname:";
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new System.Drawing.Point(0, 30);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(61, 13);
            this.lblProfileName.TabIndex = 17;
            this.lblProfileName.Text = "Profilname:";
            // 
            // txtIndexPage
            // 
            this.txtIndexPage.Location = new System.Drawing.Point(123, 96);
            this.txtIndexPage.Name = "txtIndexPage";
            this.txtIndexPage.Size = new System.Drawing.Size(342, 21);
            this.txtIndexPage.TabIndex = 2;
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(123, 57);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(342, 21);
            this.txtHostName.TabIndex = 1;
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(123, 27);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(342, 21);
            this.txtProfileName.TabIndex = 0;
            // 
            // tabLogFile
            // 
            this.tabLogFile.Controls.Add(this.pnlLogFile);
            this.tabLogFile.Location = new System.Drawing.Point(4, 22);
            this.tabLogFile.Name = "tabLogFile";
            this.tabLogFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogFile.Size = new System.Drawing.Size(472, 382);
            this.tabLogFile.TabIndex = 1;
            this.tabLogFile.Text = "LogFiles";
            this.tabLogFile.UseVisualStyleBackColor = true;
            // 
            // pnlLogFile
            // 
            this.pnlLogFile.Controls.Add(this.grpDebugOutput);
            this.pnlLogFile.Controls.Add(this.grpLogFileFmt);
            this.pnlLogFile.Controls.Add(this.txtLogFileMaskSample);
            this.pnlLogFile.Controls.Add(this.lblLogFile);
            this.pnlLogFile.Controls.Add(this.txtLogFileMask);
            this.pnlLogFile.Controls.Add(this.btnLogFileMaskSel);
            this.pnlLogFile.Controls.Add(this.lblLogFileMask);
            this.pnlLogFile.Location = new System.Drawing.Point(3, 3);
            this.pnlLogFile.Name = "pnlLogFile";
            this.pnlLogFile.Size = new System.Drawing.Size(466, 375);
            this.pnlLogFile.TabIndex = 13;
            this.pnlLogFile.Tag = "LOGFILES";
            this.pnlLogFile.Visible = false;
            // 
            // grpDebugOutput
            // 
            this.grpDebugOutput.Controls.Add(this.txtDebugOutFileName);
            this.grpDebugOutput.Controls.Add(this.btnDebugOutFileNameSel);
            this.grpDebugOutput.Controls.Add(this.chkDebugOutput);
            this.grpDebugOutput.Location = new System.Drawing.Point(0, 204);
            this.grpDebugOutput.Name = "grpDebugOutput";
            this.grpDebugOutput.Size = new System.Drawing.Size(465, 66);
            this.grpDebugOutput.TabIndex = 23;
            this.grpDebugOutput.TabStop = false;
            this.grpDebugOutput.Text = "Fehlerprotokollierung";
            // 
            // txtDebugOutFileName
            // 
            this.txtDebugOutFileName.Location = new System.Drawing.Point(27, 36);
            this.txtDebugOutFileName.Name = "txtDebugOutFileName";
            this.txtDebugOutFileName.Size = new System.Drawing.Size(402, 21);
            this.txtDebugOutFileName.TabIndex = 2;
            // 
            // btnDebugOutFileNameSel
            // 
            this.btnDebugOutFileNameSel.Image = global::HttpLogStat.Properties.Resources.FolderSelect;
            this.btnDebugOutFileNameSel.Location = new System.Drawing.Point(429, 35);
            this.btnDebugOutFileNameSel.Name = "btnDebugOutFileNameSel";
            this.btnDebugOutFileNameSel.Size = new System.Drawing.Size(28, 23);
            this.btnDebugOutFileNameSel.TabIndex = 3;
            this.btnDebugOutFileNameSel.UseVisualStyleBackColor = true;
            this.btnDebugOutFileNameSel.Click += new System.EventHandler(this.btnDebugOutFileNameSel_Click);
            // 
            // chkDebugOutput
            // 
            this.chkDebugOutput.AutoSize = true;
            this.chkDebugOutput.Location = new System.Drawing.Point(9, 18);
            this.chkDebugOutput.Name = "chkDebugOutput";
            this.chkDebugOutput.Size = new System.Drawing.Size(294, 17);
            this.chkDebugOutput.TabIndex = 0;
            this.chkDebugOutput.Text = "Fehler bei der Verarbeitung von Dateien protokollieren in:";
            this.chkDebugOutput.UseVisualStyleBackColor = true;
            this.chkDebugOutput.CheckedChanged += new System.EventHandler(this.chkDebugOutput_CheckedChanged);
            // 
            // grpLogFileFmt
            // 
            this.grpLogFileFmt.Controls.Add(this.lblLogFileFmtUserDefStringFormat);
            this.grpLogFileFmt.Controls.Add(this.cmbLogFileFmtUserDefStringFormat);
            this.grpLogFileFmt.Controls.Add(this.txtLogFileFmtUserDefString);
            this.grpLogFileFmt.Controls.Add(this.rbLogFileFmtUserDefString);
            this.grpLogFileFmt.Controls.Add(this.rbLogFileFmtDefault);
            this.grpLogFileFmt.Location = new System.Drawing.Point(0, 66);
            this.grpLogFileFmt.Name = "grpLogFileFmt";
            this.grpLogFileFmt.Size = new System.Drawing.Size(465, 132);
            this.grpLogFileFmt.TabIndex = 22;
            this.grpLogFileFmt.TabStop = false;
            this.grpLogFileFmt.Text = "Dateiformat";
            // 
            // lblLogFileFmtUserDefStringFormat
            // 
            this.lblLogFileFmtUserDefStringFormat.AutoSize = true;
            this.lblLogFileFmtUserDefStringFormat.Location = new System.Drawing.Point(27, 105);
            this.lblLogFileFmtUserDefStringFormat.Name = "lblLogFileFmtUserDefStringFormat";
            this.lblLogFileFmtUserDefStringFormat.Size = new System.Drawing.Size(173, 13);
            this.lblLogFileFmtUserDefStringFormat.TabIndex = 5;
            this.lblLogFileFmtUserDefStringFormat.Text = "Formatausdruck interpretieren als:";
            // 
            // cmbLogFileFmtUserDefStringFormat
            // 
            this.cmbLogFileFmtUserDefStringFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogFileFmtUserDefStringFormat.FormattingEnabled = true;
            this.cmbLogFileFmtUserDefStringFormat.Items.AddRange(new object[] {
            "HTTP LogStat Format",
            "Apache LogFormat",
            "IIS Fields"});
            this.cmbLogFileFmtUserDefStringFormat.Location = new System.Drawing.Point(225, 102);
            this.cmbLogFileFmtUserDefStringFormat.Name = "cmbLogFileFmtUserDefStringFormat";
            this.cmbLogFileFmtUserDefStringFormat.Size = new System.Drawing.Size(231, 21);
            this.cmbLogFileFmtUserDefStringFormat.TabIndex = 4;
            // 
            // txtLogFileFmtUserDefString
            // 
            this.txtLogFileFmtUserDefString.Location = new System.Drawing.Point(27, 54);
            this.txtLogFileFmtUserDefString.Multiline = true;
            this.txtLogFileFmtUserDefString.Name = "txtLogFileFmtUserDefString";
            this.txtLogFileFmtUserDefString.ScrollBars = ScrollBars.Vertical;
            this.txtLogFileFmtUserDefString.Size = new System.Drawing.Size(429, 45);
            this.txtLogFileFmtUserDefString.TabIndex = 2;
            // 
            // rbLogFileFmtUserDefString
            // 
            this.rbLogFileFmtUserDefString.AutoSize = true;
            this.rbLogFileFmtUserDefString.Location = new System.Drawing.Point(9, 36);
            this.rbLogFileFmtUserDefString.Name = "rbLogFileFmtUserDefString";
            this.rbLogFileFmtUserDefString.Size = new System.Drawing.Size(195, 17);
            this.rbLogFileFmtUserDefString.TabIndex = 1;
            this.rbLogFileFmtUserDefString.Text = "Benutzerdefinierter Formatausdruck:";
            this.rbLogFileFmtUserDefString.UseVisualStyleBackColor = true;
            this.rbLogFileFmtUserDefString.CheckedChanged += new System.EventHandler(this.rbLogFileFmtUserDefString_CheckedChanged);
            // 
            // rbLogFileFmtDefault
            // 
            this.rbLogFileFmtDefault.AutoSize = true;
            this.rbLogFileFmtDefault.Checked = true;
            this.rbLogFileFmtDefault.Location = new System.Drawing.Point(9, 18);
            this.rbLogFileFmtDefault.Name = "rbLogFileFmtDefault";
            this.rbLogFileFmtDefault.Size = new System.Drawing.Size(269, 17);
            this.rbLogFileFmtDefault.TabIndex = 0;
            this.rbLogFileFmtDefault.TabStop = true;
            this.rbLogFileFmtDefault.Text = "NCSA Common / NCSA Combined (Standardformat)";
            this.rbLogFileFmtDefault.UseVisualStyleBackColor = true;
            this.rbLogFileFmtDefault.CheckedChanged += new System.EventHandler(this.rbLogFileFmtDefault_CheckedChanged);
            // 
            // txtLogFileMaskSample
            // 
            this.txtLogFileMaskSample.AutoSize = true;
            this.txtLogFileMaskSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtLogFileMaskSample.Location = new System.Drawing.Point(138, 48);
            this.txtLogFileMaskSample.Name = "txtLogFileMaskSample";
            this.txtLogFileMaskSample.Size = new System.Drawing.Size(42, 13);
            this.txtLogFileMaskSample.TabIndex = 21;
            this.txtLogFileMaskSample.Text = "Beispiel";
            // 
            // lblLogFile
            // 
            this.lblLogFile.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLogFile.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLogFile.Location = new System.Drawing.Point(0, 0);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.Size = new System.Drawing.Size(465, 21);
            this.lblLogFile.TabIndex = 20;
            this.lblLogFile.Text = " Protokolle";
            this.lblLogFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLogFileMask
            // 
            this.txtLogFileMask.Location = new System.Drawing.Point(138, 27);
            this.txtLogFileMask.Name = "txtLogFileMask";
            this.txtLogFileMask.Size = new System.Drawing.Size(300, 21);
            this.txtLogFileMask.TabIndex = 0;
            // 
            // btnLogFileMaskSel
            // 
            this.btnLogFileMaskSel.Image = global::HttpLogStat.Properties.Resources.FolderSelect;
            this.btnLogFileMaskSel.Location = new System.Drawing.Point(438, 26);
            this.btnLogFileMaskSel.Name = "btnLogFileMaskSel";
            this.btnLogFileMaskSel.Size = new System.Drawing.Size(28, 23);
            this.btnLogFileMaskSel.TabIndex = 1;
            this.btnLogFileMaskSel.UseVisualStyleBackColor = true;
            this.btnLogFileMaskSel.Click += new System.EventHandler(this.btnLogFileMaskSel_Click);
            // 
            // lblLogFileMask
            // 
            this.lblLogFileMask.AutoSize = true;
            this.lblLogFileMask.Location = new System.Drawing.Point(0, 30);
            this.lblLogFileMask.Name = "lblLogFileMask";
            this.lblLogFileMask.Size = new System.Drawing.Size(98, 13);
            this.lblLogFileMask.TabIndex = 11;
            this.lblLogFileMask.Text = "Pfad / Dateimaske:";
            // 
            // tabLogFileSearchReplace
            // 
            this.tabLogFileSearchReplace.Controls.Add(this.pnlLogFileSearchReplace);
            this.tabLogFileSearchReplace.Location = new System.Drawing.Point(4, 22);
            this.tabLogFileSearchReplace.Name = "tabLogFileSearchReplace";
            this.tabLogFileSearchReplace.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogFileSearchReplace.Size = new System.Drawing.Size(472, 382);
            this.tabLogFileSearchReplace.TabIndex = 8;
            this.tabLogFileSearchReplace.Tag = "";
            this.tabLogFileSearchReplace.Text = "SearchReplace";
            this.tabLogFileSearchReplace.UseVisualStyleBackColor = true;
            // 
            // pnlLogFileSearchReplace
            // 
            this.pnlLogFileSearchReplace.Controls.Add(this.grpAnonIPReplace);
            this.pnlLogFileSearchReplace.Controls.Add(this.grpLogLineSearchReplace);
            this.pnlLogFileSearchReplace.Controls.Add(this.lblLogFileSearchReplace);
            this.pnlLogFileSearchReplace.Location = new System.Drawing.Point(3, 3);
            this.pnlLogFileSearchReplace.Name = "pnlLogFileSearchReplace";
            this.pnlLogFileSearchReplace.Size = new System.Drawing.Size(466, 375);
            this.pnlLogFileSearchReplace.TabIndex = 14;
            this.pnlLogFileSearchReplace.Tag = "LOGFILES_SEARCHREPLACE";
            this.pnlLogFileSearchReplace.Visible = false;
            // 
            // grpAnonIPReplace
            // 
            this.grpAnonIPReplace.Controls.Add(this.txtAnonIPReplaceIPPart);
            this.grpAnonIPReplace.Controls.Add(this.txtAnonIPReplaceAnonIP);
            this.grpAnonIPReplace.Controls.Add(this.chkAnonIPReplace);
            this.grpAnonIPReplace.Controls.Add(this.lblAnonIPReplaceIPPart);
            this.grpAnonIPReplace.Controls.Add(this.lblAnonIPReplaceAnonIP);
            this.grpAnonIPReplace.Location = new System.Drawing.Point(0, 120);
            this.grpAnonIPReplace.Name = "grpAnonIPReplace";
            this.grpAnonIPReplace.Size = new System.Drawing.Size(465, 90);
            this.grpAnonIPReplace.TabIndex = 25;
            this.grpAnonIPReplace.TabStop = false;
            this.grpAnonIPReplace.Text = "Anonymisierte IP-Adressen ersetzen";
            // 
            // txtAnonIPReplaceIPPart
            // 
            this.txtAnonIPReplaceIPPart.Location = new System.Drawing.Point(186, 60);
            this.txtAnonIPReplaceIPPart.MaxLength = 15;
            this.txtAnonIPReplaceIPPart.Name = "txtAnonIPReplaceIPPart";
            this.txtAnonIPReplaceIPPart.Size = new System.Drawing.Size(93, 21);
            this.txtAnonIPReplaceIPPart.TabIndex = 2;
            // 
            // txtAnonIPReplaceAnonIP
            // 
            this.txtAnonIPReplaceAnonIP.Location = new System.Drawing.Point(186, 36);
            this.txtAnonIPReplaceAnonIP.MaxLength = 15;
            this.txtAnonIPReplaceAnonIP.Name = "txtAnonIPReplaceAnonIP";
            this.txtAnonIPReplaceAnonIP.Size = new System.Drawing.Size(93, 21);
            this.txtAnonIPReplaceAnonIP.TabIndex = 2;
            // 
            // chkAnonIPReplace
            // 
            this.chkAnonIPReplace.AutoSize = true;
            this.chkAnonIPReplace.Location = new System.Drawing.Point(9, 18);
            this.chkAnonIPReplace.Name = "chkAnonIPReplace";
            this.chkAnonIPReplace.Size = new System.Drawing.Size(270, 17);
            this.chkAnonIPReplace.TabIndex = 0;
            this.chkAnonIPReplace.Text = "Ersetzen von anonymisierten IP-Adressen aktivieren";
            this.chkAnonIPReplace.UseVisualStyleBackColor = true;
            // 
            // lblAnonIPReplaceIPPart
            // 
            this.lblAnonIPReplaceIPPart.AutoSize = true;
            this.lblAnonIPReplaceIPPart.Location = new System.Drawing.Point(25, 63);
            this.lblAnonIPReplaceIPPart.Name = "lblAnonIPReplaceIPPart";
            this.lblAnonIPReplaceIPPart.Size = new System.Drawing.Size(70, 13);
            this.lblAnonIPReplaceIPPart.TabIndex = 11;
            this.lblAnonIPReplaceIPPart.Text = "Ersetzen mit:";
            // 
            // lblAnonIPReplaceAnonIP
            // 
            this.lblAnonIPReplaceAnonIP.AutoSize = true;
            this.lblAnonIPReplaceAnonIP.Location = new System.Drawing.Point(25, 39);
            this.lblAnonIPReplaceAnonIP.Name = "lblAnonIPReplaceAnonIP";
            this.lblAnonIPReplaceAnonIP.Size = new System.Drawing.Size(128, 13);
            this.lblAnonIPReplaceAnonIP.TabIndex = 11;
            this.lblAnonIPReplaceAnonIP.Text = "Anonymisierungszeichen:";
            // 
            // grpLogLineSearchReplace
            // 
            this.grpLogLineSearchReplace.Controls.Add(this.txtLogLineReplace);
            this.grpLogLineSearchReplace.Controls.Add(this.txtLogLineSearch);
            this.grpLogLineSearchReplace.Controls.Add(this.chkLogLineSearchReplace);
            this.grpLogLineSearchReplace.Controls.Add(this.lblLogLineReplace);
            this.grpLogLineSearchReplace.Controls.Add(this.lblLogLineSearch);
            this.grpLogLineSearchReplace.Location = new System.Drawing.Point(0, 24);
            this.grpLogLineSearchReplace.Name = "grpLogLineSearchReplace";
            this.grpLogLineSearchReplace.Size = new System.Drawing.Size(465, 90);
            this.grpLogLineSearchReplace.TabIndex = 25;
            this.grpLogLineSearchReplace.TabStop = false;
            this.grpLogLineSearchReplace.Text = "Suchen und Ersetzen";
            // 
            // txtLogLineReplace
            // 
            this.txtLogLineReplace.Location = new System.Drawing.Point(117, 60);
            this.txtLogLineReplace.Name = "txtLogLineReplace";
            this.txtLogLineReplace.Size = new System.Drawing.Size(339, 21);
            this.txtLogLineReplace.TabIndex = 2;
            // 
            // txtLogLineSearch
            // 
            this.txtLogLineSearch.Location = new System.Drawing.Point(117, 36);
            this.txtLogLineSearch.Name = "txtLogLineSearch";
            this.txtLogLineSearch.Size = new System.Drawing.Size(339, 21);
            this.txtLogLineSearch.TabIndex = 2;
            // 
            // chkLogLineSearchReplace
            // 
            this.chkLogLineSearchReplace.AutoSize = true;
            this.chkLogLineSearchReplace.Location = new System.Drawing.Point(9, 18);
            this.chkLogLineSearchReplace.Name = "chkLogLineSearchReplace";
            this.chkLogLineSearchReplace.Size = new System.Drawing.Size(258, 17);
            this.chkLogLineSearchReplace.TabIndex = 0;
            this.chkLogLineSearchReplace.Text = "Suchen und ersetzen in Protokollzeilen aktivieren";
            this.chkLogLineSearchReplace.UseVisualStyleBackColor = true;
            this.chkLogLineSearchReplace.CheckedChanged += new System.EventHandler(this.chkLogLineSR_CheckedChanged);
            // 
            // lblLogLineReplace
            // 
            this.lblLogLineReplace.AutoSize = true;
            this.lblLogLineReplace.Location = new System.Drawing.Point(25, 63);
            this.lblLogLineReplace.Name = "lblLogLineReplace";
            this.lblLogLineReplace.Size = new System.Drawing.Size(70, 13);
            this.lblLogLineReplace.TabIndex = 11;
            this.lblLogLineReplace.Text = "Ersetzen mit:";
            // 
            // lblLogLineSearch
            // 
            this.lblLogLineSearch.AutoSize = true;
            this.lblLogLineSearch.Location = new System.Drawing.Point(25, 39);
            this.lblLogLineSearch.Name = "lblLogLineSearch";
            this.lblLogLineSearch.Size = new System.Drawing.Size(77, 13);
            this.lblLogLineSearch.TabIndex = 11;
            this.lblLogLineSearch.Text = "Suchausdruck:";
            // 
            // lblLogFileSearchReplace
            // 
            this.lblLogFileSearchReplace.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLogFileSearchReplace.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFileSearchReplace.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLogFileSearchReplace.Location = new System.Drawing.Point(0, 0);
            this.lblLogFileSearchReplace.Name = "lblLogFileSearchReplace";
            this.lblLogFileSearchReplace.Size = new System.Drawing.Size(465, 21);
            this.lblLogFileSearchReplace.TabIndex = 20;
            this.lblLogFileSearchReplace.Text = " Suchen und Ersetzen";
            this.lblLogFileSearchReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabLogFileIncludeLines
            // 
            this.tabLogFileIncludeLines.Controls.Add(this.pnlLogFileIncludeLines);
            this.tabLogFileIncludeLines.Location = new System.Drawing.Point(4, 22);
            this.tabLogFileIncludeLines.Name = "tabLogFileIncludeLines";
            this.tabLogFileIncludeLines.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogFileIncludeLines.Size = new System.Drawing.Size(472, 382);
            this.tabLogFileIncludeLines.TabIndex = 6;
            this.tabLogFileIncludeLines.Text = "IncludeLines";
            this.tabLogFileIncludeLines.UseVisualStyleBackColor = true;
            // 
            // pnlLogFileIncludeLines
            // 
            this.pnlLogFileIncludeLines.Controls.Add(this.pnlIncludeLines);
            this.pnlLogFileIncludeLines.Controls.Add(this.chkIncludeLines);
            this.pnlLogFileIncludeLines.Controls.Add(this.lblLogFileIncludeLines);
            this.pnlLogFileIncludeLines.Location = new System.Drawing.Point(3, 3);
            this.pnlLogFileIncludeLines.Name = "pnlLogFileIncludeLines";
            this.pnlLogFileIncludeLines.Size = new System.Drawing.Size(465, 375);
            this.pnlLogFileIncludeLines.TabIndex = 16;
            this.pnlLogFileIncludeLines.Tag = "LOGFILES_INCLUDELINES";
            this.pnlLogFileIncludeLines.Visible = false;
            // 
            // pnlIncludeLines
            // 
            this.pnlIncludeLines.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIncludeLines.Controls.Add(this.lvIncludeLines);
            this.pnlIncludeLines.Controls.Add(this.tbIncludeLines);
            this.pnlIncludeLines.Location = new System.Drawing.Point(0, 48);
            this.pnlIncludeLines.Name = "pnlIncludeLines";
            this.pnlIncludeLines.Size = new System.Drawing.Size(465, 327);
            this.pnlIncludeLines.TabIndex = 26;
            // 
            // lvIncludeLines
            // 
            this.lvIncludeLines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIncludeField,
            this.colIncludeTerm,
            this.colIncludeCaseSens});
            this.lvIncludeLines.ContextMenuStrip = this.pmnuIncludeLines;
            this.lvIncludeLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvIncludeLines.FullRowSelect = true;
            this.lvIncludeLines.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIncludeLines.HideSelection = false;
            this.lvIncludeLines.Location = new System.Drawing.Point(0, 25);
            this.lvIncludeLines.MultiSelect = false;
            this.lvIncludeLines.Name = "lvIncludeLines";
            this.lvIncludeLines.ShowItemToolTips = true;
            this.lvIncludeLines.Size = new System.Drawing.Size(465, 302);
            this.lvIncludeLines.TabIndex = 2;
            this.lvIncludeLines.UseCompatibleStateImageBehavior = false;
            this.lvIncludeLines.View = System.Windows.Forms.View.Details;
            this.lvIncludeLines.SelectedIndexChanged += new System.EventHandler(this.lvIncludeLines_SelectedIndexChanged);
            this.lvIncludeLines.DoubleClick += new System.EventHandler(this.lvIncludeLines_DoubleClick);
            // 
            // colIncludeField
            // 
            this.colIncludeField.Text = "Datenfeld";
            this.colIncludeField.Width = 120;
            // 
            // colIncludeTerm
            // 
            this.colIncludeTerm.Text = "Suchausdruck";
            this.colIncludeTerm.Width = 260;
            // 
            // colIncludeCaseSens
            // 
            this.colIncludeCaseSens.Text = "G / K";
            this.colIncludeCaseSens.Width = 50;
            // 
            // pmnuIncludeLines
            // 
            this.pmnuIncludeLines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuIncludeLinesAdd,
            this.pmnuIncludeLinesEdit,
            this.toolStripSeparator9,
            this.pmnuIncludeLinesDelete,
            this.toolStripSeparator10,
            this.pmnuIncludeLinesUp,
            this.pmnuIncludeLinesDown});
            this.pmnuIncludeLines.Name = "pmnuIgnoreLines";
            this.pmnuIncludeLines.Size = new System.Drawing.Size(264, 126);
            // 
            // pmnuIncludeLinesAdd
            // 
            this.pmnuIncludeLinesAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.pmnuIncludeLinesAdd.Name = "pmnuIncludeLinesAdd";
            this.pmnuIncludeLinesAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.pmnuIncludeLinesAdd.Size = new System.Drawing.Size(263, 22);
            this.pmnuIncludeLinesAdd.Text = "Neuen Eintrag hinzufügen...";
            this.pmnuIncludeLinesAdd.Click += new System.EventHandler(this.pmnuIncludeLinesAdd_Click);
            // 
            // pmnuIncludeLinesEdit
            // 
            this.pmnuIncludeLinesEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.pmnuIncludeLinesEdit.Name = "pmnuIncludeLinesEdit";
            this.pmnuIncludeLinesEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.pmnuIncludeLinesEdit.Size = new System.Drawing.Size(263, 22);
            this.pmnuIncludeLinesEdit.Text = "Eintrag bearbeiten...";
            this.pmnuIncludeLinesEdit.Click += new System.EventHandler(this.pmnuIncludeLinesEdit_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuIncludeLinesDelete
            // 
            this.pmnuIncludeLinesDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.pmnuIncludeLinesDelete.Name = "pmnuIncludeLinesDelete";
            this.pmnuIncludeLinesDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.pmnuIncludeLinesDelete.Size = new System.Drawing.Size(263, 22);
            this.pmnuIncludeLinesDelete.Text = "Eintrag entfernen";
            this.pmnuIncludeLinesDelete.Click += new System.EventHandler(this.pmnuIncludeLinesDelete_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuIncludeLinesUp
            // 
            this.pmnuIncludeLinesUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.pmnuIncludeLinesUp.Name = "pmnuIncludeLinesUp";
            this.pmnuIncludeLinesUp.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space))));
            this.pmnuIncludeLinesUp.Size = new System.Drawing.Size(263, 22);
            this.pmnuIncludeLinesUp.Text = "Nach oben verschieben";
            this.pmnuIncludeLinesUp.Click += new System.EventHandler(this.pmnuIncludeLinesUp_Click);
            // 
            // pmnuIncludeLinesDown
            // 
            this.pmnuIncludeLinesDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.pmnuIncludeLinesDown.Name = "pmnuIncludeLinesDown";
            this.pmnuIncludeLinesDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)));
            this.pmnuIncludeLinesDown.Size = new System.Drawing.Size(263, 22);
            this.pmnuIncludeLinesDown.Text = "Nach unten verschieben";
            this.pmnuIncludeLinesDown.Click += new System.EventHandler(this.pmnuIncludeLinesDown_Click);
            // 
            // tbIncludeLines
            // 
            this.tbIncludeLines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbIncludeLinesAdd,
            this.tbIncludeLinesEdit,
            this.toolStripSeparator7,
            this.tbIncludeLinesDelete,
            this.toolStripSeparator8,
            this.tbIncludeLinesUp,
            this.tbIncludeLinesDown});
            this.tbIncludeLines.Location = new System.Drawing.Point(0, 0);
            this.tbIncludeLines.Name = "tbIncludeLines";
            this.tbIncludeLines.Size = new System.Drawing.Size(465, 25);
            this.tbIncludeLines.TabIndex = 1;
            // 
            // tbIncludeLinesAdd
            // 
            this.tbIncludeLinesAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIncludeLinesAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.tbIncludeLinesAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIncludeLinesAdd.Name = "tbIncludeLinesAdd";
            this.tbIncludeLinesAdd.Size = new System.Drawing.Size(23, 22);
            this.tbIncludeLinesAdd.Text = "toolStripButton1";
            this.tbIncludeLinesAdd.Click += new System.EventHandler(this.pmnuIncludeLinesAdd_Click);
            // 
            // tbIncludeLinesEdit
            // 
            this.tbIncludeLinesEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIncludeLinesEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.tbIncludeLinesEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIncludeLinesEdit.Name = "tbIncludeLinesEdit";
            this.tbIncludeLinesEdit.Size = new System.Drawing.Size(23, 22);
            this.tbIncludeLinesEdit.Text = "toolStripButton2";
            this.tbIncludeLinesEdit.Click += new System.EventHandler(this.pmnuIncludeLinesEdit_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tbIncludeLinesDelete
            // 
            this.tbIncludeLinesDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIncludeLinesDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.tbIncludeLinesDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIncludeLinesDelete.Name = "tbIncludeLinesDelete";
            this.tbIncludeLinesDelete.Size = new System.Drawing.Size(23, 22);
            this.tbIncludeLinesDelete.Text = "toolStripButton3";
            this.tbIncludeLinesDelete.Click += new System.EventHandler(this.pmnuIncludeLinesDelete_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tbIncludeLinesUp
            // 
            this.tbIncludeLinesUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIncludeLinesUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.tbIncludeLinesUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIncludeLinesUp.Name = "tbIncludeLinesUp";
            this.tbIncludeLinesUp.Size = new System.Drawing.Size(23, 22);
            this.tbIncludeLinesUp.Text = "toolStripButton1";
            this.tbIncludeLinesUp.Click += new System.EventHandler(this.pmnuIncludeLinesUp_Click);
            // 
            // tbIncludeLinesDown
            // 
            this.tbIncludeLinesDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIncludeLinesDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.tbIncludeLinesDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIncludeLinesDown.Name = "tbIncludeLinesDown";
            this.tbIncludeLinesDown.Size = new System.Drawing.Size(23, 22);
            this.tbIncludeLinesDown.Text = "toolStripButton2";
            this.tbIncludeLinesDown.Click += new System.EventHandler(this.pmnuIncludeLinesDown_Click);
            // 
            // chkIncludeLines
            // 
            this.chkIncludeLines.AutoSize = true;
            this.chkIncludeLines.Location = new System.Drawing.Point(0, 27);
            this.chkIncludeLines.Name = "chkIncludeLines";
            this.chkIncludeLines.Size = new System.Drawing.Size(294, 17);
            this.chkIncludeLines.TabIndex = 0;
            this.chkIncludeLines.Text = "Nur folgende Zeilen in den Protokolldateien verarbeiten:";
            this.chkIncludeLines.UseVisualStyleBackColor = true;
            this.chkIncludeLines.CheckedChanged += new System.EventHandler(this.chkIncludeLines_CheckedChanged);
            // 
            // lblLogFileIncludeLines
            // 
            this.lblLogFileIncludeLines.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLogFileIncludeLines.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFileIncludeLines.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLogFileIncludeLines.Location = new System.Drawing.Point(0, 0);
            this.lblLogFileIncludeLines.Name = "lblLogFileIncludeLines";
            this.lblLogFileIncludeLines.Size = new System.Drawing.Size(465, 21);
            this.lblLogFileIncludeLines.TabIndex = 22;
            this.lblLogFileIncludeLines.Text = " Zeilen ignorieren";
            this.lblLogFileIncludeLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabLogFileIgnoreLines
            // 
            this.tabLogFileIgnoreLines.Controls.Add(this.pnlLogFileIgnoreLines);
            this.tabLogFileIgnoreLines.Location = new System.Drawing.Point(4, 22);
            this.tabLogFileIgnoreLines.Name = "tabLogFileIgnoreLines";
            this.tabLogFileIgnoreLines.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogFileIgnoreLines.Size = new System.Drawing.Size(472, 382);
            this.tabLogFileIgnoreLines.TabIndex = 4;
            this.tabLogFileIgnoreLines.Text = "IgnoreLines";
            this.tabLogFileIgnoreLines.UseVisualStyleBackColor = true;
            // 
            // pnlLogFileIgnoreLines
            // 
            this.pnlLogFileIgnoreLines.Controls.Add(this.pnlIgnoreLines);
            this.pnlLogFileIgnoreLines.Controls.Add(this.chkIgnoreLines);
            this.pnlLogFileIgnoreLines.Controls.Add(this.lblLogFileIgnoreLines);
            this.pnlLogFileIgnoreLines.Location = new System.Drawing.Point(3, 3);
            this.pnlLogFileIgnoreLines.Name = "pnlLogFileIgnoreLines";
            this.pnlLogFileIgnoreLines.Size = new System.Drawing.Size(465, 375);
            this.pnlLogFileIgnoreLines.TabIndex = 15;
            this.pnlLogFileIgnoreLines.Tag = "LOGFILES_IGNORELINES";
            this.pnlLogFileIgnoreLines.Visible = false;
            // 
            // pnlIgnoreLines
            // 
            this.pnlIgnoreLines.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIgnoreLines.Controls.Add(this.lvIgnoreLines);
            this.pnlIgnoreLines.Controls.Add(this.tbIgnoreLines);
            this.pnlIgnoreLines.Location = new System.Drawing.Point(0, 48);
            this.pnlIgnoreLines.Name = "pnlIgnoreLines";
            this.pnlIgnoreLines.Size = new System.Drawing.Size(465, 327);
            this.pnlIgnoreLines.TabIndex = 26;
            // 
            // lvIgnoreLines
            // 
            this.lvIgnoreLines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIgnoreField,
            this.colIgnoreTerm,
            this.colIgnoreCaseSens});
            this.lvIgnoreLines.ContextMenuStrip = this.pmnuIgnoreLines;
            this.lvIgnoreLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvIgnoreLines.FullRowSelect = true;
            this.lvIgnoreLines.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIgnoreLines.HideSelection = false;
            this.lvIgnoreLines.Location = new System.Drawing.Point(0, 25);
            this.lvIgnoreLines.MultiSelect = false;
            this.lvIgnoreLines.Name = "lvIgnoreLines";
            this.lvIgnoreLines.ShowItemToolTips = true;
            this.lvIgnoreLines.Size = new System.Drawing.Size(465, 302);
            this.lvIgnoreLines.TabIndex = 2;
            this.lvIgnoreLines.UseCompatibleStateImageBehavior = false;
            this.lvIgnoreLines.View = System.Windows.Forms.View.Details;
            this.lvIgnoreLines.SelectedIndexChanged += new System.EventHandler(this.lvIgnoreLines_SelectedIndexChanged);
            this.lvIgnoreLines.DoubleClick += new System.EventHandler(this.lvIgnoreLines_DoubleClick);
            // 
            // colIgnoreField
            // 
            this.colIgnoreField.Text = "Datenfeld";
            this.colIgnoreField.Width = 120;
            // 
            // colIgnoreTerm
            // 
            this.colIgnoreTerm.Text = "Suchausdruck";
            this.colIgnoreTerm.Width = 260;
            // 
            // colIgnoreCaseSens
            // 
            this.colIgnoreCaseSens.Text = "G / K";
            this.colIgnoreCaseSens.Width = 50;
            // 
            // pmnuIgnoreLines
            // 
            this.pmnuIgnoreLines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuIgnoreLinesAdd,
            this.pmnuIgnoreLinesEdit,
            this.toolStripMenuItem1,
            this.pmnuIgnoreLinesDelete,
            this.toolStripMenuItem2,
            this.pmnuIgnoreLinesUp,
            this.pmnuIgnoreLinesDown});
            this.pmnuIgnoreLines.Name = "pmnuIgnoreLines";
            this.pmnuIgnoreLines.Size = new System.Drawing.Size(264, 126);
            // 
            // pmnuIgnoreLinesAdd
            // 
            this.pmnuIgnoreLinesAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.pmnuIgnoreLinesAdd.Name = "pmnuIgnoreLinesAdd";
            this.pmnuIgnoreLinesAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.pmnuIgnoreLinesAdd.Size = new System.Drawing.Size(263, 22);
            this.pmnuIgnoreLinesAdd.Text = "Neuen Eintrag hinzufügen...";
            this.pmnuIgnoreLinesAdd.Click += new System.EventHandler(this.pmnuIgnoreLinesAdd_Click);
            // 
            // pmnuIgnoreLinesEdit
            // 
            this.pmnuIgnoreLinesEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.pmnuIgnoreLinesEdit.Name = "pmnuIgnoreLinesEdit";
            this.pmnuIgnoreLinesEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.pmnuIgnoreLinesEdit.Size = new System.Drawing.Size(263, 22);
            this.pmnuIgnoreLinesEdit.Text = "Eintrag bearbeiten...";
            this.pmnuIgnoreLinesEdit.Click += new System.EventHandler(this.pmnuIgnoreLinesEdit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuIgnoreLinesDelete
            // 
            this.pmnuIgnoreLinesDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.pmnuIgnoreLinesDelete.Name = "pmnuIgnoreLinesDelete";
            this.pmnuIgnoreLinesDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.pmnuIgnoreLinesDelete.Size = new System.Drawing.Size(263, 22);
            this.pmnuIgnoreLinesDelete.Text = "Eintrag entfernen";
            this.pmnuIgnoreLinesDelete.Click += new System.EventHandler(this.pmnuIgnoreLinesDelete_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuIgnoreLinesUp
            // 
            this.pmnuIgnoreLinesUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.pmnuIgnoreLinesUp.Name = "pmnuIgnoreLinesUp";
            this.pmnuIgnoreLinesUp.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space))));
            this.pmnuIgnoreLinesUp.Size = new System.Drawing.Size(263, 22);
            this.pmnuIgnoreLinesUp.Text = "Nach oben verschieben";
            this.pmnuIgnoreLinesUp.Click += new System.EventHandler(this.pmnuIgnoreLinesUp_Click);
            // 
            // pmnuIgnoreLinesDown
            // 
            this.pmnuIgnoreLinesDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.pmnuIgnoreLinesDown.Name = "pmnuIgnoreLinesDown";
            this.pmnuIgnoreLinesDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)));
            this.pmnuIgnoreLinesDown.Size = new System.Drawing.Size(263, 22);
            this.pmnuIgnoreLinesDown.Text = "Nach unten verschieben";
            this.pmnuIgnoreLinesDown.Click += new System.EventHandler(this.pmnuIgnoreLinesDown_Click);
            // 
            // tbIgnoreLines
            // 
            this.tbIgnoreLines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbIgnoreLinesAdd,
            this.tbIgnoreLinesEdit,
            this.toolStripSeparator1,
            this.tbIgnoreLinesDelete,
            this.toolStripSeparator2,
            this.tbIgnoreLinesUp,
            this.tbIgnoreLinesDown});
            this.tbIgnoreLines.Location = new System.Drawing.Point(0, 0);
            this.tbIgnoreLines.Name = "tbIgnoreLines";
            this.tbIgnoreLines.Size = new System.Drawing.Size(465, 25);
            this.tbIgnoreLines.TabIndex = 1;
            // 
            // tbIgnoreLinesAdd
            // 
            this.tbIgnoreLinesAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIgnoreLinesAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.tbIgnoreLinesAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIgnoreLinesAdd.Name = "tbIgnoreLinesAdd";
            this.tbIgnoreLinesAdd.Size = new System.Drawing.Size(23, 22);
            this.tbIgnoreLinesAdd.Text = "toolStripButton1";
            this.tbIgnoreLinesAdd.Click += new System.EventHandler(this.pmnuIgnoreLinesAdd_Click);
            // 
            // tbIgnoreLinesEdit
            // 
            this.tbIgnoreLinesEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIgnoreLinesEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.tbIgnoreLinesEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIgnoreLinesEdit.Name = "tbIgnoreLinesEdit";
            this.tbIgnoreLinesEdit.Size = new System.Drawing.Size(23, 22);
            this.tbIgnoreLinesEdit.Text = "toolStripButton2";
            this.tbIgnoreLinesEdit.Click += new System.EventHandler(this.pmnuIgnoreLinesEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbIgnoreLinesDelete
            // 
            this.tbIgnoreLinesDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIgnoreLinesDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.tbIgnoreLinesDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIgnoreLinesDelete.Name = "tbIgnoreLinesDelete";
            this.tbIgnoreLinesDelete.Size = new System.Drawing.Size(23, 22);
            this.tbIgnoreLinesDelete.Text = "toolStripButton3";
            this.tbIgnoreLinesDelete.Click += new System.EventHandler(this.pmnuIgnoreLinesDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbIgnoreLinesUp
            // 
            this.tbIgnoreLinesUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIgnoreLinesUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.tbIgnoreLinesUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIgnoreLinesUp.Name = "tbIgnoreLinesUp";
            this.tbIgnoreLinesUp.Size = new System.Drawing.Size(23, 22);
            this.tbIgnoreLinesUp.Text = "toolStripButton1";
            this.tbIgnoreLinesUp.Click += new System.EventHandler(this.pmnuIgnoreLinesUp_Click);
            // 
            // tbIgnoreLinesDown
            // 
            this.tbIgnoreLinesDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbIgnoreLinesDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.tbIgnoreLinesDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbIgnoreLinesDown.Name = "tbIgnoreLinesDown";
            this.tbIgnoreLinesDown.Size = new System.Drawing.Size(23, 22);
            this.tbIgnoreLinesDown.Text = "toolStripButton2";
            this.tbIgnoreLinesDown.Click += new System.EventHandler(this.pmnuIgnoreLinesDown_Click);
            // 
            // chkIgnoreLines
            // 
            this.chkIgnoreLines.AutoSize = true;
            this.chkIgnoreLines.Location = new System.Drawing.Point(0, 27);
            this.chkIgnoreLines.Name = "chkIgnoreLines";
            this.chkIgnoreLines.Size = new System.Drawing.Size(361, 17);
            this.chkIgnoreLines.TabIndex = 0;
            this.chkIgnoreLines.Text = "Folgende Zeilen in den Protokolldateien nicht verarbeiten (ignorieren):";
            this.chkIgnoreLines.UseVisualStyleBackColor = true;
            this.chkIgnoreLines.CheckedChanged += new System.EventHandler(this.chkIgnoreLines_CheckedChanged);
            // 
            // lblLogFileIgnoreLines
            // 
            this.lblLogFileIgnoreLines.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLogFileIgnoreLines.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFileIgnoreLines.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblLogFileIgnoreLines.Location = new System.Drawing.Point(0, 0);
            this.lblLogFileIgnoreLines.Name = "lblLogFileIgnoreLines";
            this.lblLogFileIgnoreLines.Size = new System.Drawing.Size(465, 21);
            this.lblLogFileIgnoreLines.TabIndex = 22;
            this.lblLogFileIgnoreLines.Text = " Zeilen ignorieren";
            this.lblLogFileIgnoreLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabReport
            // 
            this.tabReport.Controls.Add(this.pnlReport);
            this.tabReport.Location = new System.Drawing.Point(4, 22);
            this.tabReport.Name = "tabReport";
            this.tabReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabReport.Size = new System.Drawing.Size(472, 382);
            this.tabReport.TabIndex = 2;
            this.tabReport.Text = "Report";
            this.tabReport.UseVisualStyleBackColor = true;
            // 
            // pnlReport
            // 
            this.pnlReport.Controls.Add(this.lblPixel1);
            this.pnlReport.Controls.Add(this.grpReportOutput);
            this.pnlReport.Controls.Add(this.grpExtensions);
            this.pnlReport.Controls.Add(this.lblMaxBarWidth);
            this.pnlReport.Controls.Add(this.nudMaxBarWidth);
            this.pnlReport.Controls.Add(this.lblReport);
            this.pnlReport.Controls.Add(this.lblMaxSubTableItems);
            this.pnlReport.Controls.Add(this.lblMaxTableItems);
            this.pnlReport.Controls.Add(this.nudMaxSubTableItems);
            this.pnlReport.Controls.Add(this.nudMaxTableItems);
            this.pnlReport.Location = new System.Drawing.Point(3, 3);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(465, 375);
            this.pnlReport.TabIndex = 14;
            this.pnlReport.Tag = "REPORT";
            this.pnlReport.Visible = false;
            // 
            // lblPixel1
            // 
            this.lblPixel1.AutoSize = true;
            this.lblPixel1.Location = new System.Drawing.Point(327, 78);
            this.lblPixel1.Name = "lblPixel1";
            this.lblPixel1.Size = new System.Drawing.Size(29, 13);
            this.lblPixel1.TabIndex = 23;
            this.lblPixel1.Text = "Pixel";
            // 
            // grpReportOutput
            // 
            this.grpReportOutput.Controls.Add(this.chkOutputFileAutoOpen);
            this.grpReportOutput.Controls.Add(this.chkOutputMultiFile);
            this.grpReportOutput.Controls.Add(this.lblOutputTemplate);
            this.grpReportOutput.Controls.Add(this.cmbOutputTemplate);
            this.grpReportOutput.Controls.Add(this.btnOutputNameTest);
            this.grpReportOutput.Controls.Add(this.btnOutputPathSel);
            this.grpReportOutput.Controls.Add(this.lblOutputPath);
            this.grpReportOutput.Controls.Add(this.txtOutputPath);
            this.grpReportOutput.Controls.Add(this.txtOutputName);
            this.grpReportOutput.Controls.Add(this.txtOutputExt);
            this.grpReportOutput.Controls.Add(this.lblOutputExt);
            this.grpReportOutput.Controls.Add(this.lblOutputName);
            this.grpReportOutput.Location = new System.Drawing.Point(0, 102);
            this.grpReportOutput.Name = "grpReportOutput";
            this.grpReportOutput.Size = new System.Drawing.Size(465, 156);
            this.grpReportOutput.TabIndex = 4;
            this.grpReportOutput.TabStop = false;
            this.grpReportOutput.Text = "Ausgabedatei";
            // 
            // chkOutputFileAutoOpen
            // 
            this.chkOutputFileAutoOpen.AutoSize = true;
            this.chkOutputFileAutoOpen.Location = new System.Drawing.Point(12, 132);
            this.chkOutputFileAutoOpen.Name = "chkOutputFileAutoOpen";
            this.chkOutputFileAutoOpen.Size = new System.Drawing.Size(260, 17);
            this.chkOutputFileAutoOpen.TabIndex = 21;
            this.chkOutputFileAutoOpen.Text = "Ausgabedatei nach Erstellung automatisch öffnen";
            this.chkOutputFileAutoOpen.UseVisualStyleBackColor = true;
            // 
            // chkOutputMultiFile
            // 
            this.chkOutputMultiFile.AutoSize = true;
            this.chkOutputMultiFile.Location = new System.Drawing.Point(12, 114);
            this.chkOutputMultiFile.Name = "chkOutputMultiFile";
            this.chkOutputMultiFile.Size = new System.Drawing.Size(264, 17);
            this.chkOutputMultiFile.TabIndex = 20;
            this.chkOutputMultiFile.Text = "Für jede Protokolldatei eine Ausgabedatei erstellen";
            this.chkOutputMultiFile.UseVisualStyleBackColor = true;
            // 
            // lblOutputTemplate
            // 
            this.lblOutputTemplate.AutoSize = true;
            this.lblOutputTemplate.Location = new System.Drawing.Point(9, 18);
            this.lblOutputTemplate.Name = "lblOutputTemplate";
            this.lblOutputTemplate.Size = new System.Drawing.Size(47, 13);
            this.lblOutputTemplate.TabIndex = 19;
            this.lblOutputTemplate.Text = "Vorlage:";
            // 
            // cmbOutputTemplate
            // 
            this.cmbOutputTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOutputTemplate.FormattingEnabled = true;
            this.cmbOutputTemplate.Location = new System.Drawing.Point(108, 15);
            this.cmbOutputTemplate.Name = "cmbOutputTemplate";
            this.cmbOutputTemplate.Size = new System.Drawing.Size(348, 21);
            this.cmbOutputTemplate.TabIndex = 0;
            // 
            // btnOutputNameTest
            // 
            this.btnOutputNameTest.Image = global::HttpLogStat.Properties.Resources.ValidCheck;
            this.btnOutputNameTest.Location = new System.Drawing.Point(429, 62);
            this.btnOutputNameTest.Name = "btnOutputNameTest";
            this.btnOutputNameTest.Size = new System.Drawing.Size(28, 23);
            this.btnOutputNameTest.TabIndex = 2;
            this.btnOutputNameTest.UseVisualStyleBackColor = true;
            this.btnOutputNameTest.Click += new System.EventHandler(this.btnOutputNameTest_Click);
            // 
            // btnOutputPathSel
            // 
            this.btnOutputPathSel.Image = global::HttpLogStat.Properties.Resources.FolderSelect;
            this.btnOutputPathSel.Location = new System.Drawing.Point(429, 38);
            this.btnOutputPathSel.Name = "btnOutputPathSel";
            this.btnOutputPathSel.Size = new System.Drawing.Size(28, 23);
            this.btnOutputPathSel.TabIndex = 2;
            this.btnOutputPathSel.UseVisualStyleBackColor = true;
            this.btnOutputPathSel.Click += new System.EventHandler(this.btnOutputPathSel_Click);
            // 
            // lblOutputPath
            // 
            this.lblOutputPath.AutoSize = true;
            this.lblOutputPath.Location = new System.Drawing.Point(9, 42);
            this.lblOutputPath.Name = "lblOutputPath";
            this.lblOutputPath.Size = new System.Drawing.Size(64, 13);
            this.lblOutputPath.TabIndex = 16;
            this.lblOutputPath.Text = "Verzeichnis:";
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Location = new System.Drawing.Point(108, 39);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.Size = new System.Drawing.Size(321, 21);
            this.txtOutputPath.TabIndex = 1;
            // 
            // txtOutputName
            // 
            this.txtOutputName.Location = new System.Drawing.Point(108, 63);
            this.txtOutputName.Name = "txtOutputName";
            this.txtOutputName.Size = new System.Drawing.Size(321, 21);
            this.txtOutputName.TabIndex = 3;
            // 
            // txtOutputExt
            // 
            this.txtOutputExt.Location = new System.Drawing.Point(108, 87);
            this.txtOutputExt.Name = "txtOutputExt";
            this.txtOutputExt.Size = new System.Drawing.Size(81, 21);
            this.txtOutputExt.TabIndex = 4;
            // 
            // lblOutputExt
            // 
            this.lblOutputExt.AutoSize = true;
            this.lblOutputExt.Location = new System.Drawing.Point(9, 90);
            this.lblOutputExt.Name = "lblOutputExt";
            this.lblOutputExt.Size = new System.Drawing.Size(69, 13);
            this.lblOutputExt.TabIndex = 12;
            this.lblOutputExt.Text = "Erweiterung:";
            // 
            // lblOutputName
            // 
            this.lblOutputName.AutoSize = true;
            this.lblOutputName.Location = new System.Drawing.Point(9, 66);
            this.lblOutputName.Name = "lblOutputName";
            this.lblOutputName.Size = new System.Drawing.Size(62, 13);
            this.lblOutputName.TabIndex = 11;
            this.lblOutputName.Text = "Dateiname:";
            // 
            // grpExtensions
            // 
            this.grpExtensions.Controls.Add(this.lblExtImages);
            this.grpExtensions.Controls.Add(this.txtExtImages);
            this.grpExtensions.Controls.Add(this.lblExtDownloads);
            this.grpExtensions.Controls.Add(this.lblExtWebsites);
            this.grpExtensions.Controls.Add(this.txtExtDownloads);
            this.grpExtensions.Controls.Add(this.txtExtWebsites);
            this.grpExtensions.Location = new System.Drawing.Point(0, 264);
            this.grpExtensions.Name = "grpExtensions";
            this.grpExtensions.Size = new System.Drawing.Size(465, 96);
            this.grpExtensions.TabIndex = 5;
            this.grpExtensions.TabStop = false;
            this.grpExtensions.Text = "Dateierweiterungen";
            // 
            // lblExtImages
            // 
            this.lblExtImages.AutoSize = true;
            this.lblExtImages.Location = new System.Drawing.Point(9, 69);
            this.lblExtImages.Name = "lblExtImages";
            this.lblExtImages.Size = new System.Drawing.Size(37, 13);
            this.lblExtImages.TabIndex = 13;
            this.lblExtImages.Text = "Bilder:";
            // 
            // txtExtImages
            // 
            this.txtExtImages.Location = new System.Drawing.Point(108, 66);
            this.txtExtImages.Name = "txtExtImages";
            this.txtExtImages.Size = new System.Drawing.Size(348, 21);
            this.txtExtImages.TabIndex = 2;
            // 
            // lblExtDownloads
            // 
            this.lblExtDownloads.AutoSize = true;
            this.lblExtDownloads.Location = new System.Drawing.Point(9, 45);
            this.lblExtDownloads.Name = "lblExtDownloads";
            this.lblExtDownloads.Size = new System.Drawing.Size(63, 13);
            this.lblExtDownloads.TabIndex = 11;
            this.lblExtDownloads.Text = "Downloads:";
            // 
            // lblExtWebsites
            // 
            this.lblExtWebsites.AutoSize = true;
            this.lblExtWebsites.Location = new System.Drawing.Point(9, 21);
            this.lblExtWebsites.Name = "lblExtWebsites";
            this.lblExtWebsites.Size = new System.Drawing.Size(62, 13);
            this.lblExtWebsites.TabIndex = 10;
            this.lblExtWebsites.Text = "Webseiten:";
            // 
            // txtExtDownloads
            // 
            this.txtExtDownloads.Location = new System.Drawing.Point(108, 42);
            this.txtExtDownloads.Name = "txtExtDownloads";
            this.txtExtDownloads.Size = new System.Drawing.Size(348, 21);
            this.txtExtDownloads.TabIndex = 1;
            // 
            // txtExtWebsites
            // 
            this.txtExtWebsites.Location = new System.Drawing.Point(108, 18);
            this.txtExtWebsites.Name = "txtExtWebsites";
            this.txtExtWebsites.Size = new System.Drawing.Size(348, 21);
            this.txtExtWebsites.TabIndex = 0;
            // 
            // lblMaxBarWidth
            // 
            this.lblMaxBarWidth.AutoSize = true;
            this.lblMaxBarWidth.Location = new System.Drawing.Point(0, 78);
            this.lblMaxBarWidth.Name = "lblMaxBarWidth";
            this.lblMaxBarWidth.Size = new System.Drawing.Size(152, 13);
            this.lblMaxBarWidth.TabIndex = 22;
            this.lblMaxBarWidth.Text = "Max. Bereite der Balkengrafik:";
            // 
            // nudMaxBarWidth
            // 
            this.nudMaxBarWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMaxBarWidth.Location = new System.Drawing.Point(270, 75);
            this.nudMaxBarWidth.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.nudMaxBarWidth.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMaxBarWidth.Name = "nudMaxBarWidth";
            this.nudMaxBarWidth.Size = new System.Drawing.Size(54, 21);
            this.nudMaxBarWidth.TabIndex = 1;
            this.nudMaxBarWidth.ThousandsSeparator = true;
            this.nudMaxBarWidth.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblReport
            // 
            this.lblReport.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReport.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblReport.Location = new System.Drawing.Point(0, 0);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(465, 21);
            this.lblReport.TabIndex = 19;
            this.lblReport.Text = " Report";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxSubTableItems
            // 
            this.lblMaxSubTableItems.AutoSize = true;
            this.lblMaxSubTableItems.Location = new System.Drawing.Point(0, 54);
            this.lblMaxSubTableItems.Name = "lblMaxSubTableItems";
            this.lblMaxSubTableItems.Size = new System.Drawing.Size(213, 13);
            this.lblMaxSubTableItems.TabIndex = 15;
            this.lblMaxSubTableItems.Text = "Max. Anzahl der Einträge pro Untertabelle:";
            // 
            // lblMaxTableItems
            // 
            this.lblMaxTableItems.AutoSize = true;
            this.lblMaxTableItems.Location = new System.Drawing.Point(0, 30);
            this.lblMaxTableItems.Name = "lblMaxTableItems";
            this.lblMaxTableItems.Size = new System.Drawing.Size(188, 13);
            this.lblMaxTableItems.TabIndex = 15;
            this.lblMaxTableItems.Text = "Max. Anzahl der Einträge pro Tabelle:";
            // 
            // nudMaxSubTableItems
            // 
            this.nudMaxSubTableItems.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxSubTableItems.Location = new System.Drawing.Point(270, 51);
            this.nudMaxSubTableItems.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxSubTableItems.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxSubTableItems.Name = "nudMaxSubTableItems";
            this.nudMaxSubTableItems.Size = new System.Drawing.Size(54, 21);
            this.nudMaxSubTableItems.TabIndex = 0;
            this.nudMaxSubTableItems.ThousandsSeparator = true;
            this.nudMaxSubTableItems.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // nudMaxTableItems
            // 
            this.nudMaxTableItems.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxTableItems.Location = new System.Drawing.Point(270, 27);
            this.nudMaxTableItems.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxTableItems.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudMaxTableItems.Name = "nudMaxTableItems";
            this.nudMaxTableItems.Size = new System.Drawing.Size(54, 21);
            this.nudMaxTableItems.TabIndex = 0;
            this.nudMaxTableItems.ThousandsSeparator = true;
            this.nudMaxTableItems.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // tabReportExtended
            // 
            this.tabReportExtended.Controls.Add(this.pnlReportExtended);
            this.tabReportExtended.Location = new System.Drawing.Point(4, 22);
            this.tabReportExtended.Name = "tabReportExtended";
            this.tabReportExtended.Padding = new System.Windows.Forms.Padding(3);
            this.tabReportExtended.Size = new System.Drawing.Size(472, 382);
            this.tabReportExtended.TabIndex = 7;
            this.tabReportExtended.Text = "Extended";
            this.tabReportExtended.UseVisualStyleBackColor = true;
            // 
            // pnlReportExtended
            // 
            this.pnlReportExtended.Controls.Add(this.chkHideNotOkItems);
            this.pnlReportExtended.Controls.Add(this.grpFileDesc);
            this.pnlReportExtended.Controls.Add(this.grpHostnames);
            this.pnlReportExtended.Controls.Add(this.chkErrorsNoRefUseIP);
            this.pnlReportExtended.Controls.Add(this.lblReportExtended);
            this.pnlReportExtended.Location = new System.Drawing.Point(3, 3);
            this.pnlReportExtended.Name = "pnlReportExtended";
            this.pnlReportExtended.Size = new System.Drawing.Size(465, 375);
            this.pnlReportExtended.TabIndex = 15;
            this.pnlReportExtended.Tag = "REPORT_EXTENDED";
            this.pnlReportExtended.Visible = false;
            // 
            // chkHideNotOkItems
            // 
            this.chkHideNotOkItems.AutoSize = true;
            this.chkHideNotOkItems.Location = new System.Drawing.Point(0, 45);
            this.chkHideNotOkItems.Name = "chkHideNotOkItems";
            this.chkHideNotOkItems.Size = new System.Drawing.Size(266, 17);
            this.chkHideNotOkItems.TabIndex = 27;
            this.chkHideNotOkItems.Text = "Einträge ohne erfolgreiche Zugriffe nicht anzeigen";
            this.chkHideNotOkItems.UseVisualStyleBackColor = true;
            // 
            // grpFileDesc
            // 
            this.grpFileDesc.Controls.Add(this.btnFileDescFileSel);
            this.grpFileDesc.Controls.Add(this.chkShowFileDesc);
            this.grpFileDesc.Controls.Add(this.lblFileDescFile);
            this.grpFileDesc.Controls.Add(this.lblFileDescFormat);
            this.grpFileDesc.Controls.Add(this.lblFileDescSample);
            this.grpFileDesc.Controls.Add(this.txtFileDescFile);
            this.grpFileDesc.Controls.Add(this.txtFileDescFormat);
            this.grpFileDesc.Location = new System.Drawing.Point(0, 150);
            this.grpFileDesc.Name = "grpFileDesc";
            this.grpFileDesc.Size = new System.Drawing.Size(465, 120);
            this.grpFileDesc.TabIndex = 26;
            this.grpFileDesc.TabStop = false;
            this.grpFileDesc.Text = "Dateibezeichnungen";
            // 
            // btnFileDescFileSel
            // 
            this.btnFileDescFileSel.Image = global::HttpLogStat.Properties.Resources.FolderSelect;
            this.btnFileDescFileSel.Location = new System.Drawing.Point(429, 89);
            this.btnFileDescFileSel.Name = "btnFileDescFileSel";
            this.btnFileDescFileSel.Size = new System.Drawing.Size(28, 23);
            this.btnFileDescFileSel.TabIndex = 27;
            this.btnFileDescFileSel.UseVisualStyleBackColor = true;
            this.btnFileDescFileSel.Click += new System.EventHandler(this.btnFileDescFileSel_Click);
            // 
            // chkShowFileDesc
            // 
            this.chkShowFileDesc.AutoSize = true;
            this.chkShowFileDesc.Location = new System.Drawing.Point(9, 18);
            this.chkShowFileDesc.Name = "chkShowFileDesc";
            this.chkShowFileDesc.Size = new System.Drawing.Size(218, 17);
            this.chkShowFileDesc.TabIndex = 23;
            this.chkShowFileDesc.Text = "Dateibezeichnungen im Report anzeigen";
            this.chkShowFileDesc.UseVisualStyleBackColor = true;
            this.chkShowFileDesc.CheckedChanged += new System.EventHandler(this.chkShowFileDesc_CheckedChanged);
            // 
            // lblFileDescFile
            // 
            this.lblFileDescFile.AutoSize = true;
            this.lblFileDescFile.Location = new System.Drawing.Point(24, 75);
            this.lblFileDescFile.Name = "lblFileDescFile";
            this.lblFileDescFile.Size = new System.Drawing.Size(185, 13);
            this.lblFileDescFile.TabIndex = 25;
            this.lblFileDescFile.Text = "Dateibezeichnungen laden aus Datei:";
            // 
            // lblFileDescFormat
            // 
            this.lblFileDescFormat.AutoSize = true;
            this.lblFileDescFormat.Location = new System.Drawing.Point(25, 39);
            this.lblFileDescFormat.Name = "lblFileDescFormat";
            this.lblFileDescFormat.Size = new System.Drawing.Size(198, 13);
            this.lblFileDescFormat.TabIndex = 25;
            this.lblFileDescFormat.Text = "Anzeigeformat für Dateibezeichnungen:";
            // 
            // lblFileDescSample
            // 
            this.lblFileDescSample.AutoSize = true;
            this.lblFileDescSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFileDescSample.Location = new System.Drawing.Point(246, 57);
            this.lblFileDescSample.Name = "lblFileDescSample";
            this.lblFileDescSample.Size = new System.Drawing.Size(157, 13);
            this.lblFileDescSample.TabIndex = 26;
            this.lblFileDescSample.Text = "Beispiel: \"%F (%D)\" oder \"%D\"";
            // 
            // txtFileDescFile
            // 
            this.txtFileDescFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtFileDescFile.Location = new System.Drawing.Point(27, 90);
            this.txtFileDescFile.Name = "txtFileDescFile";
            this.txtFileDescFile.Size = new System.Drawing.Size(402, 21);
            this.txtFileDescFile.TabIndex = 24;
            // 
            // txtFileDescFormat
            // 
            this.txtFileDescFormat.Location = new System.Drawing.Point(246, 36);
            this.txtFileDescFormat.Name = "txtFileDescFormat";
            this.txtFileDescFormat.Size = new System.Drawing.Size(210, 21);
            this.txtFileDescFormat.TabIndex = 24;
            // 
            // grpHostnames
            // 
            this.grpHostnames.Controls.Add(this.chkShowHostnames);
            this.grpHostnames.Controls.Add(this.lblHostFormat);
            this.grpHostnames.Controls.Add(this.lblHostFormatSample);
            this.grpHostnames.Controls.Add(this.txtHostFormat);
            this.grpHostnames.Location = new System.Drawing.Point(0, 66);
            this.grpHostnames.Name = "grpHostnames";
            this.grpHostnames.Size = new System.Drawing.Size(465, 78);
            this.grpHostnames.TabIndex = 25;
            this.grpHostnames.TabStop = false;
            this.grpHostnames.Text = "Hostnamen";
            // 
            // chkShowHostnames
            // 
            this.chkShowHostnames.AutoSize = true;
            this.chkShowHostnames.Location = new System.Drawing.Point(9, 18);
            this.chkShowHostnames.Name = "chkShowHostnames";
            this.chkShowHostnames.Size = new System.Drawing.Size(174, 17);
            this.chkShowHostnames.TabIndex = 20;
            this.chkShowHostnames.Text = "Hostnamen im Report anzeigen";
            this.chkShowHostnames.UseVisualStyleBackColor = true;
            this.chkShowHostnames.CheckedChanged += new System.EventHandler(this.chkShowHostnames_CheckedChanged);
            // 
            // lblHostFormat
            // 
            this.lblHostFormat.AutoSize = true;
            this.lblHostFormat.Location = new System.Drawing.Point(25, 39);
            this.lblHostFormat.Name = "lblHostFormat";
            this.lblHostFormat.Size = new System.Drawing.Size(195, 13);
            this.lblHostFormat.TabIndex = 22;
            this.lblHostFormat.Text = "Anzeigeformat für Hostbezeichnungen:";
            // 
            // lblHostFormatSample
            // 
            this.lblHostFormatSample.AutoSize = true;
            this.lblHostFormatSample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblHostFormatSample.Location = new System.Drawing.Point(246, 57);
            this.lblHostFormatSample.Name = "lblHostFormatSample";
            this.lblHostFormatSample.Size = new System.Drawing.Size(101, 13);
            this.lblHostFormatSample.TabIndex = 22;
            this.lblHostFormatSample.Text = "Beispiel: \"%H (%I)\"";
            // 
            // txtHostFormat
            // 
            this.txtHostFormat.Location = new System.Drawing.Point(246, 36);
            this.txtHostFormat.Name = "txtHostFormat";
            this.txtHostFormat.Size = new System.Drawing.Size(210, 21);
            this.txtHostFormat.TabIndex = 21;
            // 
            // chkErrorsNoRefUseIP
            // 
            this.chkErrorsNoRefUseIP.AutoSize = true;
            this.chkErrorsNoRefUseIP.Location = new System.Drawing.Point(0, 27);
            this.chkErrorsNoRefUseIP.Name = "chkErrorsNoRefUseIP";
            this.chkErrorsNoRefUseIP.Size = new System.Drawing.Size(285, 17);
            this.chkErrorsNoRefUseIP.TabIndex = 24;
            this.chkErrorsNoRefUseIP.Text = "Host-IP bei fehlendem Referrer in Fehlerliste anzeigen";
            this.chkErrorsNoRefUseIP.UseVisualStyleBackColor = true;
            // 
            // lblReportExtended
            // 
            this.lblReportExtended.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReportExtended.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportExtended.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblReportExtended.Location = new System.Drawing.Point(0, 0);
            this.lblReportExtended.Name = "lblReportExtended";
            this.lblReportExtended.Size = new System.Drawing.Size(465, 21);
            this.lblReportExtended.TabIndex = 19;
            this.lblReportExtended.Text = " Report / Erweitert";
            this.lblReportExtended.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabReportWatch
            // 
            this.tabReportWatch.Controls.Add(this.pnlReportWatch);
            this.tabReportWatch.Location = new System.Drawing.Point(4, 22);
            this.tabReportWatch.Name = "tabReportWatch";
            this.tabReportWatch.Padding = new System.Windows.Forms.Padding(3);
            this.tabReportWatch.Size = new System.Drawing.Size(472, 382);
            this.tabReportWatch.TabIndex = 5;
            this.tabReportWatch.Text = "Watch";
            this.tabReportWatch.UseVisualStyleBackColor = true;
            // 
            // pnlReportWatch
            // 
            this.pnlReportWatch.Controls.Add(this.lblWatchTable);
            this.pnlReportWatch.Controls.Add(this.cmbWatchTable);
            this.pnlReportWatch.Controls.Add(this.pnlReportWatchList);
            this.pnlReportWatch.Controls.Add(this.lblReportWatch);
            this.pnlReportWatch.Location = new System.Drawing.Point(3, 3);
            this.pnlReportWatch.Name = "pnlReportWatch";
            this.pnlReportWatch.Size = new System.Drawing.Size(465, 375);
            this.pnlReportWatch.TabIndex = 16;
            this.pnlReportWatch.Tag = "REPORT_WATCH";
            this.pnlReportWatch.Visible = false;
            // 
            // lblWatchTable
            // 
            this.lblWatchTable.AutoSize = true;
            this.lblWatchTable.Location = new System.Drawing.Point(0, 30);
            this.lblWatchTable.Name = "lblWatchTable";
            this.lblWatchTable.Size = new System.Drawing.Size(106, 13);
            this.lblWatchTable.TabIndex = 28;
            this.lblWatchTable.Text = "Überwachte Tabelle:";
            // 
            // cmbWatchTable
            // 
            this.cmbWatchTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWatchTable.FormattingEnabled = true;
            this.cmbWatchTable.Location = new System.Drawing.Point(153, 27);
            this.cmbWatchTable.Name = "cmbWatchTable";
            this.cmbWatchTable.Size = new System.Drawing.Size(312, 21);
            this.cmbWatchTable.TabIndex = 27;
            this.cmbWatchTable.SelectedIndexChanged += new System.EventHandler(this.cmbWatchTable_SelectedIndexChanged);
            // 
            // pnlReportWatchList
            // 
            this.pnlReportWatchList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlReportWatchList.Controls.Add(this.lvWatchList);
            this.pnlReportWatchList.Controls.Add(this.tbWatchList);
            this.pnlReportWatchList.Location = new System.Drawing.Point(0, 54);
            this.pnlReportWatchList.Name = "pnlReportWatchList";
            this.pnlReportWatchList.Size = new System.Drawing.Size(465, 321);
            this.pnlReportWatchList.TabIndex = 26;
            // 
            // lvWatchList
            // 
            this.lvWatchList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWatchCaption,
            this.colWatchTerm,
            this.colWatchCaseSens});
            this.lvWatchList.ContextMenuStrip = this.pmnuWatchList;
            this.lvWatchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWatchList.FullRowSelect = true;
            this.lvWatchList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvWatchList.HideSelection = false;
            this.lvWatchList.Location = new System.Drawing.Point(0, 25);
            this.lvWatchList.MultiSelect = false;
            this.lvWatchList.Name = "lvWatchList";
            this.lvWatchList.ShowItemToolTips = true;
            this.lvWatchList.Size = new System.Drawing.Size(465, 296);
            this.lvWatchList.TabIndex = 2;
            this.lvWatchList.UseCompatibleStateImageBehavior = false;
            this.lvWatchList.View = System.Windows.Forms.View.Details;
            this.lvWatchList.SelectedIndexChanged += new System.EventHandler(this.lvWatchList_SelectedIndexChanged);
            this.lvWatchList.DoubleClick += new System.EventHandler(this.lvWatchList_DoubleClick);
            // 
            // colWatchCaption
            // 
            this.colWatchCaption.Text = "Bezeichnung";
            this.colWatchCaption.Width = 120;
            // 
            // colWatchTerm
            // 
            this.colWatchTerm.Text = "Suchausdruck";
            this.colWatchTerm.Width = 260;
            // 
            // colWatchCaseSens
            // 
            this.colWatchCaseSens.Text = "G / K";
            this.colWatchCaseSens.Width = 50;
            // 
            // pmnuWatchList
            // 
            this.pmnuWatchList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuWatchListAdd,
            this.pmnuWatchListEdit,
            this.toolStripSeparator5,
            this.pmnuWatchListDelete,
            this.toolStripSeparator6,
            this.pmnuWatchListUp,
            this.pmnuWatchListDown});
            this.pmnuWatchList.Name = "pmnuIgnoreLines";
            this.pmnuWatchList.Size = new System.Drawing.Size(264, 126);
            // 
            // pmnuWatchListAdd
            // 
            this.pmnuWatchListAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.pmnuWatchListAdd.Name = "pmnuWatchListAdd";
            this.pmnuWatchListAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.pmnuWatchListAdd.Size = new System.Drawing.Size(263, 22);
            this.pmnuWatchListAdd.Text = "Neuen Eintrag hinzufügen...";
            this.pmnuWatchListAdd.Click += new System.EventHandler(this.pmnuWatchListAdd_Click);
            // 
            // pmnuWatchListEdit
            // 
            this.pmnuWatchListEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.pmnuWatchListEdit.Name = "pmnuWatchListEdit";
            this.pmnuWatchListEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.pmnuWatchListEdit.Size = new System.Drawing.Size(263, 22);
            this.pmnuWatchListEdit.Text = "Eintrag bearbeiten...";
            this.pmnuWatchListEdit.Click += new System.EventHandler(this.pmnuWatchListEdit_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuWatchListDelete
            // 
            this.pmnuWatchListDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.pmnuWatchListDelete.Name = "pmnuWatchListDelete";
            this.pmnuWatchListDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.pmnuWatchListDelete.Size = new System.Drawing.Size(263, 22);
            this.pmnuWatchListDelete.Text = "Eintrag entfernen";
            this.pmnuWatchListDelete.Click += new System.EventHandler(this.pmnuWatchListDelete_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(260, 6);
            // 
            // pmnuWatchListUp
            // 
            this.pmnuWatchListUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.pmnuWatchListUp.Name = "pmnuWatchListUp";
            this.pmnuWatchListUp.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Space))));
            this.pmnuWatchListUp.Size = new System.Drawing.Size(263, 22);
            this.pmnuWatchListUp.Text = "Nach oben verschieben";
            this.pmnuWatchListUp.Click += new System.EventHandler(this.pmnuWatchListUp_Click);
            // 
            // pmnuWatchListDown
            // 
            this.pmnuWatchListDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.pmnuWatchListDown.Name = "pmnuWatchListDown";
            this.pmnuWatchListDown.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)));
            this.pmnuWatchListDown.Size = new System.Drawing.Size(263, 22);
            this.pmnuWatchListDown.Text = "Nach unten verschieben";
            this.pmnuWatchListDown.Click += new System.EventHandler(this.pmnuWatchListDown_Click);
            // 
            // tbWatchList
            // 
            this.tbWatchList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbWatchListAdd,
            this.tbWatchListEdit,
            this.toolStripSeparator3,
            this.tbWatchListDelete,
            this.toolStripSeparator4,
            this.tbWatchListUp,
            this.tbWatchListDown});
            this.tbWatchList.Location = new System.Drawing.Point(0, 0);
            this.tbWatchList.Name = "tbWatchList";
            this.tbWatchList.Size = new System.Drawing.Size(465, 25);
            this.tbWatchList.TabIndex = 1;
            // 
            // tbWatchListAdd
            // 
            this.tbWatchListAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbWatchListAdd.Image = global::HttpLogStat.Properties.Resources.EntryAdd;
            this.tbWatchListAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbWatchListAdd.Name = "tbWatchListAdd";
            this.tbWatchListAdd.Size = new System.Drawing.Size(23, 22);
            this.tbWatchListAdd.Text = "toolStripButton1";
            this.tbWatchListAdd.Click += new System.EventHandler(this.pmnuWatchListAdd_Click);
            // 
            // tbWatchListEdit
            // 
            this.tbWatchListEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbWatchListEdit.Image = global::HttpLogStat.Properties.Resources.EntryEdit;
            this.tbWatchListEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbWatchListEdit.Name = "tbWatchListEdit";
            this.tbWatchListEdit.Size = new System.Drawing.Size(23, 22);
            this.tbWatchListEdit.Text = "toolStripButton2";
            this.tbWatchListEdit.Click += new System.EventHandler(this.pmnuWatchListEdit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbWatchListDelete
            // 
            this.tbWatchListDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbWatchListDelete.Image = global::HttpLogStat.Properties.Resources.EntryDelete;
            this.tbWatchListDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbWatchListDelete.Name = "tbWatchListDelete";
            this.tbWatchListDelete.Size = new System.Drawing.Size(23, 22);
            this.tbWatchListDelete.Text = "toolStripButton3";
            this.tbWatchListDelete.Click += new System.EventHandler(this.pmnuWatchListDelete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tbWatchListUp
            // 
            this.tbWatchListUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbWatchListUp.Image = global::HttpLogStat.Properties.Resources.ArrowUp;
            this.tbWatchListUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbWatchListUp.Name = "tbWatchListUp";
            this.tbWatchListUp.Size = new System.Drawing.Size(23, 22);
            this.tbWatchListUp.Text = "toolStripButton1";
            this.tbWatchListUp.Click += new System.EventHandler(this.pmnuWatchListUp_Click);
            // 
            // tbWatchListDown
            // 
            this.tbWatchListDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbWatchListDown.Image = global::HttpLogStat.Properties.Resources.ArrowDown;
            this.tbWatchListDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbWatchListDown.Name = "tbWatchListDown";
            this.tbWatchListDown.Size = new System.Drawing.Size(23, 22);
            this.tbWatchListDown.Text = "toolStripButton2";
            this.tbWatchListDown.Click += new System.EventHandler(this.pmnuWatchListDown_Click);
            // 
            // lblReportWatch
            // 
            this.lblReportWatch.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReportWatch.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportWatch.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblReportWatch.Location = new System.Drawing.Point(0, 0);
            this.lblReportWatch.Name = "lblReportWatch";
            this.lblReportWatch.Size = new System.Drawing.Size(465, 21);
            this.lblReportWatch.TabIndex = 22;
            this.lblReportWatch.Text = " Überwachte Einträge";
            this.lblReportWatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabReportOutput
            // 
            this.tabReportOutput.Controls.Add(this.pnlReportOutput);
            this.tabReportOutput.Location = new System.Drawing.Point(4, 22);
            this.tabReportOutput.Name = "tabReportOutput";
            this.tabReportOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tabReportOutput.Size = new System.Drawing.Size(472, 382);
            this.tabReportOutput.TabIndex = 3;
            this.tabReportOutput.Text = "ReportItems";
            this.tabReportOutput.UseVisualStyleBackColor = true;
            // 
            // pnlReportOutput
            // 
            this.pnlReportOutput.Controls.Add(this.lblReportOutput);
            this.pnlReportOutput.Controls.Add(this.tvOutItems);
            this.pnlReportOutput.Location = new System.Drawing.Point(3, 3);
            this.pnlReportOutput.Name = "pnlReportOutput";
            this.pnlReportOutput.Size = new System.Drawing.Size(465, 375);
            this.pnlReportOutput.TabIndex = 6;
            this.pnlReportOutput.Tag = "REPORT_OUTPUT";
            // 
            // lblReportOutput
            // 
            this.lblReportOutput.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReportOutput.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportOutput.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblReportOutput.Location = new System.Drawing.Point(0, 0);
            this.lblReportOutput.Name = "lblReportOutput";
            this.lblReportOutput.Size = new System.Drawing.Size(465, 21);
            this.lblReportOutput.TabIndex = 1;
            this.lblReportOutput.Text = " Report / Ausgabe";
            this.lblReportOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvOutItems
            // 
            this.tvOutItems.CheckBoxes = true;
            this.tvOutItems.ImageIndex = 0;
            this.tvOutItems.ImageList = this.ilProfile;
            this.tvOutItems.ItemHeight = 16;
            this.tvOutItems.Location = new System.Drawing.Point(0, 27);
            this.tvOutItems.Name = "tvOutItems";
            this.tvOutItems.SelectedImageIndex = 0;
            this.tvOutItems.Size = new System.Drawing.Size(465, 348);
            this.tvOutItems.TabIndex = 0;
            // 
            // ilProfile
            // 
            this.ilProfile.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProfile.ImageStream")));
            this.ilProfile.TransparentColor = System.Drawing.Color.Transparent;
            this.ilProfile.Images.SetKeyName(0, "Config.png");
            this.ilProfile.Images.SetKeyName(1, "LogFile.png");
            this.ilProfile.Images.SetKeyName(2, "Report.png");
            this.ilProfile.Images.SetKeyName(3, "ReportOutput.png");
            this.ilProfile.Images.SetKeyName(4, "Report14.png");
            this.ilProfile.Images.SetKeyName(5, "Analyze.png");
            this.ilProfile.Images.SetKeyName(6, "Table13.png");
            this.ilProfile.Images.SetKeyName(7, "LogFileIgnoreLines.png");
            this.ilProfile.Images.SetKeyName(8, "TableWatch.png");
            this.ilProfile.Images.SetKeyName(9, "TableWatch13.png");
            this.ilProfile.Images.SetKeyName(10, "TableMulti13.png");
            this.ilProfile.Images.SetKeyName(11, "LogFileIncludeLines.png");
            this.ilProfile.Images.SetKeyName(12, "LogFileSearchReplace.png");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = global::HttpLogStat.Properties.Resources.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(582, 393);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dlgOpen
            // 
            this.dlgOpen.AddExtension = false;
            this.dlgOpen.CheckFileExists = false;
            // 
            // tvOpt
            // 
            this.tvOpt.HideSelection = false;
            this.tvOpt.ImageIndex = 0;
            this.tvOpt.ImageList = this.ilProfile;
            this.tvOpt.Indent = 19;
            this.tvOpt.ItemHeight = 18;
            this.tvOpt.Location = new System.Drawing.Point(9, 9);
            this.tvOpt.Name = "tvOpt";
            this.tvOpt.SelectedImageIndex = 0;
            this.tvOpt.Size = new System.Drawing.Size(219, 375);
            this.tvOpt.TabIndex = 1;
            this.tvOpt.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvOpt_AfterSelect);
            // 
            // pnlOpt
            // 
            this.pnlOpt.Location = new System.Drawing.Point(233, 6);
            this.pnlOpt.Name = "pnlOpt";
            this.pnlOpt.Size = new System.Drawing.Size(469, 381);
            this.pnlOpt.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::HttpLogStat.Properties.Resources.Help;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(9, 390);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(120, 24);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Hilfe";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Image = global::HttpLogStat.Properties.Resources.Ok;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(459, 393);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // formProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(712, 424);
            this.Controls.Add(this.tcProfile);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlOpt);
            this.Controls.Add(this.tvOpt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Profil";
            this.Load += new System.EventHandler(this.formProfile_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formProfile_KeyDown);
            this.tcProfile.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.tabLogFile.ResumeLayout(false);
            this.pnlLogFile.ResumeLayout(false);
            this.pnlLogFile.PerformLayout();
            this.grpDebugOutput.ResumeLayout(false);
            this.grpDebugOutput.PerformLayout();
            this.grpLogFileFmt.ResumeLayout(false);
            this.grpLogFileFmt.PerformLayout();
            this.tabLogFileSearchReplace.ResumeLayout(false);
            this.pnlLogFileSearchReplace.ResumeLayout(false);
            this.grpAnonIPReplace.ResumeLayout(false);
            this.grpAnonIPReplace.PerformLayout();
            this.grpLogLineSearchReplace.ResumeLayout(false);
            this.grpLogLineSearchReplace.PerformLayout();
            this.tabLogFileIncludeLines.ResumeLayout(false);
            this.pnlLogFileIncludeLines.ResumeLayout(false);
            this.pnlLogFileIncludeLines.PerformLayout();
            this.pnlIncludeLines.ResumeLayout(false);
            this.pnlIncludeLines.PerformLayout();
            this.pmnuIncludeLines.ResumeLayout(false);
            this.tbIncludeLines.ResumeLayout(false);
            this.tbIncludeLines.PerformLayout();
            this.tabLogFileIgnoreLines.ResumeLayout(false);
            this.pnlLogFileIgnoreLines.ResumeLayout(false);
            this.pnlLogFileIgnoreLines.PerformLayout();
            this.pnlIgnoreLines.ResumeLayout(false);
            this.pnlIgnoreLines.PerformLayout();
            this.pmnuIgnoreLines.ResumeLayout(false);
            this.tbIgnoreLines.ResumeLayout(false);
            this.tbIgnoreLines.PerformLayout();
            this.tabReport.ResumeLayout(false);
            this.pnlReport.ResumeLayout(false);
            this.pnlReport.PerformLayout();
            this.grpReportOutput.ResumeLayout(false);
            this.grpReportOutput.PerformLayout();
            this.grpExtensions.ResumeLayout(false);
            this.grpExtensions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBarWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSubTableItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTableItems)).EndInit();
            this.tabReportExtended.ResumeLayout(false);
            this.pnlReportExtended.ResumeLayout(false);
            this.pnlReportExtended.PerformLayout();
            this.grpFileDesc.ResumeLayout(false);
            this.grpFileDesc.PerformLayout();
            this.grpHostnames.ResumeLayout(false);
            this.grpHostnames.PerformLayout();
            this.tabReportWatch.ResumeLayout(false);
            this.pnlReportWatch.ResumeLayout(false);
            this.pnlReportWatch.PerformLayout();
            this.pnlReportWatchList.ResumeLayout(false);
            this.pnlReportWatchList.PerformLayout();
            this.pmnuWatchList.ResumeLayout(false);
            this.tbWatchList.ResumeLayout(false);
            this.tbWatchList.PerformLayout();
            this.tabReportOutput.ResumeLayout(false);
            this.pnlReportOutput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
