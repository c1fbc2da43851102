/*
 * Checks how LogProcessor names user agents, operating systems, search engines, search terms and
 * countries from the lookup files in the Data folder. StartWithShippedData copies the shipped Data
 * files into a temporary folder after HlpMain.Initialize, and LogProcessor.Initialize then loads
 * them. Statistics are built either from a real log or from raw tables that UpdateWith fills
 * directly. Values found in no file are expected to take the names held in
 * LogProcessor.DefaultValues.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace HttpLogStat.Tests
{
	public class LookupTests
	{
		/// <summary>
		/// Starts the program in Folder with the Data files shipped beside HttpLogStat.exe and loads
		/// the lookups as formMain.UpdateLanguage does.
		/// </summary>
		private static LogProcessor StartWithShippedData(TestFolder Folder)
		{
			string sMessage;
			Assert.True(HlpMain.Initialize(out sMessage), sMessage);
			string sShipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
			// Only the top level of Data is copied, each file under its own name and read as text.
			foreach (string sFile in Directory.GetFiles(sShipped))
			{
				Folder.Write(Path.Combine("Data", Path.GetFileName(sFile)), File.ReadAllText(sFile));
			}

			// The lookups are loaded here once; the SecondLogProcessor test expects later
			// processors to find them without calling Initialize again.
			LogProcessor LP = new LogProcessor();
			LP.Initialize();
			return LP;
		}

		/// <summary>
		/// Puts one user agent, host and referrer into the raw tables, as AddLogFile leaves them,
		/// and builds the statistics.
		/// </summary>
		private static void UpdateWith(LogProcessor LP, string sUserAgent, string sIPAddress, string sReferrer)
		{
			LP.Profile = new HlpMain.CProfile();
			// Each table is keyed by the string its item holds, and each item has one hit, so each
			// list built from it should hold a single entry.
			LP.htRawUserAgents.Add(sUserAgent, new CUserAgentItem { UserAgent = sUserAgent, HitsTotal = 1 });
			LP.htHosts.Add(sIPAddress, new CHostItem { IPAddress = sIPAddress, IP = Fnc.IPStringToLong(sIPAddress), HitsTotal = 1 });
			LP.htRawReferrers.Add(sReferrer, new CReferrerItem { Referrer = sReferrer, HitsTotal = 1 });
			// A result of 0 is what every test here takes as success.
			Assert.Equal(0, LP.UpdateStatistics());
		}

		[Fact]
		public void AgentsReferrersAndHostsOfALogGetTheirNamesFromData()
		{
			using (TestFolder Folder = new TestFolder())
			{
				StartWithShippedData(Folder);
				Folder.Write("access.log",
					"53.1.2.3 - - [10/Mar/2024:10:00:00 +0000] \"GET /index.html HTTP/1.1\" 200 1000 \"https://www.google.de/search?q=http+logstat&hl=de\" \"Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:128.0) Gecko/20100101 Firefox/128.0\"\n" +
					"17.5.6.7 - - [10/Mar/2024:10:05:00 +0000] \"GET /index.html HTTP/1.1\" 200 1000 \"https://duckduckgo.com/?q=log%20statistik\" \"Mozilla/5.0 (Macintosh; Intel Mac OS X 10_15_7) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/124.0.0.0 Safari/537.36\"\n" +
					"133.5.6.7 - - [10/Mar/2024:10:10:00 +0000] \"GET /robots.txt HTTP/1.1\" 200 100 \"-\" \"Mozilla/5.0 (compatible; Googlebot/2.1; +http://www.google.com/bot.html)\"\n");

				LogProcessor LP = new LogProcessor();
				LP.Profile = new HlpMain.CProfile();
				// With no user-defined format rows the lines are read in the built-in format, as
				// Analyze in ReadLogTests does.
				LP.UserDefFormat = null;
				LP.IsSingleFile = true;
				LP.Clear();
				LP.InitializeProfile();
				Assert.Equal(0, LP.AddLogFile(Folder.File("access.log")));
				Assert.Equal(0, LP.UpdateStatistics());

				Assert.Equal(new[] { "Chrome/Blink/B", "Firefox/Gecko/B", "Googlebot/Google/S" },
					LP.UserAgentsList.Select(x => x.UserAgent + "/" + x.AgentCategory + "/" + x.AgentType).OrderBy(x => x));
				// A category is a spider or a browser category, so the two share no category name.
				Assert.Equal(new[] { "Blink/B", "Gecko/B", "Google/S" },
					LP.UserAgentCategoriesList.Select(x => x.AgentCategory + "/" + x.AgentType).OrderBy(x => x));
				// The Googlebot agent names no system, so it adds the unknown operating system
				// entry beside macOS and Windows.
				Assert.Equal(new[] { "Apple/macOS", LP.DefaultValues.UnknownOperatingSystemCategory + "/" + LP.DefaultValues.UnknownOperatingSystemName, "Windows/Windows 10/11" },
					LP.OperatingSystemsList.Select(x => x.OSType + "/" + x.OSName).OrderBy(x => x));
				// Both referrers are search engines, so they go to SearchEnginesList with their
				// terms and ReferrersList stays empty; '+' and %20 in a query both become spaces.
				Assert.Equal(new[] { "DuckDuckGo", "Google" }, LP.SearchEnginesList.Select(x => x.Referrer).OrderBy(x => x));
				Assert.Equal(new[] { "http logstat", "log statistik" }, LP.SearchQueriesList.Select(x => x.SearchTerm).OrderBy(x => x));
				Assert.Empty(LP.ReferrersList);
				Assert.Equal(new[] { "de/Deutschland", "jp/Japan", "us/Vereinigte Staaten" },
					LP.CountriesList.Select(x => x.TLD + "/" + x.Country).OrderBy(x => x));

				// Opera with Blink and with Presto are counted in their own categories.
				LP = new LogProcessor();
				LP.Profile = new HlpMain.CProfile();
				// These two agents go straight into htRawUserAgents, skipping AddLogFile, on a
				// processor that was never initialized.
				foreach (string sAgent in new[] { "Mozilla/5.0 (Windows NT 10.0) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36 OPR/105.0.0.0", "Opera/9.80 (J2ME/MIDP; Opera Mini/9.80) Presto/2.12.423" })
					LP.htRawUserAgents.Add(sAgent, new CUserAgentItem { UserAgent = sAgent, HitsTotal = 1 });
				Assert.Equal(0, LP.UpdateStatistics());
				Assert.Equal(new[] { "Blink/1", "Presto/1" }, LP.UserAgentCategoriesList.Select(x => x.AgentCategory + "/" + x.HitsTotal).OrderBy(x => x));
			}
		}

		[Fact]
		public void UnknownAgentSystemReferrerAndHostTakeTheUnknownDefaults()
		{
			using (TestFolder Folder = new TestFolder())
			{
				LogProcessor LP = StartWithShippedData(Folder);
				// The defaults are changed before UpdateWith, so the test shows that they are read
				// while the statistics are built.
				LP.DefaultValues.UnknownCountry = "Unbekanntes Land";
				LP.DefaultValues.UnknownTLD = "??";
				UpdateWith(LP, "Unbekannt/1.0", "192.0.2.7", "http://www.example.org/suche?q=log");

				CUserAgentItem Agent = Assert.Single(LP.UserAgentsList);
				Assert.Equal("Unbekannt/1.0", Agent.UserAgent);
				Assert.Equal(LP.DefaultValues.UnknownUserAgentCategory, Agent.AgentCategory);
				Assert.Equal('?', Agent.AgentType);
				COperatingSystemItem Os = Assert.Single(LP.OperatingSystemsList);
				Assert.Equal(LP.DefaultValues.UnknownOperatingSystemName, Os.OSName);
				Assert.Equal(LP.DefaultValues.UnknownOperatingSystemCategory, Os.OSType);
				Assert.Empty(LP.SearchEnginesList);
				// A referrer that is not a search engine stays a plain referrer, its query still
				// in place.
				Assert.Equal("http://www.example.org/suche?q=log", Assert.Single(LP.ReferrersList).Referrer);
				CHostItem Country = Assert.Single(LP.CountriesList);
				Assert.Equal("Unbekanntes Land", Country.Country);
				Assert.Equal("??", Country.TLD);
			}
		}

		[Fact]
		public void SecondLogProcessorAfterInitializeStillFindsTheData()
		{
			using (TestFolder Folder = new TestFolder())
			{
				StartWithShippedData(Folder);
				// formMain replaces LP after each run and does not call Initialize again.
				LogProcessor LP = new LogProcessor();
				// This processor gets no Initialize call of its own.
				UpdateWith(LP, "Mozilla/5.0 (compatible; Googlebot/2.1; +http://www.google.com/bot.html)", "53.1.2.3", "https://www.google.de/search?q=http+log%C3%A4nge&hl=de");

				CUserAgentItem Agent = Assert.Single(LP.UserAgentsList);
				// The full agent string is reduced to its name, and InfoURL equals the URL the
				// agent carries after '+'.
				Assert.Equal("Googlebot", Agent.UserAgent);
				Assert.Equal("Google", Agent.AgentCategory);
				Assert.Equal('S', Agent.AgentType);
				Assert.Equal("http://www.google.com/bot.html", Agent.InfoURL);
				Assert.Equal("Google", Assert.Single(LP.SearchEnginesList).Referrer);
				// %C3%A4 is decoded as UTF-8 to 'ä' and '+' to a space.
				Assert.Equal("http logänge", Assert.Single(LP.SearchQueriesList).SearchTerm);
				Assert.Empty(LP.ReferrersList);
				CHostItem Country = Assert.Single(LP.CountriesList);
				Assert.Equal("Deutschland", Country.Country);
				Assert.Equal("de", Country.TLD);
			}
		}

		[Fact]
		public void DataFileMissingFromDataPathIsReadFromDataPathAlt()
		{
			using (TestFolder Folder = new TestFolder())
			{
				StartWithShippedData(Folder);
				// A language file may point DataPath at a folder that holds only some of the files.
				Folder.Write("Data/en/Countries.txt", "53.0.0.0;53.255.255.255;276;de;Germany\n");
				// Both paths are set after HlpMain.Initialize and before LP.Initialize, so the
				// lookups are loaded with them.
				HlpMain.Settings.Config.DataPath = Folder.Path + "\\Data\\en\\";
				HlpMain.Settings.Config.DataPathAlt = Folder.Path + "\\Data\\";
				LogProcessor LP = new LogProcessor();
				LP.Initialize();
				UpdateWith(LP, "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:128.0) Gecko/20100101 Firefox/128.0", "53.1.2.3", "https://www.bing.com/search?q=logstat");

				Assert.Equal("Germany", Assert.Single(LP.CountriesList).Country);
				// Data/en holds no agent, system or search engine file, so these results come from
				// the shipped files in DataPathAlt.
				Assert.Equal("Firefox", Assert.Single(LP.UserAgentsList).UserAgent);
				Assert.Equal("Windows 10/11", Assert.Single(LP.OperatingSystemsList).OSName);
				Assert.Equal("Bing", Assert.Single(LP.SearchEnginesList).Referrer);
			}
		}
	}
}
