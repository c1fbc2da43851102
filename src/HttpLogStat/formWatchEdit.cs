/*
 * Modal dialog that edits one watch entry, which is a caption plus a regular expression. The
 * caller sets pubWatchEntry before showing the dialog, or leaves it null to create a new entry.
 * Load fills the controls from it, and Shown focuses the field to fill first. Ok, or Return
 * through the key handler, checks both fields, compiles the pattern and writes the result back
 * into pubWatchEntry. Any failed check sets DialogResult to None so the dialog stays open. The
 * help button starts the HTML Help viewer on the watch topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HttpLogStat {
	public class formWatchEdit : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblTerm;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtTerm;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.CheckBox chkCaseSensitive;
		private System.Windows.Forms.TextBox txtCaption;

		/// <summary>
		/// Shared with the caller: read in Load, created there when null, and updated in place by
		/// btnOk_Click, so an edited entry is the caller's own object.
		/// </summary>
		public HlpMain.CProfileWatchEntry pubWatchEntry;
		/// <summary>
		/// Set in Load when no entry was given, and used only to choose which text box gets the
		/// focus.
		/// </summary>
		private bool priv_IsNewEntry = false;

		/// <summary>Wird vom Klienten verwendet</summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {if (components != null) {components.Dispose();}}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.btnHelp = new System.Windows.Forms.Button();
			this.lblTerm = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtTerm = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
			this.txtCaption = new System.Windows.Forms.TextBox();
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
			// lblTerm
			// 
			this.lblTerm.AutoSize = true;
			this.lblTerm.Location = new System.Drawing.Point(9, 36);
			this.lblTerm.Name = "lblTerm";
			this.lblTerm.Size = new System.Drawing.Size(77, 13);
			this.lblTerm.TabIndex = 15;
			this.lblTerm.Text = "Suchausdruck:";
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.Location = new System.Drawing.Point(9, 12);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(71, 13);
			this.lblCaption.TabIndex = 14;
			this.lblCaption.Text = "Bezeichnung:";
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
			// txtTerm
			// 
			this.txtTerm.Location = new System.Drawing.Point(123, 33);
			this.txtTerm.Name = "txtTerm";
			this.txtTerm.Size = new System.Drawing.Size(351, 21);
			this.txtTerm.TabIndex = 10;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			// txtCaption
			// 
			this.txtCaption.Location = new System.Drawing.Point(123, 9);
			this.txtCaption.Name = "txtCaption";
			this.txtCaption.Size = new System.Drawing.Size(351, 21);
			this.txtCaption.TabIndex = 17;
			// 
			// formWatchEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(484, 121);
			this.Controls.Add(this.txtCaption);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblTerm);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtTerm);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.chkCaseSensitive);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formWatchEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Überwachten Eintrag bearbeiten";
			this.Load += new System.EventHandler(this.formWatchEdit_Load);
			this.Shown += new System.EventHandler(this.formWatchEdit_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formWatchEdit_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Labels and font come from the language strings, with the German texts as defaults. A
		/// font size that doesn't convert to an integer falls back to 8.
		/// </summary>
		private void UpdateLanguage() {
			int FontSize;
			try {
				FontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
			} catch {
				FontSize = 8;
			}
			this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), FontSize);
			lblCaption.Text = Lng.Str("WatchEdit.lblCaption", "Bezeichnung:");
			lblTerm.Text = Lng.Str("WatchEdit.lblTerm", "Suchausdruck:");
			chkCaseSensitive.Text = Lng.Str("WatchEdit.chkCaseSensitive", "Groß-/Kleinschreibung beachten");
			btnHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
			btnOk.Text = Lng.Str("General.Button.Ok", "Ok");
			btnCancel.Text = Lng.Str("General.Button.Cancel", "Abbrechen");
		}

		#region "Konstruktor"
		public formWatchEdit() {
			InitializeComponent();
		}
#endregion

		/// <summary>
		/// Runs before Shown, so priv_IsNewEntry is already set when the focus is chosen. A new
		/// entry gets an empty pattern with no options, so the case check box starts ticked.
		/// </summary>
		private void formWatchEdit_Load(System.Object sender, System.EventArgs e) {
			UpdateLanguage();
			if (pubWatchEntry == null) {
				priv_IsNewEntry = true;
				this.Text = Lng.Str("WatchEdit.Title.New", "Neuen Eintrag erstellen");
				pubWatchEntry = new HlpMain.CProfileWatchEntry();
				pubWatchEntry.Caption = "";
				pubWatchEntry.RegExPattern = new System.Text.RegularExpressions.Regex("");
			} else {
				this.Text = Lng.Str("WatchEdit.Title.Edit", "Eintrag bearbeiten");
			}
			txtCaption.Text = pubWatchEntry.Caption;
			txtTerm.Text = pubWatchEntry.RegExPattern.ToString();
			// The box is ticked exactly when the stored pattern lacks IgnoreCase, which mirrors
			// how btnOk_Click builds the pattern.
			chkCaseSensitive.Checked = !((pubWatchEntry.RegExPattern.Options & System.Text.RegularExpressions.RegexOptions.IgnoreCase) == System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		private void formWatchEdit_Shown(System.Object sender, System.EventArgs e) {
			if (priv_IsNewEntry) {
				txtCaption.Focus();
			} else {
				txtTerm.Focus();
			}
		}

		private void formWatchEdit_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
			if (e.KeyCode == Keys.Return) {
				// Return runs the Ok validation directly; with KeyPreview on, the form sees the
				// key before the focused control. As the Ok button does, it sets the result to OK,
				// which a failed check resets.
				this.DialogResult = DialogResult.OK;
				btnOk_Click(sender, e);
			}
		}

		private void btnOk_Click(System.Object sender, System.EventArgs e) {
			if (txtCaption.Text.Trim() == "") {
				System.Windows.Forms.MessageBox.Show(Lng.Str("WatchEdit.MsgNoCaptionText", "Bitte geben Sie eine Bezeihnung ein."), Lng.Str("WatchEdit.MsgNoCaptionTitle", "Bezeichnung erforderlich"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtCaption.Focus();
				// None keeps the dialog open, overriding the OK result that the Ok button or the
				// Return handler set.
				this.DialogResult = DialogResult.None;
				return;
			}
			if (txtTerm.Text.Trim() == "") {
				System.Windows.Forms.MessageBox.Show(Lng.Str("WatchEdit.MsgNoSearchTermText", "Bitte geben Sie einen Suchausdruck ein."), Lng.Str("WatchEdit.MsgNoSearchTermTitle", "Suchausdruck erforderlich"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtTerm.Focus();
				this.DialogResult = DialogResult.None;
				return;
			}
			try {
				if (chkCaseSensitive.Checked) {
					pubWatchEntry.RegExPattern = new System.Text.RegularExpressions.Regex(txtTerm.Text);
				} else {
					pubWatchEntry.RegExPattern = new System.Text.RegularExpressions.Regex(txtTerm.Text, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				}
				// The caption is taken only with a valid pattern, so a refused edit leaves the entry as it was.
				pubWatchEntry.Caption = txtCaption.Text;
			} catch(Exception ex) {
				System.Windows.Forms.MessageBox.Show(Lng.Str("WatchEdit.MsgInvalidSearchTermText", "Der Suchausdruck ist kein korrekter regulärer Ausdruck:\\w\\w{0}", ex.Message), Lng.Str("WatchEdit.MsgInvalidSearchTermTitle", "Suchausdruck ungültig"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtTerm.Focus();
				this.DialogResult = DialogResult.None;
			}
		}

		private void btnHelp_Click(System.Object sender, System.EventArgs e) {
			// The help file path comes from the language strings with environment variables
			// expanded. If that file is missing, the default file in the application folder is
			// used.
			string HelpFile = Fnc.ExpandEnvVars(Lng.Str("Language.HelpFile", HlpMain.Settings.Config.AppPath + "HttpLogStat.chm"));
			if (System.IO.File.Exists(HelpFile) == false) {
				HelpFile = HlpMain.Settings.Config.AppPath + "HttpLogStat.chm";
			}
			string sAnchor = "";

			sAnchor = "profiles.html#reportwatch";

			if (sAnchor != "") {
				// The ::/ prefix selects a topic inside the compiled help file, giving for example
				// "...HttpLogStat.chm::/profiles.html#reportwatch", which is quoted whole as one
				// argument.
				sAnchor = "::/" + sAnchor;
			}
			try {
				System.Diagnostics.Process hProcess = new System.Diagnostics.Process();
				hProcess.StartInfo.FileName = "hh.exe";
				hProcess.StartInfo.Arguments = "\"" + HelpFile + sAnchor + "\"";
				hProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
				hProcess.StartInfo.UseShellExecute = true;
				hProcess.Start();
			} catch {
				System.Windows.Forms.MessageBox.Show(this, Lng.Str("General.MsgNoHelpText", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", HelpFile), Lng.Str("General.MsgNoHelpTitle", "Keine Hilfe verfügbar"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	}
}
