using System;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		/// <summary>
		/// Reads one log file into the raw tables. (Not yet written: reads nothing.)
		/// </summary>
		public int AddLogFile(string sFileName)
		{
			this.LastProcessedFile = sFileName;
			return 0;
		}
	}
}
