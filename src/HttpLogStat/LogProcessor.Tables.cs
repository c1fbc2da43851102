/*
 * Holds the working state of one log-processing run: non-generic Hashtables that collect counts
 * while lines are read, the typed lists built from them, and one sort method per list for the
 * report writers. Clear, which the constructor also runs, replaces every table and list with a new
 * empty one and resets ValidLines, LastProcessedFile and Overview. It leaves the two flags,
 * UserDefFormat and DebugOut alone. Each XxxListSort passes its list and a default key to
 * SortList, which reorders that list in place. The default values are one static object that every
 * instance shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace HttpLogStat
{
	/// <summary>
	/// The tables, lists and settings of LogProcessor: what AddLogFile fills, what UpdateStatistics
	/// builds and what the report writers read.
	/// </summary>
	internal partial class LogProcessor
	{
		/// <summary>
		/// Signature for status updates: a byte label ID and an untyped payload, so each handler
		/// must cast oData to whatever it expects for that ID.
		/// </summary>
		public delegate void SetStatusDelegate(byte btLabelId, object oData);

		/// <summary>
		/// Null while no handler is attached, and invoking a null event throws
		/// NullReferenceException; SetStatusHandlers below avoids that.
		/// </summary>
		public event SetStatusDelegate SetStatus;

		/// <summary>
		/// Static readonly: allocated once per process and shared by every LogProcessor.
		/// </summary>
		private static readonly char[] CharArray_FileTrimEnd = { '/' };
		private static readonly char[] CharArray_Space = { ' ' };

		// Static: formMain sets the texts only on a language change, and it replaces LP after
		// each run.
		private static CDefaultValues priv_DefaultValues = new CDefaultValues();

		private bool priv_IsSingleFile;
		private bool priv_CancelProcessing;

		/// <summary>
		/// Not reset by Clear, so a format set once stays in force for every later file and run of
		/// this instance.
		/// </summary>
		public string[,] UserDefFormat;
		/// <summary>
		/// Also untouched by Clear.
		/// </summary>
		public DebugOutput DebugOut;
		/// <summary>
		/// Zeroed by Clear.
		/// </summary>
		public long ValidLines;
		/// <summary>
		/// Set back to an empty string, not null, by Clear, so readers can compare or print it
		/// without a null check.
		/// </summary>
		public string LastProcessedFile = "";

		/// <summary>
		/// Non-generic tables: keys and values are object, so reads need a cast. A missing key
		/// reads back as null instead of throwing. Boxed keys of different numeric types, such as
		/// int 1 and long 1, never match. Each table whose name ends in OneFile has a run-wide
		/// partner with the same stem, such as htHostsOneFile and htHosts.
		/// </summary>
		public Hashtable htDates, htHours, htStatusCodes, htRawFiles, htRawFilesOneFile, htRawFileReferrers, htRawFileReferrersOneFile, htRequestsHead, htRequestsHeadOneFile, htRawRequestsGet, htRawRequestsGetOneFile, htRawRequestsPost, htRawRequestsPostOneFile, htHosts, htHostsOneFile, htUniqueVisitors, htUniqueVisitorsOneFile, htRawReferrers, htRawReferrersOneFile, htRawUserAgents, htRawUserAgentsOneFile, htErrorFileRefs, htErrorFileRefsOneFile, htWeekdays, htMonths, htFiles, htDownloads, htDirs, htExts, htFileReferrers, htFileReferrerFiles, htRequestsGet, htRequestFilesGet, htRequestsPost, htRequestFilesPost, htWatchedHosts, htCountries, htSearchEngines, htSearchEngineQueries, htSearchQueries, htGoogleLanguages, htRefs, htRefSites, htWatchedReferrerSites, htWatchedReferrerPages, htSearchWords, htOperatingSystems, htOperatingSystemTypes, htUserAgents, htUserAgentCategories, htErrors, htErrorFiles, htErrorFilesOneFile;


		/// <summary>
		/// Several result types have two lists. The keyed one, such as HoursList, sorts by its own
		/// key by default. The Hits one, such as HourHitsList, sorts by HitsTotal by default.
		/// </summary>
		public List<CHourItem> HoursList, HourHitsList;
		public List<CDateItem> DatesList, DateHitsList;
		public List<CWeekdayItem> WeekdaysList, WeekdayHitsList;
		public List<CMonthItem> MonthsList, MonthHitsList;
		public List<CFileItem> FilesList, DownloadsList, DirsList, ExtsList;
		public List<CRequestItem> RequestsHeadList, RequestsGetList, RequestFilesGetList, RequestsPostList, RequestFilesPostList;
		public List<CHostItem> HostsList, HostsBandwidthList, HostsErrorList, WatchedHostsList, CountriesList;
		public List<CReferrerItem> ReferrersList, ReferrerSitesList, SearchEnginesList, WatchedReferrerSitesList, WatchedReferrerPagesList;
		public List<CSearchEngineQueriesItem> SearchEngineQueriesList;
		public List<CSearchQueriesItem> SearchQueriesList, GoogleLanguagesList, SearchWordsList;
		public List<COperatingSystemItem> OperatingSystemTypesList, OperatingSystemsList;
		public List<CUserAgentItem> UserAgentCategoriesList, UserAgentsList;
		public List<CStatusCodesItem> StatusCodesList, StatusCodeHitsList, ErrorsList;
		public List<CErrorFilesItem> ErrorFilesList, ErrorFileRefsList;

		/// <summary>
		/// Running Clear here means every table and list already exists, so none of them is null
		/// once the object is built.
		/// </summary>
		public LogProcessor()
		{
			this.Clear();
		}

		public HlpMain.CProfile Profile
		{
			get { return this.priv_Profile; }
			set { this.priv_Profile = value; }
		}

		public bool IsSingleFile
		{
			get { return this.priv_IsSingleFile; }
			set { this.priv_IsSingleFile = value; }
		}

		/// <summary>
		/// Only stored here. Clear does not reset it, so an instance set to cancel stays that way
		/// until the flag is set back to false.
		/// </summary>
		public bool CancelProcessing
		{
			get { return this.priv_CancelProcessing; }
			set { this.priv_CancelProcessing = value; }
		}

		/// <summary>
		/// Every instance returns the same static object, so a change made through one LogProcessor
		/// shows through all of them.
		/// </summary>
		public CDefaultValues DefaultValues
		{
			get { return priv_DefaultValues; }
		}

		/// <summary>
		/// The SetStatus handlers at the time of the call; formMain attaches them after the
		/// constructor.
		/// </summary>
		private SetStatusDelegate SetStatusHandlers
		{
			// With no subscriber the event field is null, so an empty anonymous method stands in
			// and the caller can invoke the result without a null check. Delegates are immutable,
			// so a handler added after this getter returns is not part of the delegate it handed
			// out.
			get { return this.SetStatus ?? delegate { }; }
		}

		/// <summary>
		/// Empties every table and list and the Overview, so the next file or run starts from
		/// nothing. Profile, settings and lookup data stay.
		/// </summary>
		public void Clear()
		{
			// These are new objects rather than Clear() on the old ones. A reference to an old
			// table taken before this call keeps its old contents.
			htDates = new Hashtable();
			htHours = new Hashtable();
			htStatusCodes = new Hashtable();
			htRawFiles = new Hashtable();
			htRawFilesOneFile = new Hashtable();
			htRawFileReferrers = new Hashtable();
			htRawFileReferrersOneFile = new Hashtable();
			htRequestsHead = new Hashtable();
			htRequestsHeadOneFile = new Hashtable();
			htRawRequestsGet = new Hashtable();
			htRawRequestsGetOneFile = new Hashtable();
			htRawRequestsPost = new Hashtable();
			htRawRequestsPostOneFile = new Hashtable();
			htHosts = new Hashtable();
			htHostsOneFile = new Hashtable();
			htUniqueVisitors = new Hashtable();
			htUniqueVisitorsOneFile = new Hashtable();
			htRawReferrers = new Hashtable();
			htRawReferrersOneFile = new Hashtable();
			htRawUserAgents = new Hashtable();
			htRawUserAgentsOneFile = new Hashtable();
			htErrorFileRefs = new Hashtable();
			htErrorFileRefsOneFile = new Hashtable();
			htWeekdays = new Hashtable();
			htMonths = new Hashtable();
			htFiles = new Hashtable();
			htDownloads = new Hashtable();
			htDirs = new Hashtable();
			htExts = new Hashtable();
			htFileReferrers = new Hashtable();
			htFileReferrerFiles = new Hashtable();
			htRequestsGet = new Hashtable();
			htRequestFilesGet = new Hashtable();
			htRequestsPost = new Hashtable();
			htRequestFilesPost = new Hashtable();
			htWatchedHosts = new Hashtable();
			htCountries = new Hashtable();
			htSearchEngines = new Hashtable();
			htSearchEngineQueries = new Hashtable();
			htSearchQueries = new Hashtable();
			htGoogleLanguages = new Hashtable();
			htRefs = new Hashtable();
			htRefSites = new Hashtable();
			htWatchedReferrerSites = new Hashtable();
			htWatchedReferrerPages = new Hashtable();
			htSearchWords = new Hashtable();
			htOperatingSystems = new Hashtable();
			htOperatingSystemTypes = new Hashtable();
			htUserAgents = new Hashtable();
			htUserAgentCategories = new Hashtable();
			htErrors = new Hashtable();
			htErrorFiles = new Hashtable();
			htErrorFilesOneFile = new Hashtable();

			// Lists are replaced the same way. The sort methods below refill a list in place
			// instead, so a reference to a list survives a sort but not a Clear.
			HoursList = new List<CHourItem>();
			HourHitsList = new List<CHourItem>();
			DatesList = new List<CDateItem>();
			DateHitsList = new List<CDateItem>();
			WeekdaysList = new List<CWeekdayItem>();
			WeekdayHitsList = new List<CWeekdayItem>();
			MonthsList = new List<CMonthItem>();
			MonthHitsList = new List<CMonthItem>();
			FilesList = new List<CFileItem>();
			DownloadsList = new List<CFileItem>();
			DirsList = new List<CFileItem>();
			ExtsList = new List<CFileItem>();
			FileReferrerFilesList = new List<CFileItem>();
			FileReferrersList = new List<CFileReferrerItem>();
			RequestsHeadList = new List<CRequestItem>();
			RequestsGetList = new List<CRequestItem>();
			RequestFilesGetList = new List<CRequestItem>();
			RequestsPostList = new List<CRequestItem>();
			RequestFilesPostList = new List<CRequestItem>();
			HostsList = new List<CHostItem>();
			HostsBandwidthList = new List<CHostItem>();
			HostsErrorList = new List<CHostItem>();
			WatchedHostsList = new List<CHostItem>();
			CountriesList = new List<CHostItem>();
			ReferrersList = new List<CReferrerItem>();
			ReferrerSitesList = new List<CReferrerItem>();
			SearchEnginesList = new List<CReferrerItem>();
			WatchedReferrerSitesList = new List<CReferrerItem>();
			WatchedReferrerPagesList = new List<CReferrerItem>();
			SearchEngineQueriesList = new List<CSearchEngineQueriesItem>();
			SearchQueriesList = new List<CSearchQueriesItem>();
			GoogleLanguagesList = new List<CSearchQueriesItem>();
			SearchWordsList = new List<CSearchQueriesItem>();
			OperatingSystemTypesList = new List<COperatingSystemItem>();
			OperatingSystemsList = new List<COperatingSystemItem>();
			UserAgentCategoriesList = new List<CUserAgentItem>();
			UserAgentsList = new List<CUserAgentItem>();
			StatusCodesList = new List<CStatusCodesItem>();
			StatusCodeHitsList = new List<CStatusCodesItem>();
			ErrorsList = new List<CStatusCodesItem>();
			ErrorFilesList = new List<CErrorFilesItem>();
			ErrorFileRefsList = new List<CErrorFilesItem>();

			// A fresh COverview, so nothing of the previous overview carries over.
			this.Overview = new COverview();
			this.ValidLines = 0;
			this.LastProcessedFile = "";
		}

		/// <summary>
		/// Sorts a list by one of the counters (HITSTOTAL, HITSOK, HITSERROR, BYTESSENT) or, for
		/// any other field name, by the item's own key. Equal rows keep their order.
		/// </summary>
		private static void SortList<T>(List<T> List, string sField, bool bDescending, Func<T, IComparable> OwnKey) where T : CCounterItem
		{
			// Returning IComparable boxes value-type counters, and OrderBy then orders the boxed
			// values through their own CompareTo.
			Func<T, IComparable> Key;

			// Names are matched exactly and case-sensitively. "HITSTOTAL" sorts by HitsTotal,
			// while "HitsTotal" or any other text falls to the default and uses OwnKey. For
			// example, HoursListSort("HITSOK", true) orders by HitsOk from high to low, and
			// HoursListSort("HOUR", false) orders by Hour from low to high.
			switch (sField)
			{
				case "HITSTOTAL": Key = x => x.HitsTotal; break;
				case "HITSOK": Key = x => x.HitsOk; break;
				case "HITSERROR": Key = x => x.HitsError; break;
				case "BYTESSENT": Key = x => x.BytesSent; break;
				default: Key = OwnKey; break;
			}

			// OrderBy builds a separate sorted copy first. Clear and AddRange then refill the same
			// List object, so callers holding this list see the new order. An empty list stays
			// empty.
			List<T> Sorted = bDescending ? List.OrderByDescending(Key).ToList() : List.OrderBy(Key).ToList();
			List.Clear();
			List.AddRange(Sorted);
		}

		public void HoursListSort(string sField, bool bDescending)
		{
			// The default key is the hour itself, so any field name other than the four counter
			// names lists the hours in hour order.
			SortList(HoursList, sField, bDescending, x => x.Hour);
		}

		public void HourHitsListSort(string sField, bool bDescending)
		{
			// The default key is HitsTotal, so here an unrecognised field name gives exactly the
			// order of "HITSTOTAL".
			SortList(HourHitsList, sField, bDescending, x => x.HitsTotal);
		}

		public void DatesListSort(string sField, bool bDescending)
		{
			// An unrecognised field name orders by Date.
			SortList(DatesList, sField, bDescending, x => x.Date);
		}

		public void DateHitsListSort(string sField, bool bDescending)
		{
			SortList(DateHitsList, sField, bDescending, x => x.HitsTotal);
		}

		public void WeekdaysListSort(string sField, bool bDescending)
		{
			// An unrecognised field name orders by Weekday.
			SortList(WeekdaysList, sField, bDescending, x => x.Weekday);
		}

		public void WeekdayHitsListSort(string sField, bool bDescending)
		{
			SortList(WeekdayHitsList, sField, bDescending, x => x.HitsTotal);
		}

		public void MonthsListSort(string sField, bool bDescending)
		{
			// An unrecognised field name orders by Month.
			SortList(MonthsList, sField, bDescending, x => x.Month);
		}

		public void MonthHitsListSort(string sField, bool bDescending)
		{
			SortList(MonthHitsList, sField, bDescending, x => x.HitsTotal);
		}

		public void FilesListSort(string sField, bool bDescending)
		{
			// Like most sorts that follow, this one falls back to HitsTotal, so only "HITSOK",
			// "HITSERROR" and "BYTESSENT" give an order other than hits.
			SortList(FilesList, sField, bDescending, x => x.HitsTotal);
		}

		public void DownloadsListSort(string sField, bool bDescending)
		{
			SortList(DownloadsList, sField, bDescending, x => x.HitsTotal);
		}

		public void DirsListSort(string sField, bool bDescending)
		{
			SortList(DirsList, sField, bDescending, x => x.HitsTotal);
		}

		public void ExtsListSort(string sField, bool bDescending)
		{
			SortList(ExtsList, sField, bDescending, x => x.HitsTotal);
		}

		public void FileReferrerFilesListSort(string sField, bool bDescending)
		{
			SortList(FileReferrerFilesList, sField, bDescending, x => x.HitsTotal);
		}

		public void FileReferrersListSort(string sField, bool bDescending)
		{
			SortList(FileReferrersList, sField, bDescending, x => x.HitsTotal);
		}

		public void RequestsHeadListSort(string sField, bool bDescending)
		{
			SortList(RequestsHeadList, sField, bDescending, x => x.HitsTotal);
		}

		public void RequestsGetListSort(string sField, bool bDescending)
		{
			SortList(RequestsGetList, sField, bDescending, x => x.HitsTotal);
		}

		public void RequestFilesGetListSort(string sField, bool bDescending)
		{
			SortList(RequestFilesGetList, sField, bDescending, x => x.HitsTotal);
		}

		public void RequestsPostListSort(string sField, bool bDescending)
		{
			SortList(RequestsPostList, sField, bDescending, x => x.HitsTotal);
		}

		public void RequestFilesPostListSort(string sField, bool bDescending)
		{
			SortList(RequestFilesPostList, sField, bDescending, x => x.HitsTotal);
		}

		public void HostsListSort(string sField, bool bDescending)
		{
			// This one falls back to the IP value rather than a count, so an unknown field name
			// lists hosts in the order the IP type compares itself.
			SortList(HostsList, sField, bDescending, x => x.IP);
		}

		public void HostsBandwidthListSort(string sField, bool bDescending)
		{
			SortList(HostsBandwidthList, sField, bDescending, x => x.HitsTotal);
		}

		public void HostsErrorListSort(string sField, bool bDescending)
		{
			SortList(HostsErrorList, sField, bDescending, x => x.HitsTotal);
		}

		public void CountriesListSort(string sField, bool bDescending)
		{
			SortList(CountriesList, sField, bDescending, x => x.HitsTotal);
		}

		public void ReferrersListSort(string sField, bool bDescending)
		{
			SortList(ReferrersList, sField, bDescending, x => x.HitsTotal);
		}

		public void ReferrerSitesListSort(string sField, bool bDescending)
		{
			SortList(ReferrerSitesList, sField, bDescending, x => x.HitsTotal);
		}

		public void SearchEnginesListSort(string sField, bool bDescending)
		{
			SortList(SearchEnginesList, sField, bDescending, x => x.HitsTotal);
		}

		public void SearchEngineQueriesListSort(string sField, bool bDescending)
		{
			SortList(SearchEngineQueriesList, sField, bDescending, x => x.HitsTotal);
		}

		public void SearchQueriesListSort(string sField, bool bDescending)
		{
			SortList(SearchQueriesList, sField, bDescending, x => x.HitsTotal);
		}

		public void GoogleLanguagesListSort(string sField, bool bDescending)
		{
			SortList(GoogleLanguagesList, sField, bDescending, x => x.HitsTotal);
		}

		public void SearchWordsListSort(string sField, bool bDescending)
		{
			SortList(SearchWordsList, sField, bDescending, x => x.HitsTotal);
		}

		public void OperatingSystemTypesListSort(string sField, bool bDescending)
		{
			SortList(OperatingSystemTypesList, sField, bDescending, x => x.HitsTotal);
		}

		public void OperatingSystemsListSort(string sField, bool bDescending)
		{
			SortList(OperatingSystemsList, sField, bDescending, x => x.HitsTotal);
		}

		public void UserAgentCategoriesListSort(string sField, bool bDescending)
		{
			SortList(UserAgentCategoriesList, sField, bDescending, x => x.HitsTotal);
		}

		public void UserAgentsListSort(string sField, bool bDescending)
		{
			SortList(UserAgentsList, sField, bDescending, x => x.HitsTotal);
		}

		public void StatusCodesListSort(string sField, bool bDescending)
		{
			// This one falls back to the status code value, unlike StatusCodeHitsList below, which
			// falls back to HitsTotal.
			SortList(StatusCodesList, sField, bDescending, x => x.StatusCode);
		}

		public void StatusCodeHitsListSort(string sField, bool bDescending)
		{
			SortList(StatusCodeHitsList, sField, bDescending, x => x.HitsTotal);
		}

		public void ErrorsListSort(string sField, bool bDescending)
		{
			// ErrorsList holds the same item type as StatusCodesList but falls back to HitsTotal,
			// not StatusCode.
			SortList(ErrorsList, sField, bDescending, x => x.HitsTotal);
		}

		public void ErrorFilesListSort(string sField, bool bDescending)
		{
			SortList(ErrorFilesList, sField, bDescending, x => x.HitsTotal);
		}

		public void ErrorFileRefsListSort(string sField, bool bDescending)
		{
			SortList(ErrorFileRefsList, sField, bDescending, x => x.HitsTotal);
		}

	}
}
