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
				Folder.Write("Settings.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Settings><General><Language>Deutsch (intern)</Language><LastProfile>Shop</LastProfile></General><DnsResolver><Timeout>500</Timeout></DnsResolver></Settings>");
				Folder.Write("Profiles/shop.profile", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Profile><ProfileName>Shop</ProfileName><HostName>www.shop.example</HostName><LogFile><Mask>C:\\logs\\access*.log</Mask></LogFile></Profile>");

				string sMessage;
				Assert.True(HlpMain.Initialize(out sMessage), sMessage);
				Assert.Equal("Shop", HlpMain.Settings.General.LastProfile);
				Assert.Equal(500, HlpMain.Settings.DnsResolver.Timeout);

				Assert.True(HlpMain.GetProfilesList());
				HlpMain.CProfileListItem Item = Assert.Single(HlpMain.Pofiles);
				Assert.Equal("Shop", Item.ProfileName);
				Assert.Equal("www.shop.example", Item.HostName);
				Assert.Equal("C:\\logs\\access*.log", Item.LogFileMask);
			}
		}
	}
}
