/*
 * Backs the profile dialog's OK button, its pickers, its help button and its option tree. On OK,
 * btnOk_Click checks the inputs in a fixed order and stops at the first problem. It then copies
 * every setting, plus the include, ignore and watch lists held in the profile field, into an
 * XmlAppSettings document under dotted keys and writes that to the profile file.
 * SelectOptionPageByTag shows one option panel at a time; tree navigation and the checks that
 * bring a bad field into view both rely on it. GetOutItemChecked and SetOutItemChecked read and
 * write the report-section checkboxes by node key, and the remaining handlers enable or disable
 * controls that depend on a checkbox or radio button.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace HttpLogStat
{
	/// <summary>
	/// Zusammenfassung für Profile.
	/// </summary>
	public partial class formProfile : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the checks from the general page through the log-file pages to the report page, and
		/// returns at the first failure. Each failure sets the form's DialogResult back to None so
		/// that this click does not close the modal dialog, shows the page holding the bad field,
		/// and focuses that field. Only when every check passes is the profile written to disk.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The trimmed name is written back into the box, so the uniqueness check and the saved
			// ProfileName both use the trimmed text, and a name made only of blanks counts as
			// missing.
			txtProfileName.Text = txtProfileName.Text.Trim();
			if (txtProfileName.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingProfileNameText", "Bitte geben Sie einen Profilnamen an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("GENERAL");
				txtProfileName.Focus();
				return;
			}

			// The uniqueness check runs only when a new profile is created, not when the dialog
			// edits an existing one. Names are compared after ToLower, so "Shop" and "shop" count
			// as the same name.
			if (!pubIsEditDialog)
			{
				foreach (HlpMain.CProfileListItem c in HlpMain.Profiles)
				{
					if (txtProfileName.Text.ToLower() == c.ProfileName.ToLower())
					{
						MessageBox.Show(Lng.Str("Profile.NotUniqueProfileNameText", "Der angegebene Profilname wurde bereits vergeben.\\wBitte geben Sie einen eindeutigen Profilnamen an.", txtProfileName.Text), Lng.Str("Profile.NotUniqueProfileNameTitle", "Profilname nicht eindeutig"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						DialogResult = DialogResult.None;
						SelectOptionPageByTag("GENERAL");
						txtProfileName.Focus();
						return;
					}
				}
			}

			// These checks only test for an empty string, so text made only of blanks passes them.
			if (txtHostName.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingHostNameText", "Bitte geben Sie den Hostnamen an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("GENERAL");
				txtHostName.Focus();
				return;
			}
			if (txtIndexPage.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingIndexPageText", "Bitte geben Sie den Dateinamen der Startseite an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("GENERAL");
				txtIndexPage.Focus();
				return;
			}

			if (txtLogFileMask.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingLogFileMaskText", "Bitte geben Sie einen Pfad und eine Dateimaske an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("LOGFILES");
				txtLogFileMask.Focus();
				return;
			}
			// LoadProfile compiles the search pattern, also with the box off, so an invalid one
			// would make the saved profile impossible to load.
			try
			{
				// The object is built only to test the pattern and is then dropped; an invalid
				// pattern throws ArgumentException, while an empty pattern compiles and is
				// accepted.
				new Regex(txtLogLineSearch.Text);
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(Lng.Str("Profile.InvalidLogLineSearchText", "Der Suchausdruck ist kein korrekter regulärer Ausdruck:\\w\\w{0}", ex.Message), Lng.Str("Profile.InvalidLogLineSearchTitle", "Suchausdruck ungültig"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("LOGFILES_SEARCHREPLACE");
				txtLogLineSearch.Focus();
				return;
			}

			// Directory.Exists returns false for an empty or malformed path as well as for a
			// missing folder, so all three cases show the same message.
			if (!Directory.Exists(txtOutputPath.Text))
			{
				MessageBox.Show(Lng.Str("Profile.MissingOutputPathText", "Bitte geben Sie einen existierenden Ordner für die Reportdatei an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("REPORT");
				txtOutputPath.Focus();
				return;
			}
			if (txtOutputExt.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingOutputExtText", "Bitte geben Sie eine Dateierweiterung für die Reportdatei an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("REPORT");
				txtOutputExt.Focus();
				return;
			}
			if (txtOutputName.Text == "")
			{
				MessageBox.Show(Lng.Str("Profile.MissingOutputNameText", "Bitte geben Sie einen Namen für die Reportdatei an."), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				SelectOptionPageByTag("REPORT");
				txtOutputName.Focus();
				return;
			}
			// A "%" anywhere in the name is taken to mean the name has placeholders. Without one,
			// every multi-file output would get the same file name.
			if ((chkOutputMultiFile.Checked) && !(txtOutputName.Text.Contains("%")))
			{
				DialogResult dr = MessageBox.Show(Lng.Str("Profile.StaticOutputNameText", "Sie haben einen statischen Namen für die Reportdatei angegeben, obwohl mehrere Ausgabedateien erstellt werden sollen.\\wIm Namen der Ausgabedatei sollten eindeutige Platzhalter verwendet werden.\\wMöchten Sie den Dateinamen ändern?"), Lng.Str("Profile.MissingTitle", "Fehlende Angabe"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				// Only an explicit No keeps the static name and continues saving; Yes, Cancel or
				// closing the box returns to the name field.
				if (dr != DialogResult.No)
				{
					DialogResult = DialogResult.None;
					SelectOptionPageByTag("REPORT");
					txtOutputName.Focus();
					return;
				}
			}

			// Each SetValue call stores one setting under a dotted key below the "Profile" root
			// node, so the root must be created before any values are set.
			XmlAppSettings x = new XmlAppSettings();
			x.CreateRootNode("Profile");

			x.SetValue("ProfileName", txtProfileName.Text);
			x.SetValue("HostName", txtHostName.Text);
			x.SetValue("IndexPage", txtIndexPage.Text);
			x.SetValue("LinkPrefix", txtLinkPrefix.Text);
			x.SetValue("OwnReferrers", txtOwnReferrers.Lines);
			x.SetValue("LogFile.Mask", txtLogFileMask.Text);
			// Stores 1 only when the user-defined string radio is checked; any other radio button,
			// including the user-defined-file one, is stored as 0.
			x.SetValue("LogFile.Format", (rbLogFileFmtUserDefString.Checked ? 1 : 0));
			x.SetValue("LogFile.FormatString", txtLogFileFmtUserDefString.Text);
			x.SetValue("LogFile.FormatStringFormat", cmbLogFileFmtUserDefStringFormat.SelectedIndex);
			x.SetValue("DebugOutput.DebugOutput", chkDebugOutput.Checked);
			x.SetValue("DebugOutput.FileName", txtDebugOutFileName.Text);
			x.SetValue("LogFile.LineSearchReplace", chkLogLineSearchReplace.Checked);
			x.SetValue("LogFile.LineSearch", txtLogLineSearch.Text);
			x.SetValue("LogFile.LineReplace", txtLogLineReplace.Text);
			x.SetValue("LogFile.AnonIPReplace", chkAnonIPReplace.Checked);
			x.SetValue("LogFile.AnonIPReplaceAnonIP", txtAnonIPReplaceAnonIP.Text);
			x.SetValue("LogFile.AnonIPReplaceIPPart", txtAnonIPReplaceIPPart.Text);
			x.SetValue("LogFile.ProcessIncludeLines", chkIncludeLines.Checked);
			// List entries are numbered from 1, so two include lines are written as Item1 and
			// Item2. Each entry stores its field as an int, the pattern text from
			// Regex.ToString(), and whether the IgnoreCase option is set on the compiled Regex.
			for (int i = 0; i < profile.IncludeLines.Count; i++)
			{
				x.SetValue("LogFile.IncludeLines.Item" + (i + 1) + ".FieldID", (int)profile.IncludeLines[i].FieldID);
				x.SetValue("LogFile.IncludeLines.Item" + (i + 1) + ".Pattern", profile.IncludeLines[i].RegExPattern.ToString());
				x.SetValue("LogFile.IncludeLines.Item" + (i + 1) + ".IgnoreCase", ((profile.IncludeLines[i].RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase));
			}
			x.SetValue("LogFile.ProcessIgnoreLines", chkIgnoreLines.Checked);
			for (int i = 0; i < profile.IgnoreLines.Count; i++)
			{
				x.SetValue("LogFile.IgnoreLines.Item" + (i + 1) + ".FieldID", (int)profile.IgnoreLines[i].FieldID);
				x.SetValue("LogFile.IgnoreLines.Item" + (i + 1) + ".Pattern", profile.IgnoreLines[i].RegExPattern.ToString());
				x.SetValue("LogFile.IgnoreLines.Item" + (i + 1) + ".IgnoreCase", ((profile.IgnoreLines[i].RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase));
			}
			x.SetValue("Report.MaxTableItems", (int)nudMaxTableItems.Value);
			x.SetValue("Report.MaxSubTableItems", (int)nudMaxSubTableItems.Value);
			x.SetValue("Report.MaxBarWidth", (int)nudMaxBarWidth.Value);
			x.SetValue("Report.ExtWebsites", txtExtWebsites.Text);
			x.SetValue("Report.ExtDownloads", txtExtDownloads.Text);
			x.SetValue("Report.ExtImages", txtExtImages.Text);
			x.SetValue("Report.HideNotOkItems", chkHideNotOkItems.Checked);
			x.SetValue("Report.ErrorsNoRefUseIP", chkErrorsNoRefUseIP.Checked);
			x.SetValue("Report.ShowHostnames", chkShowHostnames.Checked);
			x.SetValue("Report.HostDisplayFormat", txtHostFormat.Text);
			x.SetValue("Report.ShowFileDesc", chkShowFileDesc.Checked);
			x.SetValue("Report.FileDescFormat", txtFileDescFormat.Text);
			x.SetValue("Report.FileDescFile", txtFileDescFile.Text);
			x.SetValue("Report.OutputTemplate", cmbOutputTemplate.Text);
			x.SetValue("Report.OutputPath", txtOutputPath.Text);
			x.SetValue("Report.OutputExt", txtOutputExt.Text);
			x.SetValue("Report.OutputName", txtOutputName.Text);
			x.SetValue("Report.OutputMultiFile", chkOutputMultiFile.Checked);
			x.SetValue("Report.OutputFileAutoOpen", chkOutputFileAutoOpen.Checked);
			x.SetValue("Report.Watch.LastTable", cmbWatchTable.SelectedIndex);
			for (int i = 0; i < profile.WatchedHosts.Count; i++)
			{
				x.SetValue("Report.Watch.Hosts.Item" + (i + 1) + ".Caption", profile.WatchedHosts[i].Caption);
				x.SetValue("Report.Watch.Hosts.Item" + (i + 1) + ".Pattern", profile.WatchedHosts[i].RegExPattern.ToString());
				x.SetValue("Report.Watch.Hosts.Item" + (i + 1) + ".IgnoreCase", ((profile.WatchedHosts[i].RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase));
			}
			for (int i = 0; i < profile.WatchedReferrerSites.Count; i++)
			{
				x.SetValue("Report.Watch.ReferrerSites.Item" + (i + 1) + ".Caption", profile.WatchedReferrerSites[i].Caption);
				x.SetValue("Report.Watch.ReferrerSites.Item" + (i + 1) + ".Pattern", profile.WatchedReferrerSites[i].RegExPattern.ToString());
				x.SetValue("Report.Watch.ReferrerSites.Item" + (i + 1) + ".IgnoreCase", ((profile.WatchedReferrerSites[i].RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase));
			}
			for (int i = 0; i < profile.WatchedReferrerPages.Count; i++)
			{
				x.SetValue("Report.Watch.ReferrerPages.Item" + (i + 1) + ".Caption", profile.WatchedReferrerPages[i].Caption);
				x.SetValue("Report.Watch.ReferrerPages.Item" + (i + 1) + ".Pattern", profile.WatchedReferrerPages[i].RegExPattern.ToString());
				x.SetValue("Report.Watch.ReferrerPages.Item" + (i + 1) + ".IgnoreCase", ((profile.WatchedReferrerPages[i].RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase));
			}
			// Each report section is stored as the checked state of the output tree node whose key
			// matches the section name.
			x.SetValue("Report.Output.Overview", GetOutItemChecked("Overview"));
			x.SetValue("Report.Output.Overview_Overview", GetOutItemChecked("Overview_Overview"));
			x.SetValue("Report.Output.Overview_StatusCodes", GetOutItemChecked("Overview_StatusCodes"));
			x.SetValue("Report.Output.Overview_StatusCodeHits", GetOutItemChecked("Overview_StatusCodeHits"));
			x.SetValue("Report.Output.Overview_RequestedDataSize", GetOutItemChecked("Overview_RequestedDataSize"));
			x.SetValue("Report.Output.DateTimes", GetOutItemChecked("DateTimes"));
			x.SetValue("Report.Output.DateTimes_Hours", GetOutItemChecked("DateTimes_Hours"));
			x.SetValue("Report.Output.DateTimes_HourHits", GetOutItemChecked("DateTimes_HourHits"));
			x.SetValue("Report.Output.DateTimes_Weekdays", GetOutItemChecked("DateTimes_Weekdays"));
			x.SetValue("Report.Output.DateTimes_WeekdayHits", GetOutItemChecked("DateTimes_WeekdayHits"));
			x.SetValue("Report.Output.DateTimes_Dates", GetOutItemChecked("DateTimes_Dates"));
			x.SetValue("Report.Output.DateTimes_DateHits", GetOutItemChecked("DateTimes_DateHits"));
			x.SetValue("Report.Output.DateTimes_Months", GetOutItemChecked("DateTimes_Months"));
			x.SetValue("Report.Output.DateTimes_MonthHits", GetOutItemChecked("DateTimes_MonthHits"));
			x.SetValue("Report.Output.Pages", GetOutItemChecked("Pages"));
			x.SetValue("Report.Output.Pages_Websites", GetOutItemChecked("Pages_Websites"));
			x.SetValue("Report.Output.Pages_Downloads", GetOutItemChecked("Pages_Downloads"));
			x.SetValue("Report.Output.Pages_Images", GetOutItemChecked("Pages_Images"));
			x.SetValue("Report.Output.Pages_MiscFiles", GetOutItemChecked("Pages_MiscFiles"));
			x.SetValue("Report.Output.Pages_Folders", GetOutItemChecked("Pages_Folders"));
			x.SetValue("Report.Output.Pages_FileTypes", GetOutItemChecked("Pages_FileTypes"));
			x.SetValue("Report.Output.EntryPages", GetOutItemChecked("EntryPages"));
			x.SetValue("Report.Output.EntryPages_Websites", GetOutItemChecked("EntryPages_Websites"));
			x.SetValue("Report.Output.EntryPages_Downloads", GetOutItemChecked("EntryPages_Downloads"));
			x.SetValue("Report.Output.EntryPages_Images", GetOutItemChecked("EntryPages_Images"));
			x.SetValue("Report.Output.EntryPages_MiscFiles", GetOutItemChecked("EntryPages_MiscFiles"));
			x.SetValue("Report.Output.FileReferrers", GetOutItemChecked("FileReferrers"));
			x.SetValue("Report.Output.FileReferrers_Websites", GetOutItemChecked("FileReferrers_Websites"));
			x.SetValue("Report.Output.FileReferrers_Downloads", GetOutItemChecked("FileReferrers_Downloads"));
			x.SetValue("Report.Output.FileReferrers_Images", GetOutItemChecked("FileReferrers_Images"));
			x.SetValue("Report.Output.FileReferrers_MiscFiles", GetOutItemChecked("FileReferrers_MiscFiles"));
			x.SetValue("Report.Output.Requests", GetOutItemChecked("Requests"));
			x.SetValue("Report.Output.Requests_HeadRequests", GetOutItemChecked("Requests_HeadRequests"));
			x.SetValue("Report.Output.Requests_GetFiles", GetOutItemChecked("Requests_GetFiles"));
			x.SetValue("Report.Output.Requests_GetFileRequests", GetOutItemChecked("Requests_GetFileRequests"));
			x.SetValue("Report.Output.Requests_GetRequests", GetOutItemChecked("Requests_GetRequests"));
			x.SetValue("Report.Output.Requests_PostFiles", GetOutItemChecked("Requests_PostFiles"));
			x.SetValue("Report.Output.Requests_PostFileRequests", GetOutItemChecked("Requests_PostFileRequests"));
			x.SetValue("Report.Output.Requests_PostRequests", GetOutItemChecked("Requests_PostRequests"));
			x.SetValue("Report.Output.Hosts", GetOutItemChecked("Hosts"));
			x.SetValue("Report.Output.Hosts_IPs", GetOutItemChecked("Hosts_IPs"));
			x.SetValue("Report.Output.Hosts_IPsBandwidth", GetOutItemChecked("Hosts_IPsBandwidth"));
			x.SetValue("Report.Output.Hosts_IPsError", GetOutItemChecked("Hosts_IPsError"));
			x.SetValue("Report.Output.Hosts_WatchedHosts", GetOutItemChecked("Hosts_WatchedHosts"));
			x.SetValue("Report.Output.Hosts_Countries", GetOutItemChecked("Hosts_Countries"));
			x.SetValue("Report.Output.Referrers", GetOutItemChecked("Referrers"));
			x.SetValue("Report.Output.Referrers_ReferrerSites", GetOutItemChecked("Referrers_ReferrerSites"));
			x.SetValue("Report.Output.Referrers_WatchedReferrerSites", GetOutItemChecked("Referrers_WatchedReferrerSites"));
			x.SetValue("Report.Output.Referrers_ReferrerSiteReferrers", GetOutItemChecked("Referrers_ReferrerSiteReferrers"));
			x.SetValue("Report.Output.Referrers_Referrers", GetOutItemChecked("Referrers_Referrers"));
			x.SetValue("Report.Output.Referrers_WatchedReferrerPages", GetOutItemChecked("Referrers_WatchedReferrerPages"));
			x.SetValue("Report.Output.SearchEngines", GetOutItemChecked("SearchEngines"));
			x.SetValue("Report.Output.SearchEngines_SearchEngines", GetOutItemChecked("SearchEngines_SearchEngines"));
			x.SetValue("Report.Output.SearchEngines_SearchEngineQueries", GetOutItemChecked("SearchEngines_SearchEngineQueries"));
			x.SetValue("Report.Output.SearchEngines_SearchQueries", GetOutItemChecked("SearchEngines_SearchQueries"));
			x.SetValue("Report.Output.SearchEngines_SearchWords", GetOutItemChecked("SearchEngines_SearchWords"));
			x.SetValue("Report.Output.SearchEngines_GoogleLanguages", GetOutItemChecked("SearchEngines_GoogleLanguages"));
			x.SetValue("Report.Output.OperatingSystems", GetOutItemChecked("OperatingSystems"));
			x.SetValue("Report.Output.OperatingSystems_Categories", GetOutItemChecked("OperatingSystems_Categories"));
			x.SetValue("Report.Output.OperatingSystems_CategorySystems", GetOutItemChecked("OperatingSystems_CategorySystems"));
			x.SetValue("Report.Output.OperatingSystems_OperatingSystems", GetOutItemChecked("OperatingSystems_OperatingSystems"));
			x.SetValue("Report.Output.Browsers", GetOutItemChecked("Browsers"));
			x.SetValue("Report.Output.Browsers_Categories", GetOutItemChecked("Browsers_Categories"));
			x.SetValue("Report.Output.Browsers_CategoryBrowsers", GetOutItemChecked("Browsers_CategoryBrowsers"));
			x.SetValue("Report.Output.Browsers_Browsers", GetOutItemChecked("Browsers_Browsers"));
			x.SetValue("Report.Output.Spiders", GetOutItemChecked("Spiders"));
			x.SetValue("Report.Output.Spiders_Categories", GetOutItemChecked("Spiders_Categories"));
			x.SetValue("Report.Output.Spiders_CategorySpiders", GetOutItemChecked("Spiders_CategorySpiders"));
			x.SetValue("Report.Output.Spiders_Spiders", GetOutItemChecked("Spiders_Spiders"));
			x.SetValue("Report.Output.Errors", GetOutItemChecked("Errors"));
			x.SetValue("Report.Output.Errors_Overview", GetOutItemChecked("Errors_Overview"));
			x.SetValue("Report.Output.Errors_Files", GetOutItemChecked("Errors_Files"));
			x.SetValue("Report.Output.Errors_FileRefs", GetOutItemChecked("Errors_FileRefs"));

			// A new profile gets a fresh file name in the profile folder; an edited profile is
			// written back over the file name it was opened from.
			if (!pubIsEditDialog)
				pubProfileFileName = Fnc.GetUniqueFileName(HlpMain.Settings.Config.ProfilePath, "Profile", ".profile");
			// If saving fails, the dialog stays open, but for a new profile pubProfileFileName
			// already holds the generated name. LastProfile is updated only after a successful
			// save.
			if (!x.SaveToFile(pubProfileFileName))
			{
				MessageBox.Show(Lng.Str("Profile.MsgProfileSaveErrorText", "Das Profil konnte nicht im Profilordner gespeichert werden."), Lng.Str("Profile.MsgProfileSaveErrorTitle", "Profil speichern"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				return;
			}
			else
				HlpMain.Settings.General.LastProfile = txtProfileName.Text;
		}

		/// <summary>
		/// Lets the user pick a single file for the log-file mask.
		/// </summary>
		private void btnLogFileMaskSel_Click(object sender, System.EventArgs e)
		{
			dlgOpen.Title = Lng.Str("Profile.DlgLogFileMaskSelTitle", "Dateiname auswählen");
			dlgOpen.Filter = Lng.Str("General.Filer.All", "Alle Dateien (*.*)") + "|*.*";
			// The current mask is passed in as the starting file name; on OK the whole mask text
			// is replaced by the full path of the one chosen file.
			dlgOpen.FileName = txtLogFileMask.Text;
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				txtLogFileMask.Text = dlgOpen.FileName;
			}
		}

		/// <summary>
		/// The folder browser starts at the current output path and writes its choice back only on
		/// OK, so Cancel leaves the text unchanged.
		/// </summary>
		private void btnOutputPathSel_Click(object sender, System.EventArgs e)
		{
			dlgFolder.Description = Lng.Str("Profile.DlgOutputPathSelDesc", "Bitte wählen Sie das Ausgabeverzeichnis für den Report aus:");
			dlgFolder.SelectedPath = txtOutputPath.Text;
			if (dlgFolder.ShowDialog() == DialogResult.OK)
			{
				txtOutputPath.Text = dlgFolder.SelectedPath;
			}
		}

		/// <summary>
		/// Hands the node's Tag object straight to SelectOptionPageByTag, so a node opens the panel
		/// whose Tag is the same object.
		/// </summary>
		private void tvOpt_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SelectOptionPageByTag(e.Node.Tag);
		}

		/// <summary>
		/// Normalizes the link prefix and, if no own referrers are listed yet, fills them in from
		/// the prefix.
		/// </summary>
		private void txtLinkPrefix_Leave(object sender, System.EventArgs e)
		{
			txtLinkPrefix.Text = txtLinkPrefix.Text.TrimEnd(' ', '\t', '/');
			// Only an empty list is filled, so entries the user has typed are never overwritten.
			if (txtOwnReferrers.Text == "")
			{
				txtOwnReferrers.Text = txtLinkPrefix.Text + "\r\n";
				int iIdx = txtLinkPrefix.Text.IndexOf("://www.", StringComparison.OrdinalIgnoreCase);
				if (iIdx > -1)
					txtOwnReferrers.Text += Fnc.StrLeft(txtLinkPrefix.Text, iIdx) + "://" + Fnc.StrMid(txtLinkPrefix.Text, iIdx + 7) + "\r\n";
			}
		}

		/// <summary>
		/// On entering the box, places the caret at the end of the text with nothing selected, so
		/// anything typed is appended instead of replacing the existing referrer lines.
		/// </summary>
		private void txtOwnReferrer_Enter(object sender, System.EventArgs e)
		{
			txtOwnReferrers.SelectionLength = 0;
			txtOwnReferrers.SelectionStart = txtOwnReferrers.Text.Length;
		}

		/// <summary>
		/// Opens the compiled help file at the topic that matches the selected option page.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The help file name comes from the language strings, defaulting to the application's
			// own file, with environment variables expanded. AppPath is joined by plain
			// concatenation, so it must already end with a path separator.
			string sHelpFile = Fnc.ExpandEnvVars(Lng.Str("Language.HelpFile", HlpMain.Settings.Config.AppPath + "HttpLogStat.chm"));
			// If the language-specific file does not exist, the default help file in the
			// application folder is used.
			if (!(File.Exists(sHelpFile)))
				sHelpFile = HlpMain.Settings.Config.AppPath + "HttpLogStat.chm";

			string sApdUrl = "";
			sApdUrl = "profiles.html";
			if (tvOpt.SelectedNode != null)
			{
				// Each known page tag adds an anchor inside profiles.html; any other tag leaves
				// the page without an anchor.
				if (tvOpt.SelectedNode.Tag.ToString() == "GENERAL")
					sApdUrl += "#general";
				else if (tvOpt.SelectedNode.Tag.ToString() == "LOGFILES")
					sApdUrl += "#logfiles";
				else if (tvOpt.SelectedNode.Tag.ToString() == "LOGFILES_SEARCHREPLACE")
					sApdUrl += "#logfilessearchreplace";
				else if (tvOpt.SelectedNode.Tag.ToString() == "LOGFILES_INCLUDELINES")
					sApdUrl += "#logfilesincludelines";
				else if (tvOpt.SelectedNode.Tag.ToString() == "LOGFILES_IGNORELINES")
					sApdUrl += "#logfilesignorelines";
				else if (tvOpt.SelectedNode.Tag.ToString() == "REPORT")
					sApdUrl += "#report";
				else if (tvOpt.SelectedNode.Tag.ToString() == "REPORT_EXTENDED")
					sApdUrl += "#reportextended";
				else if (tvOpt.SelectedNode.Tag.ToString() == "REPORT_WATCH")
					sApdUrl += "#reportwatch";
				else if (tvOpt.SelectedNode.Tag.ToString() == "REPORT_OUTPUT")
					sApdUrl += "#reportoutput";
			}
			// "::/" is the HTML Help syntax for a topic inside a .chm file. For the REPORT_WATCH
			// page, the argument becomes "<help file>::/profiles.html#reportwatch".
			if (sApdUrl != "")
				sApdUrl = "::/" + sApdUrl;

			try
			{
				Process p = new Process();
				p.StartInfo.FileName = "hh.exe";
				// The file and topic are passed together as one quoted argument, so spaces in the
				// help path are kept.
				p.StartInfo.Arguments = "\"" + sHelpFile + sApdUrl + "\"";
				p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
				p.StartInfo.UseShellExecute = true;
				p.Start();
			}
			catch
			{
				// Any failure to start the help viewer ends up here with the same message; the
				// exception itself is not shown.
				MessageBox.Show(this, Lng.Str("General.MsgNoHelpText", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", sHelpFile), Lng.Str("General.MsgNoHelpTitle", "Keine Hilfe verfügbar"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the checked state of the output tree node with the given key, searching all
		/// levels of the tree. No match or more than one match returns false, so a missing key is
		/// saved as an unchecked section.
		/// </summary>
		private bool GetOutItemChecked(string sTag)
		{
			TreeNode[] nNode = tvOutItems.Nodes.Find(sTag, true);
			if (nNode.Length == 1)
				return nNode[0].Checked;
			else
				return false;
		}
		/// <summary>
		/// Counterpart of GetOutItemChecked: sets the state only when exactly one node has the key,
		/// and otherwise does nothing.
		/// </summary>
		private void SetOutItemChecked(string sTag, bool bChecked)
		{
			TreeNode[] nNode = tvOutItems.Nodes.Find(sTag, true);
			if (nNode.Length == 1)
				nNode[0].Checked = bChecked;
		}

		/// <summary>
		/// Rebuilds the template list from the subfolders of the template path. A folder is listed
		/// only if it contains Template.xml, and it is listed under its folder name.
		/// </summary>
		private void RefreshTemplateList()
		{
			cmbOutputTemplate.Items.Clear();
			// Directory.GetDirectories throws if the template path does not exist, so that folder
			// must be present before this is called.
			string[] sDir = Directory.GetDirectories(HlpMain.Settings.Config.TemplatePath);
			foreach (string s in sDir)
			{
				if (File.Exists(s + "\\Template.xml"))
				{
					cmbOutputTemplate.Items.Add(Fnc.GetFileName(s));
				}
			}

			// Selection order: the stored template name, then "Default", then the first entry.
			// IndexOf compares the names exactly, so "default" does not match "Default". An empty
			// list leaves nothing selected.
			int iIdx = -1;
			if (privOutputTemplate != "")
			{
				iIdx = cmbOutputTemplate.Items.IndexOf(privOutputTemplate);
				if (iIdx > -1)
					cmbOutputTemplate.SelectedIndex = iIdx;
			}
			if (iIdx < 0)
			{
				iIdx = cmbOutputTemplate.Items.IndexOf("Default");
				if (iIdx > -1)
					cmbOutputTemplate.SelectedIndex = iIdx;
			}
			if ((iIdx < 0) && (cmbOutputTemplate.Items.Count > 0))
				cmbOutputTemplate.SelectedIndex = 0;
		}

		/// <summary>
		/// All three format radios share one update. Changing the selection raises CheckedChanged
		/// on both the old and the new radio, so the update runs twice and ends in the same state.
		/// </summary>
		private void rbLogFileFmtDefault_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateLogFileFmtActivation();
		}

		private void rbLogFileFmtUserDefString_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateLogFileFmtActivation();
		}

		private void rbLogFileFmtUserDefFile_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateLogFileFmtActivation();
		}

		/// <summary>
		/// Only the user-defined string choice enables the format string, its format label and its
		/// format combo; every other choice disables all three.
		/// </summary>
		private void UpdateLogFileFmtActivation()
		{
			txtLogFileFmtUserDefString.Enabled = rbLogFileFmtUserDefString.Checked;
			lblLogFileFmtUserDefStringFormat.Enabled = rbLogFileFmtUserDefString.Checked;
			cmbLogFileFmtUserDefStringFormat.Enabled = rbLogFileFmtUserDefString.Checked;
		}

		/// <summary>
		/// The debug file name box and its picker button are usable only while debug output is on.
		/// </summary>
		private void chkDebugOutput_CheckedChanged(object sender, System.EventArgs e)
		{
			txtDebugOutFileName.Enabled = chkDebugOutput.Checked;
			btnDebugOutFileNameSel.Enabled = chkDebugOutput.Checked;
		}

		/// <summary>
		/// dlgOpen is shared with the log-file mask picker and its FileName is not reset here, so
		/// the dialog may open with the last mask or file picked. The text is changed only on OK.
		/// </summary>
		private void btnDebugOutFileNameSel_Click(object sender, System.EventArgs e)
		{
			dlgOpen.Title = Lng.Str("Profile.DlgDebugOutputFileNameSelTitle", "Dateiname auswählen");
			dlgOpen.Filter = Lng.Str("General.Filer.All", "Alle Dateien (*.*)") + "|*.*";
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				txtDebugOutFileName.Text = dlgOpen.FileName;
			}
		}

		/// <summary>
		/// Disabling the panel disables every control inside it, so the include-line list cannot be
		/// edited while the feature is off.
		/// </summary>
		private void chkIncludeLines_CheckedChanged(object sender, System.EventArgs e)
		{
			pnlIncludeLines.Enabled = chkIncludeLines.Checked;
		}

		private void chkIgnoreLines_CheckedChanged(object sender, System.EventArgs e)
		{
			pnlIgnoreLines.Enabled = chkIgnoreLines.Checked;
		}

		/// <summary>
		/// Makes visible only the Panel children of pnlOpt whose Tag matches, and hides all the
		/// other panels. Returns true if any panel ended up visible. An unknown tag therefore hides
		/// every panel and returns false. Controls that are not panels are left as they are.
		/// </summary>
		private bool SelectOptionPageByTag(object oTag)
		{
			bool bRet = false;
			for (int i = 0; i < pnlOpt.Controls.Count; i++)
			{
				if (pnlOpt.Controls[i] is Panel)
				{
					// Both sides are typed object, so == compares references, not text. A tag
					// matches only when it is the same instance; identical string literals share
					// one instance because the runtime interns them.
					pnlOpt.Controls[i].Visible = (pnlOpt.Controls[i].Tag == oTag);
					if (pnlOpt.Controls[i].Visible)
						bRet = true;
				}
			}
			return bRet;
		}
	}
}
