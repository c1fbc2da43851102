namespace HttpLogStat
{
	partial class formMain
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.lblTimeRead = new System.Windows.Forms.Label();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOutputFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditProfileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditProfileEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditProfileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditProfileDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExtrasDnsResolver = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpEMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDonate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.grpProfiles = new System.Windows.Forms.GroupBox();
            this.lvProfiles = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colHost = new System.Windows.Forms.ColumnHeader();
            this.colLogs = new System.Windows.Forms.ColumnHeader();
            this.tbMain = new System.Windows.Forms.ToolStrip();
            this.tbFileAnalyze = new System.Windows.Forms.ToolStripButton();
            this.tbFileOutputFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbProfileNew = new System.Windows.Forms.ToolStripButton();
            this.tbProfileEdit = new System.Windows.Forms.ToolStripButton();
            this.tbProfileDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDnsResolver = new System.Windows.Forms.ToolStripButton();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.tsslStateText = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTimeProcess = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.mnuMain.SuspendLayout();
            this.grpProfiles.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTimeRead
            // 
            this.lblTimeRead.AutoSize = true;
            this.lblTimeRead.Location = new System.Drawing.Point(201, 303);
            this.lblTimeRead.Name = "lblTimeRead";
            this.lblTimeRead.Size = new System.Drawing.Size(51, 13);
            this.lblTimeRead.TabIndex = 1;
            this.lblTimeRead.Text = "00:00:00";
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuExtras,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(553, 24);
            this.mnuMain.TabIndex = 2;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileAnalyze,
            this.mnuFileOutputFileOpen,
            this.toolStripMenuItem1,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(44, 20);
            this.mnuFile.Text = "&Datei";
            // 
            // mnuFileAnalyze
            // 
            this.mnuFileAnalyze.Image = global::HttpLogStat.Properties.Resources.Analyze;
            this.mnuFileAnalyze.Name = "mnuFileAnalyze";
            this.mnuFileAnalyze.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnuFileAnalyze.Size = new System.Drawing.Size(207, 22);
            this.mnuFileAnalyze.Text = "Report erstellen";
            this.mnuFileAnalyze.Click += new System.EventHandler(this.mnuFileAnalyze_Click);
            // 
            // mnuFileOutputFileOpen
            // 
            this.mnuFileOutputFileOpen.Image = global::HttpLogStat.Properties.Resources.Report;
            this.mnuFileOutputFileOpen.Name = "mnuFileOutputFileOpen";
            this.mnuFileOutputFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuFileOutputFileOpen.Size = new System.Drawing.Size(207, 22);
            this.mnuFileOutputFileOpen.Text = "Report anzeigen";
            this.mnuFileOutputFileOpen.Click += new System.EventHandler(this.mnuFileOutputFileOpen_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Image = global::HttpLogStat.Properties.Resources.Exit;
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.mnuFileExit.Size = new System.Drawing.Size(207, 22);
            this.mnuFileExit.Text = "&Beenden";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditProfileNew,
            this.mnuEditProfileEdit,
            this.mnuEditProfileDelete,
            this.toolStripMenuItem4,
            this.mnuEditProfileDuplicate});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(71, 20);
            this.mnuEdit.Text = "&Bearbeiten";
            // 
            // mnuEditProfileNew
            // 
            this.mnuEditProfileNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditProfileNew.Image")));
            this.mnuEditProfileNew.Name = "mnuEditProfileNew";
            this.mnuEditProfileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuEditProfileNew.Size = new System.Drawing.Size(240, 22);
            this.mnuEditProfileNew.Text = "&Neues Profil erstellen...";
            this.mnuEditProfileNew.Click += new System.EventHandler(this.mnuEditProfileNew_Click);
            // 
            // mnuEditProfileEdit
            // 
            this.mnuEditProfileEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditProfileEdit.Image")));
            this.mnuEditProfileEdit.Name = "mnuEditProfileEdit";
            this.mnuEditProfileEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.mnuEditProfileEdit.Size = new System.Drawing.Size(240, 22);
            this.mnuEditProfileEdit.Text = "Profil b&earbeiten...";
            this.mnuEditProfileEdit.Click += new System.EventHandler(this.mnuEditProfileEdit_Click);
            // 
            // mnuEditProfileDelete
            // 
            this.mnuEditProfileDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditProfileDelete.Image")));
            this.mnuEditProfileDelete.Name = "mnuEditProfileDelete";
            this.mnuEditProfileDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuEditProfileDelete.Size = new System.Drawing.Size(240, 22);
            this.mnuEditProfileDelete.Text = "Profil löschen";
            this.mnuEditProfileDelete.Click += new System.EventHandler(this.mnuEditProfileDelete_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuEditProfileDuplicate
            // 
            this.mnuEditProfileDuplicate.Image = global::HttpLogStat.Properties.Resources.ReportDuplicate;
            this.mnuEditProfileDuplicate.Name = "mnuEditProfileDuplicate";
            this.mnuEditProfileDuplicate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnuEditProfileDuplicate.Size = new System.Drawing.Size(240, 22);
            this.mnuEditProfileDuplicate.Text = "Profil duplizieren...";
            this.mnuEditProfileDuplicate.Click += new System.EventHandler(this.mnuEditProfileDuplicate_Click);
            // 
            // mnuExtras
            // 
            this.mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguage,
            this.toolStripMenuItem5,
            this.mnuExtrasDnsResolver});
            this.mnuExtras.Name = "mnuExtras";
            this.mnuExtras.Size = new System.Drawing.Size(50, 20);
            this.mnuExtras.Text = "Extras";
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.Image = global::HttpLogStat.Properties.Resources.Languages;
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Size = new System.Drawing.Size(220, 22);
            this.mnuLanguage.Text = "Sprache / Language";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(217, 6);
            // 
            // mnuExtrasDnsResolver
            // 
            this.mnuExtrasDnsResolver.Image = global::HttpLogStat.Properties.Resources.DnsResolver;
            this.mnuExtrasDnsResolver.Name = "mnuExtrasDnsResolver";
            this.mnuExtrasDnsResolver.Size = new System.Drawing.Size(220, 22);
            this.mnuExtrasDnsResolver.Text = "DNS-Auflösung verwalten...";
            this.mnuExtrasDnsResolver.Click += new System.EventHandler(this.mnuExtrasDnsResolver_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpHelp,
            this.toolStripMenuItem2,
            this.mnuHelpWebsite,
            this.mnuHelpEMail,
            this.mnuHelpDonate,
            this.toolStripMenuItem3,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(40, 20);
            this.mnuHelp.Text = "&Hilfe";
            // 
            // mnuHelpHelp
            // 
            this.mnuHelpHelp.Image = global::HttpLogStat.Properties.Resources.Help;
            this.mnuHelpHelp.Name = "mnuHelpHelp";
            this.mnuHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpHelp.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpHelp.Text = "&Hilfe";
            this.mnuHelpHelp.Click += new System.EventHandler(this.mnuHelpHelp_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(214, 6);
            // 
            // mnuHelpWebsite
            // 
            this.mnuHelpWebsite.Image = global::HttpLogStat.Properties.Resources.Home;
            this.mnuHelpWebsite.Name = "mnuHelpWebsite";
            this.mnuHelpWebsite.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpWebsite.Text = "&Produktseite besuchen";
            this.mnuHelpWebsite.Click += new System.EventHandler(this.mnuHelpWebsite_Click);
            // 
            // mnuHelpEMail
            // 
            this.mnuHelpEMail.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpEMail.Image")));
            this.mnuHelpEMail.Name = "mnuHelpEMail";
            this.mnuHelpEMail.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpEMail.Text = "E-&Mail an den Autor senden";
            this.mnuHelpEMail.Click += new System.EventHandler(this.mnuHelpEMail_Click);
            // 
            // mnuHelpDonate
            // 
            this.mnuHelpDonate.Image = global::HttpLogStat.Properties.Resources.Support;
            this.mnuHelpDonate.Name = "mnuHelpDonate";
            this.mnuHelpDonate.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpDonate.Text = "&Unterstützen";
            this.mnuHelpDonate.Click += new System.EventHandler(this.mnuHelpDonate_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(214, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Image = global::HttpLogStat.Properties.Resources.About;
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpAbout.Text = "&Info";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // grpProfiles
            // 
            this.grpProfiles.Controls.Add(this.lvProfiles);
            this.grpProfiles.Location = new System.Drawing.Point(9, 57);
            this.grpProfiles.Name = "grpProfiles";
            this.grpProfiles.Size = new System.Drawing.Size(534, 168);
            this.grpProfiles.TabIndex = 3;
            this.grpProfiles.TabStop = false;
            this.grpProfiles.Text = "Profile";
            // 
            // lvProfiles
            // 
            this.lvProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colHost,
            this.colLogs});
            this.lvProfiles.FullRowSelect = true;
            this.lvProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProfiles.HideSelection = false;
            this.lvProfiles.Location = new System.Drawing.Point(9, 18);
            this.lvProfiles.MultiSelect = false;
            this.lvProfiles.Name = "lvProfiles";
            this.lvProfiles.ShowItemToolTips = true;
            this.lvProfiles.Size = new System.Drawing.Size(516, 141);
            this.lvProfiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvProfiles.TabIndex = 0;
            this.lvProfiles.UseCompatibleStateImageBehavior = false;
            this.lvProfiles.View = System.Windows.Forms.View.Details;
            this.lvProfiles.SelectedIndexChanged += new System.EventHandler(this.lvProfiles_SelectedIndexChanged);
            this.lvProfiles.DoubleClick += new System.EventHandler(this.mnuEditProfileEdit_Click);
            // 
            // colName
            // 
            this.colName.Text = "Profilname";
            this.colName.Width = 100;
            // 
            // colHost
            // 
            this.colHost.Text = "Hostname";
            this.colHost.Width = 130;
            // 
            // colLogs
            // 
            this.colLogs.Text = "Protokolldateien";
            this.colLogs.Width = 255;
            // 
            // tbMain
            // 
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFileAnalyze,
            this.tbFileOutputFileOpen,
            this.toolStripSeparator1,
            this.tbProfileNew,
            this.tbProfileEdit,
            this.tbProfileDelete,
            this.toolStripSeparator2,
            this.tbDnsResolver});
            this.tbMain.Location = new System.Drawing.Point(0, 24);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(553, 25);
            this.tbMain.TabIndex = 4;
            // 
            // tbFileAnalyze
            // 
            this.tbFileAnalyze.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbFileAnalyze.Image = global::HttpLogStat.Properties.Resources.Analyze;
            this.tbFileAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFileAnalyze.Name = "tbFileAnalyze";
            this.tbFileAnalyze.Size = new System.Drawing.Size(23, 22);
            this.tbFileAnalyze.Click += new System.EventHandler(this.mnuFileAnalyze_Click);
            // 
            // tbFileOutputFileOpen
            // 
            this.tbFileOutputFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbFileOutputFileOpen.Image = global::HttpLogStat.Properties.Resources.Report;
            this.tbFileOutputFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFileOutputFileOpen.Name = "tbFileOutputFileOpen";
            this.tbFileOutputFileOpen.Size = new System.Drawing.Size(23, 22);
            this.tbFileOutputFileOpen.Click += new System.EventHandler(this.mnuFileOutputFileOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbProfileNew
            // 
            this.tbProfileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbProfileNew.Image = ((System.Drawing.Image)(resources.GetObject("tbProfileNew.Image")));
            this.tbProfileNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbProfileNew.Name = "tbProfileNew";
            this.tbProfileNew.Size = new System.Drawing.Size(23, 22);
            this.tbProfileNew.Click += new System.EventHandler(this.mnuEditProfileNew_Click);
            // 
            // tbProfileEdit
            // 
            this.tbProfileEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbProfileEdit.Image = ((System.Drawing.Image)(resources.GetObject("tbProfileEdit.Image")));
            this.tbProfileEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbProfileEdit.Name = "tbProfileEdit";
            this.tbProfileEdit.Size = new System.Drawing.Size(23, 22);
            this.tbProfileEdit.Click += new System.EventHandler(this.mnuEditProfileEdit_Click);
            // 
            // tbProfileDelete
            // 
            this.tbProfileDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbProfileDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbProfileDelete.Image")));
            this.tbProfileDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbProfileDelete.Name = "tbProfileDelete";
            this.tbProfileDelete.Size = new System.Drawing.Size(23, 22);
            this.tbProfileDelete.Click += new System.EventHandler(this.mnuEditProfileDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbDnsResolver
            // 
            this.tbDnsResolver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDnsResolver.Image = global::HttpLogStat.Properties.Resources.DnsResolver;
            this.tbDnsResolver.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDnsResolver.Name = "tbDnsResolver";
            this.tbDnsResolver.Size = new System.Drawing.Size(23, 22);
            this.tbDnsResolver.Text = "toolStripButton1";
            this.tbDnsResolver.Click += new System.EventHandler(this.mnuExtrasDnsResolver_Click);
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStateText});
            this.ssStatus.Location = new System.Drawing.Point(0, 340);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(553, 22);
            this.ssStatus.SizingGrip = false;
            this.ssStatus.TabIndex = 5;
            // 
            // tsslStateText
            // 
            this.tsslStateText.Name = "tsslStateText";
            this.tsslStateText.Size = new System.Drawing.Size(35, 17);
            this.tsslStateText.Text = "Bereit";
            // 
            // lblTimeProcess
            // 
            this.lblTimeProcess.AutoSize = true;
            this.lblTimeProcess.Location = new System.Drawing.Point(201, 318);
            this.lblTimeProcess.Name = "lblTimeProcess";
            this.lblTimeProcess.Size = new System.Drawing.Size(51, 13);
            this.lblTimeProcess.TabIndex = 7;
            this.lblTimeProcess.Text = "00:00:00";
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(9, 36);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(516, 18);
            this.pbProgress.Step = 1;
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProgress.TabIndex = 8;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(9, 18);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(35, 13);
            this.lblProgress.TabIndex = 9;
            this.lblProgress.Text = "Bereit";
            // 
            // grpProgress
            // 
            this.grpProgress.Controls.Add(this.lblProgress);
            this.grpProgress.Controls.Add(this.pbProgress);
            this.grpProgress.Location = new System.Drawing.Point(9, 231);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(534, 63);
            this.grpProgress.TabIndex = 9;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "Fortschritt";
            // 
            // btnExit
            // 
            this.btnExit.Image = global::HttpLogStat.Properties.Resources.Exit;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(411, 303);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(132, 27);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "Beenden";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Image = global::HttpLogStat.Properties.Resources.Analyze;
            this.btnAnalyze.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnalyze.Location = new System.Drawing.Point(9, 303);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(180, 27);
            this.btnAnalyze.TabIndex = 0;
            this.btnAnalyze.Tag = "0";
            this.btnAnalyze.Text = "Report erstellen";
            this.btnAnalyze.UseVisualStyleBackColor = true;
            this.btnAnalyze.Click += new System.EventHandler(this.mnuFileAnalyze_Click);
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(553, 362);
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.lblTimeProcess);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.grpProfiles);
            this.Controls.Add(this.lblTimeRead);
            this.Controls.Add(this.btnAnalyze);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HTTP LogStat";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.Shown += new System.EventHandler(this.formMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.grpProfiles.ResumeLayout(false);
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.grpProgress.ResumeLayout(false);
            this.grpProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.Label lblTimeRead;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditProfileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuEditProfileEdit;
        private System.Windows.Forms.GroupBox grpProfiles;
        private System.Windows.Forms.ListView lvProfiles;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colHost;
        private System.Windows.Forms.ToolStrip tbMain;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuEditProfileDelete;
        private System.Windows.Forms.ToolStripStatusLabel tsslStateText;
        private System.Windows.Forms.ToolStripMenuItem mnuFileAnalyze;
        private System.Windows.Forms.ToolStripButton tbProfileNew;
        private System.Windows.Forms.ToolStripButton tbProfileEdit;
        private System.Windows.Forms.ToolStripButton tbProfileDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbFileAnalyze;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpWebsite;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpEMail;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDonate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ToolStripMenuItem mnuExtras;
        private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
        private System.Windows.Forms.Label lblTimeProcess;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.GroupBox grpProgress;
        private System.Windows.Forms.ColumnHeader colLogs;
        private System.Windows.Forms.ToolStripMenuItem mnuEditProfileDuplicate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasDnsResolver;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbDnsResolver;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOutputFileOpen;
        private System.Windows.Forms.ToolStripButton tbFileOutputFileOpen;
	}
}
