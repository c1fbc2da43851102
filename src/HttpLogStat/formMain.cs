/*
 * Main window of a log statistics tool: it lists the saved profiles, lets the user create, edit,
 * duplicate or delete them, and builds an HTML report for the selected profile by feeding its log
 * files through a LogProcessor. mnuFileAnalyze_Click runs the whole report synchronously on the UI
 * thread. SetStatus updates the status texts and progress bar and pumps messages, so the same
 * handler can be entered again to request a cancel. The shared priv_ProcessState field ties the
 * Analyze button, the close handler and the processing loop together. Language texts, font and
 * data paths are applied through UpdateLanguage, both at load and on every language switch.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web;

namespace HttpLogStat
{
	public partial class formMain : Form
	{
		// Status der Abfrageverarbeitung
		public delegate void SetStatusCallback(byte btLabelId, string sText);

		/// <summary>
		/// Shared processor for the current run. The finally block of mnuFileAnalyze_Click replaces
		/// it with a fresh instance after every run and must subscribe SetStatus again, because
		/// only the instance created at load gets that handler in formMain_Load.
		/// </summary>
		private LogProcessor LP = new LogProcessor();

		/// <summary>
		/// Run state read by the Analyze handler, its loops and FormClosing: 0 = idle, 1 = report
		/// running, 2 = cancel requested.
		/// </summary>
		private int priv_ProcessState = 0;

		public formMain()
		{
			this.InitializeComponent();
		}

		#region Datei-Behandlung

		/// <summary>
		/// Re-entrant handler: while state is 1 or 2 a second click only sets the cancel flag and
		/// returns. The first call's loop, which SetStatus keeps pumping through
		/// Application.DoEvents, sees state 2 after the next LogProcessor step and leaves through
		/// the finally block.
		/// </summary>
		private void mnuFileAnalyze_Click(object sender, EventArgs e)
		{
			if (this.priv_ProcessState != 0)
			{
				// Also reached from formMain_FormClosing when the window is closed during a run,
				// which turns a close into a cancel request.
				this.priv_ProcessState = 2;
				this.LP.CancelProcessing = true;
				this.btnAnalyze.Text = Lng.Str("Main.btnAnalyzeWait", "Wird beendet...");
				this.btnAnalyze.Enabled = false;

				this.Cursor = Cursors.WaitCursor;
				return;
			}
			else
			{
				// Both timing labels are reset before the run; they are visible only when the
				// IsDebug setting is on (see formMain_Load).
				this.lblTimeRead.Text = "00:00:00";
				this.lblTimeProcess.Text = "00:00:00";

				// Das Einrichten der Datenstrukturen kann auf langsamen Rechners lange dauern
				// Also muss hier bereits der Fortschrittsbalken aktiviert werden.
				this.grpProgress.Enabled = true;

				// Menu, toolbar and profile list are locked so no other profile action or
				// selection change can start mid-run; btnAnalyze stays enabled because it now
				// serves as the cancel button.
				this.mnuMain.Enabled = false;
				this.tbMain.Enabled = false;
				this.lvProfiles.Enabled = false;

				this.btnExit.Enabled = false;

				this.btnAnalyze.Text = Lng.Str("Main.btnAnalyzeAbort", "Abbrechen");

				// The run is marked active and the processor's cancel flag is cleared before any
				// long step starts.
				this.priv_ProcessState = 1;
				this.LP.CancelProcessing = false;

				this.Cursor = Cursors.AppStarting;
			}

			DebugOutput DbgOut = null;
			HlpMain.CProfile Profile;
			
			// Every return inside this try, including the silent validation exits below, still
			// passes through finally, which unlocks the UI and sets the state back to 0.
			try
			{
				// Programm-Priorität
				HlpMain.SetProcessPriority(HlpMain.Settings.Config.CmdPriority);

				// Ein Profil ausgewählt?
				if (this.lvProfiles.SelectedItems.Count != 1)
				{
					return;
				}

				// Tag is the index into HlpMain.Profiles; the range check keeps a stale row from
				// indexing past the current profile list.
				int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

				if (iIndex < 0 ||
					iIndex >= HlpMain.Profiles.Count)
				{
					return;
				}

				// Profildaten laden
				Profile = HlpMain.LoadProfile(HlpMain.Profiles[iIndex].FileName, true);

				// When the profile cannot be loaded the run ends with no message.
				if (Profile == null)
				{
					return;
				}

				// Vorlagendatei vorhanden?
				if (!File.Exists(
					HlpMain.Settings.Config.TemplatePath +
					Profile.Report.OutputTemplate + "\\Template.xml"))
				{
					// Only an explicit Yes continues with the fallback template; No and Cancel
					// both end the run.
					if (MessageBox.Show(
						Lng.Str("Main.MsgNoTemplateDefaultText",
						"Die Reportvorlage \"{0}\" wurde nicht gefunden.\\wDie Vorlage wurde auf \"Default\" geändert.\\wMöchten Sie mit der Erstellung des Reports fortfahten?", Profile.Report.OutputTemplate),
						Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Error) != DialogResult.Yes)
					{
						return;
					}
					else
					{
						// Only the in-memory profile used for this run is switched; nothing here
						// writes it back.
						Profile.Report.OutputTemplate = "Default";
					}
				}

				// Checked again so that a missing "Default" template also stops the run. The path
				// is TemplatePath, which UpdateLanguage gives a trailing separator, plus the
				// template name plus "\Template.xml", e.g. "...\Templates\Default\Template.xml".
				if (!File.Exists(
					HlpMain.Settings.Config.TemplatePath +
					Profile.Report.OutputTemplate + "\\Template.xml"))
				{
					MessageBox.Show(
						Lng.Str("Main.MsgNoTemplateText",
						"Die Reportvorlage \"{0}\" wurde nicht gefunden.\\wBitte wählen Sie in den Profileinstellungen eine Reportvorlage aus.", Profile.Report.OutputTemplate),
						Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					return;
				}

				// Protokolldateiformat auswerten
				string[,] saUserDefFormat = null;
				string sErr = "";
				// iRet stays 0 when the profile has no user-defined format (LogFileFormat != 1),
				// so the error check below passes and saUserDefFormat stays null.
				int iRet = 0;

				// Only a LogFileFormat of 1 carries a user-defined format string. A
				// LogFileFormatStringFormat of 1 or 2 first converts it from Apache or IIS syntax;
				// any other value parses the string as it is.
				if (Profile.LogFileFormat == 1)
				{
					string sTmp = Profile.LogFileFormatString;

					if (Profile.LogFileFormatStringFormat == 1)
					{
						// Ist ein Apache-Format
						sTmp = HlpMain.ConvertApacheLogFileFormatString(sTmp);
					}
					else if (Profile.LogFileFormatStringFormat == 2)
					{
						// Ist ein IIS-Format
						sTmp = HlpMain.ConvertIISLogFileFormatString(sTmp);
					}

					// A negative return means the string could not be parsed, and sErr then
					// carries the text shown in the message below.
					iRet = HlpMain.ParseLogFileFormatString(sTmp, out saUserDefFormat, out sErr);
				}

				if (iRet < 0)
				{
					// The parser's error text is shown with an empty caption and the run ends.
					MessageBox.Show("\r\n" + sErr, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

					return;
				}

				// Alle Protokolldateien die dem Filter entsprechen suchen           
				string[] FileNames = new string[0];

				try
				{
					// The mask is split into a directory and a file pattern and only that
					// directory is searched. Any exception is swallowed and leaves the empty
					// array, so a bad path is reported the same way as no matching files.
					FileNames = Fnc.GetFiles(Fnc.GetFilePath(Profile.LogFileMask),
						Fnc.GetFileName(Profile.LogFileMask),
						SearchOption.TopDirectoryOnly);
				}
				catch
				{
				}

				// Reached with zero files either from an empty search result or from an exception
				// caught above.
				if (FileNames.Length == 0)
				{
					MessageBox.Show(
						Lng.Str("Main.MsgNoLogFilesText", "Es wurden keine Protokolldateien gefunden."),
						Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					return;
				}

				// Debug-Ausgabe			
				if (Profile.DebugOutput)
				{
					// The writer is handed to the processor only if Start succeeds, but the
					// finally block closes DbgOut whenever it was created.
					DbgOut = new DebugOutput();

					if (DbgOut.Start(Profile.DebugOutputFileName))
					{
						LP.DebugOut = DbgOut;
					}
				}

				// Sentinel value; in single-report mode it is overwritten by CreateReportHtml
				// before the result check below.
				int iResult = -999999;

				// Profil übergeben übergeben und initialisieren
				LP.Profile = Profile;
				LP.UserDefFormat = saUserDefFormat;
				// Set from the file count here; multi-file mode overrides it to true, since each
				// report there covers exactly one file.
				LP.IsSingleFile = FileNames.Length == 1;
				// The processor is cleared and the profile initialised once, before either mode
				// starts adding files.
				LP.Clear();
				LP.InitializeProfile();

				// Multi-file mode runs the full read, statistics and report cycle once per log
				// file, clearing the processor before each file.
				if (Profile.Report.OutputMultiFile)
				{
					// Für jede Datei einene Report erstellen
					LP.IsSingleFile = true;

					for (int i = 0; i < FileNames.Length; i++)
					{
						LP.Clear();

						// The bar is rescaled to the file count on each pass, because the
						// statistics and report steps below leave it at 0..100.
						this.pbProgress.Value = 0;
						this.pbProgress.Maximum = FileNames.Length;

						SetStatus(1, Lng.Str("Main.ssStatus.ProcessFile",
							"Verarbeite Datei \"{0}\"...", FileNames[i]));

						// Both counts are formatted with thousands separators and joined by a '\0'
						// character into the single argument passed to Lng.Str; e.g. file 3 of
						// 1200 gives "3" + '\0' + "1,200" (separator per culture).
						SetStatus(2,
							Lng.Str("Main.lblProgress.ProcessFile",
							"Verarbeite Datei {0} von {1}",
							(i+1).ToString("#,##0") + '\0' +
							FileNames.Length.ToString("#,##0")));

						// The bar shows the zero-based index, so it reaches the file count only
						// after the last file.
						SetStatus(3, i);

						iResult = LP.AddLogFile(FileNames[i]);

						// The cancel flag is tested after each step that can run long; during the
						// step, SetStatus's DoEvents lets a second click set state 2.
						if (this.priv_ProcessState == 2)
						{
							return;
						}

						// A file with no valid lines ends the whole run, and any later files are
						// not processed.
						if (LP.ValidLines == 0)
						{
							MessageBox.Show(
								Lng.Str("Main.MsgNoValidLinesText", "Es wurden keine gültigen Zeilen in den Protokolldateien gefunden."),
								Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);

							return;
						}

						// Die eigentliche Auswertung
						SetStatus(1, Lng.Str("Main.ssStatus.UpdateStatistics",
							"Statistik wird vorbereitet..."));

						SetStatus(2, Lng.Str("Main.lblProgress.UpdateStatistics",
							"Statistik wird vorbereitet..."));

						// Statistics and report generation report their own progress on a 0..100
						// scale; the bar is set to full when each step returns.
						pbProgress.Value = 0;
						pbProgress.Maximum = 100;

						// Statistik aktualisieren
						LP.UpdateStatistics();

						pbProgress.Value = 100;

						if (this.priv_ProcessState == 2)
						{
							return;
						}

						// HTML-Code generieren
						SetStatus(1, Lng.Str("Main.ssStatus.CreateReport",
							"Report wird erstellt..."));
                                                            
						SetStatus(2, Lng.Str("Main.lblProgress.CreateReport",
							"Report wird erstellt..."));

						pbProgress.Value = 0;
						pbProgress.Maximum = 100;

						// In this mode each result replaces the previous one and is not checked
						// afterwards.
						iResult = LP.CreateReportHtml();

						pbProgress.Value = 100;

						if (this.priv_ProcessState == 2)
						{
							return;
						}
					}
				}
				else
				{
					// Alle Dateien in einen Report zusammenfassen

					pbProgress.Value = 0;
					// Single-report mode adds all files to one processor, then builds statistics
					// and one report over everything read.
					pbProgress.Maximum = FileNames.Length;

					// Measures reading time only; it is reset below before the statistics step so
					// the two labels split read and processing time.
					DateTime dtTmr = DateTime.Now;

                    for (int i = 0; i < FileNames.Length; i++)
					{
						SetStatus(1, Lng.Str("Main.ssStatus.ProcessFile",
							"Verarbeite Datei \"{0}\"...", FileNames[i]));

						SetStatus(2,
							Lng.Str("Main.lblProgress.ProcessFile",
							"Verarbeite Datei {0} von {1}",
							(i+1).ToString("#,##0") + '\0' + 
							FileNames.Length.ToString("#,##0")));

						SetStatus(3, i);

						iResult = LP.AddLogFile(FileNames[i]);

						if (this.priv_ProcessState == 2)
						{
							return;
						}
					}

					// Fills the bar, since the loop only ever set it to the last zero-based index.
					SetStatus(3, pbProgress.Maximum);

					// TimeSpan.ToString gives a "hh:mm:ss" form with fractional seconds, e.g.
					// "00:01:05.1234567".
					this.lblTimeRead.Text = (DateTime.Now - dtTmr).ToString();

					if (this.priv_ProcessState == 2)
					{
						return;
					}
				
					dtTmr = DateTime.Now;

					// All files together must yield at least one valid line, otherwise no
					// statistics are built.
					if (LP.ValidLines == 0)
					{
						MessageBox.Show(
							Lng.Str("Main.MsgNoValidLinesText", "Es wurden keine gültigen Zeilen in den Protokolldateien gefunden."),
							Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						return;
					}

					// Die eigentliche Auswertung
					SetStatus(1, Lng.Str("Main.ssStatus.UpdateStatistics",
						"Statistik wird vorbereitet..."));

					SetStatus(2, Lng.Str("Main.lblProgress.UpdateStatistics",
						"Statistik wird vorbereitet..."));

					pbProgress.Value = 0;
					pbProgress.Maximum = 100;

					// Statistik aktualisieren
					LP.UpdateStatistics();

					pbProgress.Value = 100;

					if (this.priv_ProcessState == 2)
					{
						return;
					}

					// HTML-Code generieren
					SetStatus(1, Lng.Str("Main.ssStatus.CreateReport",
						"Report wird erstellt..."));

					SetStatus(2, Lng.Str("Main.lblProgress.CreateReport",
						"Report wird erstellt..."));

					pbProgress.Value = 0;
					pbProgress.Maximum = 100;

					// A negative return is reported as a failed report after the mode branches.
					iResult = LP.CreateReportHtml();

					// Processing time covers the statistics and report steps, from the reset of
					// dtTmr after reading.
					pbProgress.Value = 100;

					// Verarbeitungszeit anzeigen
					this.lblTimeProcess.Text = (DateTime.Now - dtTmr).ToString();

					if (this.priv_ProcessState == 2)
					{
						return;
					}
				}

				// Only single-report mode shows an error or opens the result; multi-file mode ends
				// without either.
				if (!Profile.Report.OutputMultiFile)
				{
					// wenn Fehler beim Erstellen Meldung ausgeben
					if (iResult < 0)
					{
						MessageBox.Show(
							Lng.Str("Main.MsgCreateReportErrorText", "Der Report konnte nicht erstellt werden."),
							Lng.Str("Main.MsgCreateReportErrorTitle", "Report erstellen"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else if (Profile.Report.OutputFileAutoOpen &&
						!HlpMain.Settings.Config.CmdDontShowReport)
					{
						// Sonst HTML-Report öffnen
						try
						{
							Process pPro = new Process();
							// The report file name is built from the output name pattern, the last
							// processed log file and the first and last log timestamps, so it must
							// be computed while this processor still holds them.
							string sTmp = HlpMain.FormatReportFileName(
								Profile.Report.OutputName,
								LP.LastProcessedFile,
								LP.Overview.LogFirstDateTime,
								LP.Overview.LogLastDateTime);

							// OutputPath is concatenated directly, so it has to end with a path
							// separator for the name to land in that folder.
							pPro.StartInfo.FileName = Profile.Report.OutputPath + sTmp + "." + Profile.Report.OutputExt;
							pPro.StartInfo.Arguments = "";
							pPro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
							// With shell execute the report opens in whatever program is
							// associated with its extension.
							pPro.StartInfo.UseShellExecute = true;
							pPro.Start();
						}
						catch
						{
							// Any failure to start the viewer, such as a missing file or no
							// association, ends up here.
							MessageBox.Show(
								Lng.Str("Main.MsgOpenReportErrorText", "Der Report konnte nicht geöffnet werden."),
								Lng.Str("Main.MsgOpenReportErrorTitle", "Report öffnen"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
				}
			}
			finally
			{
				// Programm-Priorität
				HlpMain.SetProcessPriority(2);

				// Debug-Ausgabe schließen
				if (DbgOut != null)
				{
					// Closing happens even when Start failed, because DbgOut was created before
					// Start was called.
					DbgOut.Close();
				}

				// The used processor is cleared and dropped and a new one is created, so the next
				// run and mnuFileOutputFileOpen work with a fresh instance.
				LP.Clear();
				LP = null;

				LP = new LogProcessor();
				// Must follow the new instance, otherwise the next run would report no progress
				// and DoEvents would not be pumped between its steps.
				LP.SetStatus += new LogProcessor.SetStatusDelegate(this.SetStatus);

				// Unlocks what the start branch disabled; btnAnalyze gets its label back and is
				// enabled again after a cancel had disabled it.
				this.mnuMain.Enabled = true;
				this.tbMain.Enabled = true;
				this.lvProfiles.Enabled = true;

				this.btnExit.Enabled = true;

				this.btnAnalyze.Text = Lng.Str("Main.btnAnalyze", "Report erstellen");
				this.btnAnalyze.Enabled = true;
				// Only after this reset does a click on btnAnalyze start a new run instead of
				// cancelling.
				this.priv_ProcessState = 0;

				this.grpProgress.Enabled = false;
				this.pbProgress.Value = 0;

				SetStatus(1, Lng.Str("Main.ssStatus.Ready", "Bereit"));				
				SetStatus(2, Lng.Str("Main.lblProgress.Ready", "Bereit"));

				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the report without running the processor, using the current LP instance's last
		/// processed file and log dates to build the same file name as after a run.
		/// UpdateControlActivation disables this command for multi-file profiles and for output
		/// names containing '%'.
		/// </summary>
		private void mnuFileOutputFileOpen_Click(object sender, EventArgs e)
		{
			// Ein Profil ausgewählt?
			if (this.lvProfiles.SelectedItems.Count != 1)
			{
				return;
			}

			// Same Tag-based lookup and range check as in the Analyze handler.
			int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

			if (iIndex < 0 ||
				iIndex >= HlpMain.Profiles.Count)
			{
				return;
			}

			// Profildaten laden
			HlpMain.CProfile Profile = HlpMain.LoadProfile(HlpMain.Profiles[iIndex].FileName, true);

			if (Profile == null)
			{
				return;
			}

			try
			{
				Process pPro = new Process();
				string sTmp = HlpMain.FormatReportFileName(
					Profile.Report.OutputName,
					LP.LastProcessedFile,
					LP.Overview.LogFirstDateTime,
					LP.Overview.LogLastDateTime);

				// The path is OutputPath + formatted name + "." + OutputExt, opened with the
				// associated program.
				pPro.StartInfo.FileName = Profile.Report.OutputPath + sTmp + "." +Profile.Report.OutputExt;
				pPro.StartInfo.Arguments = "";
				pPro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
				pPro.StartInfo.UseShellExecute = true;
				pPro.Start();
			}
			catch
			{
				MessageBox.Show(
					Lng.Str("Main.MsgOpenReportErrorText", "Der Report konnte nicht geöffnet werden."),
					Lng.Str("Main.MsgOpenReportErrorTitle", "Report öffnen"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void mnuFileExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion Datei-Behandlung

		#region Profil-Behandlung

		/// <summary>
		/// The profile dialog's mode comes from two settings: not an edit dialog with an empty file
		/// name creates a new profile; not an edit dialog with a file name duplicates that profile;
		/// an edit dialog with a file name edits it.
		/// </summary>
		private void mnuEditProfileNew_Click(object sender, EventArgs e)
		{
			// Neues Profil
			formProfile frmSetup = new formProfile();
			frmSetup.pubIsEditDialog = false;
			frmSetup.pubProfileFileName = "";

			if (frmSetup.ShowDialog(this) == DialogResult.OK)
			{
				// An empty argument makes RefreshProfilesList reselect the profile stored in
				// LastProfile, or fall back to the first row.
				this.RefreshProfilesList("");
			}

			frmSetup.Dispose();
		}

		private void mnuEditProfileDuplicate_Click(object sender, EventArgs e)
		{
			// Ein Profil ausgewählt?
			if (this.lvProfiles.SelectedItems.Count != 1)
			{
				return;
			}

			// The Tag index picks the source profile whose file the dialog copies.
			int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

			if (iIndex < 0 ||
				iIndex >= HlpMain.Profiles.Count)
			{
				return;
			}

			// Profil duplizieren
			formProfile frmSetup = new formProfile();
			frmSetup.pubIsEditDialog = false;
			frmSetup.pubProfileFileName = HlpMain.Profiles[iIndex].FileName;

			if (frmSetup.ShowDialog(this) == DialogResult.OK)
			{
				this.RefreshProfilesList("");
			}

			frmSetup.Dispose();
		}

		private void mnuEditProfileEdit_Click(object sender, EventArgs e)
		{
			// Ein Profil ausgewählt?
			if (this.lvProfiles.SelectedItems.Count != 1)
			{
				return;
			}

			// Also wired to double-clicking a row in lvProfiles.
			int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

			if (iIndex < 0 ||
				iIndex >= HlpMain.Profiles.Count)
			{
				return;
			}

			// Profil bearbeiten
			formProfile frmSetup = new formProfile();
			frmSetup.pubIsEditDialog = true;
			frmSetup.pubProfileFileName = HlpMain.Profiles[iIndex].FileName;

			if (frmSetup.ShowDialog(this) == DialogResult.OK)
			{
				this.RefreshProfilesList("");
			}

			frmSetup.Dispose();
		}

		private void mnuEditProfileDelete_Click(object sender, EventArgs e)
		{
			// Ein Profil ausgewählt?
			if (this.lvProfiles.SelectedItems.Count != 1)
			{
				return;
			}

			int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

			if (iIndex < 0 ||
				iIndex >= HlpMain.Profiles.Count)
			{
				return;
			}

			// Only Yes deletes; No and Cancel leave the profile untouched.
			if (MessageBox.Show(
				Lng.Str("Main.MsgDeleteProfileText",
				"Möchten Sie das Profil \"{0}\" löschen?", HlpMain.Profiles[iIndex].ProfileName),
				Lng.Str("Main.MsgDeleteProfileTitle", "Profil löschen"),
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					// The profile file is deleted from disk; on failure an error is shown, and the
					// list is rebuilt in both cases.
					File.Delete(HlpMain.Profiles[iIndex].FileName);
				}
				catch
				{
					MessageBox.Show(
						Lng.Str("Main.MsgDeleteProfileErrorText",
						"Das Profil \"{0}\" konnte nicht gelöscht werden.", HlpMain.Profiles[iIndex].ProfileName),
						Lng.Str("Main.MsgDeleteProfileTitle", "Profil löschen"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}

				// Rebuilding also drops the deleted row and lets the default selection rules
				// choose the next selected profile.
				RefreshProfilesList("");
			}
		}

		#endregion Profil-Behandlung

		#region Extras

		private void mnuExtrasDnsResolver_Click(object sender, EventArgs e)
		{
			// Shown modally and disposed right after it closes.
			formDnsResolver frmRes = new formDnsResolver();

			frmRes.ShowDialog();
			frmRes.Dispose();
		}

		#endregion Extras

		#region Hilfe

		private void mnuHelpHelp_Click(object sender, EventArgs e)
		{
			string sHelpFile;

			// The language file can point to its own help file, with environment variables
			// expanded; its default is the help file in the application folder.
			sHelpFile = Fnc.ExpandEnvVars(Lng.Str("Language.HelpFile", HlpMain.Settings.Config.AppPath + "HttpLogStat.chm"));

			// Sprachspezifische Hilfedatei vorhanden?
			if (!File.Exists(sHelpFile))
			{
				// Falls back to the default help file when the language-specific one does not
				// exist.
				sHelpFile = HlpMain.Settings.Config.AppPath + "HttpLogStat.chm";
			}

			try
			{
				Process pPro = new Process();

				pPro.StartInfo.FileName = "hh.exe";
				// The path is quoted so a folder with spaces reaches the help viewer as one
				// argument.
				pPro.StartInfo.Arguments = "\"" + sHelpFile + "\"";
				pPro.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
				pPro.StartInfo.UseShellExecute = true;
				pPro.Start();
			}
			catch
			{
				MessageBox.Show(this, 
					Lng.Str("General.MsgNoHelpText", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", sHelpFile),
					Lng.Str("General.MsgNoHelpTitle", "Keine Hilfe verfügbar"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void mnuHelpWebsite_Click(object sender, EventArgs e)
		{
			try
			{
				Process pPro = new Process();
				// With shell execute the address opens in the default web browser; a failure is
				// reported as a missing browser.
				pPro.StartInfo.FileName = "http://www.vendor.example/dlhttplogstat.php";
				pPro.StartInfo.UseShellExecute = true;
				pPro.Start();
			}
			catch
			{
				MessageBox.Show(
					Lng.Str("General.MsgNoDefaultBrowserText", "Ihr Standard-Webbrowser konnte nicht gestartet werden."),
					Lng.Str("General.MsgNoDefaultBrowserTitle", "Standard-Webbrowser nicht gefunden"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void mnuHelpEMail_Click(object sender, EventArgs e)
		{
			// Titel für EMail
			try
			{
				FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(HlpMain.Settings.Config.AppExeFile);
				string str;
				string sTitle;

				str = string.Format("{0} {1}", fvi.ProductName, fvi.ProductVersion);
				// UrlEncode encodes spaces as '+', which a mailto subject would show literally, so
				// they are turned into "%20"; e.g. "A B" becomes "A+B" and then "A%20B".
				sTitle = HttpUtility.UrlEncode(str).Replace("+", "%20");

				Process pPro = new Process();

				// Starting a mailto address through the shell opens the default mail client with
				// that subject filled in.
				pPro.StartInfo.FileName = "mailto:info@vendor.example?subject=" + sTitle;
				pPro.StartInfo.UseShellExecute = true;
				pPro.Start();
			}
			catch
			{
				MessageBox.Show(
					Lng.Str("General.MsgNoStdMailerText", "Ihr Standard-Mailclient konnte nicht gestartet werden."),
					Lng.Str("General.MsgNoStdMailerTitle", "Standard-Mailclient nicht gefunden"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void mnuHelpDonate_Click(object sender, EventArgs e)
		{
			try
			{
				Process pPro = new Process();

				// Opens the address in the default browser via shell execute, with the same error
				// handling as the website command.
				pPro.StartInfo.FileName = "http://www.vendor.example/tecdonate.php";
				pPro.StartInfo.UseShellExecute = true;
				pPro.Start();
			}
			catch
			{
				MessageBox.Show(
					Lng.Str("General.MsgNoDefaultBrowserText", "Ihr Standard-Webbrowser konnte nicht gestartet werden."),
					Lng.Str("General.MsgNoDefaultBrowserTitle", "Standard-Webbrowser nicht gefunden"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void mnuHelpAbout_Click(object sender, EventArgs e)
		{
			formAbout frmAbout = new formAbout();

			// Form.ActiveForm is the owner, which can be null when no form of the application is
			// active.
			frmAbout.ShowDialog(Form.ActiveForm);
			frmAbout.Dispose();
		}

		#endregion Hilfe

		#region Weitere Ereignisse

		private void lvProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps menu, toolbar and button states in step with the selection.
			this.UpdateControlActivation();
		}

		#endregion Weitere Ereignisse

		#region Sprache

		private void UpdateLanguage()
		{
			int iFontSize;

			try
			{
				// A font size from the language file that is not a valid integer falls back to 8.
				iFontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
			}
			catch
			{
				iFontSize = 8;
			}

			// The form font is also assigned to the menu, toolbar and status strip, which do not
			// take it from the form.
			this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), iFontSize);
			this.mnuMain.Font = this.Font;
			this.tbMain.Font = this.Font;
			this.ssStatus.Font = this.Font;

			// Sprache auswählen
			string sLanguage = Lng.Str("Main.mnuLanguage", "Sprache");

			// Appends the English word so the menu can still be found after switching to an
			// unknown language; e.g. "Sprache" becomes "Sprache / Language", while a text of
			// exactly "Language" stays unchanged.
			if (sLanguage != "Language")
			{
				sLanguage += " / Language";
			}

			this.mnuLanguage.Text = sLanguage;

			this.mnuFile.Text = Lng.Str("Main.mnuFile", "&Datei");
			this.mnuFileAnalyze.Text = Lng.Str("Main.mnuFileAnalyze", "&Report erstellen");
			this.mnuFileOutputFileOpen.Text = Lng.Str("Main.mnuFileOutputFileOpen", "Report &anzeigen");
			this.mnuFileExit.Text = Lng.Str("Main.mnuFileExit", "B&eenden");

			this.mnuEdit.Text = Lng.Str("Main.mnuEdit", "&Bearbeiten");
			this.mnuEditProfileNew.Text = Lng.Str("Main.mnuEditProfileNew", "&Neues Profil erstellen...");
			this.mnuEditProfileEdit.Text = Lng.Str("Main.mnuEditProfileEdit", "Profil b&earbeiten...");
			this.mnuEditProfileDelete.Text = Lng.Str("Main.mnuEditProfileDelete", "Profil &löschen");
			this.mnuEditProfileDuplicate.Text = Lng.Str("Main.mnuEditProfileDuplicate", "Profil &duplizieren...");

			this.mnuExtras.Text = Lng.Str("Main.mnuExtras", "E&xtras");
			this.mnuExtrasDnsResolver.Text = Lng.Str("Main.mnuExtrasDnsResolver", "DNS-Auflösung verwalten...");

			this.mnuHelp.Text = Lng.Str("Main.mnuHelp", "&Hilfe");
			this.mnuHelpHelp.Text = Lng.Str("Main.mnuHelpHelp", "&Hilfe");
			this.mnuHelpWebsite.Text = Lng.Str("Main.mnuHelpWebsite", "&Produktseite besuchen");
			this.mnuHelpEMail.Text = Lng.Str("Main.mnuHelpEMail", "E-&Mail an den Autor senden");
			this.mnuHelpDonate.Text = Lng.Str("Main.mnuHelpDonate", "{0} &unterstützen", "HTTP LogStat");
			this.mnuHelpAbout.Text = Lng.Str("Main.mnuHelpAbout", "&Info über {0}", "HTTP LogStat");

			this.tbFileAnalyze.ToolTipText = Lng.Str("Main.tbFileAnalyze", "Report erstellen");
			this.tbFileOutputFileOpen.ToolTipText = Lng.Str("Main.tbFileOutputFileOpen", "Report anzeigen");
			this.tbProfileNew.ToolTipText = Lng.Str("Main.tbProfileNew", "Neues Profil erstellen");
			this.tbProfileEdit.ToolTipText = Lng.Str("Main.tbProfileEdit", "Profil bearbeiten");
			this.tbProfileDelete.ToolTipText = Lng.Str("Main.tbProfileDelete", "Profil löschen");
			this.tbDnsResolver.ToolTipText = Lng.Str("Main.tbDnsResolver", "DNS-Auflösung verwalten");

			this.grpProfiles.Text = Lng.Str("Main.grpProfiles", "Profile");
			this.colName.Text = Lng.Str("Main.lvProfiles.colName", "Profilname");
			this.colHost.Text = Lng.Str("Main.lvProfiles.colHost", "Hostname");
			this.colLogs.Text = Lng.Str("Main.lvProfiles.colLogs", "Protokolldateien");

			this.grpProgress.Text = Lng.Str("Main.grpProgress", "Fortschritt");

			this.btnAnalyze.Text = Lng.Str("Main.btnAnalyze", "Report erstellen");
			this.btnExit.Text = Lng.Str("Main.btnExit", "Beenden");

			// The status texts are reset as well, since they are the only texts not set above.
			this.SetStatus(1, Lng.Str("Main.ssStatus.Ready", "Bereit"));
			this.SetStatus(2, Lng.Str("Main.lblProgress.Ready", "Bereit"));

			// Default-String Texte holen
			LP.DefaultValues.UnknownCountry = Lng.Str("DefVal.UnknownCountry", "Unbekanntes Land");
			// These texts are handed to the processor for values it cannot resolve from the logs.
			LP.DefaultValues.UnknownTLD = Lng.Str("DefVal.UnknownTLD", "??");
			LP.DefaultValues.UnknownTLDFileName = Lng.Str("DefVal.UnknownTLDFileName", "unknown");
			LP.DefaultValues.NoReferrerAvailable = Lng.Str("DefVal.NoReferrerAvailable", "Kein Referrer verfügbar");

			// Weekday names are indexed by the DayOfWeek value, so Sunday is index 0 and Saturday
			// index 6.
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Sunday]    = Lng.Str("DefVal.WeekdayNames.Sunday", "Sonntag");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Monday]    = Lng.Str("DefVal.WeekdayNames.Monday", "Montag");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Tuesday]   = Lng.Str("DefVal.WeekdayNames.Tuesday", "Dienstag");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Wednesday] = Lng.Str("DefVal.WeekdayNames.Wednesday", "Mittwoch");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Thursday]  = Lng.Str("DefVal.WeekdayNames.Thursday", "Donnerstag");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Friday]    = Lng.Str("DefVal.WeekdayNames.Friday", "Freitag");
			LP.DefaultValues.WeekdayNames[(int)DayOfWeek.Saturday]  = Lng.Str("DefVal.WeekdayNames.Saturday", "Samstag");

			// Month names are zero-based: January is index 0 and December index 11.
			LP.DefaultValues.MonthNames[ 0] = Lng.Str("DefVal.MonthNames.January", "Jänner");
			LP.DefaultValues.MonthNames[ 1] = Lng.Str("DefVal.MonthNames.February", "Februar");
			LP.DefaultValues.MonthNames[ 2] = Lng.Str("DefVal.MonthNames.March", "März");
			LP.DefaultValues.MonthNames[ 3] = Lng.Str("DefVal.MonthNames.April", "April");
			LP.DefaultValues.MonthNames[ 4] = Lng.Str("DefVal.MonthNames.May", "Mai");
			LP.DefaultValues.MonthNames[ 5] = Lng.Str("DefVal.MonthNames.June", "Juni");
			LP.DefaultValues.MonthNames[ 6] = Lng.Str("DefVal.MonthNames.July", "Juli");
			LP.DefaultValues.MonthNames[ 7] = Lng.Str("DefVal.MonthNames.August", "August");
			LP.DefaultValues.MonthNames[ 8] = Lng.Str("DefVal.MonthNames.September", "September");
			LP.DefaultValues.MonthNames[ 9] = Lng.Str("DefVal.MonthNames.October", "Oktober");
			LP.DefaultValues.MonthNames[10] = Lng.Str("DefVal.MonthNames.November", "November");
			LP.DefaultValues.MonthNames[11] = Lng.Str("DefVal.MonthNames.December", "Dezember");

			// Datenverzeichnisse setzen
			HlpMain.Settings.Config.DataPath = Fnc.AddPathSlash(
				Fnc.ExpandEnvVars(Lng.Str("Language.DataPath",
				HlpMain.Settings.Config.AppPath + "Data\\")));

			// A path from the language file that does not exist falls back to the Data folder
			// under the application path; the same rule applies to the alternative data path and
			// the template path below.
			if (!Directory.Exists(HlpMain.Settings.Config.DataPath))
			{
				HlpMain.Settings.Config.DataPath = HlpMain.Settings.Config.AppPath + "Data\\";
			}

			HlpMain.Settings.Config.DataPathAlt = Fnc.AddPathSlash(
				Fnc.ExpandEnvVars(Lng.Str("Language.DataPathAlt",
				HlpMain.Settings.Config.AppPath + "Data\\")));

			if (!Directory.Exists(HlpMain.Settings.Config.DataPathAlt))
			{
				HlpMain.Settings.Config.DataPathAlt = HlpMain.Settings.Config.AppPath + "Data\\";
			}

			HlpMain.Settings.Config.TemplatePath = Fnc.AddPathSlash(
				Fnc.ExpandEnvVars(Lng.Str("Language.TemplatePath",
				HlpMain.Settings.Config.AppPath + "Templates\\")));

			if (!Directory.Exists(HlpMain.Settings.Config.TemplatePath))
			{
				HlpMain.Settings.Config.TemplatePath = HlpMain.Settings.Config.AppPath + "Templates\\";
			}

			// Called last, after the default texts and all paths above are in place.
			LP.Initialize();
		}

		private void mnuLanguageItem_Click(object sender, EventArgs e)
		{
			// Only one language item stays checked: every item is unchecked, then the clicked one
			// is checked.
			foreach (ToolStripMenuItem mnuItem in this.mnuLanguage.DropDownItems)
			{
				if (mnuItem.Checked)
				{
					mnuItem.Checked = false;
				}
			}

			((ToolStripMenuItem)sender).Checked = true;

			// ToolStripItem.ToString returns the item's Text, so the menu caption is the language
			// name handed to LoadLanguage.
			Lng.LoadLanguage(sender.ToString());
			// The loaded language is stored in the settings so it can be restored next time.
			HlpMain.Settings.General.Language = Lng.CurrentLanguage;

			// Applies the new texts, font and paths to this form and to the processor at once.
			this.UpdateLanguage();
		}

		#endregion Sprache

		#region Hilfs-Routinen

		/// <summary>
		/// Tag holds each row's index into HlpMain.Profiles. The list is sorted, so a row's position
		/// and Tag can differ, and handlers must read Tag.
		/// </summary>
		private void RefreshProfilesList(string sSelProfile)
		{
			// The list is emptied first, so a failed GetProfilesList leaves it empty.
			this.lvProfiles.Items.Clear();

			// Liste mit Profilen holen
			if (!HlpMain.GetProfilesList())
			{
				return;
			}

			// A requested profile name is matched case-insensitively; the stored LastProfile below
			// is matched with exact case.
			sSelProfile = sSelProfile.ToLower();

			// Und in die Liste einfügen
			for (int i = 0; i < HlpMain.Profiles.Count; i++)
			{
				ListViewItem itmLv = new ListViewItem(HlpMain.Profiles[i].ProfileName);

				itmLv.SubItems.Add(HlpMain.Profiles[i].HostName);
				itmLv.SubItems.Add(HlpMain.Profiles[i].LogFileMask);
				itmLv.Tag = i;

				this.lvProfiles.Items.Add(itmLv);

				if (sSelProfile != "")
				{
					if (HlpMain.Profiles[i].ProfileName.ToLower() == sSelProfile)
					{
						itmLv.Selected = true;
						itmLv.Focused = true;
					}
				}
				else
				{
					if (HlpMain.Profiles[i].ProfileName == HlpMain.Settings.General.LastProfile)
					{
						itmLv.Selected = true;
						itmLv.Focused = true;
					}
				}
			}

			// When no profile matched, the first row is selected so there is always a selection if
			// any profile exists.
			if (this.lvProfiles.Items.Count > 0 &&
				this.lvProfiles.SelectedItems.Count == 0)
			{
				this.lvProfiles.Items[0].Focused = true;
				this.lvProfiles.Items[0].Selected = true;
			}
		}

		private void UpdateControlActivation()
		{
			// lvProfiles has MultiSelect turned off, so the count is 0 or 1 and profile commands
			// need exactly one row.
			bool bEnabled = (this.lvProfiles.SelectedItems.Count == 1);

			// Menüs
			this.mnuFileAnalyze.Enabled = bEnabled;
			this.mnuFileOutputFileOpen.Enabled = bEnabled;

			this.mnuEditProfileEdit.Enabled = bEnabled;
			this.mnuEditProfileDelete.Enabled = bEnabled;
			this.mnuEditProfileDuplicate.Enabled = bEnabled;

			// Werkzeugleiste
			this.tbFileAnalyze.Enabled = this.mnuFileAnalyze.Enabled;
			this.tbFileOutputFileOpen.Enabled = bEnabled;
			this.tbProfileEdit.Enabled = this.mnuEditProfileEdit.Enabled;
			this.tbProfileDelete.Enabled = this.mnuEditProfileDelete.Enabled;

			// Buttons
			this.btnAnalyze.Enabled = this.mnuFileAnalyze.Enabled;

			// The profile is read from disk on every selection change to decide whether its report
			// can be opened directly.
			if (bEnabled)
			{
				int iIndex = (int)this.lvProfiles.SelectedItems[0].Tag;

				if (iIndex < 0 ||
					iIndex >= HlpMain.Profiles.Count)
				{
					return;
				}

				// Profildaten laden
				HlpMain.CProfile Profile = HlpMain.LoadProfile(HlpMain.Profiles[iIndex].FileName, true);

				if (Profile != null)
				{
					// Direct opening is allowed only for single-report profiles whose output name
					// contains no '%'; e.g. a name "stats" enables it, while "stats_%x" disables
					// it.
					this.mnuFileOutputFileOpen.Enabled = (!Profile.Report.OutputMultiFile && Profile.Report.OutputName.IndexOf('%') == -1);
					this.tbFileOutputFileOpen.Enabled = this.mnuFileOutputFileOpen.Enabled;
				}
				else
				{
					// A profile that cannot be loaded also disables opening its report.
					this.mnuFileOutputFileOpen.Enabled = false;
					this.tbFileOutputFileOpen.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Label ids: 1 sets the status strip text, 2 the progress label (both need a string), 3
		/// the progress bar value (needs an int); any other id changes nothing but still refreshes
		/// the strip.
		/// </summary>
		public void SetStatus(byte btLabelId, object oData)
		{
			try
			{
				// Calls from another thread are re-posted through Invoke to the UI thread.
				if (ssStatus.InvokeRequired)
				{
					SetStatusCallback SetStatCallback = new SetStatusCallback(SetStatus);
					this.Invoke(SetStatCallback, new object[] { btLabelId, oData });
				}
				else
				{
					// 0 = Reserviert für die später vielleicht hinzugefügte Anzeige der Logdatei, die grade verarbeitet wird
					switch (btLabelId)
					{
						// Verarbeitungs-Text
						case 1:
							tsslStateText.Text = (string)oData;
							break;

						// Fortschritts-Text
						case 2: 
							lblProgress.Text = (string)oData;
							break;

						// Fortschritts-Balken
						case 3:
							// An int outside the bar's Minimum..Maximum throws
							// ArgumentOutOfRangeException, which the empty catch below swallows.
							pbProgress.Value = (int)oData;
							break;

						default:
							break;
					}

					ssStatus.Refresh();
				}
			}
			catch
			{
			}

			// Runs after every status update, even after an exception, and is what lets clicks
			// such as Cancel be handled while the report runs on the UI thread.
			Application.DoEvents();
		}

		#endregion Hilfs-Routinen

		#region Auto generierter Code

		private void formMain_Load(object sender, EventArgs e)
		{
			string sMessage = "";

			// Programm starten
			if (!HlpMain.Initialize(out sMessage))
			{
				// Without a working initialisation the application exits at once and nothing below
				// runs.
				MessageBox.Show("The application can't be initialized.\r\n\r\nError message:\r\n" + sMessage, "HTTP LogStat", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Application.Exit();
				return;
			}

			// Debug-Daten anzeigen
			this.lblTimeProcess.Visible = HlpMain.Settings.Config.IsDebug;
			this.lblTimeRead.Visible = HlpMain.Settings.Config.IsDebug;

			// Builds the language submenu; each item is wired to mnuLanguageItem_Click.
			Lng.UpdateLanguageListMenu(this.mnuLanguage, new System.EventHandler(this.mnuLanguageItem_Click));

			// Sprache und Schriftart einstellen
			UpdateLanguage();
			
			// Status-Funktion initialisieren	
			LP.SetStatus += new LogProcessor.SetStatusDelegate(this.SetStatus);

			// Fortschritts-Liste nicht aktivieren
			this.grpProgress.Enabled = false;

			// Profil-Liste aufbaun
			this.RefreshProfilesList(HlpMain.Settings.Config.CmdSelectProfile);
			
			// Controls passend aktivieren/deaktivieren
			this.UpdateControlActivation();
		}

		private void formMain_Shown(object sender, EventArgs e)
		{
			// The report runs synchronously here, so the window is closed only after the run has
			// finished or been cancelled.
			if (HlpMain.Settings.Config.CmdCreateReport)
			{
				// Report automatisch erstellen
				this.mnuFileAnalyze_Click(sender, e);

				if (HlpMain.Settings.Config.CmdExit)
				{
					this.Close();
				}
			}
		}

		private void formMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing during a run is refused and turned into a cancel request; the user has to
			// close again once the run has ended.
			if (this.priv_ProcessState != 0)
			{
				e.Cancel = true;
				this.mnuFileAnalyze_Click(sender, e);
				return;
			}

			if (this.lvProfiles.SelectedItems.Count == 1)
			{
				// The row text is the profile name, which RefreshProfilesList uses to reselect it
				// on the next start.
				HlpMain.Settings.General.LastProfile =
					this.lvProfiles.SelectedItems[0].Text;
			}
			else
			{
				HlpMain.Settings.General.LastProfile = "";
			}

			// Runs only on a close that goes through, after LastProfile has been stored.
			HlpMain.Cleanup();
			this.LP = null;
		}

		#endregion Auto generierter Code
	}
}
