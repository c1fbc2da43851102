using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		/// <summary>
		/// One line of a lookup file in Data\: the pattern (first field) and all fields of the line.
		/// </summary>
		private class CLookupRule
		{
			public Regex Pattern;
			public string[] Fields;
		}

		/// <summary>
		/// One line of Data\Countries.txt: an IPv4 range and its country.
		/// </summary>
		private class CCountryRange
		{
			public long IPFrom;
			public long IPTo;
			public int CountryCode;
			public string TLD = "";
			public string Country = "";
		}

		// Static: formMain creates a new LogProcessor after each run but calls Initialize only on a
		// language change, so the lookup data must outlive the instance.
		private static List<CLookupRule> priv_UserAgentRules = new List<CLookupRule>();
		private static List<CLookupRule> priv_OperatingSystemRules = new List<CLookupRule>();
		private static List<CLookupRule> priv_SearchEngineRules = new List<CLookupRule>();
		private static List<CCountryRange> priv_CountryRanges = new List<CCountryRange>();

		/// <summary>
		/// Loads the lookup data for agents, systems, search engines and countries from DataPath;
		/// a file missing there is read from DataPathAlt. Calling it again reloads everything.
		/// </summary>
		public void Initialize()
		{
			// UserAgents.txt: Pattern;Type (B = browser, S = spider);Category;Name;InfoURL
			priv_UserAgentRules = LoadLookupRules("UserAgents.txt", 5);
			// OperatingSystems.txt: Pattern;Type;Name
			priv_OperatingSystemRules = LoadLookupRules("OperatingSystems.txt", 3);
			// SearchEngines.txt: Pattern of the search url;Name;Query field
			priv_SearchEngineRules = LoadLookupRules("SearchEngines.txt", 3);

			// Countries.txt: first IP;last IP;Country code;TLD;Country
			priv_CountryRanges = new List<CCountryRange>();
			foreach (string[] sFields in LoadDataFile("Countries.txt", 5))
			{
				CCountryRange oRange = new CCountryRange();
				oRange.IPFrom = Fnc.IPStringToLong(sFields[0]);
				oRange.IPTo = Fnc.IPStringToLong(sFields[1]);
				int.TryParse(sFields[2], out oRange.CountryCode);
				oRange.TLD = sFields[3];
				oRange.Country = sFields[4];
				priv_CountryRanges.Add(oRange);
			}
		}

		/// <summary>
		/// Reads the lines of a data file with at least iFields fields. Empty lines and lines
		/// starting with '#' are skipped; a missing file gives no lines.
		/// </summary>
		private static List<string[]> LoadDataFile(string sFileName, int iFields)
		{
			List<string[]> Lines = new List<string[]>();
			string sFile = HlpMain.Settings.Config.DataPath + sFileName;
			if (!File.Exists(sFile))
			{
				sFile = HlpMain.Settings.Config.DataPathAlt + sFileName;
			}

			foreach (string sLine in Fnc.LoadTextFile(sFile).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (sLine.StartsWith("#"))
					continue;

				string[] sFields = Fnc.ParseCsvLine(sLine, ';', '"');
				if (sFields.Length >= iFields)
				{
					Lines.Add(sFields);
				}
			}
			return Lines;
		}

		/// <summary>
		/// Reads a data file whose first field is a regular expression (case is ignored). The rules
		/// keep the order of the file: the first one that matches wins.
		/// </summary>
		private static List<CLookupRule> LoadLookupRules(string sFileName, int iFields)
		{
			List<CLookupRule> Rules = new List<CLookupRule>();
			foreach (string[] sFields in LoadDataFile(sFileName, iFields))
			{
				CLookupRule oRule = new CLookupRule();
				oRule.Pattern = new Regex(sFields[0], RegexOptions.IgnoreCase | RegexOptions.Compiled);
				oRule.Fields = sFields;
				Rules.Add(oRule);
			}
			return Rules;
		}

		private bool GetUserAgent(string sUserAgent, ref string AgentCategory, ref string UserAgent, ref string InfoURL, ref char AgentType)
		{
			foreach (CLookupRule oRule in priv_UserAgentRules)
			{
				if (oRule.Pattern.IsMatch(sUserAgent))
				{
					AgentType = oRule.Fields[1][0];
					AgentCategory = oRule.Fields[2];
					UserAgent = oRule.Fields[3];
					InfoURL = oRule.Fields[4];
					return true;
				}
			}
			return false;
		}

		private bool GetOperatingSystem(string sUserAgent, ref string OSType, ref string OSName)
		{
			foreach (CLookupRule oRule in priv_OperatingSystemRules)
			{
				if (oRule.Pattern.IsMatch(sUserAgent))
				{
					OSType = oRule.Fields[1];
					OSName = oRule.Fields[2];
					return true;
				}
			}
			return false;
		}

		private bool GetSearchEngine(string sReferrer, string sSearchUrl, Hashtable htSearchFields, ref string SearchEngine, ref string SearchQuery, ref bool UpdateSearchQueryResults, ref bool RegisterSearchQuery)
		{
			foreach (CLookupRule oRule in priv_SearchEngineRules)
			{
				if (oRule.Pattern.IsMatch(sSearchUrl))
				{
					SearchEngine = oRule.Fields[1];
					// The fields arrive as they stood in the referrer, so the query is decoded here.
					if (htSearchFields.ContainsKey(oRule.Fields[2]))
					{
						SearchQuery = System.Web.HttpUtility.UrlDecode(htSearchFields[oRule.Fields[2]].ToString());
					}
					return true;
				}
			}
			return false;
		}

		private bool GetIPCountry(long IP, ref int CountryCode, ref string TLD, ref string Country)
		{
			foreach (CCountryRange oRange in priv_CountryRanges)
			{
				if (IP >= oRange.IPFrom && IP <= oRange.IPTo)
				{
					CountryCode = oRange.CountryCode;
					TLD = oRange.TLD;
					Country = oRange.Country;
					return true;
				}
			}

			TLD = priv_DefaultValues.UnknownTLD;
			Country = priv_DefaultValues.UnknownCountry;
			return false;
		}
	}
}
