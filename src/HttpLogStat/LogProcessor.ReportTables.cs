using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace HttpLogStat
{
	/// <summary>
	/// The report tables beside the five first writers. Each writer names its table, its list and
	/// its total and fills its own placeholders; the shared row code below does the rest in the
	/// way of the browser and file referrer tables.
	/// </summary>
	internal partial class LogProcessor
	{
		/// <summary>
		/// Fills the counter placeholders of one row from X: %INDEX%, the hits by kind and the bytes,
		/// plain, with grouped thousands (F) and per day, and the row's share of the table's hits.
		/// Each placeholder is closed by its own '%', so %HITSTOTAL% does not touch %HITSTOTALF%.
		/// </summary>
		private string ReplaceReportCounters(string T, CCounterItem X, double HT2P, int iIndex)
		{
			string[] Names = { "HITSTOTAL", "HITSOK", "HITSPARTIAL", "HITSCACHED", "HITSREDIR", "HITSERROR" };
			long[] Values = { X.HitsTotal, X.HitsOk, X.HitsPartial, X.HitsCached, X.HitsRedir, X.HitsError };

			T = T.Replace("%INDEX%", iIndex.ToString());
			T = T.Replace("%INDEXF%", iIndex.ToString("#,##0"));

			for (int i = 0; i < Names.Length; i++)
			{
				T = T.Replace("%" + Names[i] + "%", Values[i].ToString());
				T = T.Replace("%" + Names[i] + "F%", Values[i].ToString("#,##0"));
				T = T.Replace("%" + Names[i] + "PERDAY%", (Values[i] / Overview.DaysCount).ToString());
				T = T.Replace("%" + Names[i] + "PERDAYF%", (Values[i] / Overview.DaysCount).ToString("#,##0"));
			}

			// Kilobytes are whole numbers, megabytes and gigabytes keep one decimal.
			T = T.Replace("%BYTESSENT%", X.BytesSent.ToString());
			T = T.Replace("%BYTESSENTB%", X.BytesSent.ToString("#,##0"));
			T = T.Replace("%BYTESSENTKB%", (X.BytesSent / 1024L).ToString("#,##0"));
			T = T.Replace("%BYTESSENTMB%", (X.BytesSent / 1048576.0).ToString("#,##0.0"));
			T = T.Replace("%BYTESSENTGB%", (X.BytesSent / 1073741824.0).ToString("#,##0.0"));
			T = T.Replace("%BYTESSENTPERDAY%", (X.BytesSent / Overview.DaysCount).ToString());
			T = T.Replace("%BYTESSENTPERDAYB%", (X.BytesSent / Overview.DaysCount).ToString("#,##0"));
			T = T.Replace("%BYTESSENTPERDAYKB%", (X.BytesSent / Overview.DaysCountKB).ToString("#,##0"));
			T = T.Replace("%BYTESSENTPERDAYMB%", (X.BytesSent / Overview.DaysCountMB).ToString("#,##0.0"));
			T = T.Replace("%BYTESSENTPERDAYGB%", (X.BytesSent / Overview.DaysCountGB).ToString("#,##0.0"));

			return T.Replace("%HITSTOTALPERCENTF%", (HT2P * X.HitsTotal).ToString("#,##0.00"));
		}

		/// <summary>
		/// A table's row limit: the template's value, capped at the internal maximum; below 1 the
		/// profile's value.
		/// </summary>
		private static int GetReportMaxListCount(XmlAppSettings CFG, string sKey, int iProfileValue, int iInternalMax)
		{
			int iMax = CFG.GetValueInt(sKey, iProfileValue);
			if (iMax > iInternalMax)
			{
				iMax = iInternalMax;
			}
			if (iMax < 1)
			{
				iMax = iProfileValue;
			}
			return iMax;
		}

		/// <summary>
		/// Writes a one-level table: Table.&lt;sTable&gt;.Headline, the shared Table.Header, Title,
		/// up to MaxListCount rows taking Item1 and Item2 in turn, Total and the shared Table.Footer.
		/// Rows without successful hits are skipped when HideNoSuccess is set (only where bCanHide).
		/// Percentages and the total row come from Total. When a row template holds "BARWIDTH%",
		/// the row with the most hits gets a bar of MaxBarWidth and the others their share of it,
		/// at least 1. Fields fills the row's own placeholders, after the counters, so a name from
		/// the log is never taken for a placeholder.
		/// </summary>
		private void CreateReportOutput_Table<T>(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB,
			string sTable, List<T> Items, CCounterItem Total, bool bCanHide, Func<string, T, string> Fields) where T : CCounterItem
		{
			string sKey = "Table." + sTable + ".";
			string sTitle = XML.GetValueString(sKey + "Title", "");
			string sItem1 = XML.GetValueString(sKey + "Item1", "");
			string sItem2 = XML.GetValueString(sKey + "Item2", "");
			string sTotal = XML.GetValueString(sKey + "Total", "");

			SB.Append(XML.GetValueString(sKey + "Headline", ""));
			SB.Append(XML.GetValueString("Table.Header", ""));

			int iMaxItems = GetReportMaxListCount(CFG, sKey + "MaxListCount", priv_Profile.Report.MaxTableItems, HlpMain.Settings.Internal.MaxTableItems);
			bool bHide = bCanHide && CFG.GetValueBool(sKey + "HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			double HT2P = (Total.HitsTotal > 0) ? 100d / Total.HitsTotal : 0;

			bool bBars = sItem1.Contains("BARWIDTH%") || sItem2.Contains("BARWIDTH%");
			int iMaxBarWidth = 0;
			long lMaxHits = 0;
			if (bBars)
			{
				iMaxBarWidth = CFG.GetValueInt(sKey + "MaxBarWidth", priv_Profile.Report.MaxBarWidth);
				foreach (T X in Items)
				{
					lMaxHits = Math.Max(lMaxHits, X.HitsTotal);
				}
				sTitle = sTitle.Replace("%MAXBARWIDTH%", iMaxBarWidth.ToString("#0"));
				sTotal = sTotal.Replace("%MAXBARWIDTH%", iMaxBarWidth.ToString("#0"));
			}

			SB.Append(sTitle);

			int iCount = 0;
			foreach (T X in Items)
			{
				if (iCount >= iMaxItems)
				{
					break;
				}
				if (bHide && X.HitsOk == 0)
				{
					continue;
				}

				iCount++;
				string sRow = ReplaceReportCounters((iCount % 2 == 1) ? sItem1 : sItem2, X, HT2P, iCount);
				if (bBars)
				{
					double dWidth = (lMaxHits > 0) ? (double)iMaxBarWidth * X.HitsTotal / lMaxHits : HT2P * X.HitsTotal;
					sRow = sRow.Replace("%HITSTOTALBARWIDTH%", Math.Max(dWidth, 1).ToString("0"));
				}
				SB.Append(Fields(sRow, X));
			}

			SB.Append(ReplaceReportCounters(sTotal, Total, HT2P, iCount));
			SB.Append(XML.GetValueString("Table.Footer", ""));
		}

		/// <summary>
		/// Writes a two-level table in the way of the file referrer and spider category tables: for
		/// each upper row (up to &lt;sItems&gt;.MaxListCount) its title row sItemTitle, then up to
		/// &lt;sSubItems&gt;.MaxListCount of the SubItems that IsSubItem gives it, numbered from 1 and
		/// taking Item1 and Item2 in turn. Each level has its own HideNoSuccess. An upper row takes
		/// its number even when none of its rows is shown, and then writes no title. Both levels
		/// show their share of Total. There are no bars and no total row.
		/// </summary>
		private void CreateReportOutput_SubTable<T, TSub>(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB,
			string sTable, string sItems, string sSubItems, string sItemTitle, List<T> Items, List<TSub> SubItems,
			Func<T, TSub, bool> IsSubItem, CCounterItem Total, Func<string, T, string> Fields, Func<string, TSub, string> SubFields)
			where T : CCounterItem where TSub : CCounterItem
		{
			string sKey = "Table." + sTable + ".";
			string sTitle = XML.GetValueString(sKey + sItemTitle, "");
			string sItem1 = XML.GetValueString(sKey + "Item1", "");
			string sItem2 = XML.GetValueString(sKey + "Item2", "");

			SB.Append(XML.GetValueString(sKey + "Headline", ""));
			SB.Append(XML.GetValueString("Table.Header", ""));
			SB.Append(XML.GetValueString(sKey + "Title", ""));

			int iMaxItems = GetReportMaxListCount(CFG, sKey + sItems + ".MaxListCount", priv_Profile.Report.MaxTableItems, HlpMain.Settings.Internal.MaxTableItems);
			int iMaxSubItems = GetReportMaxListCount(CFG, sKey + sSubItems + ".MaxListCount", priv_Profile.Report.MaxSubTableItems, HlpMain.Settings.Internal.MaxSubTableItems);
			bool bHide = CFG.GetValueBool(sKey + sItems + ".HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			bool bHideSub = CFG.GetValueBool(sKey + sSubItems + ".HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			double HT2P = (Total.HitsTotal > 0) ? 100d / Total.HitsTotal : 0;

			int iCount = 0;
			foreach (T X in Items)
			{
				if (iCount >= iMaxItems)
				{
					break;
				}
				if (bHide && X.HitsOk == 0)
				{
					continue;
				}

				iCount++;
				int iSubCount = 0;
				foreach (TSub Y in SubItems)
				{
					if (iSubCount >= iMaxSubItems)
					{
						break;
					}
					if ((bHideSub && Y.HitsOk == 0) || !IsSubItem(X, Y))
					{
						continue;
					}

					iSubCount++;
					if (iSubCount == 1)
					{
						SB.Append(Fields(ReplaceReportCounters(sTitle, X, HT2P, iCount), X));
					}
					SB.Append(SubFields(ReplaceReportCounters((iSubCount % 2 == 1) ? sItem1 : sItem2, Y, HT2P, iSubCount), Y));
				}
			}

			SB.Append(XML.GetValueString("Table.Footer", ""));
		}

		/// <summary>
		/// True when processing was cancelled; reports the progress first.
		/// </summary>
		private bool ReportStepCancelled(int iProgress)
		{
			SetStatusHandlers.Invoke(3 /* = Update progress */, iProgress);
			return priv_CancelProcessing;
		}

		/// <summary>
		/// The error total: UpdateStatistics counts the error hits of TotalErrors as HitsError.
		/// </summary>
		private CCounterItem GetReportErrorsTotal()
		{
			CCounterItem Total = new CCounterItem();
			Total.HitsTotal = Overview.TotalErrors.HitsError;
			Total.HitsError = Overview.TotalErrors.HitsError;
			Total.BytesSent = Overview.TotalErrors.BytesSent;
			return Total;
		}

		/// <summary>
		/// %FILENAME% and %FILENAMEFORMAT%, the name with its description through FileDescFormat
		/// (%D the description, %F the file) when ShowFileDesc is set and it has one.
		/// </summary>
		private string ReplaceReportFileName(string T, string sFileName)
		{
			string sFileFormat = HttpUtility.HtmlEncode(sFileName);
			string sFileDesc = priv_Profile.Report.ShowFileDesc ? GetFileDesc(sFileName) : "";
			if (sFileDesc != "")
			{
				sFileFormat = Fnc.MultiReplace(priv_Profile.Report.FileDescFormat,
					new Dictionary<string, string> { { "%D", HttpUtility.HtmlEncode(sFileDesc) }, { "%F", sFileFormat } });
			}
			return T.Replace("%FILENAMEFORMAT%", sFileFormat).Replace("%FILENAME%", HttpUtility.HtmlEncode(sFileName));
		}

		//====== Overview ======

		/// <summary>
		/// One row of the whole log: the counters, %DAYSCOUNT% and the first and last date and time
		/// (%FIRSTDATE%, %LASTDATE%) in the short format of the user's culture.
		/// </summary>
		private void CreateReportOutput_Overview(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Overview", new List<COverview> { Overview }, Overview, false,
				(T, X) => T.Replace("%DAYSCOUNT%", X.DaysCount.ToString()).Replace("%FIRSTDATE%", X.LogFirstDateTime.ToString("g")).Replace("%LASTDATE%", X.LogLastDateTime.ToString("g")));
		}

		private void CreateReportOutput_StatusCodes(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "StatusCodes", StatusCodesList, Overview.TotalStatusCodes, false,
				(T, X) => T.Replace("%STATUSCODE%", X.StatusCode.ToString()));
		}

		private void CreateReportOutput_StatusCodeHits(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "StatusCodeHits", StatusCodeHitsList, Overview.TotalStatusCodes, false,
				(T, X) => T.Replace("%STATUSCODE%", X.StatusCode.ToString()));
		}

		/// <summary>
		/// One row: the bytes of the whole log, in all, per day and in B/KB/MB/GB.
		/// </summary>
		private void CreateReportOutput_RequestedDataSize(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "RequestedDataSize", new List<COverview> { Overview }, Overview, false,
				(T, X) => T);
		}

		//====== Dates and times ======

		private void CreateReportOutput_Hours(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Hours", HoursList, Overview, true,
				(T, X) => T.Replace("%HOUR%", X.Hour.ToString("00")));
		}

		private void CreateReportOutput_HourHits(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "HourHits", HourHitsList, Overview, true,
				(T, X) => T.Replace("%HOUR%", X.Hour.ToString("00")));
		}

		private void CreateReportOutput_Weekdays(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Weekdays", WeekdaysList, Overview, true,
				(T, X) => T.Replace("%WEEKDAY%", HttpUtility.HtmlEncode(priv_DefaultValues.WeekdayNames[X.Weekday])));
		}

		private void CreateReportOutput_WeekdayHits(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "WeekdayHits", WeekdayHitsList, Overview, true,
				(T, X) => T.Replace("%WEEKDAY%", HttpUtility.HtmlEncode(priv_DefaultValues.WeekdayNames[X.Weekday])));
		}

		/// <summary>
		/// %DATE% in the short date format of the user's culture, %WEEKDAY% its weekday's name.
		/// </summary>
		private string ReplaceReportDate(string T, DateTime Date)
		{
			return T.Replace("%DATE%", Date.ToShortDateString()).Replace("%WEEKDAY%", HttpUtility.HtmlEncode(priv_DefaultValues.WeekdayNames[(int)Date.DayOfWeek]));
		}

		private void CreateReportOutput_Dates(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Dates", DatesList, Overview, true,
				(T, X) => ReplaceReportDate(T, X.Date));
		}

		private void CreateReportOutput_DateHits(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "DateHits", DateHitsList, Overview, true,
				(T, X) => ReplaceReportDate(T, X.Date));
		}

		private void CreateReportOutput_Months(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Months", MonthsList, Overview, true,
				(T, X) => T.Replace("%MONTH%", HttpUtility.HtmlEncode(priv_DefaultValues.MonthNames[X.Month - 1])));
		}

		private void CreateReportOutput_MonthHits(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "MonthHits", MonthHitsList, Overview, true,
				(T, X) => T.Replace("%MONTH%", HttpUtility.HtmlEncode(priv_DefaultValues.MonthNames[X.Month - 1])));
		}

		//====== Pages ======

		private void CreateReportOutput_Websites(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Websites", FilesList.FindAll(X => X.FileType == EFileType.Website), Overview.TotalWebsites, true,
				(T, X) => ReplaceReportFileName(T, X.FileName));
		}

		private void CreateReportOutput_Downloads(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Downloads", DownloadsList, Overview.TotalDownloads, true,
				(T, X) => ReplaceReportFileName(T, X.FileName));
		}

		private void CreateReportOutput_Images(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Images", FilesList.FindAll(X => X.FileType == EFileType.Image), Overview.TotalImages, true,
				(T, X) => ReplaceReportFileName(T, X.FileName));
		}

		/// <summary>
		/// The files of none of the profile's extension lists.
		/// </summary>
		private void CreateReportOutput_MiscFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "MiscFiles", FilesList.FindAll(X => X.FileType == EFileType.Unknown), Overview.TotalMiscFiles, true,
				(T, X) => ReplaceReportFileName(T, X.FileName));
		}

		/// <summary>
		/// The folders, %FOLDER%, with the hits of their files.
		/// </summary>
		private void CreateReportOutput_Folders(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Folders", DirsList, Overview, true,
				(T, X) => T.Replace("%FOLDER%", HttpUtility.HtmlEncode(X.FileName)));
		}

		/// <summary>
		/// The file extensions, %FILEEXT%, with the hits of their files.
		/// </summary>
		private void CreateReportOutput_FileTypes(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "FileTypes", ExtsList, Overview, true,
				(T, X) => T.Replace("%FILEEXT%", HttpUtility.HtmlEncode(X.FileName)));
		}

		//====== Entry pages: the files reached from other sites ======

		private void CreateReportOutput_EntryPages(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB, string sTable, EFileType FileType, COverviewTotal Total)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, sTable, FileReferrerFilesList.FindAll(X => X.FileType == FileType), Total, true,
				(T, X) => ReplaceReportFileName(T, X.FileName));
		}

		private void CreateReportOutput_EntryPageWebsites(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_EntryPages(ref XML, ref CFG, ref SB, "EntryPageWebsites", EFileType.Website, Overview.TotalFileReferrerWebsites);
		}

		private void CreateReportOutput_EntryPageDownloads(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_EntryPages(ref XML, ref CFG, ref SB, "EntryPageDownloads", EFileType.Download, Overview.TotalFileReferrerDownloads);
		}

		private void CreateReportOutput_EntryPageImages(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_EntryPages(ref XML, ref CFG, ref SB, "EntryPageImages", EFileType.Image, Overview.TotalFileReferrerImages);
		}

		private void CreateReportOutput_EntryPageMiscFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_EntryPages(ref XML, ref CFG, ref SB, "EntryPageMiscFiles", EFileType.Unknown, Overview.TotalFileReferrerMiscFiles);
		}

		//====== File referrers ======

		/// <summary>
		/// %REFERRER% and its site, %REFERRERSITE%.
		/// </summary>
		private static string ReplaceReportReferrer(string T, string sReferrer)
		{
			return T.Replace("%REFERRERSITE%", HttpUtility.HtmlEncode(Fnc.ExtractHostName(sReferrer, true))).Replace("%REFERRER%", HttpUtility.HtmlEncode(sReferrer));
		}

		/// <summary>
		/// The files of one type with their referring pages, in the keys of the Website and
		/// Download tables (Files, FileReferrers, FileTitle).
		/// </summary>
		private void CreateReportOutput_FileReferrers(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB, string sTable, EFileType FileType, COverviewTotal Total)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, sTable, "Files", "FileReferrers", "FileTitle",
				FileReferrerFilesList.FindAll(X => X.FileType == FileType), FileReferrersList, (X, Y) => Y.FileName == X.FileName, Total,
				(T, X) => ReplaceReportFileName(T, X.FileName), (T, Y) => ReplaceReportReferrer(T, Y.Referrer));
		}

		private void CreateReportOutput_FileReferrerImages(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_FileReferrers(ref XML, ref CFG, ref SB, "FileReferrerImages", EFileType.Image, Overview.TotalFileReferrerImages);
		}

		private void CreateReportOutput_FileReferrerMiscFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_FileReferrers(ref XML, ref CFG, ref SB, "FileReferrerMiscFiles", EFileType.Unknown, Overview.TotalFileReferrerMiscFiles);
		}

		//====== Requests ======

		/// <summary>
		/// %FILENAME% and its parameters, %FILEPARAMS%.
		/// </summary>
		private static string ReplaceReportRequest(string T, CRequestItem X)
		{
			return T.Replace("%FILENAME%", HttpUtility.HtmlEncode(X.FileName)).Replace("%FILEPARAMS%", HttpUtility.HtmlEncode(X.FileParams));
		}

		private void CreateReportOutput_HeadRequests(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "HeadRequests", RequestsHeadList, Overview.TotalRequestsHead, true, ReplaceReportRequest);
		}

		private void CreateReportOutput_GetFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "GetFiles", RequestFilesGetList, Overview.TotalRequestFilesGet, true, ReplaceReportRequest);
		}

		private void CreateReportOutput_GetRequests(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "GetRequests", RequestsGetList, Overview.TotalRequestsGet, true, ReplaceReportRequest);
		}

		/// <summary>
		/// Each file (FileTitle) with its requests (Files, Requests).
		/// </summary>
		private void CreateReportOutput_GetFileRequests(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "GetFileRequests", "Files", "Requests", "FileTitle",
				RequestFilesGetList, RequestsGetList, (X, Y) => Y.FileName == X.FileName, Overview.TotalRequestFilesGet, ReplaceReportRequest, ReplaceReportRequest);
		}

		private void CreateReportOutput_PostFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "PostFiles", RequestFilesPostList, Overview.TotalRequestFilesPost, true, ReplaceReportRequest);
		}

		private void CreateReportOutput_PostRequests(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "PostRequests", RequestsPostList, Overview.TotalRequestsPost, true, ReplaceReportRequest);
		}

		private void CreateReportOutput_PostFileRequests(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "PostFileRequests", "Files", "Requests", "FileTitle",
				RequestFilesPostList, RequestsPostList, (X, Y) => Y.FileName == X.FileName, Overview.TotalRequestFilesPost, ReplaceReportRequest, ReplaceReportRequest);
		}

		//====== Hosts ======

		/// <summary>
		/// %HOST%, with Report.ShowHostnames the host through HostDisplayFormat (%I the address,
		/// %H its name in the DNS cache) when the cache has a name for it, else the address;
		/// %IPADDRESS%, %HOSTNAME%, %COUNTRY% and %TLD%.
		/// </summary>
		private string ReplaceReportHost(string T, CHostItem X)
		{
			string sHostName = priv_Profile.Report.ShowHostnames ? DnsResolver.GetHostName((uint)X.IP) : "";
			string sHost = HttpUtility.HtmlEncode(X.IPAddress);
			if (sHostName != "")
			{
				sHost = Fnc.MultiReplace(priv_Profile.Report.HostDisplayFormat,
					new Dictionary<string, string> { { "%I", sHost }, { "%H", HttpUtility.HtmlEncode(sHostName) } });
			}
			return T.Replace("%HOST%", sHost).Replace("%IPADDRESS%", HttpUtility.HtmlEncode(X.IPAddress)).Replace("%HOSTNAME%", HttpUtility.HtmlEncode(sHostName))
				.Replace("%COUNTRY%", HttpUtility.HtmlEncode(X.Country)).Replace("%TLD%", HttpUtility.HtmlEncode(X.TLD));
		}

		private void CreateReportOutput_Hosts(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Hosts", HostsList, Overview.TotalHosts, true, ReplaceReportHost);
		}

		private void CreateReportOutput_HostsBandwidth(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "HostsBandwidth", HostsBandwidthList, Overview.TotalHosts, true, ReplaceReportHost);
		}

		private void CreateReportOutput_HostsError(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "HostsError", HostsErrorList, Overview.TotalHosts, true, ReplaceReportHost);
		}

		/// <summary>
		/// The profile's watched hosts under their captions, %CAPTION%.
		/// </summary>
		private void CreateReportOutput_WatchedHosts(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "WatchedHosts", WatchedHostsList, Overview.TotalWatchedHosts, true,
				(T, X) => T.Replace("%CAPTION%", HttpUtility.HtmlEncode(X.Caption)));
		}

		/// <summary>
		/// %COUNTRY%, %TLD% and %TLDFILENAME%, the TLD or, for an unknown country, the name that
		/// DefaultValues.UnknownTLDFileName gives (for a flag image).
		/// </summary>
		private void CreateReportOutput_Countries(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Countries", CountriesList, Overview.TotalHosts, true,
				(T, X) => T.Replace("%COUNTRY%", HttpUtility.HtmlEncode(X.Country)).Replace("%TLDFILENAME%", HttpUtility.HtmlEncode((X.TLD == priv_DefaultValues.UnknownTLD) ? priv_DefaultValues.UnknownTLDFileName : X.TLD))
					.Replace("%TLD%", HttpUtility.HtmlEncode(X.TLD)));
		}

		//====== Referrers ======

		private void CreateReportOutput_ReferrerSites(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "ReferrerSites", ReferrerSitesList, Overview.TotalReferrerSites, true,
				(T, X) => ReplaceReportReferrer(T, X.Referrer));
		}

		/// <summary>
		/// The profile's watched referrer sites and pages under their captions, %CAPTION%.
		/// </summary>
		private void CreateReportOutput_WatchedReferrerSites(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "WatchedReferrerSites", WatchedReferrerSitesList, Overview.TotalWatchedReferrerSites, true,
				(T, X) => T.Replace("%CAPTION%", HttpUtility.HtmlEncode(X.Caption)));
		}

		/// <summary>
		/// Each referring site (SiteTitle) with its pages (ReferrerSites, Referrers).
		/// </summary>
		private void CreateReportOutput_ReferrerSiteReferrers(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			// Each page's site, worked out once rather than for every site it is compared with
			Dictionary<CReferrerItem, string> Sites = new Dictionary<CReferrerItem, string>();
			foreach (CReferrerItem Y in ReferrersList)
			{
				Sites[Y] = Fnc.ExtractHostName(Y.Referrer, true, "http");
			}
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "ReferrerSiteReferrers", "ReferrerSites", "Referrers", "SiteTitle",
				ReferrerSitesList, ReferrersList, (X, Y) => Sites[Y] == X.Referrer, Overview.TotalReferrerSites,
				(T, X) => ReplaceReportReferrer(T, X.Referrer), (T, Y) => ReplaceReportReferrer(T, Y.Referrer));
		}

		private void CreateReportOutput_Referrers(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Referrers", ReferrersList, Overview.TotalReferrers, true,
				(T, X) => ReplaceReportReferrer(T, X.Referrer));
		}

		private void CreateReportOutput_WatchedReferrerPages(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "WatchedReferrerPages", WatchedReferrerPagesList, Overview.TotalWatchedReferrerPages, true,
				(T, X) => T.Replace("%CAPTION%", HttpUtility.HtmlEncode(X.Caption)));
		}

		//====== Search engines ======

		private static string ReplaceReportSearchEngine(string T, CReferrerItem X)
		{
			return T.Replace("%SEARCHENGINE%", HttpUtility.HtmlEncode(X.Referrer));
		}

		/// <summary>
		/// %SEARCHTERM%, a query, a word of the queries or a Google language.
		/// </summary>
		private static string ReplaceReportSearchTerm(string T, CSearchQueriesItem X)
		{
			return T.Replace("%SEARCHTERM%", HttpUtility.HtmlEncode(X.SearchTerm));
		}

		private void CreateReportOutput_SearchEngines(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "SearchEngines", SearchEnginesList, Overview.TotalSearchEngines, true, ReplaceReportSearchEngine);
		}

		/// <summary>
		/// Each search engine (SearchEngineTitle) with its queries (SearchEngines, SearchQueries):
		/// %SEARCHTERM% and %SEARCHLINK%, the first referrer that brought the query.
		/// </summary>
		private void CreateReportOutput_SearchEngineQueries(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "SearchEngineQueries", "SearchEngines", "SearchQueries", "SearchEngineTitle",
				SearchEnginesList, SearchEngineQueriesList, (X, Y) => Y.SearchEngine == X.Referrer, Overview.TotalSearchEngines, ReplaceReportSearchEngine,
				(T, Y) => T.Replace("%SEARCHENGINE%", HttpUtility.HtmlEncode(Y.SearchEngine)).Replace("%SEARCHTERM%", HttpUtility.HtmlEncode(Y.SearchTerm)).Replace("%SEARCHLINK%", HttpUtility.HtmlEncode(Y.SearchLink)));
		}

		private void CreateReportOutput_SearchQueries(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "SearchQueries", SearchQueriesList, Overview.TotalSearchQueries, true, ReplaceReportSearchTerm);
		}

		/// <summary>
		/// The words of the queries. UpdateStatistics counts only their hits, so HideNoSuccess does
		/// not apply.
		/// </summary>
		private void CreateReportOutput_SearchWords(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "SearchWords", SearchWordsList, Overview.TotalSearchWords, false, ReplaceReportSearchTerm);
		}

		private void CreateReportOutput_GoogleLanguages(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "GoogleLanguages", GoogleLanguagesList, Overview.TotalGoogleLanguages, true, ReplaceReportSearchTerm);
		}

		//====== Operating systems ======

		private static string ReplaceReportOperatingSystem(string T, COperatingSystemItem X)
		{
			return T.Replace("%OSTYPE%", HttpUtility.HtmlEncode(X.OSType)).Replace("%OSNAME%", HttpUtility.HtmlEncode(X.OSName));
		}

		private void CreateReportOutput_OperatingSystemCategories(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "OperatingSystemCategories", OperatingSystemTypesList, Overview.TotalOperatingSystems, true, ReplaceReportOperatingSystem);
		}

		/// <summary>
		/// Each type (CategoryTitle) with its systems (Categories, OperatingSystems).
		/// </summary>
		private void CreateReportOutput_OperatingSystemCategorySystems(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "OperatingSystemCategorySystems", "Categories", "OperatingSystems", "CategoryTitle",
				OperatingSystemTypesList, OperatingSystemsList, (X, Y) => Y.OSType == X.OSType, Overview.TotalOperatingSystems, ReplaceReportOperatingSystem, ReplaceReportOperatingSystem);
		}

		private void CreateReportOutput_OperatingSystems(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "OperatingSystems", OperatingSystemsList, Overview.TotalOperatingSystems, true, ReplaceReportOperatingSystem);
		}

		//====== Browsers and spiders ======

		/// <summary>
		/// The user agent placeholders of the browser table: with an info URL %USERAGENTLINK% and
		/// %USERAGENTINFOURL% take the agent and its URL, without one %USERAGENTNOLINK% the agent.
		/// </summary>
		private static string ReplaceReportUserAgent(string T, CUserAgentItem X)
		{
			string sUserAgent = HttpUtility.HtmlEncode(X.UserAgent);
			bool bLink = (X.InfoURL != "");
			return T.Replace("%USERAGENTCATEGORY%", HttpUtility.HtmlEncode(X.AgentCategory)).Replace("%USERAGENTLINK%", bLink ? sUserAgent : "")
				.Replace("%USERAGENTINFOURL%", HttpUtility.HtmlEncode(X.InfoURL)).Replace("%USERAGENTNOLINK%", bLink ? "" : sUserAgent).Replace("%USERAGENT%", sUserAgent);
		}

		/// <summary>
		/// Browsers ('B') and unknown agents ('?') go into the browser tables, as in the Browsers
		/// table.
		/// </summary>
		private static bool IsReportBrowser(CUserAgentItem X)
		{
			return X.AgentType == 'B' || X.AgentType == '?';
		}

		/// <summary>
		/// The categories of browsers and unknown agents, as the spider categories for spiders.
		/// </summary>
		private void CreateReportOutput_BrowserCategories(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "BrowserCategories", UserAgentCategoriesList.FindAll(IsReportBrowser), Overview.TotalBrowsers, true, ReplaceReportUserAgent);
		}

		private void CreateReportOutput_BrowserCategoryBrowsers(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_SubTable(ref XML, ref CFG, ref SB, "BrowserCategoryBrowsers", "Categories", "Browsers", "CategoryTitle",
				UserAgentCategoriesList.FindAll(IsReportBrowser), UserAgentsList,
				(X, Y) => IsReportBrowser(Y) && Y.AgentCategory == X.AgentCategory, Overview.TotalBrowsers, ReplaceReportUserAgent, ReplaceReportUserAgent);
		}

		private void CreateReportOutput_Spiders(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Spiders", UserAgentsList.FindAll(X => X.AgentType == 'S'), Overview.TotalSpiders, true, ReplaceReportUserAgent);
		}

		//====== Errors ======

		/// <summary>
		/// The error tables show every row: an error has no successful hits, so HideNoSuccess does
		/// not apply. Percentages are shares of all error hits.
		/// </summary>
		private void CreateReportOutput_Errors(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "Errors", ErrorsList, GetReportErrorsTotal(), false,
				(T, X) => T.Replace("%STATUSCODE%", X.StatusCode.ToString()));
		}

		private string ReplaceReportErrorFile(string T, CErrorFilesItem X)
		{
			return T.Replace("%STATUSCODE%", X.StatusCode.ToString()).Replace("%FILENAME%", HttpUtility.HtmlEncode(X.FileName)).Replace("%REFERRER%", HttpUtility.HtmlEncode(X.Referrer));
		}

		private void CreateReportOutput_ErrorFiles(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "ErrorFiles", ErrorFilesList, GetReportErrorsTotal(), false, ReplaceReportErrorFile);
		}

		private void CreateReportOutput_ErrorFileRefs(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
		{
			CreateReportOutput_Table(ref XML, ref CFG, ref SB, "ErrorFileRefs", ErrorFileRefsList, GetReportErrorsTotal(), false, ReplaceReportErrorFile);
		}
	}
}
