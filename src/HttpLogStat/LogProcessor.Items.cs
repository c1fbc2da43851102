/*
 * Plain data types for the log statistics. CCounterItem holds the hit and byte counters, and each
 * item class adds the fields that key and label one table row. AddRawLine finds or creates an item
 * per key in a hashtable, and AddHit adds every line to its counters. COverview holds the log's
 * time span and one COverviewTotal per report table, CDefaultValues holds the texts used for what
 * is not known, and DebugOutput collects log lines that could not be parsed.
 */
using System;

namespace HttpLogStat
{
	/// <summary>
	/// Counter block shared by every statistics item and every Overview total.
	/// </summary>
	public class CCounterItem
	{
		/// <summary>
		/// A status below 200 is counted only here, so the five counters below can add up to less
		/// than HitsTotal.
		/// </summary>
		public long HitsTotal;
		public long HitsOk;
		public long HitsPartial;
		public long HitsCached;
		public long HitsRedir;
		public long HitsError;
		/// <summary>
		/// Adds each line's byte count; a "-" byte field leaves that count at 0, so such lines add
		/// hits but no bytes.
		/// </summary>
		public long BytesSent;
	}

	public enum EFileType
	{
		Unknown,
		Website,
		Image,
		Download
	}

	/// <summary>
	/// AddRawLine keys the date table by the line's date without its time, so all lines of one day
	/// share one item.
	/// </summary>
	public class CDateItem : CCounterItem
	{
		public DateTime Date;
	}

	public class CHourItem : CCounterItem
	{
		/// <summary>
		/// The hour of the line's time, 0 to 23, which is also the key of its table.
		/// </summary>
		public int Hour;
	}

	public class CWeekdayItem : CCounterItem
	{
		public int Weekday;
	}

	public class CMonthItem : CCounterItem
	{
		public int Month;
	}

	public class CFileItem : CCounterItem
	{
		public string FileName = "";
		public string FileExt = "";
		public EFileType FileType = EFileType.Unknown;
	}

	public class CFileReferrerItem : CCounterItem
	{
		public string Key = "";
		public string FileName = "";
		public string Referrer = "";
		public string FileExt = "";
		public EFileType FileType = EFileType.Unknown;
	}

	public class CRequestItem : CCounterItem
	{
		/// <summary>
		/// For HEAD requests Fnc.SplitNameAndParams splits the Uri between this field and
		/// FileParams; GET and POST items keep the whole Uri here and FileParams stays "".
		/// </summary>
		public string FileName = "";
		public string FileParams = "";
	}

	public class CHostItem : CCounterItem
	{
		/// <summary>
		/// Fnc.IPStringToLong of the host, the number GetIPCountry compares with the Countries.txt
		/// ranges.
		/// </summary>
		public long IP;
		public string IPAddress = "";
		public string TLD = "";
		public string Country = "";
		public string Caption = "";
	}

	public class CSearchEngineQueriesItem : CCounterItem
	{
		public string SearchEngine = "";
		public string SearchTerm = "";
		public string SearchLink = "";
	}

	public class CSearchQueriesItem : CCounterItem
	{
		public string SearchTerm = "";
	}

	public class CReferrerItem : CCounterItem
	{
		public string Referrer = "";
		public string Caption = "";
	}

	public class COperatingSystemItem : CCounterItem
	{
		public string OSType = "";
		public string OSName = "";
	}

	public class CUserAgentItem : CCounterItem
	{
		public string UserAgent = "";
		public string AgentCategory = "";
		public string InfoURL = "";
		/// <summary>
		/// Stays '?' until set; GetUserAgent gives the first character of a rule's Type field.
		/// </summary>
		public char AgentType = '?';
	}

	public class CStatusCodesItem : CCounterItem
	{
		/// <summary>
		/// The status code as text, e.g. "404" for status 404.
		/// </summary>
		public string Key = "";
		public int StatusCode;
	}

	public class CErrorFilesItem : CCounterItem
	{
		public string Key = "";
		public int StatusCode;
		public string FileName = "";
		public string Referrer = "";
	}

	/// <summary>
	/// One Overview total: the counters plus the number of rows and the largest row.
	/// </summary>
	public class COverviewTotal : CCounterItem
	{
		public int Count;
		public long MaxHitsTotalValue;
	}

