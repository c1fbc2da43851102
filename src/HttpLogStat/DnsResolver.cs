/*
 * Keeps an in-memory cache of reverse DNS lookups keyed by IPv4 addresses held as 32-bit numbers,
 * and saves and loads it as a versioned binary file. Callers register each address seen with
 * AddIPAddress, which counts sightings. ResolveIP looks up only registered addresses and records
 * success or failure on the shared entry. GetHostName reads the cached name, and GetStatistics
 * sorts the entries. All methods share the static DnsResolverHashtable, so Load discards whatever
 * was recorded before it.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace HttpLogStat {
	static public class DnsResolver {

#region "Basic DNSResolverHashtable Treatment"
		/// <summary>
		/// One cache record. Save writes and Load reads these fields in this same order, so a new
		/// field must be written and read at the same position in both methods.
		/// </summary>
		public class CDnsEntry {
			public UInt32 IPAddress;
			public string Hostname = "";
			public bool Resolved;
			public DateTime LastResolved = new DateTime(0);
			public DateTime LastSeen = new DateTime(0);
			public UInt64 SeenCount;
			public UInt32 ErrorCount;
		}
		/// <summary>
		/// Keys are boxed UInt32 values, and every lookup passes UInt32; a key boxed as another
		/// integer type would not match an existing entry.
		/// </summary>
		static public Hashtable DnsResolverHashtable = new Hashtable();
		static public string LocalHostName = "";


		// Lädt den binären Cache der aufgelösten DNS-Namen
		static public int Load(String sFileName) {
			// Returns 0 on success, -2 if the file can't be opened, -4 on a wrong header, -5 on a
			// version other than 1, and -3 on an unreadable record. The table is emptied first, so
			// after an error it holds nothing or only the records read before the failure.
			FileStream oFS = null;
			BinaryReader oBR = null;
			DnsResolverHashtable.Clear();

			try{oFS = new FileStream(sFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				oBR = new BinaryReader(oFS);
			} catch {
				// Error: can't open file
				try{oFS.Close();} catch{};
				return -2;
			}

			try{
				// The header is the same 30 bytes of text that Save writes, and both sides use the
				// system default encoding.
				string sHeader = System.Text.Encoding.Default.GetString(oBR.ReadBytes(30));
				if (sHeader != "HttpLogStat DNS Resolver Cache") {
					return -4;
				}
				UInt16 ver = oBR.ReadUInt16();
				if (ver != 1) {
					return -5 /* invalid file version */;
				}
				try{
					// A file that ends mid-record makes a read throw and gives -3. A duplicate
					// address does the same, since Hashtable.Add throws on an existing key.
					while (oBR.BaseStream.Position < oBR.BaseStream.Length) {
						CDnsEntry oDnsEntry = new CDnsEntry();
						oDnsEntry.IPAddress = oBR.ReadUInt32();
						oDnsEntry.Hostname = oBR.ReadString();
						oDnsEntry.Resolved = oBR.ReadBoolean();
						oDnsEntry.LastResolved = new DateTime(oBR.ReadInt64());
						oDnsEntry.LastSeen = new DateTime(oBR.ReadInt64());
						oDnsEntry.SeenCount = oBR.ReadUInt64();
						oDnsEntry.ErrorCount = oBR.ReadUInt32();
						DnsResolverHashtable.Add(oDnsEntry.IPAddress, oDnsEntry);
					}
				} catch {
					// Error: Unreadable file format
					return -3;
				}
			} finally {
				try{oBR.Close();} catch{};
				try{oFS.Close();} catch{};
			}
			return 0;
		}


		// Saves the binary cache of resolved DNS names
		static public int Save(String sFileName) {
			FileStream oFS = null;
			BinaryWriter oBW = null;
			FileMode oFileOpenMode;
			oFileOpenMode = FileMode.OpenOrCreate;
			// OR of OpenOrCreate (4) and Truncate (5) gives 5, which is Truncate itself, so an
			// existing file is emptied before writing and a missing one is created.
			if (File.Exists(sFileName)) {oFileOpenMode = oFileOpenMode | FileMode.Truncate;}

			try{oFS = new FileStream(sFileName, oFileOpenMode, FileAccess.Write, FileShare.Read);
				oBW = new BinaryWriter(oFS);
			} catch {
				// Error: can't open file
				try{oFS.Close();} catch{};
				return -2;
			}
			try{
				oBW.Write(System.Text.Encoding.Default.GetBytes("HttpLogStat DNS Resolver Cache"));
				oBW.Write((UInt16)1);
				try{
					foreach (DictionaryEntry oKeyEntry in DnsResolverHashtable) {
						CDnsEntry oDnsEntry = (CDnsEntry)oKeyEntry.Value;
						oBW.Write(oDnsEntry.IPAddress);
						oBW.Write(oDnsEntry.Hostname);
						oBW.Write(oDnsEntry.Resolved);
						oBW.Write(oDnsEntry.LastResolved.Ticks);
						oBW.Write(oDnsEntry.LastSeen.Ticks);
						oBW.Write(oDnsEntry.SeenCount);
						oBW.Write(oDnsEntry.ErrorCount);
					}
				} catch {
					return -3;
				}
			} finally {
				try{oBW.Close();} catch{};
				try{oFS.Close();} catch{};
			}
			return 0;
		}


		/// <summary>
		/// Returns true only when a new entry was created. A repeat sighting updates LastSeen and
		/// SeenCount and returns false. A full table also returns false and records nothing.
		/// </summary>
		static public bool AddIPAddress(UInt32 iIPAddress) {
			CDnsEntry oExistingEntry;
			if (DnsResolverHashtable.Count >= Int32.MaxValue - 7) {
				return false;
			}
			if (DnsResolverHashtable.ContainsKey(iIPAddress) == true) {
				oExistingEntry = (CDnsEntry)DnsResolverHashtable[iIPAddress];
				oExistingEntry.LastSeen = DateTime.UtcNow;
				// Clamping before the increment stops the counter from wrapping: at
				// UInt64.MaxValue it is set to MaxValue-2 and then raised to MaxValue-1.
				if (oExistingEntry.SeenCount > UInt64.MaxValue-2) {oExistingEntry.SeenCount = UInt64.MaxValue-2;}
				oExistingEntry.SeenCount++;
				DnsResolverHashtable[iIPAddress] = oExistingEntry;
				return false;
			} else {
				CDnsEntry oNewEntry = new CDnsEntry();
				oNewEntry.IPAddress = iIPAddress;
				oNewEntry.LastSeen = DateTime.UtcNow;
				if (oNewEntry.SeenCount > UInt64.MaxValue-2) {oNewEntry.SeenCount = UInt64.MaxValue-2;}
				oNewEntry.SeenCount++;
				DnsResolverHashtable.Add(iIPAddress, oNewEntry);
				return true;
			}
		}


		/// <summary>
		/// Returns 1 when resolved, 0 when already resolved and not forced, -1 when the address was
		/// never added, and -2 when no usable name was found. A failure still stamps LastResolved
		/// and raises ErrorCount, and a later success resets ErrorCount to 0.
		/// </summary>
		static public int ResolveIP(UInt32 iIPAddress, int iTimeout, bool bForceResolve) {
			if (DnsResolverHashtable.ContainsKey(iIPAddress) == true) {
				CDnsEntry oExistingEntry = (CDnsEntry)DnsResolverHashtable[iIPAddress];
				if ((oExistingEntry.Resolved == false) | (bForceResolve)) {
					oExistingEntry.Hostname = Fnc.AsyncResolve(iIPAddress, iTimeout);
					// A name that merely echoes the dotted address, LocalHostName, or localhost in
					// any case counts as no name, so the entry ends with an empty Hostname and
					// Resolved false.
					if (oExistingEntry.Hostname == Fnc.IPLongToString(iIPAddress)) {oExistingEntry.Hostname = "";}
					if (oExistingEntry.Hostname == LocalHostName) {oExistingEntry.Hostname = "";}
					if (oExistingEntry.Hostname.ToLower() == "localhost") {oExistingEntry.Hostname = "";}
					oExistingEntry.Resolved = (oExistingEntry.Hostname != "");
					if (oExistingEntry.Resolved == true) {
						oExistingEntry.ErrorCount = 0;
						oExistingEntry.LastResolved = DateTime.UtcNow;
						return 1;
					} else {
						if (oExistingEntry.ErrorCount > UInt32.MaxValue-2) {oExistingEntry.ErrorCount = UInt32.MaxValue-2;}
						oExistingEntry.ErrorCount++;
						oExistingEntry.LastResolved = DateTime.UtcNow;
						return -2;
					}
				} else {
					// Bereits aufgelöst, erneute Auflösung nicht notwendig
					return 0;
				}
			} else {
				// Fehler: IPAdresse nicht in Hashtable vorhanden.
				return -1; // Aufruf von AddIPAddress erforderlich
			}
		}

		static public int ResolveIP(UInt32 iIPAddress, int iTimeout) {
			return ResolveIP(iIPAddress, iTimeout, false);
		}


		static public string GetHostName(UInt32 iIPAddress) {
			if (DnsResolverHashtable.ContainsKey(iIPAddress) == true) {
				CDnsEntry oExistingEntry = (CDnsEntry)DnsResolverHashtable[iIPAddress];
				return oExistingEntry.Hostname;
			} else {
				return "";
			}
		}

		static public string GetHostName(string sIPAddress) {
			return GetHostName((UInt32)Fnc.IPStringToLong(sIPAddress));
		}


		public class CStatistics {
			public Int32 Total = 0;
			public Int32 Unresolved = 0;
			public Int32 Resolved = 0;
			public Int32 Errors = 0;
		}

		static public CStatistics GetStatistics() {
			CStatistics oStatistics = new CStatistics();
			oStatistics.Total = DnsResolverHashtable.Count;
			CDnsEntry oDNSResolverEntry;
			foreach (DictionaryEntry oKeyEntry in DnsResolverHashtable) {
				oDNSResolverEntry = (CDnsEntry)oKeyEntry.Value;
				// Each entry falls in exactly one bucket: resolved; never failed (ErrorCount 0,
				// such as added but not yet looked up); or failed at least once with no later
				// success.
				if ((oDNSResolverEntry.Resolved)) {
					oStatistics.Resolved++;
				} else if (oDNSResolverEntry.ErrorCount == 0) {
					oStatistics.Unresolved++;
				} else {
					oStatistics.Errors++;
				}
			}
			return oStatistics;
		}

#endregion
	}
}
