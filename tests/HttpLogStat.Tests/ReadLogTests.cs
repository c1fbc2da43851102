/*
 * Feeds Apache, vhost and IIS logs through Analyze and checks the statistics that LogProcessor
 * builds from them, whether plain, gzipped or with a byte order mark. Analyze wraps a profile
 * fragment with a fixed name, host and index page and loads it. If the profile asks for its own
 * format string, Analyze turns that string into rows, then runs the matched files and passes each
 * result to the test's Check. With OutputMultiFile each file is cleared and counted alone;
 * otherwise all files add into one set of tables. Expected times go through Utc, because the
 * processor reports them in local time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace HttpLogStat.Tests
{
	/// <summary>
	/// Reading logs through LogProcessor.AddLogFile, joined as formMain.mnuFileAnalyze_Click
	/// joins it: profile file, format rows, log mask, debug output, Clear, InitializeProfile,
	/// AddLogFile per file, UpdateStatistics.
	/// </summary>
	public class ReadLogTests
	{
		private static DateTime Utc(int iMonth, int iDay, int iHour, int iMinute)
		{
			return new DateTime(2024, iMonth, iDay, iHour, iMinute, 0, DateTimeKind.Utc).ToLocalTime();
		}

		/// <summary>
		/// Writes the profile, finds the logs by its mask and runs them as formMain does. Calls
		/// Check after each UpdateStatistics (once, or once per file with OutputMultiFile).
		/// </summary>
		private static void Analyze(TestFolder Folder, string sProfile, Action<LogProcessor> Check)
		{
			string sMessage;
			Assert.True(HlpMain.Initialize(out sMessage), sMessage);
			Folder.Write("Profiles/test.profile", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Profile><ProfileName>Test</ProfileName><HostName>www.example.com</HostName><IndexPage>index.html</IndexPage>" + sProfile + "</Profile>");
			HlpMain.CProfile Profile = HlpMain.LoadProfile(Folder.File("Profiles/test.profile"), true);

			string[,] saFormat = null;
			// A LogFileFormat of 1 makes the profile's format string be parsed; FormatStringFormat
			// 1 converts it from Apache and 2 from IIS notation first, and any other value parses
			// it as it stands.
			if (Profile.LogFileFormat == 1)
			{
				string sFormat = Profile.LogFileFormatString;
				if (Profile.LogFileFormatStringFormat == 1)
					sFormat = HlpMain.ConvertApacheLogFileFormatString(sFormat);
				else if (Profile.LogFileFormatStringFormat == 2)
					sFormat = HlpMain.ConvertIISLogFileFormatString(sFormat);
				// Otherwise saFormat stays null, and AddLogFile is handed null as UserDefFormat.
				Assert.Equal(0, HlpMain.ParseLogFileFormatString(sFormat, out saFormat, out sMessage));
			}

			// The mask is split into folder and file pattern, and only the top folder is searched.
			string[] FileNames = Fnc.GetFiles(Fnc.GetFilePath(Profile.LogFileMask), Fnc.GetFileName(Profile.LogFileMask), SearchOption.TopDirectoryOnly);
			Assert.NotEmpty(FileNames);

			DebugOutput DbgOut = new DebugOutput();
			LogProcessor LP = new LogProcessor();
			// Debug output is attached only when the profile asks for it and the file opens, but
			// Close is called at the end in either case.
			if (Profile.DebugOutput && DbgOut.Start(Profile.DebugOutputFileName))
				LP.DebugOut = DbgOut;

			LP.Profile = Profile;
			LP.UserDefFormat = saFormat;
			// IsSingleFile is true only when the mask finds exactly one file.
			LP.IsSingleFile = FileNames.Length == 1;
			LP.Clear();
			LP.InitializeProfile();

			if (Profile.Report.OutputMultiFile)
			{
				// Each file gets its own Clear and statistics, and the names are sorted so the
				// runs come in a fixed order.
				LP.IsSingleFile = true;
				foreach (string sFileName in FileNames.OrderBy(x => x))
				{
					LP.Clear();
					Assert.Equal(0, LP.AddLogFile(sFileName));
					Assert.Equal(0, LP.UpdateStatistics());
					Check(LP);
				}
			}
			else
			{
				foreach (string sFileName in FileNames)
					Assert.Equal(0, LP.AddLogFile(sFileName));
				Assert.Equal(0, LP.UpdateStatistics());
				Check(LP);
			}
			DbgOut.Close();
		}

		/// <summary>
		/// Single throws when the name is missing or listed twice, so each lookup also checks that
		/// the file was counted once.
		/// </summary>
		private static CFileItem File(LogProcessor LP, string sFileName)
		{
			return LP.FilesList.Single(x => x.FileName == sFileName);
		}

		[Fact]
		public void CombinedLogAndGzipLogGiveTheStatistics()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("logs/access.log",
					"192.0.2.10 - - [01/Mar/2024:10:00:00 +0000] \"GET /index.html HTTP/1.1\" 200 1000 \"http://blog.example.org/post\" \"Mozilla/5.0 (X11; Linux x86_64)\"\r\n" +
					"192.0.2.11 - - [01/Mar/2024:11:30:00 +0000] \"GET /shop/list.php?cat=5 HTTP/1.1\" 200 500 \"-\" \"Mozilla/5.0\"\r\n" +
					"this is not a log line\r\n" +
					"192.0.2.10 - - [02/Mar/2024:09:15:00 +0000] \"GET /missing.html HTTP/1.1\" 404 200 \"-\" \"curl/8.0\"\r\n");
				// The second file is gzip-compressed, and the mask access* picks up both files.
				using (GZipStream Zip = new GZipStream(System.IO.File.Create(Folder.File("logs/access.2.log.gz")), CompressionMode.Compress))
				{
					byte[] Data = Encoding.ASCII.GetBytes(
						"192.0.2.12 - - [03/Mar/2024:23:59:00 +0000] \"GET /index.html HTTP/1.1\" 304 - \"-\" \"Mozilla/5.0\"\n" +
						"192.0.2.12 - - [28/Feb/2024:08:00:00 +0000] \"HEAD / HTTP/1.0\" 200 0\n");
					Zip.Write(Data, 0, Data.Length);
				}

				string sMask = Folder.Path + "/logs/access*";
				Analyze(Folder, "<LogFile><Mask>" + sMask + "</Mask></LogFile><DebugOutput><DebugOutput>true</DebugOutput><FileName>" + Folder.File("debug.txt") + "</FileName></DebugOutput>", LP =>
				{
					// Five lines are valid: three of the four in access.log and both in the gzip
					// file.
					Assert.Equal(5, LP.ValidLines);
					// The earliest line is the last one in the gzip file, so the first and last
					// times do not follow file order.
					Assert.Equal(Utc(2, 28, 8, 0), LP.Overview.LogFirstDateTime);
					Assert.Equal(Utc(3, 3, 23, 59), LP.Overview.LogLastDateTime);
					Assert.Equal(5, LP.Overview.HitsTotal);
					// 1000 + 500 + 200 + 0 for "-" + 0 = 1700 bytes.
					Assert.Equal(1700, LP.Overview.BytesSent);

					// "/" is the index page
					CFileItem Index = File(LP, "/index.html");
					// /index.html gets the first GET, the 304 and HEAD /, which makes three hits:
					// two with status 200 and one cached.
					Assert.Equal(new long[] { 3, 2, 1 }, new[] { Index.HitsTotal, Index.HitsOk, Index.HitsCached });
					Assert.Equal(1, File(LP, "/shop/list.php").HitsOk);
					Assert.Equal(1, File(LP, "/missing.html").HitsError);

					Assert.Equal(new[] { "200:3", "304:1", "404:1" }, LP.StatusCodesList.Select(x => x.StatusCode + ":" + x.HitsTotal));
					Assert.Equal("/missing.html", Assert.Single(LP.ErrorFileRefsList).FileName);
					Assert.Equal(3, LP.HostsList.Count);
				});
				// An unreadable line goes to the debug file as the file name, its line number in
				// brackets and the line text.
				Assert.Contains("access.log(3): this is not a log line", System.IO.File.ReadAllText(Folder.File("debug.txt")));
			}
		}

		[Fact]
		public void UserDefinedApacheFormatIsRead()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("access.log",
					"www.example.com 192.0.2.20 - - [05/Mar/2024:12:00:00 +0100] \"POST /form.php?step=2 HTTP/1.1\" 302 120 \"http://blog.example.org/\" \"Opera/9.80\" 5120\n");

				Analyze(Folder, "<LogFile><Mask>" + Folder.File("access.log") + "</Mask><Format>1</Format><FormatStringFormat>1</FormatStringFormat>" +
					"<FormatString>%v %h %l %u %t \"%r\" %&gt;s %b \"%{Referer}i\" \"%{User-Agent}i\" %D</FormatString></LogFile>", LP =>
				{
					Assert.Equal(1, LP.ValidLines);
					// 12:00 at +0100 is 11:00 UTC.
					Assert.Equal(Utc(3, 5, 11, 0), LP.Overview.LogFirstDateTime);
					Assert.Equal("192.0.2.20", Assert.Single(LP.HostsList).IPAddress);
					CRequestItem Post = Assert.Single(LP.RequestsPostList);
					// The 302 counts as a redirect, the query after '?' becomes FileParams, and
					// the 120 bytes come from %b.
					Assert.Equal("/form.php|step=2|1|1|120", Post.FileName + "|" + Post.FileParams + "|" + Post.HitsTotal + "|" + Post.HitsRedir + "|" + Post.BytesSent);
					Assert.Equal("http://blog.example.org/", Assert.Single(LP.ReferrersList).Referrer);
					// The raw table keys the user agent by its text as it stands in the log.
					Assert.True(LP.htRawUserAgents.ContainsKey("Opera/9.80"));
				});

				// %s (the original status) and %O (bytes sent with headers) without %>s and %b give the status and the
				// bytes; a '+' in the path stays.
				Folder.Write("access.log", "192.0.2.21 - - [05/Mar/2024:12:00:00 +0100] \"GET /C++_intro.html HTTP/1.1\" 200 777 \"-\" \"Opera/9.80\"\n");
				Analyze(Folder, "<LogFile><Mask>" + Folder.File("access.log") + "</Mask><Format>1</Format><FormatStringFormat>1</FormatStringFormat>" +
					"<FormatString>%h %l %u %t \"%r\" %s %O \"%{Referer}i\" \"%{User-Agent}i\"</FormatString></LogFile>", LP =>
				{
					Assert.Equal(1, LP.Overview.HitsOk);
					Assert.Equal(777, LP.Overview.BytesSent);
					Assert.Equal("/C++_intro.html", Assert.Single(LP.FilesList).FileName);
				});
			}
		}

		[Fact]
		public void LogsWithAByteOrderMarkOrAnOddFirstByteAreRead()
		{
			using (TestFolder Folder = new TestFolder())
			{
				string sLine = "192.0.2.{0} - - [11/Mar/2024:10:00:00 +0000] \"GET /{1}.html HTTP/1.1\" 200 10 \"-\" \"Mozilla/5.0\"";
				// UTF-16 with its byte order mark: each LF is two bytes
				System.IO.File.WriteAllText(Folder.File("a.log"), String.Format(sLine, 60, "a") + "\r\n" + String.Format(sLine, 61, "b") + "\r\n", Encoding.Unicode);
				// UTF-8 with its byte order mark, one line without a line end
				System.IO.File.WriteAllText(Folder.File("b.log"), String.Format(sLine, 62, "c"), new UTF8Encoding(true));
				// no gzip file, though its second byte is 139 (0x8B)
				System.IO.File.WriteAllText(Folder.File("c.log"), "\u010b\n" + String.Format(sLine, 63, "d") + "\n", new UTF8Encoding(false));

				Analyze(Folder, "<LogFile><Mask>" + Folder.File("*.log") + "</Mask></LogFile>", LP =>
				{
					// Four lines from three files: the two UTF-16 lines, the UTF-8 line without a
					// line end, and the line after the odd first line of c.log.
					Assert.Equal(4, LP.ValidLines);
					Assert.Equal(new[] { "/a.html", "/b.html", "/c.html", "/d.html" }, LP.FilesList.Select(x => x.FileName).OrderBy(x => x));
					Assert.Equal(new[] { "192.0.2.60", "192.0.2.61", "192.0.2.62", "192.0.2.63" }, LP.HostsList.Select(x => x.IPAddress).OrderBy(x => x));
				});
			}
		}

		[Fact]
		public void IISW3CLogIsRead()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("ex240306.log",
					"#Software: Microsoft Internet Information Services 10.0\r\n" +
					"#Fields: date time s-ip cs-method cs-uri-stem cs-uri-query s-port cs-username c-ip cs(User-Agent) cs(Referer) sc-status sc-substatus sc-win32-status time-taken\r\n" +
					"2024-03-06 14:20:00 192.0.2.1 GET /default.aspx id=7 80 - 192.0.2.30 Mozilla/5.0+(Windows+NT+10.0) http://www.example.net/links.html 200 0 0 15\r\n" +
					"2024-03-06 14:21:00 192.0.2.1 GET /img/logo.png - 80 - 192.0.2.30 Mozilla/5.0+(Windows+NT+10.0) - 404 0 2 1\r\n");

				// The field list of the #Fields line is given again as the profile's format
				// string, in IIS notation (FormatStringFormat 2).
				Analyze(Folder, "<LogFile><Mask>" + Folder.File("ex*.log") + "</Mask><Format>1</Format><FormatStringFormat>2</FormatStringFormat>" +
					"<FormatString>date time s-ip cs-method cs-uri-stem cs-uri-query s-port cs-username c-ip cs(User-Agent) cs(Referer) sc-status sc-substatus sc-win32-status time-taken</FormatString></LogFile>" +
					"<DebugOutput><DebugOutput>true</DebugOutput><FileName>" + Folder.File("debug.txt") + "</FileName></DebugOutput>", LP =>
				{
					Assert.Equal(2, LP.ValidLines);
					Assert.Equal(Utc(3, 6, 14, 20), LP.Overview.LogFirstDateTime);
					Assert.Equal(Utc(3, 6, 14, 21), LP.Overview.LogLastDateTime);
					Assert.Equal("192.0.2.30", Assert.Single(LP.HostsList).IPAddress);
					CRequestItem Get = Assert.Single(LP.RequestsGetList);
					Assert.Equal("/default.aspx?id=7", Get.FileName + "?" + Get.FileParams);
					// The 404 makes /img/logo.png an error reference.
					Assert.Equal("/img/logo.png", Assert.Single(LP.ErrorFileRefsList).FileName);
					Assert.True(LP.htRawReferrers.ContainsKey("http://www.example.net/links.html"));
					// IIS writes a space in the user agent as '+', which is read back as a space,
					// and both lines share the one agent.
					Assert.Equal(2, ((CUserAgentItem)LP.htRawUserAgents["Mozilla/5.0 (Windows NT 10.0)"]).HitsTotal);
				});
				// the header lines are no invalid lines
				Assert.Equal("", System.IO.File.ReadAllText(Folder.File("debug.txt")));
			}
		}

		[Fact]
		public void IncludeAndIgnoreRulesPickTheLines()
		{
			using (TestFolder Folder = new TestFolder())
			{
				string sLine = "{0} - - [07/Mar/2024:10:00:00 +0000] \"GET {1} HTTP/1.1\" {2} 10 \"{3}\" \"{4}\"\n";
				Folder.Write("access.log",
					String.Format(sLine, "192.0.2.40", "/shop/a", 200, "-", "Mozilla/5.0") +
					String.Format(sLine, "192.0.2.40", "/index.html", 200, "-", "Mozilla/5.0") +
					String.Format(sLine, "192.0.2.40", "/shop/b", 200, "-", "Googlebot/2.1") +
					String.Format(sLine, "192.0.2.99", "/shop/c", 200, "-", "Mozilla/5.0") +
					String.Format(sLine, "192.0.2.40", "/shop/d", 200, "http://spam.example/", "Mozilla/5.0") +
					String.Format(sLine, "192.0.2.40", "/shop/e", 500, "-", "Mozilla/5.0") +
					String.Format(sLine, "192.0.2.40", "/shop/f", 200, "-", "Mozilla/5.0"));

				// FieldID is written as the number of its character, for example 'f' as 102; field
				// ' ' is tested against the line text, where the request's closing quote comes
				// before the status.
				string sRule = "<Item{0}><FieldID>{1}</FieldID><Pattern>{2}</Pattern></Item{0}>";
				Analyze(Folder, "<LogFile><Mask>" + Folder.File("access.log") + "</Mask>" +
					"<ProcessIncludeLines>true</ProcessIncludeLines><IncludeLines>" + String.Format(sRule, 1, (int)'f', "^/shop/") + "</IncludeLines>" +
					"<ProcessIgnoreLines>true</ProcessIgnoreLines><IgnoreLines>" +
					String.Format(sRule, 1, (int)'U', "BOT") + String.Format(sRule, 2, (int)'h', @"^192\.0\.2\.99$") +
					String.Format(sRule, 3, (int)'R', @"spam\.example") + String.Format(sRule, 4, (int)' ', "\" 500 ") +
					"</IgnoreLines></LogFile>", LP =>
				{
					Assert.Equal(2, LP.ValidLines);
					Assert.Equal(new[] { "/shop/a", "/shop/f" }, LP.FilesList.Select(x => x.FileName).OrderBy(x => x));
				});
			}
		}

		[Fact]
		public void SearchReplaceAndAnonymisedIPs()
		{
			using (TestFolder Folder = new TestFolder())
			{
				// vhost_combined: "%v:%p " before the Combined fields
				Folder.Write("access.log",
					"www.example.com:80 192.0.2.x - - [08/Mar/2024:10:00:00 +0000] \"GET /index.html HTTP/1.1\" 200 10 \"-\" \"Mozilla/5.0\"\n" +
					"www.example.com:443 192.0.2.x - - [08/Mar/2024:10:05:00 +0000] \"GET /index.html HTTP/1.1\" 200 10 \"-\" \"Mozilla/5.0\"\n" +
					"www.example.com:80 proxy.example.net - - [08/Mar/2024:10:06:00 +0000] \"GET /index.html HTTP/1.1\" 200 10 \"-\" \"Mozilla/5.0\"\n");

				// The search pattern removes each line's leading "host:port " before the line is
				// read, since the replacement is empty.
				Analyze(Folder, "<LogFile><Mask>" + Folder.File("access.log") + "</Mask>" +
					"<LineSearchReplace>true</LineSearchReplace><LineSearch>^\\S+:\\d+ </LineSearch><LineReplace></LineReplace>" +
					"<AnonIPReplace>true</AnonIPReplace><AnonIPReplaceAnonIP>x</AnonIPReplaceAnonIP><AnonIPReplaceIPPart>0</AnonIPReplaceIPPart></LogFile>", LP =>
				{
					Assert.Equal(3, LP.ValidLines);
					Assert.Equal(new[] { "192.0.2.0", "proxy.example.net" }, LP.HostsList.Select(x => x.IPAddress).OrderBy(x => x));
					CHostItem Host = LP.HostsList.Single(x => x.IPAddress == "192.0.2.0");
					Assert.Equal(Fnc.IPStringToLong("192.0.2.0"), Host.IP);
					Assert.Equal(2, Host.HitsTotal);
				});
			}
		}

		[Fact]
		public void SingleFileModeKeepsEachFileApart()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Folder.Write("logs/a.log",
					"192.0.2.50 - - [09/Mar/2024:10:00:00 +0000] \"HEAD /a.html HTTP/1.1\" 200 0 \"-\" \"Mozilla/5.0\"\n" +
					"192.0.2.50 - - [09/Mar/2024:10:01:00 +0000] \"GET /a.html?x=1 HTTP/1.1\" 200 10 \"http://blog.example.org/\" \"Mozilla/5.0\"\n" +
					"192.0.2.50 - - [09/Mar/2024:10:02:00 +0000] \"POST /a.php HTTP/1.1\" 404 10 \"-\" \"Mozilla/5.0\"\n");
				Folder.Write("logs/b.log",
					"192.0.2.51 - - [10/Mar/2024:10:00:00 +0000] \"GET /b.html HTTP/1.1\" 200 10 \"-\" \"curl/8.0\"\n");

				List<string> Runs = new List<string>();
				// Each run's summary is built from LastProcessedFile and the lists, so any value
				// carried over from a.log would show in b.log's summary.
				Analyze(Folder, "<LogFile><Mask>" + Folder.Path + "/logs/*.log</Mask></LogFile><Report><OutputMultiFile>true</OutputMultiFile></Report>", LP =>
				{
					Runs.Add(Fnc.GetFileName(LP.LastProcessedFile) + ": " + LP.ValidLines + " lines, files " + String.Join(" ", LP.FilesList.Select(x => x.FileName).OrderBy(x => x)) +
						", hosts " + String.Join(" ", LP.HostsList.Select(x => x.IPAddress)) + ", user agents " + LP.htRawUserAgents.Count +
						", head " + LP.RequestsHeadList.Count + ", get " + LP.RequestsGetList.Count + ", post " + LP.RequestsPostList.Count +
						", referrers " + LP.ReferrersList.Count + ", file referrers " + LP.FileReferrersList.Count + ", errors " + LP.ErrorFileRefsList.Count);
				});

				// a.log has one HEAD, one GET with a referrer and one POST that fails with 404,
				// and /a.html is listed once for both of its requests.
				Assert.Equal(new[]
				{
					"a.log: 3 lines, files /a.html /a.php, hosts 192.0.2.50, user agents 1, head 1, get 1, post 1, referrers 1, file referrers 1, errors 1",
					"b.log: 1 lines, files /b.html, hosts 192.0.2.51, user agents 1, head 0, get 0, post 0, referrers 0, file referrers 0, errors 0"
				}, Runs);
			}
		}
	}
}
