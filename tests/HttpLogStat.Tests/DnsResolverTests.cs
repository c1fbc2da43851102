/*
 * Tests the static DnsResolver cache: queuing addresses, resolving them, the counts GetStatistics
 * reports, and writing and reading the cache file. DnsResolverHashtable is static and shared by
 * all tests, so each test starts from an empty table. Two tests call Clear, and the first test
 * relies on HlpMain.Initialize, which it asserts leaves the table empty.
 */
using System;
using System.IO;
using Xunit;

namespace HttpLogStat.Tests
{
	public class DnsResolverTests
	{
		/// <summary>
		/// The reverse-DNS job: UpdateStatistics queues the top hosts with AddIPAddress, the DNS
		/// dialog resolves them with ResolveIP, Cleanup saves the cache on exit and Initialize
		/// loads it at the next start. Lookups stay on this machine: 127.0.0.1 answers with the
		/// local host name, which the resolver does not take as a visitor's name, and 192.0.2.1
		/// (a documentation address) answers with no name; both count an error.
		/// </summary>
		[Fact]
		public void AddedAddressesAreResolvedSavedAndLoadedBack()
		{
			using (TestFolder Folder = new TestFolder())
			{
				Directory.CreateDirectory(Folder.File("Data"));
				string sMessage;
				Assert.True(HlpMain.Initialize(out sMessage), sMessage);
				Assert.Empty(DnsResolver.DnsResolverHashtable);

				// Keys are uint. Hashtable compares boxed keys with Equals, so the long from
				// IPStringToLong must be cast or no lookup would match.
				uint iLocal = (uint)Fnc.IPStringToLong("127.0.0.1");
				uint iDoc = (uint)Fnc.IPStringToLong("192.0.2.1");
				Assert.True(DnsResolver.AddIPAddress(iLocal));
				Assert.True(DnsResolver.AddIPAddress(iDoc));
				// A repeat add returns false but still counts a sighting: the two adds of iLocal
				// give SeenCount 2 below.
				Assert.False(DnsResolver.AddIPAddress(iLocal));

				Assert.Equal(-2, DnsResolver.ResolveIP(iLocal, 500));
				Assert.Equal(-2, DnsResolver.ResolveIP(iDoc, 500));
				// -1 is the result for an address that was never added.
				Assert.Equal(-1, DnsResolver.ResolveIP((uint)Fnc.IPStringToLong("192.0.2.9"), 500));

				DnsResolver.CDnsEntry oLocal = (DnsResolver.CDnsEntry)DnsResolver.DnsResolverHashtable[iLocal];
				DnsResolver.CDnsEntry oDoc = (DnsResolver.CDnsEntry)DnsResolver.DnsResolverHashtable[iDoc];
				Assert.Equal(2UL, oLocal.SeenCount);
				Assert.Equal(1U, oLocal.ErrorCount);
				Assert.Equal(1U, oDoc.ErrorCount);
				// A failed lookup still stamps LastResolved and adds one to ErrorCount.
				Assert.NotEqual(0L, oDoc.LastResolved.Ticks);

				Assert.True(HlpMain.Cleanup());
				Assert.True(HlpMain.Initialize(out sMessage), sMessage);

				Assert.Equal(2, DnsResolver.DnsResolverHashtable.Count);
				// Compared field by field, since the entries were read back from the saved file.
				foreach (DnsResolver.CDnsEntry oBefore in new DnsResolver.CDnsEntry[] { oLocal, oDoc })
				{
					DnsResolver.CDnsEntry oAfter = (DnsResolver.CDnsEntry)DnsResolver.DnsResolverHashtable[oBefore.IPAddress];
					Assert.Equal(oBefore.Hostname, oAfter.Hostname);
					Assert.Equal(oBefore.Resolved, oAfter.Resolved);
					Assert.Equal(oBefore.LastResolved, oAfter.LastResolved);
					Assert.Equal(oBefore.LastSeen, oAfter.LastSeen);
					Assert.Equal(oBefore.SeenCount, oAfter.SeenCount);
					Assert.Equal(oBefore.ErrorCount, oAfter.ErrorCount);
				}

				DnsResolver.CStatistics oStat = DnsResolver.GetStatistics();
				// Both entries failed once, so both count under Errors and neither under
				// Unresolved.
				Assert.Equal(2, oStat.Errors);
				Assert.Equal(0, oStat.Unresolved);
			}
		}

		[Fact]
		public void StatisticsCountResolvedUnresolvedAndFailedEntries()
		{
			// Four entries go in: one marked resolved, one with errors and two untouched.
			// GetStatistics must count them as 1 resolved, 1 with errors and 2 unresolved, 4 in
			// total.
			DnsResolver.DnsResolverHashtable.Clear();
			for (uint i = 1; i <= 4; i++)
			{
				DnsResolver.AddIPAddress(0xC0000200 + i);
			}
			DnsResolver.CDnsEntry oResolved = (DnsResolver.CDnsEntry)DnsResolver.DnsResolverHashtable[0xC0000201U];
			oResolved.Resolved = true;
			oResolved.Hostname = "host1.example";
			((DnsResolver.CDnsEntry)DnsResolver.DnsResolverHashtable[0xC0000202U]).ErrorCount = 3;

			DnsResolver.CStatistics oStat = DnsResolver.GetStatistics();
			Assert.Equal(4, oStat.Total);
			Assert.Equal(1, oStat.Resolved);
			Assert.Equal(2, oStat.Unresolved);
			Assert.Equal(1, oStat.Errors);
		}

		[Fact]
		public void CacheFileWithWrongHeaderOrVersionIsRefused()
		{
			using (TestFolder Folder = new TestFolder())
			{
				DnsResolver.DnsResolverHashtable.Clear();
				DnsResolver.AddIPAddress(0xC0000201U);
				// Save returns 0 on success.
				Assert.Equal(0, DnsResolver.Save(Folder.File("good.cache")));
				byte[] aGood = File.ReadAllBytes(Folder.File("good.cache"));

				byte[] aHeader = (byte[])aGood.Clone();
				aHeader[0] = (byte)'X';
				File.WriteAllBytes(Folder.File("header.cache"), aHeader);
				byte[] aVersion = (byte[])aGood.Clone();
				// Only the byte at offset 30 differs from the good file, so the -5 shows the
				// version check alone refuses it.
				aVersion[30] = 2;
				File.WriteAllBytes(Folder.File("version.cache"), aVersion);

				Assert.Equal(-4, DnsResolver.Load(Folder.File("header.cache")));
				// The entry added before Save is gone, so a refused load leaves the table empty
				// rather than as it was.
				Assert.Empty(DnsResolver.DnsResolverHashtable);
				Assert.Equal(-5, DnsResolver.Load(Folder.File("version.cache")));
				Assert.Empty(DnsResolver.DnsResolverHashtable);
				Assert.Equal(0, DnsResolver.Load(Folder.File("good.cache")));
				// The unaltered file restores exactly the one saved entry.
				Assert.Single(DnsResolver.DnsResolverHashtable);
			}
		}
	}
}