	public class COverview : CCounterItem
	{
		public long DaysCount;
		public long DaysCountKB;
		public double DaysCountMB;
		public double DaysCountGB;
		/// <summary>
		/// AddLogLine sets both times from the first valid line and then widens them with each
		/// later line, so the defaults last only while no line has been counted.
		/// </summary>
		public DateTime LogFirstDateTime;
		public DateTime LogLastDateTime;

		public COverviewTotal TotalWebsites = new COverviewTotal();
		public COverviewTotal TotalImages = new COverviewTotal();
		public COverviewTotal TotalDownloads = new COverviewTotal();
		public COverviewTotal TotalMiscFiles = new COverviewTotal();
		public COverviewTotal TotalFileReferrerWebsites = new COverviewTotal();
		public COverviewTotal TotalFileReferrerDownloads = new COverviewTotal();
		public COverviewTotal TotalFileReferrerImages = new COverviewTotal();
		public COverviewTotal TotalFileReferrerMiscFiles = new COverviewTotal();
		public COverviewTotal TotalSpiders = new COverviewTotal();
		public COverviewTotal TotalBrowsers = new COverviewTotal();
		public COverviewTotal TotalSpiderCategories = new COverviewTotal();
		public COverviewTotal TotalBrowserCategories = new COverviewTotal();
		public COverviewTotal TotalRequestsHead = new COverviewTotal();
		public COverviewTotal TotalRequestsGet = new COverviewTotal();
		public COverviewTotal TotalRequestFilesGet = new COverviewTotal();
		public COverviewTotal TotalRequestsPost = new COverviewTotal();
		public COverviewTotal TotalRequestFilesPost = new COverviewTotal();
		public COverviewTotal TotalHosts = new COverviewTotal();
		public COverviewTotal TotalWatchedHosts = new COverviewTotal();
		public COverviewTotal TotalSearchEngines = new COverviewTotal();
		public COverviewTotal TotalSearchQueries = new COverviewTotal();
		public COverviewTotal TotalGoogleLanguages = new COverviewTotal();
		public COverviewTotal TotalReferrers = new COverviewTotal();
		public COverviewTotal TotalReferrerSites = new COverviewTotal();
		public COverviewTotal TotalWatchedReferrerSites = new COverviewTotal();
		public COverviewTotal TotalWatchedReferrerPages = new COverviewTotal();
		public COverviewTotal TotalOperatingSystems = new COverviewTotal();
		public COverviewTotal TotalStatusCodes = new COverviewTotal();
		public COverviewTotal TotalSearchWords = new COverviewTotal();
		public COverviewTotal TotalErrors = new COverviewTotal();
	}

	/// <summary>
	/// Texts the statistics use for what is not known. formMain fills the localised ones.
	/// </summary>
	public class CDefaultValues
	{
		/// <summary>
		/// GetIPCountry gives UnknownTLD and UnknownCountry to an IP that lies in no range.
		/// </summary>
		public string UnknownCountry = "";
		public string UnknownTLD = "";
		public string UnknownTLDFileName = "";
		public string NoReferrerAvailable = "";
		public string[] WeekdayNames = new string[7];
		public string[] MonthNames = new string[12];
		public string UnknownOperatingSystemCategory = "Unknown";
		public string UnknownOperatingSystemName = "Unknown";
		public string UnknownUserAgentCategory = "Unknown";
	}

	/// <summary>
	/// Debug output of the log reader: lines that could not be read go into this file.
	/// </summary>
	public class DebugOutput
	{
		private System.IO.StreamWriter priv_Writer;

		/// <summary>
		/// Creates or overwrites the file as UTF-8; any exception gives false and leaves no writer,
		/// so later WriteLine calls do nothing.
		/// </summary>
		public bool Start(string sFileName)
		{
			try
			{
				this.priv_Writer = new System.IO.StreamWriter(sFileName, false, System.Text.Encoding.UTF8);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Does nothing before a successful Start or after Close.
		/// </summary>
		public void WriteLine(string sText)
		{
			if (this.priv_Writer != null)
			{
				this.priv_Writer.WriteLine(sText);
			}
		}

		/// <summary>
		/// The writer buffers, so the lines are only sure to be in the file after this; clearing it
		/// makes a second Close harmless.
		/// </summary>
		public void Close()
		{
			if (this.priv_Writer != null)
			{
				this.priv_Writer.Close();
				this.priv_Writer = null;
			}
		}
	}
}
