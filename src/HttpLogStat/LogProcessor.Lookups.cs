using System;
using System.Collections;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		/// <summary>
		/// Loads the lookup data for agents, systems, search engines and countries. (Not yet written.)
		/// </summary>
		public void Initialize()
		{
		}

		private bool GetUserAgent(string sUserAgent, ref string AgentCategory, ref string UserAgent, ref string InfoURL, ref char AgentType)
		{
			return false;
		}

		private bool GetOperatingSystem(string sUserAgent, ref string OSType, ref string OSName)
		{
			return false;
		}

		private bool GetSearchEngine(string sReferrer, string sSearchUrl, Hashtable htSearchFields, ref string SearchEngine, ref string SearchQuery, ref bool UpdateSearchQueryResults, ref bool RegisterSearchQuery)
		{
			return false;
		}

		private bool GetIPCountry(long IP, ref int CountryCode, ref string TLD, ref string Country)
		{
			TLD = priv_DefaultValues.UnknownTLD;
			Country = priv_DefaultValues.UnknownCountry;
			return false;
		}
	}
}
