/*
 * Runs HlpMain.Initialize in a temporary folder holding a settings file and one profile, then
 * checks the command-line switches, general and DNS settings, and the profile list the test
 * expects from them.
 */
using System;
using Xunit;

namespace HttpLogStat.Tests
{
	public class StartTests
	{
		[Fact]
		public void InitializeReadsSettingsAndListsProfiles()
		{
			using (TestFolder Folder = new TestFolder())
			{
				// The LastProfile and Timeout values written here are the ones asserted after
				// Initialize.
				Folder.Write("Settings.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!-- HTTP LogStat -->\n<Settings><General><Language>Deutsch (intern)</Language><LastProfile>Shop</LastProfile></General><DnsResolver><Timeout>500</Timeout></DnsResolver></Settings>");
				Folder.Write("Profiles/shop.profile", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Profile><ProfileName>Shop</ProfileName><HostName>www.shop.example</HostName><LogFile><Mask>C:\\logs\\access*.log</Mask></LogFile></Profile>");

				// "--Analyze" is longer than "Priority", for which it is looked at too
				HlpMain.CmdLineArgs = new string[] { "/Profile:Shop", "--Analyze" };
				string sMessage;
				try
				{
					// If Initialize returns false, sMessage becomes the assertion's failure text.
					Assert.True(HlpMain.Initialize(out sMessage), sMessage);
				}
				finally
				{
					// CmdLineArgs is static, so it is cleared even when Initialize throws, keeping
					// these switches out of later tests.
					HlpMain.CmdLineArgs = new string[0];
				}
				// The profile from the switch is expected in lower case, while LastProfile keeps
				// the case written in Settings.xml.
				Assert.Equal("shop", HlpMain.Settings.Config.CmdSelectProfile);
				Assert.True(HlpMain.Settings.Config.CmdCreateReport);
				Assert.Equal("Shop", HlpMain.Settings.General.LastProfile);
				Assert.Equal(500, HlpMain.Settings.DnsResolver.Timeout);

				Assert.True(HlpMain.GetProfilesList());
				// Assert.Single fails unless exactly one profile was found.
				HlpMain.CProfileListItem Item = Assert.Single(HlpMain.Profiles);
				Assert.Equal("Shop", Item.ProfileName);
				Assert.Equal("www.shop.example", Item.HostName);
				Assert.Equal("C:\\logs\\access*.log", Item.LogFileMask);
			}
		}
	}
}
