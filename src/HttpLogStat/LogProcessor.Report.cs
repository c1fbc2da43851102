using System;
using System.Collections;
using System.Text;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		// File descriptions from the profile's FileDescFile (file name -> description). Clear()
		// leaves them, so in multi-file mode they are read once for all reports.
		private Hashtable htFileDescs = new Hashtable();

		/// <summary>
		/// Prepares the data of the current profile that lasts over Clear(): the file descriptions
		/// the FileReferrer tables show when Report.ShowFileDesc is set. The file is plain text with
		/// one "file=description" a line, e.g. "/index.html=Startseite"; lines without '=' are
		/// skipped.
		/// </summary>
		public void InitializeProfile()
		{
			htFileDescs = new Hashtable();

			if (priv_Profile.Report.ShowFileDesc == false ||
				priv_Profile.Report.FileDescFile == "")
			{
				return;
			}

			int iPos;
			// A missing or unreadable file gives "", so no file has a description.
			string[] sLines = Fnc.LoadTextFile(priv_Profile.Report.FileDescFile).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string sLine in sLines)
			{
				iPos = sLine.IndexOf('=');
				if (iPos > 0)
				{
					htFileDescs[sLine.Substring(0, iPos).Trim()] = sLine.Substring(iPos + 1).Trim();
				}
			}
		}

		/// <summary>
		/// Writes the HTML report: the template's page header, the tables the profile switches on
		/// (in the order of the profile's output list), then the page footer. The template file
		/// (TemplatePath + OutputTemplate + "\Template.xml") holds the HTML pieces and also the
		/// table options (MaxListCount, HideNoSuccess, MaxBarWidth). The page is saved as
		/// OutputPath + the expanded OutputName + "." + OutputExt, the file formMain opens. Returns
		/// 0, -1 when the template cannot be read, -2 when the report cannot be written, or -9
		/// when processing was cancelled.
		/// </summary>
		public int CreateReportHtml()
		{
			XmlAppSettings XML = new XmlAppSettings();

			if (!XML.LoadFromFile(HlpMain.Settings.Config.TemplatePath + priv_Profile.Report.OutputTemplate + "\\Template.xml"))
			{
				return -1;
			}

			XmlAppSettings CFG = XML;
			StringBuilder SB = new StringBuilder();
			HlpMain.CProfileReportOutput Output = priv_Profile.Report.Output;

			SetStatusHandlers.Invoke(3 /* = Update progress */, 0);

			SB.Append(XML.GetValueString("Page.Header", ""));

			if (Output.Overview)
			{
				if (Output.Overview_Overview) CreateReportOutput_Overview(ref XML, ref CFG, ref SB);
				if (Output.Overview_StatusCodes) CreateReportOutput_StatusCodes(ref XML, ref CFG, ref SB);
				if (Output.Overview_StatusCodeHits) CreateReportOutput_StatusCodeHits(ref XML, ref CFG, ref SB);
				if (Output.Overview_RequestedDataSize) CreateReportOutput_RequestedDataSize(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(5))
			{
				return -9;
			}

			if (Output.DateTimes)
			{
				if (Output.DateTimes_Hours) CreateReportOutput_Hours(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_HourHits) CreateReportOutput_HourHits(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_Weekdays) CreateReportOutput_Weekdays(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_WeekdayHits) CreateReportOutput_WeekdayHits(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_Dates) CreateReportOutput_Dates(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_DateHits) CreateReportOutput_DateHits(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_Months) CreateReportOutput_Months(ref XML, ref CFG, ref SB);
				if (Output.DateTimes_MonthHits) CreateReportOutput_MonthHits(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(10))
			{
				return -9;
			}

			if (Output.Pages)
			{
				if (Output.Pages_Websites) CreateReportOutput_Websites(ref XML, ref CFG, ref SB);
				if (Output.Pages_Downloads) CreateReportOutput_Downloads(ref XML, ref CFG, ref SB);
				if (Output.Pages_Images) CreateReportOutput_Images(ref XML, ref CFG, ref SB);
				if (Output.Pages_MiscFiles) CreateReportOutput_MiscFiles(ref XML, ref CFG, ref SB);
				if (Output.Pages_Folders) CreateReportOutput_Folders(ref XML, ref CFG, ref SB);
				if (Output.Pages_FileTypes) CreateReportOutput_FileTypes(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(20))
			{
				return -9;
			}

			if (Output.EntryPages)
			{
				if (Output.EntryPages_Websites) CreateReportOutput_EntryPageWebsites(ref XML, ref CFG, ref SB);
				if (Output.EntryPages_Downloads) CreateReportOutput_EntryPageDownloads(ref XML, ref CFG, ref SB);
				if (Output.EntryPages_Images) CreateReportOutput_EntryPageImages(ref XML, ref CFG, ref SB);
				if (Output.EntryPages_MiscFiles) CreateReportOutput_EntryPageMiscFiles(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(25))
			{
				return -9;
			}

			if (Output.FileReferrers)
			{
				if (Output.FileReferrers_Websites) CreateReportOutput_FileReferrerWebsites(ref XML, ref CFG, ref SB);
				if (Output.FileReferrers_Downloads) CreateReportOutput_FileReferrerDownloads(ref XML, ref CFG, ref SB);
				if (Output.FileReferrers_Images) CreateReportOutput_FileReferrerImages(ref XML, ref CFG, ref SB);
				if (Output.FileReferrers_MiscFiles) CreateReportOutput_FileReferrerMiscFiles(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(30))
			{
				return -9;
			}

			if (Output.Requests)
			{
				if (Output.Requests_HeadRequests) CreateReportOutput_HeadRequests(ref XML, ref CFG, ref SB);
				if (Output.Requests_GetFiles) CreateReportOutput_GetFiles(ref XML, ref CFG, ref SB);
				if (Output.Requests_GetFileRequests) CreateReportOutput_GetFileRequests(ref XML, ref CFG, ref SB);
				if (Output.Requests_GetRequests) CreateReportOutput_GetRequests(ref XML, ref CFG, ref SB);
				if (Output.Requests_PostFiles) CreateReportOutput_PostFiles(ref XML, ref CFG, ref SB);
				if (Output.Requests_PostFileRequests) CreateReportOutput_PostFileRequests(ref XML, ref CFG, ref SB);
				if (Output.Requests_PostRequests) CreateReportOutput_PostRequests(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(40))
			{
				return -9;
			}

			if (Output.Hosts)
			{
				if (Output.Hosts_IPs) CreateReportOutput_Hosts(ref XML, ref CFG, ref SB);
				if (Output.Hosts_IPsBandwidth) CreateReportOutput_HostsBandwidth(ref XML, ref CFG, ref SB);
				if (Output.Hosts_IPsError) CreateReportOutput_HostsError(ref XML, ref CFG, ref SB);
				if (Output.Hosts_WatchedHosts) CreateReportOutput_WatchedHosts(ref XML, ref CFG, ref SB);
				if (Output.Hosts_Countries) CreateReportOutput_Countries(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(50))
			{
				return -9;
			}

			if (Output.Referrers)
			{
				if (Output.Referrers_ReferrerSites) CreateReportOutput_ReferrerSites(ref XML, ref CFG, ref SB);
				if (Output.Referrers_WatchedReferrerSites) CreateReportOutput_WatchedReferrerSites(ref XML, ref CFG, ref SB);
				if (Output.Referrers_ReferrerSiteReferrers) CreateReportOutput_ReferrerSiteReferrers(ref XML, ref CFG, ref SB);
				if (Output.Referrers_Referrers) CreateReportOutput_Referrers(ref XML, ref CFG, ref SB);
				if (Output.Referrers_WatchedReferrerPages) CreateReportOutput_WatchedReferrerPages(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(55))
			{
				return -9;
			}

			if (Output.SearchEngines)
			{
				if (Output.SearchEngines_SearchEngines) CreateReportOutput_SearchEngines(ref XML, ref CFG, ref SB);
				if (Output.SearchEngines_SearchEngineQueries) CreateReportOutput_SearchEngineQueries(ref XML, ref CFG, ref SB);
				if (Output.SearchEngines_SearchQueries) CreateReportOutput_SearchQueries(ref XML, ref CFG, ref SB);
				if (Output.SearchEngines_SearchWords) CreateReportOutput_SearchWords(ref XML, ref CFG, ref SB);
				if (Output.SearchEngines_GoogleLanguages) CreateReportOutput_GoogleLanguages(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(60))
			{
				return -9;
			}

			if (Output.OperatingSystems)
			{
				if (Output.OperatingSystems_Categories) CreateReportOutput_OperatingSystemCategories(ref XML, ref CFG, ref SB);
				if (Output.OperatingSystems_CategorySystems) CreateReportOutput_OperatingSystemCategorySystems(ref XML, ref CFG, ref SB);
				if (Output.OperatingSystems_OperatingSystems) CreateReportOutput_OperatingSystems(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(65))
			{
				return -9;
			}

			if (Output.Browsers)
			{
				if (Output.Browsers_Categories) CreateReportOutput_BrowserCategories(ref XML, ref CFG, ref SB);
				if (Output.Browsers_CategoryBrowsers) CreateReportOutput_BrowserCategoryBrowsers(ref XML, ref CFG, ref SB);
				if (Output.Browsers_Browsers) CreateReportOutput_Browsers(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(70))
			{
				return -9;
			}

			if (Output.Spiders)
			{
				if (Output.Spiders_Categories) CreateReportOutput_SpiderCategories(ref XML, ref CFG, ref SB);
				if (Output.Spiders_CategorySpiders) CreateReportOutput_SpiderCategorySpiders(ref XML, ref CFG, ref SB);
				if (Output.Spiders_Spiders) CreateReportOutput_Spiders(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(80))
			{
				return -9;
			}

			if (Output.Errors)
			{
				if (Output.Errors_Overview) CreateReportOutput_Errors(ref XML, ref CFG, ref SB);
				if (Output.Errors_Files) CreateReportOutput_ErrorFiles(ref XML, ref CFG, ref SB);
				if (Output.Errors_FileRefs) CreateReportOutput_ErrorFileRefs(ref XML, ref CFG, ref SB);
			}
			if (ReportStepCancelled(90))
			{
				return -9;
			}

			SB.Append(XML.GetValueString("Page.Footer", ""));

			// In multi-file mode LastProcessedFile is the file of this report, so %LPLFN% and
			// %LPLFT% give each file its own report.
			string sFileName = priv_Profile.Report.OutputPath +
				HlpMain.FormatReportFileName(priv_Profile.Report.OutputName, LastProcessedFile, Overview.LogFirstDateTime, Overview.LogLastDateTime) +
				"." + priv_Profile.Report.OutputExt;

			if (!Fnc.SaveTextFile(sFileName, SB.ToString()))
			{
				return -2;
			}

			SetStatusHandlers.Invoke(3 /* = Update progress */, 100);

			return 0;
		}

		/// <summary>
		/// The description of a file from the profile's FileDescFile, or "" when it has none.
		/// </summary>
		private string GetFileDesc(string sFileName)
		{
			if (htFileDescs.ContainsKey(sFileName))
			{
				return (string)htFileDescs[sFileName];
			}

			return "";
		}
	}
}
