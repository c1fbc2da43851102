using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace HttpLogStat
{
	internal partial class LogProcessor
	{
		/// <summary>
		/// The fields of one parsed log line.
		/// </summary>
		private class CLogLine
		{
			public string Host = "";
			public DateTime Time = new DateTime(0);
			public string Method = "";
			public string Uri = "";
			public int Status;
			public long Bytes;
			public string Referrer = "";
			public string UserAgent = "";
		}

		// NCSA Combined and NCSA Common in the rows of HlpMain.ParseLogFileFormatString:
		// "%h %? %? [%t] \"%r\" %s %b \"%R\" \"%U\"" and "%h %? %? [%t] \"%r\" %s %b".
		private static readonly string[,] priv_FormatNCSACombined = { { "", "h", " " }, { "", "?", " " }, { "", "?", " [" }, { "", "t", "] \"" }, { "", "r", "\" " }, { "", "s", " " }, { "", "b", " \"" }, { "", "R", "\" \"" }, { "", "U", "\"" } };
		private static readonly string[,] priv_FormatNCSACommon = { { "", "h", " " }, { "", "?", " " }, { "", "?", " [" }, { "", "t", "] \"" }, { "", "r", "\" " }, { "", "s", " " }, { "", "b", "" } };

		/// <summary>
		/// Reads one log file (plain or gzip) into the raw tables, or into their OneFile variants
		/// when IsSingleFile is set. Returns 0 when the file was read, -9 when processing was
		/// cancelled, or the negative LineReader error code.
		/// </summary>
		public int AddLogFile(string sFileName)
		{
			this.LastProcessedFile = sFileName;

			LineReader.FileProcessorResult fprResult = new LineReader().FileProcessor(sFileName, Encoding.Default, true, AddLogLine);

			if (priv_CancelProcessing)
				return -9;

			return -(int)fprResult.ErrorCode;
		}

		/// <summary>
		/// LineReader callback: parses, filters and counts one line. Returns false to stop reading.
		/// </summary>
		private bool AddLogLine(string sLine, long iLineNumber)
		{
			// keep the window alive and look for a cancel request every few thousand lines
			if (iLineNumber % 5000 == 0)
			{
				SetStatusHandlers.Invoke(0, this.LastProcessedFile);
				if (priv_CancelProcessing)
					return false;
			}

			sLine = sLine.TrimEnd('\r');
			// empty lines and IIS header lines ("#Fields: ...") are no log lines
			if (sLine == "" || sLine[0] == '#')
				return true;

			if (priv_Profile.LogLineSearchReplace)
				sLine = priv_Profile.LogLineSearchRegExPattern.Replace(sLine, priv_Profile.LogLineReplace);

			CLogLine oLine;
			if (this.UserDefFormat != null)
			{
				oLine = ParseLogLine(sLine, this.UserDefFormat);
			}
			else
			{
				oLine = ParseLogLine(sLine, priv_FormatNCSACombined) ?? ParseLogLine(sLine, priv_FormatNCSACommon);
			}

			if (oLine == null)
			{
				if (this.DebugOut != null)
					this.DebugOut.WriteLine(this.LastProcessedFile + "(" + (iLineNumber + 1) + "): " + sLine);
				return true;
			}

			if (priv_Profile.ProcessIncludeLines && !MatchesLineRule(priv_Profile.IncludeLines, sLine, oLine))
				return true;
			if (priv_Profile.ProcessIgnoreLines && MatchesLineRule(priv_Profile.IgnoreLines, sLine, oLine))
				return true;

			// anonymised logs write e.g. "192.168.1.x"; host names stay as they are
			if (priv_Profile.AnonIPReplace && !String.IsNullOrEmpty(priv_Profile.AnonIPReplaceAnonIP))
			{
				string sHost = oLine.Host.Replace(priv_Profile.AnonIPReplaceAnonIP, priv_Profile.AnonIPReplaceIPPart);
				if (Fnc.IsIPAddress(sHost))
					oLine.Host = sHost;
			}

			if (this.ValidLines == 0 || oLine.Time < Overview.LogFirstDateTime)
				Overview.LogFirstDateTime = oLine.Time;
			if (this.ValidLines == 0 || oLine.Time > Overview.LogLastDateTime)
				Overview.LogLastDateTime = oLine.Time;
			this.ValidLines++;

			AddRawLine(oLine);
			return true;
		}

		/// <summary>
		/// Splits a line by the rows [leading text, field letter, separator after the field] of a
		/// format. Returns null when the line does not fit or lacks a time, status or request.
		/// </summary>
		private static CLogLine ParseLogLine(string sLine, string[,] saFormat)
		{
			CLogLine oLine = new CLogLine();
			string sField, sSep, sRequest = null, sQuery = "", sDate = null, sTime = null, sStatus = "", sBytes = "-";
			int iPos, iEnd;

			if (saFormat.GetLength(0) == 0 || !sLine.StartsWith(saFormat[0, 0], StringComparison.Ordinal))
				return null;
			iPos = saFormat[0, 0].Length;

			for (int i = 0; i < saFormat.GetLength(0); i++)
			{
				// an empty separator (only the last one may be empty) takes the rest of the line
				sSep = saFormat[i, 2];
				iEnd = (sSep == "") ? sLine.Length : sLine.IndexOf(sSep, iPos, StringComparison.Ordinal);
				if (iEnd < 0)
					return null;
				sField = sLine.Substring(iPos, iEnd - iPos);
				iPos = iEnd + sSep.Length;

				switch (saFormat[i, 1])
				{
					case "h": oLine.Host = sField; break;
					case "t": oLine.Time = Fnc.HttpDateToDateTime(sField); break;
					case "r": sRequest = sField; break;
					case "s": sStatus = sField; break;
					case "b": sBytes = sField; break;
					// the IIS converter writes %E and %A where the Apache one writes %R and %U
					case "R": case "E": oLine.Referrer = sField; break;
					case "U": oLine.UserAgent = sField; break;
					// IIS writes '+' for the spaces of the user agent
					case "A": oLine.UserAgent = sField.Replace('+', ' '); break;
					case "L": sDate = sField; break;
					case "l": sTime = sField; break;
					case "m": oLine.Method = sField; break;
					case "f": oLine.Uri = sField; break;
					case "p": sQuery = sField; break;
				}
			}

			// request line "GET /path?query HTTP/1.1"
			if (sRequest != null)
			{
				string[] saRequest = sRequest.Split(' ');
				if (saRequest.Length < 2)
					return null;
				oLine.Method = saRequest[0];
				oLine.Uri = saRequest[1];
			}
			if (sQuery != "" && sQuery != "-")
				oLine.Uri += "?" + sQuery;

			// IIS: date and time in separate fields, in UTC
			if (sDate != null && sTime != null)
			{
				oLine.Time = Fnc.IISDateToDateTime(new DateTime(0), sDate, false);
				if (oLine.Time.Ticks != 0)
					oLine.Time = Fnc.IISTimeToDateTime(oLine.Time, sTime, true);
			}

			if (oLine.Referrer == "-")
				oLine.Referrer = "";
			if (oLine.UserAgent == "-")
				oLine.UserAgent = "";

			if (oLine.Time.Ticks == 0 || oLine.Uri == "" || !Int32.TryParse(sStatus, out oLine.Status))
				return null;
			if (sBytes != "-" && !Int64.TryParse(sBytes, out oLine.Bytes))
				return null;

			return oLine;
		}

		/// <summary>
		/// True when one of the include/ignore rules matches its field of the line: ' ' the whole
		/// line, 'h' host, 'f' requested file, 'R' referrer, 'U' user agent.
		/// </summary>
		private static bool MatchesLineRule(List<HlpMain.CProfileIncludeIgnoreLines> Rules, string sLine, CLogLine oLine)
		{
			string sField;
			foreach (HlpMain.CProfileIncludeIgnoreLines oRule in Rules)
			{
				switch (oRule.FieldID)
				{
					case ' ': sField = sLine; break;
					case 'h': sField = oLine.Host; break;
					case 'f': sField = oLine.Uri; break;
					case 'R': sField = oLine.Referrer; break;
					case 'U': sField = oLine.UserAgent; break;
					default: continue;
				}
				if (oRule.RegExPattern.IsMatch(sField))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds one valid line to the raw tables that UpdateStatistics reads.
		/// </summary>
		private void AddRawLine(CLogLine oLine)
		{
			CDateItem oDate = GetRawItem<CDateItem>(htDates, oLine.Time.Date);
			oDate.Date = oLine.Time.Date;
			AddHit(oDate, oLine);

			CHourItem oHour = GetRawItem<CHourItem>(htHours, oLine.Time.Hour);
			oHour.Hour = oLine.Time.Hour;
			AddHit(oHour, oLine);

			CStatusCodesItem oStatus = GetRawItem<CStatusCodesItem>(htStatusCodes, oLine.Status);
			oStatus.StatusCode = oLine.Status;
			oStatus.Key = oLine.Status.ToString();
			AddHit(oStatus, oLine);

			CFileItem oFile = GetRawItem<CFileItem>(priv_IsSingleFile ? htRawFilesOneFile : htRawFiles, oLine.Uri);
			oFile.FileName = oLine.Uri;
			AddHit(oFile, oLine);

			if (oLine.Referrer != "")
			{
				CFileReferrerItem oFileReferrer = GetRawItem<CFileReferrerItem>(priv_IsSingleFile ? htRawFileReferrersOneFile : htRawFileReferrers, oLine.Uri + "|" + oLine.Referrer);
				oFileReferrer.Key = oLine.Uri + "|" + oLine.Referrer;
				oFileReferrer.FileName = oLine.Uri;
				oFileReferrer.Referrer = oLine.Referrer;
				AddHit(oFileReferrer, oLine);

				CReferrerItem oReferrer = GetRawItem<CReferrerItem>(priv_IsSingleFile ? htRawReferrersOneFile : htRawReferrers, oLine.Referrer);
				oReferrer.Referrer = oLine.Referrer;
				AddHit(oReferrer, oLine);
			}

			CRequestItem oRequest = null;
			switch (oLine.Method.ToUpper())
			{
				case "HEAD":
					oRequest = GetRawItem<CRequestItem>(priv_IsSingleFile ? htRequestsHeadOneFile : htRequestsHead, oLine.Uri);
					Fnc.SplitNameAndParams(oLine.Uri, ref oRequest.FileName, ref oRequest.FileParams);
					break;
				case "GET":
					oRequest = GetRawItem<CRequestItem>(priv_IsSingleFile ? htRawRequestsGetOneFile : htRawRequestsGet, oLine.Uri);
					oRequest.FileName = oLine.Uri;
					break;
				case "POST":
					oRequest = GetRawItem<CRequestItem>(priv_IsSingleFile ? htRawRequestsPostOneFile : htRawRequestsPost, oLine.Uri);
					oRequest.FileName = oLine.Uri;
					break;
			}
			if (oRequest != null)
				AddHit(oRequest, oLine);

			CHostItem oHost = GetRawItem<CHostItem>(priv_IsSingleFile ? htHostsOneFile : htHosts, oLine.Host);
			oHost.IPAddress = oLine.Host;
			oHost.IP = Fnc.IPStringToLong(oLine.Host);
			AddHit(oHost, oLine);

			CUserAgentItem oUserAgent = GetRawItem<CUserAgentItem>(priv_IsSingleFile ? htRawUserAgentsOneFile : htRawUserAgents, oLine.UserAgent);
			oUserAgent.UserAgent = oLine.UserAgent;
			AddHit(oUserAgent, oLine);

			if (oLine.Status >= 400)
			{
				// errors are merged by status code and file, so the file is stored without parameters
				string sFile = Fnc.GetFileAndPathFromUnixPath(oLine.Uri);
				string sReferrer = oLine.Referrer;
				if (sReferrer == "")
					sReferrer = priv_Profile.Report.ErrorsNoRefUseIP ? oLine.Host : priv_DefaultValues.NoReferrerAvailable;
				string sKey = oLine.Status + "|" + sFile + "|" + sReferrer;

				CErrorFilesItem oError = GetRawItem<CErrorFilesItem>(priv_IsSingleFile ? htErrorFileRefsOneFile : htErrorFileRefs, sKey);
				oError.Key = sKey;
				oError.StatusCode = oLine.Status;
				oError.FileName = sFile;
				oError.Referrer = sReferrer;
				AddHit(oError, oLine);
			}
		}

		private static T GetRawItem<T>(Hashtable ht, object oKey) where T : CCounterItem, new()
		{
			T oItem = (T)ht[oKey];
			if (oItem == null)
			{
				oItem = new T();
				ht.Add(oKey, oItem);
			}
			return oItem;
		}

		/// <summary>
		/// Counts a line: every line in HitsTotal, 206 partial, 304 cached, other 2xx ok, other 3xx
		/// redirected, from 400 on error.
		/// </summary>
		private static void AddHit(CCounterItem oItem, CLogLine oLine)
		{
			oItem.HitsTotal++;
			oItem.BytesSent += oLine.Bytes;
			if (oLine.Status == 206)
				oItem.HitsPartial++;
			else if (oLine.Status == 304)
				oItem.HitsCached++;
			else if (oLine.Status >= 200 && oLine.Status < 300)
				oItem.HitsOk++;
			else if (oLine.Status >= 300 && oLine.Status < 400)
				oItem.HitsRedir++;
			else if (oLine.Status >= 400)
				oItem.HitsError++;
		}
	}
}
