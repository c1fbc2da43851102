/*
 * Drives the profile dialog and its rule and watch editors as a user would, then checks what they
 * save and what they refuse. Ctl finds controls by name, Handler calls the private menu handlers,
 * and Answer handles each modal form that a call opens from a timer on the UI thread.
 * SaveNewProfile builds one complete profile, and two tests load it back with HlpMain.LoadProfile;
 * the editor tests use their forms without a profile.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace HttpLogStat.Tests
{
	/// <summary>
	/// The profile dialog and the include/ignore rule editor, driven through their own controls and
	/// handlers (the test command runs under Xvfb).
	/// </summary>
	public class ProfileTests
	{
		/// <summary>
		/// Fills a new profile in the profile dialog, with one include rule, one ignore rule and one
		/// watched host added through their own editors, and saves it with Ok. Returns the file.
		/// </summary>
		private static string SaveNewProfile(TestFolder Folder)
		{
			Folder.Write("Templates/Default/Template.xml", "");
			string sMessage;
			Assert.True(HlpMain.Initialize(out sMessage), sMessage);
			Assert.True(HlpMain.GetProfilesList());

			formProfile frm = new formProfile();
			// A new-profile dialog has no edit mode and no file name; after Ok, pubProfileFileName
			// holds the file it saved, which this method returns.
			frm.pubIsEditDialog = false;
			frm.pubProfileFileName = "";
			frm.Show();
			Ctl<TextBox>(frm, "txtProfileName").Text = "Shop";
			Ctl<TextBox>(frm, "txtHostName").Text = "www.shop.example";
			Ctl<TextBox>(frm, "txtIndexPage").Text = "index.html";
			Ctl<TextBox>(frm, "txtLogFileMask").Text = Folder.File("access*.log");
			Ctl<TextBox>(frm, "txtOutputPath").Text = Folder.Path;
			Ctl<CheckBox>(frm, "chkLogLineSearchReplace").Checked = true;
			Ctl<TextBox>(frm, "txtLogLineSearch").Text = "sid=[0-9]+";
			Ctl<TextBox>(frm, "txtLogLineReplace").Text = " ";
			Ctl<CheckBox>(frm, "chkIncludeLines").Checked = true;
			// The handler opens the include editor modally, and Answer fills it; field index 3
			// comes back as FieldID 'f', with IgnoreCase because the case box is cleared.
			Answer(() => Handler(frm, "pmnuIncludeLinesAdd_Click"), dlg =>
			{
				Ctl<ComboBox>(dlg, "cmbField").SelectedIndex = 3;
				Ctl<TextBox>(dlg, "txtTerm").Text = "\\.html$";
				Ctl<CheckBox>(dlg, "chkCaseSensitive").Checked = false;
				Ctl<Button>(dlg, "btnOk").PerformClick();
			});
			Ctl<CheckBox>(frm, "chkIgnoreLines").Checked = true;
			// The case box is left as a new rule shows it, and the saved rule has no IgnoreCase;
			// index 4 comes back as FieldID 'U'.
			Answer(() => Handler(frm, "pmnuIgnoreLinesAdd_Click"), dlg =>
			{
				Ctl<ComboBox>(dlg, "cmbField").SelectedIndex = 4;
				Ctl<TextBox>(dlg, "txtTerm").Text = "bot";
				Ctl<Button>(dlg, "btnOk").PerformClick();
			});
			// Index 0 of the watch tables is the one whose entries LoadProfile returns as
			// WatchedHosts.
			Ctl<ComboBox>(frm, "cmbWatchTable").SelectedIndex = 0;
			Answer(() => Handler(frm, "pmnuWatchListAdd_Click"), dlg =>
			{
				Ctl<TextBox>(dlg, "txtCaption").Text = "Testnetz";
				Ctl<TextBox>(dlg, "txtTerm").Text = "^192\\.0\\.2\\.";
				Ctl<Button>(dlg, "btnOk").PerformClick();
			});
			TreeView tvOut = Ctl<TreeView>(frm, "tvOutItems");
			// Nodes are found by key through the whole tree; only the child Overview_Overview is
			// cleared, and the parent Overview still loads as set.
			tvOut.Nodes.Find("Overview_Overview", true)[0].Checked = false;
			tvOut.Nodes.Find("Overview_StatusCodes", true)[0].Checked = true;
			Ctl<Button>(frm, "btnOk").PerformClick();
			frm.Dispose();
			return frm.pubProfileFileName;
		}

		[Fact]
		public void NewProfileDialogSavesAProfileThatLoadsBack()
		{
			using (TestFolder Folder = new TestFolder())
			{
				HlpMain.CProfile Profile = HlpMain.LoadProfile(SaveNewProfile(Folder), true);
				Assert.Equal("Shop", Profile.ProfileName);
				Assert.Equal("www.shop.example", Profile.HostName);
				Assert.Equal(Folder.File("access*.log"), Profile.LogFileMask);
				Assert.True(Profile.LogLineSearchReplace);
				Assert.Equal("sid=[0-9]+", Profile.LogLineSearch);
				Assert.Equal(" ", Profile.LogLineReplace);
				Assert.True(Profile.ProcessIncludeLines);
				HlpMain.CProfileIncludeIgnoreLines Include = Assert.Single(Profile.IncludeLines);
				Assert.Equal('f', Include.FieldID);
				Assert.Equal("\\.html$", Include.RegExPattern.ToString());
				Assert.True((Include.RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase);
				Assert.True(Profile.ProcessIgnoreLines);
				HlpMain.CProfileIncludeIgnoreLines Ignore = Assert.Single(Profile.IgnoreLines);
				Assert.Equal('U', Ignore.FieldID);
				Assert.Equal("bot", Ignore.RegExPattern.ToString());
				Assert.False((Ignore.RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase);
				HlpMain.CProfileWatchEntry Watch = Assert.Single(Profile.WatchedHosts);
				Assert.Equal("Testnetz", Watch.Caption);
				Assert.Equal("^192\\.0\\.2\\.", Watch.RegExPattern.ToString());
				Assert.True(Profile.Report.Output.Overview);
				Assert.False(Profile.Report.Output.Overview_Overview);
				Assert.True(Profile.Report.Output.Overview_StatusCodes);

				// The saved profile is the only entry in the list that GetProfilesList builds.
				Assert.True(HlpMain.GetProfilesList());
				Assert.Equal("Shop", Assert.Single(HlpMain.Profiles).ProfileName);
			}
		}

		[Fact]
		public void SavedIgnoreRuleTestsOnlyItsFieldWithItsCase()
		{
			using (TestFolder Folder = new TestFolder())
			{
				HlpMain.CProfile Profile = HlpMain.LoadProfile(SaveNewProfile(Folder), true);
				// Googlebot/2.1 and MSNBOT/1.0 differ only in the case of "bot", and the third
				// line has "bot" in its path, not in its user agent.
				string sLine = "192.0.2.40 - - [07/Mar/2024:10:00:00 +0000] \"GET {0} HTTP/1.1\" 200 10 \"-\" \"{1}\"\n";
				Folder.Write("access.log",
					String.Format(sLine, "/a.html", "Googlebot/2.1") +
					String.Format(sLine, "/b.html", "MSNBOT/1.0") +
					String.Format(sLine, "/robots/bot.html", "Mozilla/5.0") +
					String.Format(sLine, "/d.html", "Mozilla/5.0"));

				LogProcessor LP = new LogProcessor();
				LP.Profile = Profile;
				LP.UserDefFormat = null;
				LP.IsSingleFile = true;
				LP.Clear();
				LP.InitializeProfile();
				Assert.Equal(0, LP.AddLogFile(Folder.File("access.log")));
				// only the user agent with "bot" in this case is ignored
				Assert.Equal(3, LP.ValidLines);
			}
		}

		[Fact]
		public void EditDialogShowsSearchReplaceAndOverviewSwitchesAsSaved()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("Templates/Default/Template.xml", "");
				// The profile sets the search-replace switch with its pattern, Overview on and
				// Overview_Overview off, and the dialog must show each of these.
				Folder.Write("Profiles/shop.profile", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Profile><ProfileName>Shop</ProfileName><LogFile><LineSearchReplace>1</LineSearchReplace><LineSearch>sid=[0-9]+</LineSearch></LogFile><Report><Output><Overview>1</Overview><Overview_Overview>0</Overview_Overview></Output></Report></Profile>");
				string sMessage;
				Assert.True(HlpMain.Initialize(out sMessage), sMessage);

				formProfile frm = new formProfile();
				frm.pubIsEditDialog = true;
				// In edit mode the dialog loads the file named by pubProfileFileName when it is
				// shown.
				frm.pubProfileFileName = Folder.File("Profiles/shop.profile");
				frm.Show();
				TreeView tvOut = Ctl<TreeView>(frm, "tvOutItems");
				Assert.True(tvOut.Nodes.Find("Overview", true)[0].Checked);
				Assert.False(tvOut.Nodes.Find("Overview_Overview", true)[0].Checked);
				// The search and replace fields follow the box, as loaded and when it is changed.
				Assert.True(Ctl<TextBox>(frm, "txtLogLineSearch").Enabled);
				Ctl<CheckBox>(frm, "chkLogLineSearchReplace").Checked = false;
				Assert.False(Ctl<TextBox>(frm, "txtLogLineSearch").Enabled);
				// A pattern that LoadProfile could not compile is refused, and the profile still loads.
				Ctl<TextBox>(frm, "txtHostName").Text = "www.shop.example";
				Ctl<TextBox>(frm, "txtIndexPage").Text = "index.html";
				Ctl<TextBox>(frm, "txtLogFileMask").Text = Folder.File("access*.log");
				Ctl<TextBox>(frm, "txtOutputPath").Text = Folder.Path;
				// "*.gif" begins with a quantifier, so it does not compile as a regular
				// expression.
				Ctl<TextBox>(frm, "txtLogLineSearch").Text = "*.gif";
				Assert.Equal("Suchausdruck ungültig", Answer(Ctl<Button>(frm, "btnOk").PerformClick, dlg => dlg.Close()));
				Assert.Equal("sid=[0-9]+", HlpMain.LoadProfile(Folder.File("Profiles/shop.profile"), true).LogLineSearch);
				frm.Dispose();
			}
		}

		[Fact]
		public void RuleEditorRefusesEmptyAndInvalidPatternsAndKeepsFieldAndCase()
		{
			formIncludeIgnoreLines frm = new formIncludeIgnoreLines();
			// No rule is passed in, so if pubIncludeIgnoreLine is still null below, neither
			// refused Ok created one.
			frm.pubIncludeIgnoreLine = null;
			frm.pubIsInclude = false;
			frm.Show();
			Button btnOk = Ctl<Button>(frm, "btnOk");
			// A single space counts as no pattern and gets the "required" message, not the
			// "invalid" one.
			Ctl<TextBox>(frm, "txtTerm").Text = " ";
			Assert.Equal("Suchausdruck erforderlich", Answer(btnOk.PerformClick, dlg => dlg.Close()));
			Ctl<TextBox>(frm, "txtTerm").Text = "(";
			Assert.Equal("Suchausdruck ungültig", Answer(btnOk.PerformClick, dlg => dlg.Close()));
			Assert.Null(frm.pubIncludeIgnoreLine);
			Assert.NotEqual(DialogResult.OK, frm.DialogResult);
			frm.Dispose();

			HlpMain.CProfileIncludeIgnoreLines Line = new HlpMain.CProfileIncludeIgnoreLines();
			Line.FieldID = 'R';
			// A Regex built without options is case-sensitive, so the editor must show its case
			// box checked.
			Line.RegExPattern = new Regex("Example\\.org");
			frm = new formIncludeIgnoreLines();
			frm.pubIncludeIgnoreLine = Line;
			frm.pubIsInclude = true;
			frm.Show();
			Assert.Equal("Referrer", Ctl<ComboBox>(frm, "cmbField").Text);
			Assert.True(Ctl<CheckBox>(frm, "chkCaseSensitive").Checked);
			Ctl<Button>(frm, "btnOk").PerformClick();
			Assert.Equal(DialogResult.OK, frm.DialogResult);
			Assert.Equal('R', frm.pubIncludeIgnoreLine.FieldID);
			Assert.Equal("Example\\.org", frm.pubIncludeIgnoreLine.RegExPattern.ToString());
			// Ok with nothing changed keeps the field and writes the pattern back, still without
			// IgnoreCase.
			Assert.False((frm.pubIncludeIgnoreLine.RegExPattern.Options & RegexOptions.IgnoreCase) == RegexOptions.IgnoreCase);
			frm.Dispose();
		}

		[Fact]
		public void WatchEditorKeepsARefusedEditOutAndTakesReturnAsOk()
		{
			HlpMain.CProfileWatchEntry Entry = new HlpMain.CProfileWatchEntry();
			Entry.Caption = "Testnetz";
			Entry.RegExPattern = new Regex("^192\\.0\\.2\\.");
			formWatchEdit frm = new formWatchEdit();
			frm.pubWatchEntry = Entry;
			frm.Show();
			// The caption is changed but the pattern is invalid, and Entry must keep its old
			// caption, so nothing is written until both values pass.
			Ctl<TextBox>(frm, "txtCaption").Text = "Netz";
			Ctl<TextBox>(frm, "txtTerm").Text = "(";
			Assert.Equal("Suchausdruck ungültig", Answer(Ctl<Button>(frm, "btnOk").PerformClick, dlg => dlg.Close()));
			Assert.Equal("Testnetz", Entry.Caption);

			Ctl<TextBox>(frm, "txtTerm").Text = "^198\\.51\\.";
			// The key handler is private, so it is invoked by reflection with the form as sender;
			// Return must act as Ok.
			frm.GetType().GetMethod("formWatchEdit_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, new KeyEventArgs(Keys.Return) });
			Assert.Equal(DialogResult.OK, frm.DialogResult);
			Assert.Equal("Netz", Entry.Caption);
			Assert.Equal("^198\\.51\\.", Entry.RegExPattern.ToString());
			frm.Dispose();
		}

		private static T Ctl<T>(Form frm, string sName) where T : Control
		{
			// Controls.Find searches all nested controls; a missing name throws at [0], and a
			// control of another type throws at the cast.
			return (T)frm.Controls.Find(sName, true)[0];
		}

		private static void Handler(Form frm, string sName)
		{
			// The flags find non-public instance methods only; the handler gets a null sender and
			// EventArgs.Empty.
			frm.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs the call and hands the first modal form it opens (a dialog or a message box) to
		/// fill, which must close it; returns that form's title.
		/// </summary>
		private static string Answer(Action call, Action<Form> fill)
		{
			string sTitle = null;
			// A Windows Forms timer ticks on the UI thread, and the modal form's message loop
			// keeps it ticking while call waits.
			Timer tmr = new Timer();
			tmr.Interval = 100;
			// Every 100 ms the open forms are scanned for a modal one, and the timer is stopped
			// before fill so the same form is not answered twice.
			tmr.Tick += delegate
			{
				foreach (Form frm in Application.OpenForms)
				{
					if (frm.Modal)
					{
						tmr.Stop();
						sTitle = frm.Text;
						// fill must close the form, or call never returns.
						fill(frm);
						break;
					}
				}
			};
			tmr.Start();
			call();
			tmr.Dispose();
			// The title is null if call opened no modal form.
			return sTitle;
		}
	}
}
