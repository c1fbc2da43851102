using System;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		/// <summary>
		/// Prepares the data of the current profile that lasts over Clear(). (Not yet written.)
		/// </summary>
		public void InitializeProfile()
		{
		}

		/// <summary>
		/// Writes the HTML report. (Not yet written.)
		/// </summary>
		public int CreateReportHtml()
		{
			return -1;
		}

		private string GetFileDesc(string sFileName)
		{
			return "";
		}
	}
}
