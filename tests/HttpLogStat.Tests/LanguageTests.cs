/*
 * Checks language switching and text lookup against language files written into a temporary
 * folder. Each test writes a Settings.xml that names the start language and writes any .lng files
 * it needs, then starts the program with HlpMain.Initialize. It reads texts with Lng.Str, passing
 * the German default that comes back when no file holds the key. The first test follows formMain's
 * order: fill the language menu, load the chosen item, store the choice in the settings and start
 * again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HttpLogStat.Tests
{
	public class LanguageTests
	{
		/// <summary>
		/// The shipped English.lng, copied beside the built program and so beside the tests.
		/// </summary>
		private static string ShippedLanguageFile(string sName)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", sName + ".lng");
		}

		private static void StartWithLanguage(TestFolder Folder, string sLanguage)
		{
			// The language name goes into the XML unescaped, so it must hold no XML markup
			// characters; "Deutsch (intern)" and "English" hold none.
			Folder.Write("Settings.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Settings><General><Language>" + sLanguage + "</Language></General></Settings>");
			string sMessage;
			Assert.True(HlpMain.Initialize(out sMessage), sMessage);
		}

		[Fact]
		public void LanguageMenuSwitchesToEnglishAndBackAndTheChoiceIsKept()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("Languages/English.lng", File.ReadAllText(ShippedLanguageFile("English")));
				StartWithLanguage(Folder, "Deutsch (intern)");
				Assert.Equal("&Datei", Lng.Str("Main.mnuFile", "&Datei"));

				// The language menu as formMain fills it; its item texts are what gets loaded.
				ToolStripMenuItem mnuLanguage = new ToolStripMenuItem();
				Lng.UpdateLanguageListMenu(mnuLanguage, null);
				// Only English.lng is in Languages, so the menu holds the built-in German entry
				// first and the one file after it.
				Assert.Equal(2, mnuLanguage.DropDownItems.Count);
				Assert.Equal("Deutsch (intern)", mnuLanguage.DropDownItems[0].Text);
				Assert.Equal("English", mnuLanguage.DropDownItems[1].Text);

				// As formMain.mnuLanguageItem_Click, then the exit saves the settings.
				Lng.LoadLanguage(mnuLanguage.DropDownItems[1].ToString());
				HlpMain.Settings.General.Language = Lng.CurrentLanguage;
				Assert.Equal("English", Lng.CurrentLanguage);
				Assert.Equal("&File", Lng.Str("Main.mnuFile", "&Datei"));
				Assert.Equal("Profile name:", Lng.Str("Profile.lblProfileName", "Profilname:"));
				Assert.Equal("Manage DNS resolution", Lng.Str("DnsResolver.Title", "DNS-Auflösung verwalten"));
				HlpMain.Cleanup();

				// The next start opens in English.
				string sMessage;
				Assert.True(HlpMain.Initialize(out sMessage), sMessage);
				Assert.Equal("English", Lng.CurrentLanguage);
				Assert.Equal("&File", Lng.Str("Main.mnuFile", "&Datei"));

				// Switching back to item 0 needs no file, since the German texts are the defaults
				// passed to each Lng.Str call.
				Lng.LoadLanguage(mnuLanguage.DropDownItems[0].ToString());
				Assert.Equal("Deutsch (intern)", Lng.CurrentLanguage);
				Assert.Equal("&Datei", Lng.Str("Main.mnuFile", "&Datei"));
				Assert.Equal("Profilname:", Lng.Str("Profile.lblProfileName", "Profilname:"));
			}
		}

		[Fact]
		public void MissingKeysFallBackToEnglishThenToTheGermanDefault()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("Languages/English.lng", "Main.mnuFile=&File\nMain.mnuEdit=&Edit\n");
				Folder.Write("Languages/Test.lng", "Main.mnuFile=&Test\n");
				StartWithLanguage(Folder, "English");
				Assert.Equal("&File", Lng.Str("Main.mnuFile", "&Datei"));
				// English.lng has no Main.NotInFile, so the default is used, and each \w in it is
				// turned into CR LF.
				Assert.Equal("Zeile 1\r\nZeile 2", Lng.Str("Main.NotInFile", "Zeile 1\\wZeile 2"));

				Lng.LoadLanguage("Test");
				Assert.Equal("Test", Lng.CurrentLanguage);
				Assert.Equal("&Test", Lng.Str("Main.mnuFile", "&Datei"));
				// Test.lng lacks Main.mnuEdit, so the English text is taken;
				// Main.mnuEditProfileDelete is in neither file, so the German default comes back.
				Assert.Equal("&Edit", Lng.Str("Main.mnuEdit", "&Bearbeiten"));
				Assert.Equal("Profil &löschen", Lng.Str("Main.mnuEditProfileDelete", "Profil &löschen"));
			}
		}

		[Fact]
		public void ParametersAndLineBreaksAreFilledInTheEnglishText()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("Languages/English.lng", File.ReadAllText(ShippedLanguageFile("English")));
				StartWithLanguage(Folder, "English");

				// "2\03" is '2', a NUL character and '3'; NUL separates the parameters, so {0}
				// becomes 2 and {1} becomes 3.
				Assert.Equal("Processing file 2 of 3", Lng.Str("Main.lblProgress.ProcessFile", "Verarbeite Datei {0} von {1}", "2\03"));
				Assert.Equal("The report will be written under the name:\r\n\r\nreport.html", Lng.Str("Profile.MsgTestFilenameText", "Die Ausgabe des Reports erfolgt unter dem Namen:\\w\\w{0}", "report.html"));
			}
		}
	}
}
