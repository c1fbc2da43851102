/*
 * Edits one rule, stored as a field ID plus a compiled Regex whose only option is case
 * sensitivity. The caller sets pubIsInclude, and pubIncludeIgnoreLine when editing, before showing
 * the dialog. Load localises the texts and copies an existing entry into the controls. Ok checks
 * and compiles the term, then stores a new entry with the chosen field ID. The cmbField item index
 * is the index into priv_FieldIDs, so the item order in UpdateLanguage and the array order must
 * stay the same.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HttpLogStat {
	/// <summary>
	/// Editor for one entry of the include or ignore list of a profile.
	/// </summary>
	public class formIncludeIgnoreLines : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblField;
		private System.Windows.Forms.Label lblTerm;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbField;
		private System.Windows.Forms.TextBox txtTerm;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.CheckBox chkCaseSensitive;

		/// <summary>
		/// Null on entry means a new entry. After OK it refers to a newly built object, never to
		/// the one passed in.
		/// </summary>
		public HlpMain.CProfileIncludeIgnoreLines pubIncludeIgnoreLine;
		/// <summary>
		/// Load and UpdateLanguage read this, so it must be set before the dialog is shown. It
		/// picks the text keys, the title and the help anchor.
		/// </summary>
		public bool pubIsInclude;

		// The field IDs in the order of the cmbField items.
		private static readonly char[] priv_FieldIDs = { ' ', 'R', 'h', 'f', 'U' };

		/// <summary>Wird vom Klienten verwendet</summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {if (components != null) {components.Dispose();}}
			base.Dispose( disposing );
		}

		/// <summary>
		/// UpdateLanguage replaces the German texts set here when the form loads.
		/// </summary>
		private void InitializeComponent() {
			this.btnHelp = new System.Windows.Forms.Button();
			this.lblField = new System.Windows.Forms.Label();
			this.lblTerm = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbField = new System.Windows.Forms.ComboBox();
			this.txtTerm = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(9, 87);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(105, 24);
			this.btnHelp.TabIndex = 16;
			this.btnHelp.Text = "Hilfe";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// lblField
			// 
			this.lblField.AutoSize = true;
			this.lblField.Location = new System.Drawing.Point(9, 12);
			this.lblField.Name = "lblField";
			this.lblField.Size = new System.Drawing.Size(60, 13);
			this.lblField.TabIndex = 14;
			this.lblField.Text = "Datenfeld:";
			// 
			// lblTerm
			// 
			this.lblTerm.AutoSize = true;
			this.lblTerm.Location = new System.Drawing.Point(9, 36);
			this.lblTerm.Name = "lblTerm";
			this.lblTerm.Size = new System.Drawing.Size(77, 13);
			this.lblTerm.TabIndex = 15;
			this.lblTerm.Text = "Suchausdruck:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(369, 87);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 24);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cmbField
			// 
			this.cmbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbField.Location = new System.Drawing.Point(123, 9);
			this.cmbField.Name = "cmbField";
			this.cmbField.Size = new System.Drawing.Size(180, 21);
			this.cmbField.TabIndex = 9;
			// 
			// txtTerm
			// 
			this.txtTerm.Location = new System.Drawing.Point(123, 33);
			this.txtTerm.Name = "txtTerm";
			this.txtTerm.Size = new System.Drawing.Size(351, 21);
			this.txtTerm.TabIndex = 10;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(261, 87);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(105, 24);
			this.btnOk.TabIndex = 12;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// chkCaseSensitive
			// 
			this.chkCaseSensitive.AutoSize = true;
			this.chkCaseSensitive.Location = new System.Drawing.Point(123, 57);
			this.chkCaseSensitive.Name = "chkCaseSensitive";
			this.chkCaseSensitive.Size = new System.Drawing.Size(179, 17);
			this.chkCaseSensitive.TabIndex = 11;
			this.chkCaseSensitive.Text = "Groß-/Kleinschreibung beachten";
			this.chkCaseSensitive.UseVisualStyleBackColor = true;
			// 
			// formIncludeIgnoreLines
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(484, 121);
			this.Controls.Add(this.cmbField);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblField);
			this.Controls.Add(this.lblTerm);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtTerm);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.chkCaseSensitive);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formIncludeIgnoreLines";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Eintrag bearbeiten";
			this.Load += new System.EventHandler(this.formIncludeIgnoreLines_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formIncludeIgnoreLines_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void UpdateLanguage() {
			int FontSize;
			// A size that is not a whole number, such as "8.5", makes Convert.ToInt32 throw, and 8
			// is used instead.
			try {
				FontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
			} catch {
				FontSize = 8;
			}
			// Child controls that have no font of their own take this one.
			this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), FontSize);
			lblField.Text = Lng.Str("IncludeIgnoreLines.lblField", "Datenfeld:");
			lblTerm.Text = Lng.Str("IncludeIgnoreLines.lblTerm", "Suchausdruck:");
			chkCaseSensitive.Text = Lng.Str("IncludeIgnoreLines.chkCaseSensitive", "Groß-/Kleinschreibung beachten");
			// The field names are the ones the profile dialog shows in the list being edited.
			string sList = (pubIsInclude ? "Profile.lvIncludeLines." : "Profile.lvIgnoreLines.");
			// Cleared first so a repeated call does not add the five items twice. The order that
			// follows must match priv_FieldIDs.
			cmbField.Items.Clear();
			cmbField.Items.Add(Lng.Str(sList + "FullLine", "Ganze Zeile"));
			cmbField.Items.Add(Lng.Str(sList + "Referrer", "Referrer"));
			cmbField.Items.Add(Lng.Str(sList + "Host", "Host"));
			cmbField.Items.Add(Lng.Str(sList + "Request", "Anfrage"));
			cmbField.Items.Add(Lng.Str(sList + "UserAgent", "User-Agent"));
			btnHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
			btnOk.Text = Lng.Str("General.Button.Ok", "Ok");
			btnCancel.Text = Lng.Str("General.Button.Cancel", "Abbrechen");
		}

		#region "Konstruktor"
		public formIncludeIgnoreLines() {
			InitializeComponent();
		}
#endregion

		private void formIncludeIgnoreLines_Load(System.Object sender, System.EventArgs e) {
			UpdateLanguage();
			string sList = (pubIsInclude ? Lng.Str("Profile.tvOpt.LogFilesIncludeLines", "Zeilen verarbeiten") : Lng.Str("Profile.tvOpt.LogFilesIgnoreLines", "Zeilen ignorieren"));
			// A null entry means "create new"; the entry itself is only built on Ok.
			if (pubIncludeIgnoreLine == null) {
				this.Text = sList + " - " + Lng.Str("IncludeIgnoreLines.Title.New", "Neuen Eintrag erstellen");
				cmbField.SelectedIndex = 0;
				chkCaseSensitive.Checked = true;
			} else {
				this.Text = sList + " - " + Lng.Str("IncludeIgnoreLines.Title.Edit", "Eintrag bearbeiten");
				// A field ID not in the list (the profile file allows any) is offered as the whole line.
				cmbField.SelectedIndex = Math.Max(0, Array.IndexOf(priv_FieldIDs, pubIncludeIgnoreLine.FieldID));
				txtTerm.Text = pubIncludeIgnoreLine.RegExPattern.ToString();
				// Checked unless IgnoreCase is among the options. Ok rebuilds the Regex with only
				// None or IgnoreCase, so other options of the stored pattern are not carried over.
				chkCaseSensitive.Checked = !((pubIncludeIgnoreLine.RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase);
			}
		}

		/// <summary>
		/// Close without a DialogResult makes ShowDialog return Cancel, so Escape acts like the
		/// Cancel button.
		/// </summary>
		private void formIncludeIgnoreLines_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}

		/// <summary>
		/// The dialog result is set to OK only when all checks pass, so a refused entry keeps the
		/// dialog open. The entry is replaced only then, so Cancel leaves the caller's entry as it was.
		/// </summary>
		private void btnOk_Click(System.Object sender, System.EventArgs e) {
			// This is only a blank check. The untrimmed text becomes the pattern, so leading or
			// trailing spaces stay part of it.
			if (txtTerm.Text.Trim() == "") {
				System.Windows.Forms.MessageBox.Show(Lng.Str("IncludeIgnoreLines.MsgNoSearchTermText", "Bitte geben Sie einen Suchausdruck ein."), Lng.Str("IncludeIgnoreLines.MsgNoSearchTermTitle", "Suchausdruck erforderlich"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtTerm.Focus();
				return;
			}
			Regex rxPattern;
			try {
				// An invalid pattern makes the Regex constructor throw; the message is shown and
				// the dialog stays open.
				rxPattern = new Regex(txtTerm.Text, (chkCaseSensitive.Checked ? RegexOptions.None : RegexOptions.IgnoreCase));
			} catch(Exception ex) {
				System.Windows.Forms.MessageBox.Show(Lng.Str("IncludeIgnoreLines.MsgInvalidSearchTermText", "Der Suchausdruck ist kein korrekter regulärer Ausdruck:\\w\\w{0}", ex.Message), Lng.Str("IncludeIgnoreLines.MsgInvalidSearchTermTitle", "Suchausdruck ungültig"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtTerm.Focus();
				return;
			}
			pubIncludeIgnoreLine = new HlpMain.CProfileIncludeIgnoreLines();
			// SelectedIndex is never -1 here, because the list is drop-down only and Load always
			// selects an item.
			pubIncludeIgnoreLine.FieldID = priv_FieldIDs[cmbField.SelectedIndex];
			pubIncludeIgnoreLine.RegExPattern = rxPattern;
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		private void btnHelp_Click(System.Object sender, System.EventArgs e) {
			// The language file may name its own help file, with environment variables expanded.
			// If that file is absent, the one in the application folder is used.
			string HelpFile = Fnc.ExpandEnvVars(Lng.Str("Language.HelpFile", HlpMain.Settings.Config.AppPath + "HttpLogStat.chm"));
			if (System.IO.File.Exists(HelpFile) == false) {
				HelpFile = HlpMain.Settings.Config.AppPath + "HttpLogStat.chm";
			}
			string sAnchor = (pubIsInclude ? "::/profiles.html#logfilesincludelines" : "::/profiles.html#logfilesignorelines");
			try {
				System.Diagnostics.Process hProcess = new System.Diagnostics.Process();
				hProcess.StartInfo.FileName = "hh.exe";
				// The anchor is appended inside the quotes, so hh.exe gets one argument of the
				// form file::/page#anchor.
				hProcess.StartInfo.Arguments = "\"" + HelpFile + sAnchor + "\"";
				hProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
				hProcess.StartInfo.UseShellExecute = true;
				hProcess.Start();
			} catch {
				// Any failure to start the help viewer lands here, and the message names the file
				// that was tried.
				System.Windows.Forms.MessageBox.Show(this, Lng.Str("General.MsgNoHelpText", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", HelpFile), Lng.Str("General.MsgNoHelpTitle", "Keine Hilfe verfügbar"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	}
}
