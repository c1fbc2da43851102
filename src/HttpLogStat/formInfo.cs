using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Web;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace HttpLogStat
{
	/// <summary>Info-Box</summary>
	public class formInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Never assigned in the code shown, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblProdName;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Label lblRights;
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.LinkLabel lnkEMail;
		private System.Windows.Forms.LinkLabel lnkWebsite;
		private System.Windows.Forms.Label lblEMail;
		private System.Windows.Forms.Label lblWebsite;
		private System.Windows.Forms.GroupBox grpAuthor;
		private System.Windows.Forms.RichTextBox rtfCredits;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabLang;
		private System.Windows.Forms.TabPage tabCredits;
		private System.Windows.Forms.PictureBox picLang;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Label lblTranslatorName;
		private System.Windows.Forms.Label lblTranslator;
		private System.Windows.Forms.Label lblLangWebsite;
		private System.Windows.Forms.LinkLabel lnkLangEMail;
		private System.Windows.Forms.Label lblLangEMail;
		private System.Windows.Forms.LinkLabel lnkLangWebsite;
		private System.Windows.Forms.TabPage tabReg;
		private System.Windows.Forms.TextBox txtReg;
		private System.Windows.Forms.TextBox txtCredits;

		#region Konstruktor / Init
		/// <summary>formInfo-Klasse</summary>
		public formInfo()
		{
			// Only builds controls with designer defaults; the real texts are filled in later by
			// UpdateLanguage when Load fires.
			InitializeComponent();
		}
		#endregion


		#region Sprache
		/// <summary>GUI-Text mit Spracheinstellungen aktualisieren</summary>
		private void UpdateLanguage()
		{
			// Produkt-Informationen auslesen
			FileInfo filEXE = new FileInfo(Assembly.GetExecutingAssembly().Location);
			// Reads ProductName, ProductVersion and LegalCopyright from the version resource of
			// the running assembly's file, so the dialog always matches the executable on disk.
			FileVersionInfo fviEXE = FileVersionInfo.GetVersionInfo(filEXE.FullName);

			// Schriftgröße in den Spracheinstellungen suchen
			int intFontSize;
			try 
			{ 
				// Any value Convert cannot parse, such as "abc", throws and falls back to 8; "10"
				// gives a 10-point font.
				intFontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "8")); 
			}
			catch { intFontSize = 8; }

			// Schriftart setzen
			this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), intFontSize);
			// lblLanguage is then given this same Font object, so both labels share one bold font
			// built from the language settings.
			lblProdName.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), intFontSize, System.Drawing.FontStyle.Bold);
			lblLanguage.Font = lblProdName.Font;

			// Fenstertitel
			this.Text = Lng.Str("About.Form.Title", "Info über {0}", fviEXE.ProductName);

			// Produktname
			lblProdName.Text = fviEXE.ProductName;
			// Beschreibung
			lblDesc.Text = Lng.Str("About.lblDesc", "Analyse und Auswertung von Webserver-Protokollen");
			// Version
			lblVersion.Text = Lng.Str("About.lblVersion", "Version {0}", fviEXE.ProductVersion);
			// Copyright
			lblCopy.Text = fviEXE.LegalCopyright;
			// "Alle Rechte vorbehalten."
			lblRights.Text = Lng.Str("About.lblRights", "Alle Rechte vorbehalten.");
			// "Autor"
			grpAuthor.Text = Lng.Str("About.grpAuthor", "Autor");
			// "Webseite:"
			lblWebsite.Text = Lng.Str("About.lblWebsite", "Webseite:");
			// "E-Mail:"
			lblEMail.Text = Lng.Str("About.lblEMail", "E-Mail:");
			// "Übersetzung"
			tabLang.Text = Lng.Str("About.tabLang", "Übersetzung");
			// Sprachname
			lblLanguage.Text = Lng.CurrentLanguage;
			// An empty current language name is shown as the default language's name instead of a
			// blank label.
			if (Lng.CurrentLanguage == "") lblLanguage.Text = Lng.DefaultLanguageName;
			// "Übersetzer:"
			lblTranslator.Text = Lng.Str("About.lblTranslator", "Übersetzer:");
			// Übersetzer Name
			lblTranslatorName.Text = Lng.Str("Language.Translator.Name", "Max Beispielmann");
			// "Webseite:"
			lblLangWebsite.Text = Lng.Str("About.lblWebsite", "Webseite:");
			// "E-Mail:"
			lblLangEMail.Text = Lng.Str("About.lblEMail", "E-Mail:");
			// Webseite
			lnkLangWebsite.Text = Lng.Str("Language.Translator.Website", "www.vendor.example");
			// E-Mail
			lnkLangEMail.Text = Lng.Str("Language.Translator.EMail", "info@vendor.example");
			// Flaggen-Bild
			string strFlagImageFile = Lng.Str("Language.FlagImageFile", "");
			// The flag is only replaced when the key names a file and that file exists; the name
			// is appended directly to LanguagePath by string concatenation. Otherwise the
			// designer's embedded image stays.
			if ((strFlagImageFile != "") && (File.Exists(Lng.LanguagePath + strFlagImageFile)))
			{
				picLang.Image = Image.FromFile(Lng.LanguagePath + strFlagImageFile);
				// picLang sizes itself to the image (AutoSize), so this keeps its right edge at x
				// = 100: a 47-pixel-wide flag gets Left = 53.
				picLang.Left = 100 - picLang.Width;
			}

			// "Registrierung"
			tabReg.Text = Lng.Str("About.tabReg", "Registrierung");
			// An empty license string selects the localized default text instead.
			if (HlpMain.LicData != "")
			{
				txtReg.Text = HlpMain.LicData;
			}
			else
			{
				txtReg.Text = Lng.Str("About.txtRegDefault", "Kostenlose Version\\w\\w(Keine gültige Lizenzdatei)");
			}

			// "Danksagung"
			tabCredits.Text = Lng.Str("About.tabCredits", "Danksagung");
			// Clearing first means a repeated call rebuilds the credits rather than appending to
			// them.
			rtfCredits.Clear();
			// Each entry is written by setting the selection's font and indent first and then
			// assigning SelectedText, so the inserted text takes that formatting.
			Font fontBold = new Font(rtfCredits.Font, FontStyle.Bold);
			rtfCredits.SelectionFont = fontBold;
			// The heading goes in bold at indent 0 and is followed by a line break.
			rtfCredits.SelectionIndent = 0; rtfCredits.SelectedText = Lng.Str("About.rtfCredits.Icons", "Icons") + "\r\n"; rtfCredits.SelectionLength = 0;
			rtfCredits.SelectionFont = rtfCredits.Font;
			// The entry text goes in the box's regular font, indented by 10 pixels under the
			// heading.
			rtfCredits.SelectionIndent = 10; rtfCredits.SelectedText = Lng.Str("About.rtfCredits.Icons.Silk", "Icons von famfamfam Silk\\wWebseite: {0}", "http://www.famfamfam.com/lab/icons/silk/"); rtfCredits.SelectionLength = 0;

			// "Schließen"
			btnClose.Text = Lng.Str("General.Button.Close", "Schließen");
		}
		#endregion
		

		#region Events
		/// <summary>Form-Load: GUI aktualisieren</summary>
		private void formInfo_Load(object sender, System.EventArgs e)
		{
			// Load fires before the form is first shown, so no designer placeholder text is ever
			// visible.
			UpdateLanguage();
		}


		/// <summary>Schließen-Button</summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// btnClose also has DialogResult OK, so under ShowDialog the button closes the form
			// even without this call.
			Close();
		}


		/// <summary>Klick auf Webseite-Link</summary>
		private void lnkWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				Process prcMail = new Process();
				// UseShellExecute lets the operating system open the address with the user's
				// default browser.
				prcMail.StartInfo.FileName = "http://www.vendor.example/";
				prcMail.StartInfo.UseShellExecute = true;
				prcMail.Start();
			} 
			catch 
			{
				// Any exception from the start, whatever the cause, is reported as a missing
				// default browser.
				MessageBox.Show(this,
					Lng.Str("General.MsgNoDefaultBrowserText", "Ihr Standard-Webbrowser konnte nicht geöffnet werden."),
					Lng.Str("General.MsgNoDefaultBrowserTitle", "Standard-Webbrowser nicht gefunden"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>Klick auf E-Mail-Link</summary>
		private void lnkEMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				FileInfo filEXE = new FileInfo(Assembly.GetExecutingAssembly().Location);
				// The version info is read again here, at click time, to build the mail subject.
				FileVersionInfo fviEXE = FileVersionInfo.GetVersionInfo(filEXE.FullName);
				Process prcMail = new Process();
				string strSubject = string.Format("{0} {1}",  fviEXE.ProductName, fviEXE.ProductVersion);
				// UrlEncode turns spaces into '+', which a mailto subject would show literally, so
				// they become %20: "A B" gives "A+B" and then "A%20B".
				strSubject = HttpUtility.UrlEncode(strSubject).Replace("+", "%20");
				prcMail.StartInfo.FileName = "mailto:info@vendor.example?subject=" + strSubject;
				prcMail.StartInfo.UseShellExecute = true;
				prcMail.Start();
			} 
			catch 
			{
				// Any failure is reported as a missing default mail client.
				MessageBox.Show(this,
					Lng.Str("General.MsgNoStdMailerText", "Ihr Standard-Mailclient konnte nicht geöffnet werden."),
					Lng.Str("General.MsgNoStdMailerTitle", "Standard-Mailclient nicht gefunden"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>Klick auf Webseite-Link</summary>
		private void lnkLangWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				Process prcMail = new Process();
				prcMail.StartInfo.FileName = "http://" + Lng.Str("Language.Translator.Website", "www.vendor.example");
				prcMail.StartInfo.UseShellExecute = true;
				prcMail.Start();
			} 
			catch 
			{
				MessageBox.Show(this,
					Lng.Str("General.MsgNoDefaultBrowserText", "Ihr Standard-Webbrowser konnte nicht geöffnet werden."),
					Lng.Str("General.MsgNoDefaultBrowserTitle", "Standard-Webbrowser nicht gefunden"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>Klick auf E-Mail-Link</summary>
		private void lnkLangEMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				FileInfo filEXE = new FileInfo(Assembly.GetExecutingAssembly().Location);
				FileVersionInfo fviEXE = FileVersionInfo.GetVersionInfo(filEXE.FullName);
				Process prcMail = new Process();
				string strSubject = string.Format("Language file for {0}",  fviEXE.ProductName);
				strSubject = HttpUtility.UrlEncode(strSubject).Replace("+", "%20");
				// The recipient comes from the language file, so each translation routes mail to
				// its own translator.
				prcMail.StartInfo.FileName = "mailto:" + Lng.Str("Language.Translator.EMail", "info@vendor.example") + "?subject=" + strSubject;
				prcMail.StartInfo.UseShellExecute = true;
				prcMail.Start();
			} 
			catch 
			{
				MessageBox.Show(this,
					Lng.Str("General.MsgNoStdMailerText", "Ihr Standard-Mailclient konnte nicht geöffnet werden."),
					Lng.Str("General.MsgNoStdMailerTitle", "Standard-Mailclient nicht gefunden"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion


		#region Tastatur-Events
		/// <summary>Taste gedrückt</summary>
		private void formInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// ESC - Schließen
			if (e.KeyCode == Keys.Escape) Close();
		}
		#endregion


		#region RTF Credits Event
		/// <summary>Klick auf Webseite-Link in Credits-RTF-Box</summary>
		private void rtfCredits_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			try 
			{
				Process prcMail = new Process();
				// Whatever link text the rich text box detected is passed unchanged to the shell
				// to open.
				prcMail.StartInfo.FileName = e.LinkText;
				prcMail.StartInfo.UseShellExecute = true;
				prcMail.Start();
			} 
			catch 
			{
				// Fehlermeldung je nach Art des Links
				if (e.LinkText.StartsWith("mailto:", StringComparison.CurrentCultureIgnoreCase))
					MessageBox.Show(this,
						Lng.Str("General.MsgNoStdMailerText", "Ihr Standard-Mailclient konnte nicht geöffnet werden."),
						Lng.Str("General.MsgNoStdMailerTitle", "Standard-Mailclient nicht gefunden"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else MessageBox.Show(this,
						Lng.Str("General.MsgNoDefaultBrowserText", "Ihr Standard-Webbrowser konnte nicht geöffnet werden."),
						Lng.Str("General.MsgNoDefaultBrowserTitle", "Standard-Webbrowser nicht gefunden"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		
		#region Sonstiges
		/// <summary>Fokus auf versteckte Textbox, um Ausgrauen zu verhindern</summary>
		private void txtCredits_Enter(object sender, System.EventArgs e)
		{
			// Focus is forwarded to the docked rich text box, so txtCredits never keeps focus
			// itself.
			rtfCredits.Focus();
		}
		#endregion


		#region Vom Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form must always run so the window and its child controls are freed.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formInfo));
			this.btnClose = new System.Windows.Forms.Button();
			this.lblProdName = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopy = new System.Windows.Forms.Label();
			this.lblRights = new System.Windows.Forms.Label();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lnkEMail = new System.Windows.Forms.LinkLabel();
			this.lnkWebsite = new System.Windows.Forms.LinkLabel();
			this.lblEMail = new System.Windows.Forms.Label();
			this.lblWebsite = new System.Windows.Forms.Label();
			this.grpAuthor = new System.Windows.Forms.GroupBox();
			this.rtfCredits = new System.Windows.Forms.RichTextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabReg = new System.Windows.Forms.TabPage();
			this.txtReg = new System.Windows.Forms.TextBox();
			this.tabLang = new System.Windows.Forms.TabPage();
			this.picLang = new System.Windows.Forms.PictureBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.lblTranslatorName = new System.Windows.Forms.Label();
			this.lblTranslator = new System.Windows.Forms.Label();
			this.lblLangWebsite = new System.Windows.Forms.Label();
			this.lnkLangEMail = new System.Windows.Forms.LinkLabel();
			this.lblLangEMail = new System.Windows.Forms.Label();
			this.lnkLangWebsite = new System.Windows.Forms.LinkLabel();
			this.tabCredits = new System.Windows.Forms.TabPage();
			this.txtCredits = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.grpAuthor.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabReg.SuspendLayout();
			this.tabLang.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLang)).BeginInit();
			this.tabCredits.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(273, 285);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(123, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Schließen";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblProdName
			// 
			this.lblProdName.AutoSize = true;
			this.lblProdName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProdName.Location = new System.Drawing.Point(66, 9);
			this.lblProdName.Name = "lblProdName";
			this.lblProdName.Size = new System.Drawing.Size(16, 13);
			this.lblProdName.TabIndex = 6;
			this.lblProdName.Text = "#";
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(66, 24);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(15, 13);
			this.lblDesc.TabIndex = 7;
			this.lblDesc.Text = "#";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(66, 39);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(15, 13);
			this.lblVersion.TabIndex = 8;
			this.lblVersion.Text = "#";
			// 
			// lblCopy
			// 
			this.lblCopy.AutoSize = true;
			this.lblCopy.Location = new System.Drawing.Point(9, 63);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(164, 13);
			this.lblCopy.TabIndex = 9;
			this.lblCopy.Text = "Copyright © Max Beispielmann";
			// 
			// lblRights
			// 
			this.lblRights.AutoSize = true;
			this.lblRights.Location = new System.Drawing.Point(9, 78);
			this.lblRights.Name = "lblRights";
			this.lblRights.Size = new System.Drawing.Size(126, 13);
			this.lblRights.TabIndex = 10;
			this.lblRights.Text = "Alle Rechte vorbehalten.";
			// 
			// picIcon
			// 
			this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
			this.picIcon.Location = new System.Drawing.Point(18, 15);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.TabIndex = 11;
			this.picIcon.TabStop = false;
			// 
			// lnkEMail
			// 
			this.lnkEMail.ActiveLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkEMail.AutoSize = true;
			this.lnkEMail.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkEMail.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkEMail.Location = new System.Drawing.Point(114, 33);
			this.lnkEMail.Name = "lnkEMail";
			this.lnkEMail.Size = new System.Drawing.Size(74, 13);
			this.lnkEMail.TabIndex = 19;
			this.lnkEMail.TabStop = true;
			this.lnkEMail.Text = "info@vendor.example";
			this.lnkEMail.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkEMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEMail_LinkClicked);
			// 
			// lnkWebsite
			// 
			this.lnkWebsite.ActiveLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkWebsite.AutoSize = true;
			this.lnkWebsite.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkWebsite.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkWebsite.Location = new System.Drawing.Point(114, 18);
			this.lnkWebsite.Name = "lnkWebsite";
			this.lnkWebsite.Size = new System.Drawing.Size(74, 13);
			this.lnkWebsite.TabIndex = 18;
			this.lnkWebsite.TabStop = true;
			this.lnkWebsite.Text = "www.vendor.example";
			this.lnkWebsite.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
			// 
			// lblEMail
			// 
			this.lblEMail.AutoSize = true;
			this.lblEMail.Location = new System.Drawing.Point(9, 33);
			this.lblEMail.Name = "lblEMail";
			this.lblEMail.Size = new System.Drawing.Size(39, 13);
			this.lblEMail.TabIndex = 17;
			this.lblEMail.Text = "E-Mail:";
			// 
			// lblWebsite
			// 
			this.lblWebsite.AutoSize = true;
			this.lblWebsite.Location = new System.Drawing.Point(9, 18);
			this.lblWebsite.Name = "lblWebsite";
			this.lblWebsite.Size = new System.Drawing.Size(56, 13);
			this.lblWebsite.TabIndex = 16;
			this.lblWebsite.Text = "Webseite:";
			// 
			// grpAuthor
			// 
			this.grpAuthor.Controls.Add(this.lblWebsite);
			this.grpAuthor.Controls.Add(this.lnkEMail);
			this.grpAuthor.Controls.Add(this.lblEMail);
			this.grpAuthor.Controls.Add(this.lnkWebsite);
			this.grpAuthor.Location = new System.Drawing.Point(9, 99);
			this.grpAuthor.Name = "grpAuthor";
			this.grpAuthor.Size = new System.Drawing.Size(387, 57);
			this.grpAuthor.TabIndex = 20;
			this.grpAuthor.TabStop = false;
			this.grpAuthor.Text = "Autor";
			// 
			// rtfCredits
			// 
			this.rtfCredits.BackColor = System.Drawing.SystemColors.Window;
			this.rtfCredits.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfCredits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfCredits.Location = new System.Drawing.Point(3, 3);
			this.rtfCredits.Name = "rtfCredits";
			this.rtfCredits.ReadOnly = true;
			this.rtfCredits.Size = new System.Drawing.Size(373, 79);
			this.rtfCredits.TabIndex = 23;
			this.rtfCredits.Text = "";
			this.rtfCredits.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfCredits_LinkClicked);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabReg);
			this.tabControl1.Controls.Add(this.tabLang);
			this.tabControl1.Controls.Add(this.tabCredits);
			this.tabControl1.Location = new System.Drawing.Point(9, 165);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(387, 111);
			this.tabControl1.TabIndex = 24;
			// 
			// tabReg
			// 
			this.tabReg.Controls.Add(this.txtReg);
			this.tabReg.Location = new System.Drawing.Point(4, 22);
			this.tabReg.Name = "tabReg";
			this.tabReg.Padding = new System.Windows.Forms.Padding(3);
			this.tabReg.Size = new System.Drawing.Size(379, 85);
			this.tabReg.TabIndex = 2;
			this.tabReg.Text = "Registrierung";
			this.tabReg.UseVisualStyleBackColor = true;
			// 
			// txtReg
			// 
			this.txtReg.BackColor = System.Drawing.SystemColors.Window;
			this.txtReg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtReg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtReg.Location = new System.Drawing.Point(3, 3);
			this.txtReg.Multiline = true;
			this.txtReg.Name = "txtReg";
			this.txtReg.ReadOnly = true;
			this.txtReg.Size = new System.Drawing.Size(373, 79);
			this.txtReg.TabIndex = 1;
			this.txtReg.WordWrap = false;
			// 
			// tabLang
			// 
			this.tabLang.Controls.Add(this.picLang);
			this.tabLang.Controls.Add(this.lblLanguage);
			this.tabLang.Controls.Add(this.lblTranslatorName);
			this.tabLang.Controls.Add(this.lblTranslator);
			this.tabLang.Controls.Add(this.lblLangWebsite);
			this.tabLang.Controls.Add(this.lnkLangEMail);
			this.tabLang.Controls.Add(this.lblLangEMail);
			this.tabLang.Controls.Add(this.lnkLangWebsite);
			this.tabLang.Location = new System.Drawing.Point(4, 22);
			this.tabLang.Name = "tabLang";
			this.tabLang.Padding = new System.Windows.Forms.Padding(3);
			this.tabLang.Size = new System.Drawing.Size(379, 85);
			this.tabLang.TabIndex = 0;
			this.tabLang.Text = "Übersetzung";
			this.tabLang.UseVisualStyleBackColor = true;
			// 
			// picLang
			// 
			this.picLang.Image = ((System.Drawing.Image)(resources.GetObject("picLang.Image")));
			this.picLang.Location = new System.Drawing.Point(54, 10);
			this.picLang.Name = "picLang";
			this.picLang.Size = new System.Drawing.Size(47, 11);
			this.picLang.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picLang.TabIndex = 29;
			this.picLang.TabStop = false;
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLanguage.Location = new System.Drawing.Point(111, 9);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(53, 13);
			this.lblLanguage.TabIndex = 30;
			this.lblLanguage.Text = "Deutsch";
			// 
			// lblTranslatorName
			// 
			this.lblTranslatorName.AutoSize = true;
			this.lblTranslatorName.Location = new System.Drawing.Point(111, 27);
			this.lblTranslatorName.Name = "lblTranslatorName";
			this.lblTranslatorName.Size = new System.Drawing.Size(101, 13);
			this.lblTranslatorName.TabIndex = 28;
			this.lblTranslatorName.Text = "Max Beispielmann";
			// 
			// lblTranslator
			// 
			this.lblTranslator.AutoSize = true;
			this.lblTranslator.Location = new System.Drawing.Point(9, 27);
			this.lblTranslator.Name = "lblTranslator";
			this.lblTranslator.Size = new System.Drawing.Size(64, 13);
			this.lblTranslator.TabIndex = 27;
			this.lblTranslator.Text = "Übersetzer:";
			// 
			// lblLangWebsite
			// 
			this.lblLangWebsite.AutoSize = true;
			this.lblLangWebsite.Location = new System.Drawing.Point(9, 45);
			this.lblLangWebsite.Name = "lblLangWebsite";
			this.lblLangWebsite.Size = new System.Drawing.Size(56, 13);
			this.lblLangWebsite.TabIndex = 23;
			this.lblLangWebsite.Text = "Webseite:";
			// 
			// lnkLangEMail
			// 
			this.lnkLangEMail.ActiveLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkLangEMail.AutoSize = true;
			this.lnkLangEMail.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkLangEMail.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkLangEMail.Location = new System.Drawing.Point(111, 60);
			this.lnkLangEMail.Name = "lnkLangEMail";
			this.lnkLangEMail.Size = new System.Drawing.Size(74, 13);
			this.lnkLangEMail.TabIndex = 26;
			this.lnkLangEMail.TabStop = true;
			this.lnkLangEMail.Text = "info@vendor.example";
			this.lnkLangEMail.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkLangEMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLangEMail_LinkClicked);
			// 
			// lblLangEMail
			// 
			this.lblLangEMail.AutoSize = true;
			this.lblLangEMail.Location = new System.Drawing.Point(9, 60);
			this.lblLangEMail.Name = "lblLangEMail";
			this.lblLangEMail.Size = new System.Drawing.Size(39, 13);
			this.lblLangEMail.TabIndex = 24;
			this.lblLangEMail.Text = "E-Mail:";
			// 
			// lnkLangWebsite
			// 
			this.lnkLangWebsite.ActiveLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkLangWebsite.AutoSize = true;
			this.lnkLangWebsite.DisabledLinkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lnkLangWebsite.LinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkLangWebsite.Location = new System.Drawing.Point(111, 45);
			this.lnkLangWebsite.Name = "lnkLangWebsite";
			this.lnkLangWebsite.Size = new System.Drawing.Size(74, 13);
			this.lnkLangWebsite.TabIndex = 25;
			this.lnkLangWebsite.TabStop = true;
			this.lnkLangWebsite.Text = "www.vendor.example";
			this.lnkLangWebsite.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.lnkLangWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLangWebsite_LinkClicked);
			// 
			// tabCredits
			// 
			this.tabCredits.BackColor = System.Drawing.Color.White;
			this.tabCredits.Controls.Add(this.rtfCredits);
			this.tabCredits.Controls.Add(this.txtCredits);
			this.tabCredits.Location = new System.Drawing.Point(4, 22);
			this.tabCredits.Name = "tabCredits";
			this.tabCredits.Padding = new System.Windows.Forms.Padding(3);
			this.tabCredits.Size = new System.Drawing.Size(379, 85);
			this.tabCredits.TabIndex = 1;
			this.tabCredits.Text = "Danksagung";
			// 
			// txtCredits
			// 
			this.txtCredits.BackColor = System.Drawing.SystemColors.Window;
			this.txtCredits.Location = new System.Drawing.Point(6, 6);
			this.txtCredits.MaxLength = 0;
			this.txtCredits.Multiline = true;
			this.txtCredits.Name = "txtCredits";
			this.txtCredits.ReadOnly = true;
			this.txtCredits.Size = new System.Drawing.Size(366, 72);
			this.txtCredits.TabIndex = 24;
			this.txtCredits.TabStop = false;
			this.txtCredits.Enter += new System.EventHandler(this.txtCredits_Enter);
			// 
			// formInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(406, 319);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.grpAuthor);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.lblRights);
			this.Controls.Add(this.lblCopy);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.lblProdName);
			this.Controls.Add(this.btnClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info über";
			this.Load += new System.EventHandler(this.formInfo_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formInfo_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.grpAuthor.ResumeLayout(false);
			this.grpAuthor.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabReg.ResumeLayout(false);
			this.tabReg.PerformLayout();
			this.tabLang.ResumeLayout(false);
			this.tabLang.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLang)).EndInit();
			this.tabCredits.ResumeLayout(false);
			this.tabCredits.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
