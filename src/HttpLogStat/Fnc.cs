using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace HttpLogStat
{
	/// <summary>
	/// Diverse funktionen.
	/// </summary>
	public static class Fnc
	{
		#region - Command Line -

		/// <summary>
		/// Prüft, ob ein bestimmter Schalter in den Programmargumenten übergeben wurde.
		/// </summary>
		/// <param name="args">Programmargumente</param>
		/// <param name="sOption">Schalter, welcher geprüft werden soll (ohne Schalter-Präfix wie z.B. "-" oder "/")</param>
		/// <param name="bCaseSensitive">Groß-/Kleinschreibung beachten?</param>
		/// <returns></returns>
		public static bool OptionExists(string[] args, string sOption, bool bCaseSensitive)
		{
			string sVal;
			foreach (string arg in args)
			{
				if (arg.Length >= 1)
				{
					if (arg[0] == '-')
					{
						sVal = arg.Substring(1);
						// Two dashes are stripped as one prefix. Arguments without '-', '--' or
						// '/' are never options.
						if (arg.Length > 1 && arg[1] == '-')
							sVal = arg.Substring(2);
					}
					else if (arg[0] == '/')
					{
						sVal = arg.Substring(1);
					}
					else
					{
						continue;
					}

					if (bCaseSensitive)
					{
						if (sVal == sOption)
							return true;
					}
					else
					{
						if (sVal.ToLower() == sOption.ToLower())
							return true;
					}
				}
			}
			return false;

		}
		/// <summary>
		/// Prüft, ob ein bestimmter Schalter in den Programmargumenten übergeben wurde. Groß-/Kleinschreibung wird NICHT beachtet.
		/// </summary>
		/// <param name="args">Programmargumente</param>
		/// <param name="sOption">Schalter, welcher geprüft werden soll (ohne Schalter-Präfix wie z.B. "-" oder "/")</param>
		/// <returns></returns>
		public static bool OptionExists(string[] args, string sOption)
		{
			return OptionExists(args, sOption, false);
		}

		/// <summary>
		/// gibt den Wert zu einem Command-Line Schalter zurück
		/// </summary>
		/// <param name="Args">Programm-Argumente</param>
		/// <param name="sOption">Schalter für den der Wert ermittelt werden soll</param>
		/// <param name="bCaseSensitive">wenn wahr, wird Groß-/Kleinschreibung bei der Auswertung des Schalters beachtet</param>
		/// <param name="sDefaultValue">Rückgabewert falls der Schalter nicht vorhanden oder kein Wert hierfür eingegeben wurde</param>
		/// <returns></returns>
		public static string GetOptionValue(string[] Args, string sOption, bool bCaseSensitive, string sDefaultValue)
		{
			if (!bCaseSensitive) sOption = sOption.ToLower();

			for (int i = 0; i < Args.Length; i++)
			{
				if ((Args[i] != "")
					&& ((Args[i].Length >= (sOption.Length + 1))))
				{
					string sTemp = Args[i];

					// A leading "--" is removed before a single '-'. The earlier length check
					// makes Substring(0, 2) safe, since an argument here has at least two
					// characters for any non-empty option.
					if (sTemp.Substring(0, 2) == "--")
					{
						sTemp = sTemp.Substring(2);
					}
					else if (sTemp[0] == '/')
					{
						sTemp = sTemp.Substring(1);
					}
					else if (sTemp[0] == '-')
					{
						sTemp = sTemp.Substring(1);
					}

					if (!bCaseSensitive)
						sTemp = sTemp.ToLower();

					if (sTemp == sOption)
					{
						// Matched switches and their values are blanked in the caller's array. A
						// second call finds the next occurrence, and blanked entries are skipped.
						Args[i] = "";

						// The "-opt value" form takes the next argument as the value. A switch in
						// last position returns sDefaultValue.
						if (i < Args.Length - 1)
						{
							sTemp = Args[i + 1];
							Args[i + 1] = "";
							return sTemp;
						}
						else
							return sDefaultValue;//wenn Schalter gefunden wurde, aber kein Wert mehr nachfolgt!
					}
					else if (sTemp.StartsWith(sOption, StringComparison.Ordinal))
					{
						sTemp = sTemp.Substring(sOption.Length);
						if (sTemp.Length >= 1)
						{
							if (sTemp[0] == ':' || sTemp[0] == '=')
							{
								sTemp = sTemp.Substring(1);

								Args[i] = "";
								return sTemp;
							}
						}
					}
				}
			}

			return sDefaultValue;//wenn Schalter nicht gefunden wurde
		}

		/// <summary>
		/// gibt den Wert zu einem Command-Line Schalter zurück. Groß-/Kleinschreibung wird bei der Auswertung des Schalters NICHT beachtet
		/// </summary>
		/// <param name="Args">Programm-Argumente</param>
		/// <param name="sOption">Schalter für den der Wert ermittelt werden soll</param>
		/// <returns></returns>
		public static string GetOptionValue(string[] Args, string sOption)
		{
			return GetOptionValue(Args, sOption, false, "");
		}

		#endregion

		#region - HTTPLOGSTAT Files/Dirs -

		public static string ExpandEnvVars(string sFileName)
		{
			// Environment variables are expanded first, then the program's own placeholders.
			sFileName = Environment.ExpandEnvironmentVariables(sFileName);

			string sTemplateDir = Fnc.GetFileDir(HlpMain.Settings.Config.TemplatePath);
			// Without a configured template path the template directory falls back to AppPath +
			// "Templates".
			if (String.IsNullOrEmpty(sTemplateDir))
				sTemplateDir = HlpMain.Settings.Config.AppPath + "Templates";

			// AppPath is concatenated directly, so it is expected to end with a backslash. When it
			// is empty, the program placeholders stay unexpanded.
			if (!String.IsNullOrEmpty(HlpMain.Settings.Config.AppPath))
			{
				sFileName = sFileName.Replace("%HTTPLOGSTAT_APPDIR%", Fnc.RemovePathSlash(HlpMain.Settings.Config.AppPath));
				sFileName = sFileName.Replace("%HTTPLOGSTAT_LANGUAGEDIR%", HlpMain.Settings.Config.AppPath + "Languages");
				sFileName = sFileName.Replace("%HTTPLOGSTAT_TEMPLATEDIR%", sTemplateDir);
			}

			return sFileName;
		}


		#endregion

		#region - IP-Addresses -

		/// <summary>
		/// prüft ob der übergebene String eine syntaktisch korrekte IP-Adresse ist
		/// </summary>
		/// <param name="sHostIP"></param>
		/// <returns></returns>
		public static bool IsIPAddress(string sHostIP)
		{
			// Limit 5 makes an address with extra dots produce five parts, which is rejected.
			string[] sIPs = sHostIP.Split(new char[] { '.' }, 5);

			if (sIPs.Length != 4)
				return false;

			short iIP;
			for (int i = 0; i < 4; i++)
			{
				// Each part must have one to three characters. Int16 is wide enough for 999, so
				// the range check below decides.
				if (sIPs[i].Length < 1 || sIPs[i].Length > 3) return false;

				if (!Int16.TryParse(sIPs[i], out iIP))
					return false;

				if ((iIP < 0) || (iIP > 255))
					return false;
			}
			return true;
		}

		/// <summary>
		/// prüft ob der übergebene String aus dem IP-Adressformat besteht
		/// </summary>
		/// <param name="sHostIP"></param>
		/// <returns></returns>
		public static bool IsIPAddressFormat(string sHostIP)
		{
			int iDotCount = 0;
			for (int i = 0; i < sHostIP.Length; i++)
			{
				if (sHostIP[i] == '.')
				{
					iDotCount++;
					if (iDotCount > 3)
						return false;
				}
				else if ((sHostIP[i] < '0') || (sHostIP[i] > '9'))
					return false;
			}

			return iDotCount == 3;
		}

		/// <summary>
		/// konvertiert eine IP-Adresse aus String ins Long-Format. 
        /// Gibt -1 bei Fehler zurück.
		/// </summary>
		/// <param name="sIP"></param>
		/// <returns></returns>
		public static long IPStringToLong(string sIP)
		{
			// Convert IP address from string to numeric format (host byte order)
			if (!IsIPAddressFormat(sIP))
				return -1;

			try
			{
				IPAddress ip4 = IPAddress.Parse(sIP);
				byte[] bIP = ip4.GetAddressBytes();

				long iIP = (long)bIP[0] << 24;
				iIP += (long)bIP[1] << 16;
				iIP += (long)bIP[2] << 8;
				iIP += (long)bIP[3];

				return iIP;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// konvertiert ein IP-Adresse als Long-Wert in eine IP-Adresse als String (Bei Fehler wird leerer String zurückgegeben).
		/// </summary>
		/// <param name="iIP"></param>
		/// <returns></returns>
		public static string IPLongToString(long iIP)
		{
			try
			{
				// The number is passed to IPAddress.Parse as a decimal string, so the conversion
				// relies on Parse accepting a single number as an address. Any parse failure
				// yields "".
				IPAddress ip4 = IPAddress.Parse(iIP.ToString());
				return ip4.ToString();
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// konvertiert ein IP-Adresse als UInt-Wert in eine IP-Adresse als String (Bei Fehler wird leerer String zurückgegeben).
		/// </summary>
		/// <param name="iIP"></param>
		/// <returns></returns>
		public static string IPLongToString(uint iIP)
		{
			try
			{
				IPAddress ip4 = IPAddress.Parse(iIP.ToString());
				return ip4.ToString();
			}
			catch
			{
				return "";
			}
		}

		#endregion

		#region - File Functions -
		/// <summary>
		/// gibt den Dateinamen zurück. Bei fehlerhaften Übergabeparametern wird ein leerer String zurückgegeben.
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileName(string sFileName)
		{
			if (String.IsNullOrEmpty(sFileName))
				return "";

			// Cut at the last backslash or slash. Without either the result is "", even for a bare
			// name such as "test.txt".
			int iPos = sFileName.LastIndexOfAny(new char[] { '\\', '/' });
			if (iPos < 0)
				return "";

			return Fnc.StrMid(sFileName, iPos+1);
		}

		/// <summary>
		/// gibt den Dateititel (ohne Dateinamenserweiterung) zurück. Bei fehlerhaften Übergabeparametern wird ein leerer String zurückgegeben. 
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileTitle(string sFileName)
		{
			string sFile = GetFileName(sFileName);
			string sExt = GetFileExt(sFileName);

			// The extension is taken from the whole path and its dot removed too. For example
			// "C:\a\b.txt" gives "b.txt", 5-3-1 = 1, so the result is "b".
			int iPos = sFile.Length - sExt.Length;
			if (!String.IsNullOrEmpty(sExt))
				iPos--;

			// A negative position only happens when a dot sits in a directory part but not in the
			// name. The whole name is then returned.
			if (iPos < 0)
				iPos = sFile.Length;

			return sFile.Substring(0, iPos);
		}

		/// <summary>
		/// extrahiert die Dateinamenserweiterung einer Datei aus einem vollständigen Pfad
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileExt(string sFileName)
		{
			if (String.IsNullOrEmpty(sFileName))
				return "";

			int iPos = sFileName.LastIndexOf('.');
			if (iPos < 0)
				return "";

			return Fnc.StrMid(sFileName, iPos+1);
		}

		/// <summary>
		/// gibt den Pfad (immer mit Backslash am Ende) zurück. Falls der übergebene Parameter zwar einen Backslash oder Slash, aber keinen Pfad enthält (z.B. "\Test.txt"),
		/// oder weder Backslash noch Slash enthält, wird ein leerer String zurückgegeben. Bei fehlerhaften Übergabeparametern wird ebenso ein leerer String zurückgegeben.
		/// 
		/// Beispiele für Programmargument "Datei":
		///		"" oder "test.txt" = gibt leeren String zurück
		///		"\" = gibt leeren String zurück
		///		"\test.txt" = gibt leeren String zurück
		///		"D:" = gibt leeren String zurück
		///		"D:\test\test" = "D:\test\"
		///		"D:\test\test.txt" = "D:\test\"
		///		"D:\test\" = "D:\test\"
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFilePath(string sFileName)
		{
			if(String.IsNullOrEmpty(sFileName))
				return "";

			int iPos = sFileName.LastIndexOfAny(new char[] { '\\', '/' });
			if (iPos < 0)
				return "";

			return AddPathSlash(StrLeft(sFileName, iPos));
		}
		/// <summary>
		/// gibt den Pfad (immer OHNE Backslash am Ende) zurück. Falls der übergebene Parameter zwar einen Backslash, aber keinen Pfad enthält (z.B. "\Test.txt"), wird ein leerer String
		/// als Verzeichnis zurückgegeben. Bei fehlerhaften Übergabeparametern wird ebenso ein leerer String zurückgegeben.
		/// 
		/// Beispiele für Programmargument "Datei":
		///		"" oder "test.txt" = 1. Parameter ungültig -> gibt leeren String zurück
		///		"\" = 1. Parameter gültig aber immer noch ungültig für einen Dateinamen, da nur "Root" vorhanden -> gibt leeren String zurück
		///		"2.txt" = relativierter Dateiname mit gültigem Dateinamen -> gibt leeren String zurück
		///		"\test.txt" = 1. Parameter gültig aber immer noch ungültig für einen Dateinamen, da nur "Root" vorhanden -> gibt leeren String zurück
		///		"D:" = gibt leeren String zurück
		///		"D:\test\test" = "D:\test"
		///		"D:\test\test.txt" = "D:\test"
		///		"D:\test\" = "D:\test"
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileDir(string sFileName)
		{
			if (String.IsNullOrEmpty(sFileName))
				return "";

			int iPos = sFileName.LastIndexOf('\\');
			if (iPos < 0)
				return "";

			return StrLeft(sFileName, iPos);
		}
		#endregion

		#region - String Functions -
		/// <summary>
		/// Ersetzt das erste Vorkommen eines Substrings ohne Berücksichtigung der Groß-/Kleinschreibung.
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="sSearch"></param>
		/// <param name="sReplace"></param>
		/// <returns>den String mit den Ersetzungen</returns>
		public static string StrReplaceNoCase(string sText, string sSearch, string sReplace)
		{
			// Only the first match is replaced. Case is ignored through lowercasing with the
			// current culture.
			int iPos = Fnc.IndexOfString(sText, sSearch, 0, CultureInfo.CurrentCulture);
			if (iPos < 0)
				return sText;

			sText = sText.Remove(iPos, sSearch.Length);
			sText = sText.Insert(iPos, sReplace);

			return sText;
		}
		/// <summary>
		/// gibt die ersten x Zeichen eines Strings zurück
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="iLength"></param>
		/// <returns></returns>
		public static string StrLeft(string sString, int iLength)
		{
			if (sString == null)
				return "";

			if (iLength < 0)
				return "";

			if (iLength > sString.Length)
				iLength = sString.Length;

			return sString.Substring(0, iLength);
		}
		/// <summary>
		/// gibt den Teil eines Strings aus der Mitte zurück
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="iStart"></param>
		/// <param name="iLength"></param>
		/// <returns></returns>
		public static string StrMid(string sString, int iStart, int iLength)
		{
			if (sString == null)
				return "";

			// A length reaching past the end is cut to what remains. A start beyond the end or a
			// negative length gives "".
			if (iStart > sString.Length || iLength < 0)
				return "";

			if ((iStart + iLength) > sString.Length)
				iLength = sString.Length - iStart;

			return sString.Substring(iStart, iLength);
		}
		/// <summary>
		/// gibt den Teil eines Strings aus der Mitte zurück
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="iStart"></param>
		/// <returns></returns>
		public static string StrMid(string sString, int iStart)
		{
			if (sString == null)
				return "";

			if (iStart > sString.Length)
				return "";

			return sString.Substring(iStart, sString.Length - iStart);
		}
		/// <summary>
		/// gibt die letzten x Zeichen eines Strings zurück
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="iLength"></param>
		/// <returns></returns>
		public static string StrRight(string sString, int iLength)
		{
			if (sString == null)
				return "";

			if (iLength < 0)
				return "";

			if (iLength > sString.Length)
				iLength = sString.Length;

			return sString.Substring(sString.Length - iLength);
		}
		/// <summary>
		/// gibt den x-sten Teil eines Strings zurück
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="sDelim"></param>
		/// <param name="iPart"></param>
		/// <returns></returns>
		public static string StrPart(string sString, string sDelim, int iPart, StringSplitOptions SplitOption)
		{
			// iPart counts from 1; limit iPart+1 leaves the rest of the string in one trailing
			// piece.
			string[] strArr = sString.Split(new string[] { sDelim }, iPart + 1, SplitOption);

			if (strArr.Length >= iPart)
			{
				return strArr[iPart - 1];
			}

			return "";
		}

		/// <summary>
		/// gibt die Position eines Teilstrings zurück
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="sSearch"></param>
		/// <returns></returns>
		public static int IndexOfString(string sText, string sSearch, int iStart)
		{
			int j;
			int found = 0;
			if (sSearch == null)
				return -1;

			if (sSearch == "")
				return -1;

			if (iStart >= sText.Length)
				return -1;

			// Comparison is character by character and case-sensitive. A null or empty search text
			// and a start at or past the end give -1.
			int i1 = sText.IndexOf(sSearch[0], iStart);
			while (i1 > -1)
			{
				j = i1 + 1;
				for (found = 1; found < sSearch.Length; found++)
				{
					// A match that would run past the end cannot occur later either, so the search
					// ends here.
					if (j >= sText.Length)
						return -1;

					if (sText[j] != sSearch[found])
						break;

					j++;
				}

				if (found == sSearch.Length)
					return i1;

				i1 = sText.IndexOf(sSearch[0], i1 + 1);
			}
			return -1;
		}
		public static int IndexOfString(string sText, string sSearch)
		{
			return IndexOfString(sText, sSearch, 0);
		}

		/// <summary>
		/// gibt die Position eines Teilstrings zurück und berücksichtigt für die Groß-/Kleinschreibung die angegebene Kultur (Culture)
		/// </summary>
		/// <param name="sText"></param>
		/// <param name="sSearch"></param>
		/// <returns></returns>
		public static int IndexOfString(string sText, string sSearch, int iStart, CultureInfo ciCulture)
		{
			int j;
			int found = 0;
			if (sSearch == null)
				return -1;

			if (sSearch == "")
				return -1;

			if (iStart >= sText.Length)
				return -1;

			// Both strings are lowered before comparing, so the positions returned assume lowering
			// keeps the text length.
			sText = sText.ToLower(ciCulture);
			sSearch = sSearch.ToLower(ciCulture);

			int i1 = sText.IndexOf(sSearch[0], iStart);
			while (i1 > -1)
			{
				j = i1 + 1;
				for (found = 1; found < sSearch.Length; found++)
				{
					if (j >= sText.Length)
						return -1;

					if (sText[j] != sSearch[found])
						break;

					j++;
				}

				if (found == sSearch.Length)
					return i1;

				i1 = sText.IndexOf(sSearch[0], i1 + 1);
			}
			return -1;
		}
		#endregion

		#region - Encoding & Hash Functions -

		/// <summary>
		/// Wandelt einen HexString "AB10CD20" in einen UTF-8 konformen String "hex" um.
		/// </summary>
		/// <param name="sHexString">der zu Konvertierende Hex-String "AB10CD20"</param>
		/// <returns>der konvertierte UTF-8 konforme String</returns>
		public static string HexStrToStr(string sHexString)
		{
			int L = sHexString.Length;
			if (L < 2)
			{
				return "";
			}

			if ((L % 2) != 0)//ungerade Länge ist ungültig
			{
				return "";
			}

			byte[] HexBytes = new byte[L / 2];

			for (int i = 0; i < L; i += 2)
			{
				// Each pair of hex digits gives one byte. A non-hex pair throws FormatException to
				// the caller.
				HexBytes[i / 2] = Convert.ToByte(sHexString.Substring(i, 2), 16);
			}

			// Encoding.Default is the system ANSI code page, the same one StrToHexStr uses, so
			// both convert consistently.
			return Encoding.Default.GetString(HexBytes);
		}

		/// <summary>
		/// Wandelt einen String "hex" in einen HexString "AB10CD20" um.
		/// </summary>
		/// <param name="sString">der zu Konvertierende UTF-8 kompatible String "hex"</param>
		/// <returns>Hex-String "AB10CD20"</returns>
		public static string StrToHexStr(string sString)
		{
			byte[] bytes = Encoding.Default.GetBytes(sString);

			int L = bytes.Length;

			StringBuilder HexString = new StringBuilder(L * 2);

			for (int i = 0; i < L; i++)
			{
				// Prefixing "0" and taking the last two characters pads single digits. For example
				// 10 gives "A", which becomes "0A".
				HexString.Append(Fnc.StrRight("0" + Convert.ToByte(bytes[i]).ToString("X"), 2));
			}

			return HexString.ToString();
		}
		/// <summary>
		/// berechnet den SHA-1-Hash eines Strings
		/// </summary>
		/// <param name="sData"></param>
		/// <returns></returns>
		public static string SHA1String(string sData)
		{
			byte[] sha1Source = Encoding.Default.GetBytes(sData);
			SHA1 sha1 = new SHA1CryptoServiceProvider();
			byte[] Hash = sha1.ComputeHash(sha1Source);

			// The 20 hash bytes become 40 uppercase hex characters without separators.
			return BitConverter.ToString(Hash).Replace("-", "").ToUpper();
		}

		/// <summary>
		/// dekodiert einen URL-Pfad und schneidet eventuelle Parameter ab
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileAndPathFromUnixPath(string sFileName)
		{
			try
			{
				// Decoding comes before the cut, so encoded delimiters such as %3F also end the
				// path. A '+' in a path is itself, not a space. If decoding throws, the raw text is
				// used.
				sFileName = System.Web.HttpUtility.UrlDecode(sFileName.Replace("+", "%2B"));
			}
			catch
			{
			}

			int iPos = sFileName.IndexOfAny(CharArray_UrlFileNameDelims);
			if (iPos > -1)
				sFileName = Fnc.StrLeft(sFileName, iPos);

			return sFileName;
		}

		/// <summary>
		/// entnimmt einen UNIX-Pfad einen Dateinamen
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetFileNameFromUnixPath(string sFileName)
		{
			int iPos = sFileName.LastIndexOf('/');
			if (iPos < 0)
				return sFileName;

			sFileName = StrMid(sFileName, iPos + 1);

			// A name that still starts with '/' has its doubled slashes collapsed.
			if (sFileName.IndexOf('/') == 0)
				sFileName = sFileName.Replace("//", "/");

			return sFileName;
		}

		/// <summary>
		/// entnimmt einen UNIX-Pfad einen Ordner-Pfad
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetDirFromUnixPath(string sFileName)
		{
			int iPos = IndexOfString(sFileName, "://");
			if (iPos > -1)
			{
				int iPos2 = sFileName.IndexOf('/', iPos+3);
				if (iPos2 > -1)
					sFileName = sFileName.Remove(0, iPos2);
				else
					return "";
			}

			iPos = sFileName.LastIndexOf('/');
			if (iPos < 0)
				return sFileName;

			sFileName = StrLeft(sFileName, iPos);

			// A leading "//" left after cutting is collapsed to a single slash.
			if (IndexOfString(sFileName, "//") == 0)
				sFileName = sFileName.Replace("//", "/");

			return sFileName;
		}

		/// <summary>
		/// extrahiert die Dateinamenserweiterung einer Datei aus einem UNIX-Pfad (z.b http://www.foo.com/bar/test.html) 
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetExtFromUnixPath(string sFileName)
		{
			string sFilename = GetFileNameFromUnixPath(sFileName);

			//Extension ermitteln
			int iPos = sFilename.LastIndexOf('.');
			if (iPos < 0)
				return "";

			sFilename = StrMid(sFilename, iPos + 1);

			//wenn Referrer in HTML-Attributen nicht richtig "abgeschossen" wird,
			//enthält die Extension auch noch den HTML-Attribut-Wert (z.B. <img src="http://www.foo.com/text.js">),
			//diese Attributwerte müssen wir natürlich auch noch von der eigentlichen Dateiendung trennen!
			iPos = sFilename.LastIndexOfAny(CharArray_UrlFileExtEndDelims);
			if (iPos > -1)
				return StrMid(sFilename, 0, iPos);

			return sFilename;
		}


		/// <summary>
		/// extrahiert den korrekten Hostnamen aus einem Referer
		/// </summary>
		/// <param name="sHostName"></param>
		/// <returns></returns>
		public static string ExtractHostName(string sHostName, bool bIncludeProto, string sDefaultProto)
		{
			if (String.IsNullOrEmpty(sHostName))
				return "";

			//fängt mit zusätzlichem Doppelpunkt an und ist ein lokaler Pfad -> dann leeren String zurückgeben!
			if (IndexOfString(sHostName, @":\", 1) == 1)
				return "";

			string sProtocol = "";

			int iPos;
			//eventuell im Dateinamen enthaltenes Protokoll entfernen
			iPos = IndexOfString(sHostName, @"://", 0);
			if (iPos > -1)
			{
				sProtocol = StrLeft(sHostName, iPos);
				sHostName = sHostName.Remove(0, iPos + 3);
			}

			//eventuellen Port-Bereich/Dateinamen-Bereich entfernen
			sHostName = sHostName.TrimStart(CharArray_Slash);
			iPos = sHostName.IndexOfAny(CharArray_UrlPathPortDelims);
			if (iPos > -1)
				sHostName = Fnc.StrLeft(sHostName, iPos);

			//eventuelle Parameter am Ende abschneiden
			iPos = sHostName.IndexOfAny(CharArray_UrlFileNameDelims);
			if (iPos > -1)
				sHostName = Fnc.StrLeft(sHostName, iPos);

			//wenn kein Punkt (z.B. für die Top-Level-Domain) vorhanden ist, wird ein leerer String returniert
			sHostName = sHostName.TrimEnd(CharArray_HostNameTrimEnd); //zusätzlichen Punkt am Ende entfernen

			// Names without a dot, such as "localhost", yield "". The trailing dot was trimmed
			// first so "host." does not pass.
			if (sHostName.IndexOf('.') < 0)
				return "";

			if (sProtocol == "")
				sProtocol = sDefaultProto;

			if (bIncludeProto && sProtocol != "")
				return sProtocol + "://" + sHostName;
			else
				return sHostName;
		}
		/// <summary>
		/// extrahiert den korrekten Hostnamen aus einem Referer
		/// </summary>
		/// <param name="sHostName"></param>
		/// <returns></returns>
		public static string ExtractHostName(string sHostName, bool bIncludeProto)
		{
			return ExtractHostName(sHostName, bIncludeProto, "");
		}
		#endregion

		#region - Save & Load File -
		/// <summary>
		/// lädt eine Textdatei
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string LoadTextFile(string sFileName)
		{
			try
			{
				// Write and delete sharing lets a log still held open by the server be read. Any
				// error gives "", the same as an empty file.
				FileStream fsText = new FileStream(sFileName, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete);
				// With a byte order mark present, its encoding wins over Encoding.Default.
				StreamReader swText = new StreamReader(fsText, Encoding.Default, true);
				string sText = swText.ReadToEnd();

				swText.Close();
				fsText.Close();

				return sText;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// speichert eine Textdatei
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="sText"></param>
		/// <returns></returns>
		public static bool SaveTextFile(string sFileName, string sText)
		{
			try
			{
				// An existing file is overwritten; any error yields false.
				StreamWriter swText = new StreamWriter(sFileName, false, Encoding.Default);
				swText.Write(sText);
				swText.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region - HttpLogStat Files/Dirs -
		/// <summary>
		/// fügt einen Backshlash am Ende von einemPfad hin;
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		public static string AddPathSlash(string sPath)
		{
			// An empty path stays empty rather than becoming "\".
			if (String.IsNullOrEmpty(sPath))
				return "";

			if (StrRight(sPath, 1) != "\\")
				return sPath + "\\";

			return sPath;
		}
		/// <summary>
		/// entfernt einen am Ende von einemPfad angehängten Backshlash;
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		public static string RemovePathSlash(string sPath)
		{
			if (String.IsNullOrEmpty(sPath))
				return "";

			if (StrRight(sPath, 1) == "\\")
				return StrLeft(sPath, sPath.Length - 1);

			return sPath;
		}
		/// <summary>
		/// sucht den nächsten noch nicht vorhandenen Dateinamen (Präfix + laufende Nummer + Erweiterung) im angegebenen Verzeichnis
		/// </summary>
		/// <param name="sPath"></param>
		/// <param name="sPrefix"></param>
		/// <param name="sExt"></param>
		/// <returns></returns>
		public static string GetUniqueFileName(string sPath, string sPrefix, string sExt)
		{
			sPath = AddPathSlash(sPath);

			// A missing directory gives "" rather than a path.
			if (!Directory.Exists(sPath))
				return "";

			// Numbering starts at 1. For example prefix "report" and ext ".html" give
			// report1.html, then report2.html.
			int i = 1;
			string sFile = sPrefix + i.ToString() + sExt;

			while (File.Exists(sPath + sFile))
			{
				i++;
				sFile = sPrefix + i.ToString() + sExt;
			}

			return sPath + sFile;
		}

		#endregion

		#region - Arrays & Collections -
		static string[] HttpDateMonthNames = new string[] { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };

		public static int GetMonthByName(string sMonth)
		{
			// Unknown names give 0, because IndexOf returns -1. The month check in the parser
			// relies on this.
			return Array.IndexOf<string>(HttpDateMonthNames, sMonth.ToLower()) + 1;
		}
		#endregion

		#region - Datum & Zeit -

		/// <summary>
		/// The cached prefixes start as text with 'x' in them, so they cannot match a real numeric
		/// timestamp on the first call. They are static, so every call shares one cache and sees
		/// the prefix left by the previous call.
		/// </summary>
		static string priv_sLastHttpDate = "xx/xxx/xxxx:";
		static string priv_sLastHttpDateHours = "xx/xxx/xxxx:xx:";
		static int priv_iLastHttpDay = 0;
		static int priv_iLastHttpMonth = 0;
		static int priv_iLastHttpYear = 0;
		static int priv_iLastHttpHours = 0;
		/// <summary>
		/// gibt anhand einer HTTP-Log-Datei korrodierten Datums/Zeit-Angabe (dd/mmm/yyyy:hh:ii:ss zzzzz) eine DateTime-Struktur zurück (schnellste Variante).
		/// Falls die Konvertierung nicht klappt, wird eine DateTime-Struktur mit dem Wert "0" zurückgegeben.
		/// </summary>
		/// <param name="sDateTime"></param>
		/// <returns></returns>
		public static DateTime HttpDateToDateTime(string sDateTime)
		{
			if (String.IsNullOrEmpty(sDateTime))
				return new DateTime(0);

			bool SameDate = false;
			bool SameHours = false;

			int DateStartPos;
			int DateEndPos;

			int iDay = 0;
			int iMonth = 0;
			int iYear = 0;
			int iHours = 0;
			int iMinutes = 0;
			int iSeconds = 0;
			int iOffsetMinutes = 0;

			try
			{
				// Fast path: the first 15 characters "dd/mmm/yyyy:hh:" match the previous call, so
				// day, month, year and hour are reused. The minute parse then starts after index
				// 14, the colon that ends the hour.
				if (Fnc.IndexOfString(sDateTime, priv_sLastHttpDateHours, 0) == 0)
				{
					iDay = priv_iLastHttpDay;
					iMonth = priv_iLastHttpMonth;
					iYear = priv_iLastHttpYear;
					iHours = priv_iLastHttpHours;
					SameDate = true;
					SameHours = true;
					DateEndPos = 14;
				}
				else
				{
					// Date-only fast path: "dd/mmm/yyyy:" (12 characters) matches the previous
					// call. Index 11 is the colon before the hour, so the hour parse starts right
					// after it.
					if (Fnc.IndexOfString(sDateTime, priv_sLastHttpDate, 0) == 0)
					{
						iDay = priv_iLastHttpDay;
						iMonth = priv_iLastHttpMonth;
						iYear = priv_iLastHttpYear;
						SameDate = true;
						DateEndPos = 11;
					}
					else
					{
						//TAG
						DateEndPos = sDateTime.IndexOf('/');
						if (DateEndPos > 0)
						{
							// Subtracting 48 turns a character '0'..'9' into its digit value. Any
							// other character gives a value the range check below rejects, or a
							// negative or large number that fails later in the DateTime
							// constructor.
							iDay = (sDateTime[0] - 48) * 10 + sDateTime[1] - 48;
						}
						if (iDay < 1 || iDay > 31)
							return new DateTime(0);

						//MONAT
						DateStartPos = DateEndPos + 1;
						DateEndPos = sDateTime.IndexOf('/', DateStartPos);
						if (DateEndPos > DateStartPos)
						{
							iMonth = GetMonthByName(Fnc.StrMid(sDateTime, DateStartPos, DateEndPos - DateStartPos));
						}
						else //wenn für den Monat kein Endzeichen '/' vorhanden ist, stimmt das Format auch nicht!
						{
							return new DateTime(0);
						}

						if (iMonth < 1 || iMonth > 12)
							return new DateTime(0);

						//JAHR
						DateStartPos = DateEndPos + 1;
						DateEndPos = sDateTime.IndexOf(':', DateStartPos);
						if (DateEndPos > DateStartPos)
						{
							iYear = (sDateTime[DateStartPos] - 48) * 1000 +
									(sDateTime[DateStartPos + 1] - 48) * 100 +
									(sDateTime[DateStartPos + 2] - 48) * 10 +
									sDateTime[DateStartPos + 3] - 48;
						}

						if (iYear < 1000 || iYear > 9999)
							return new DateTime(0);
					}

					//STUNDE
					DateStartPos = DateEndPos + 1;
					DateEndPos = sDateTime.IndexOf(':', DateStartPos);
					if (DateEndPos > DateStartPos)
					{
						iHours = (sDateTime[DateStartPos] - 48) * 10 +
								 (sDateTime[DateStartPos + 1] - 48);
					}

					if (iHours < 0 || iHours > 23)
						return new DateTime(0);
				}

				//MINUTE
				DateStartPos = DateEndPos + 1;
				DateEndPos = sDateTime.IndexOf(':', DateStartPos);
				if (DateEndPos > DateStartPos)
				{
					iMinutes = (sDateTime[DateStartPos] - 48) * 10 +
							   (sDateTime[DateStartPos + 1] - 48);
				}

				if (iMinutes < 0 || iMinutes > 59)
					return new DateTime(0);

				//SEKUNDE
				DateStartPos = DateEndPos + 1;
				DateEndPos = sDateTime.IndexOf(' ', DateStartPos);
				if (DateEndPos > DateStartPos)
				{
					iSeconds = (sDateTime[DateStartPos] - 48) * 10 +
							   (sDateTime[DateStartPos + 1] - 48);
				}

				if (iSeconds < 0 || iSeconds > 59)
					return new DateTime(0);

				//UTC-OFFSET ("+0200") 
				bool bMinus = false;
				DateStartPos = DateEndPos + 1;
				// The offset is read only when at least five characters follow the space.
				// Otherwise the stamp is treated as UTC with no offset.
				if (DateStartPos + 4 < sDateTime.Length)
				{
					if (sDateTime[DateStartPos] == '+')
						DateStartPos++;
					else if (sDateTime[DateStartPos] == '-')
					{
						bMinus = true;
						DateStartPos++;
					}

					// The offset "hhmm" becomes minutes; for example "0200" gives 2*60+0 = 120.
					iOffsetMinutes = ((sDateTime[DateStartPos] - 48) * 10 + (sDateTime[DateStartPos + 1] - 48)) * 60
									   + (sDateTime[DateStartPos + 2] - 48) * 10 + sDateTime[DateStartPos + 3] - 48;

					//iOffsetMinutes relativiert sich wie folgt 
					//UTC = 0:00
					//CET = +1:00 = -60 Minuten (Greenwich liegt ja eine Stunde "hinter" CET-Time!)
					if (!bMinus)
						iOffsetMinutes = - iOffsetMinutes;
				}

				//zuerst als UTC erstellen
				DateTime dtDate = new DateTime(iYear, iMonth, iDay, iHours, iMinutes, iSeconds, DateTimeKind.Utc);
				//UTC-Offset beachten (vom Datum abziehen, danach wird die UTC-Zeit in Lokalzeit umgewandelt)
				if (iOffsetMinutes != 0)
					dtDate = dtDate.AddMinutes(iOffsetMinutes);

				//Tag und Monat ins Gedächtnis merken, so dass der String nicht jedes mal wieder analysiert werden muss
				if (!SameDate)
				{
					// The cache is updated only after the whole stamp has parsed into a valid
					// DateTime. A stamp that fails never replaces the cached prefix.
					priv_sLastHttpDate = Fnc.StrLeft(sDateTime, 12);
					priv_iLastHttpDay = iDay;
					priv_iLastHttpMonth = iMonth;
					priv_iLastHttpYear = iYear;
				}

				//Stunden ins Gedächtnis merken, so dass der String nicht jedes mal wieder analysiert werden muss
				if (!SameHours)
				{
					priv_sLastHttpDateHours = Fnc.StrLeft(sDateTime, 15);
					priv_iLastHttpHours = iHours;
				}

				//UTC-Zeit muss erst jetzt nach konvertiert werden!
				return dtDate.ToLocalTime();
			}
			catch
			{
				// Any index or range failure while parsing lands here. Callers test for the value
				// with 0 ticks, not for an exception.
				return new DateTime(0);
			}
		}



		/// <summary>
		/// gibt anhand einer IIS-W3C-Log-Datei korrodierten Datums-Angabe (yyyy-mm-dd) mit der Uhrzeit des ersten Parameters als DateTime-Struktur zurück. 
		/// Falls die Konvertierung nicht klappt, wird eine DateTime-Struktur mit dem Wert "0" zurückgegeben.
		/// </summary>
		/// <param name="dtDateTime"></param>
		/// <param name="sDate"></param>
		/// <param name="bIsUTC"></param>
		/// <returns></returns>
		public static DateTime IISDateToDateTime(DateTime dtDateTime, string sDate, bool bIsUTC)
		{
			if (String.IsNullOrEmpty(sDate))
				return new DateTime(0);

			int StartPos;
			int EndPos;

			int iDay = 0;
			int iMonth = 0;
			int iYear = 0;

			try
			{
				//JAHR
				StartPos = 0;
				EndPos = sDate.IndexOf('-', StartPos);
				if (EndPos == -1)
				{
					return new DateTime(0);
				}
				// At least four characters must precede the first '-'. Otherwise the year stays 0
				// and is rejected.
				if (EndPos >= 4)
				{
					iYear = (sDate[StartPos] - 48) * 1000 +
							(sDate[StartPos + 1] - 48) * 100 +
							(sDate[StartPos + 2] - 48) * 10 +
							sDate[StartPos + 3] - 48;
				}
				if (iYear < 1000 || iYear > 9999)
					return new DateTime(0);

				//MONAT
				StartPos = EndPos + 1;
				EndPos = sDate.IndexOf('-', StartPos);
				if (EndPos == -1)
				{
					return new DateTime(0);
				}
				if (EndPos >= 2)
				{
					iMonth = (sDate[StartPos] - 48) * 10 +
							 sDate[StartPos + 1] - 48;
				}
				if (iMonth < 1 || iMonth > 12)
					return new DateTime(0);

				//TAG
				StartPos = EndPos + 1;
				EndPos = StartPos + 4;
				if (EndPos >= 2)
				{
					iDay = (sDate[StartPos] - 48) * 10 +
						   sDate[StartPos + 1] - 48;
				}
				if (iDay < 1 || iDay > 31)
					return new DateTime(0);

				//zuerst als UTC erstellen
				DateTime dtDate = new DateTime(iYear, iMonth, iDay, dtDateTime.Hour, dtDateTime.Minute, dtDateTime.Second, DateTimeKind.Utc);
				//bei UTC-Angabe in Lokalzeit umwandeln
				if (bIsUTC)
					return dtDate.ToLocalTime();
				else
					return dtDate;
			}
			catch
			{
				return new DateTime(0);
			}
		}
		/// <summary>
		/// gibt anhand einer IIS-W3C-Log-Datei korrodierten Zeit-Angabe (hh:ii:ss) mit der Datums-Angabe des ersten Parameters als DateTime-Struktur zurück. 
		/// Falls die Konvertierung nicht klappt, wird eine DateTime-Struktur mit dem Wert "0" zurückgegeben.
		/// </summary>
		/// <param name="dtDateTime"></param>
		/// <param name="sTime"></param>
		/// <param name="bIsUTC"></param>
		/// <returns></returns>
		public static DateTime IISTimeToDateTime(DateTime dtDateTime, string sTime, bool bIsUTC)
		{
			if (String.IsNullOrEmpty(sTime))
				return new DateTime(0);

			int StartPos;
			int EndPos;

			int iHours = 0;
			int iMinutes = 0;
			int iSeconds = 0;

			try
			{
				//STUNDE
				StartPos = 0;
				EndPos = sTime.IndexOf(':', StartPos);
				if (EndPos == -1)
				{
					return new DateTime(0);
				}
				if (EndPos >= 2)
				{
					iHours = (sTime[StartPos] - 48) * 10 +
							 sTime[StartPos + 1] - 48;
				}
				if (iHours < 0 || iHours > 23)
					return new DateTime(0);

				//MINUTE
				StartPos = EndPos + 1;
				EndPos = sTime.IndexOf(':', StartPos);
				if (EndPos == -1)
				{
					return new DateTime(0);
				}
				if (EndPos >= 2)
				{
					iMinutes = (sTime[StartPos] - 48) * 10 +
							   sTime[StartPos + 1] - 48;
				}
				if (iMinutes < 0 || iMinutes > 59)
					return new DateTime(0);

				//SEKUNDE
				StartPos = EndPos + 1;
				EndPos = StartPos + 2;
				if (EndPos >= 2)
				{
					iSeconds = (sTime[StartPos] - 48) * 10 +
							   sTime[StartPos + 1] - 48;
				}
				if (iSeconds < 0 || iSeconds > 59)
					return new DateTime(0);

				//zuerst als UTC erstellen
				DateTime dtDate = new DateTime(dtDateTime.Year, dtDateTime.Month, dtDateTime.Day, iHours, iMinutes, iSeconds, DateTimeKind.Utc);
				//bei UTC-Angabe in Lokalzeit umwandeln
				if (bIsUTC)
					return dtDate.ToLocalTime();
				else
					return dtDate;
			}
			catch
			{
				return new DateTime(0);
			}
		}


		#endregion

		private static char[] CharArray_UrlFileNameDelims = new char[] { '?', '&', '#', '=' };
		private static char[] CharArray_UrlPathPortDelims = new char[] { '/', ':' };
		private static char[] CharArray_UrlFileExtEndDelims = new char[] { '/', '"' };
		private static char[] CharArray_UrlAttribDelim = new char[] { '&' };
		private static char[] CharArray_UrlAttribValueDelim = new char[] { '=' };
		private static char[] CharArray_DateTimeDelims = new char[] { '/', ':', ' ' };
		private static char[] CharArray_HostNameTrimEnd = new char[] { '.' };
		private static char[] CharArray_Slash = new char[] { '/' };

		/// <summary>
		/// teilt einen UrlRequest in den Filenamen und die Parameter auf
		/// </summary>
		/// <param name="sRequest"></param>
		/// <param name="sFilename"></param>
		/// <param name="sParams"></param>
		/// <returns></returns>
		public static bool SplitNameAndParams(string sRequest, ref string sFilename, ref string sParams)
		{
			int iPos;

			iPos = sRequest.IndexOfAny(CharArray_UrlFileNameDelims);
			if (iPos > -1)
			{
				// The request is split at the first '?', '&', '#' or '=', which is dropped. The
				// result is always true.
				sFilename = StrLeft(sRequest, iPos);
				sParams = StrMid(sRequest, iPos + 1);
			}
			else
			{
				sFilename = sRequest;
				sParams = "";
			}

			return true;
		}
		/// <summary>
		/// trennt einen URL-Referer in den Pfadbereich und den Parameterbereich auf und gibt die einzelnen Referer-Parameter in eine Hash-Table
		/// </summary>
		/// <param name="sReferrer"></param>
		/// <param name="sRefUrl"></param>
		/// <param name="htRefParams"></param>
		/// <returns></returns>
		public static bool SplitReferrer(string sReferrer, bool bDecodeParams, ref string sRefUrl, ref Hashtable htRefParams)
		{
			// The split point is the first '?', '&', '#' or '='. Without one, false is returned
			// and htRefParams is left unchanged.
			int iPos = sReferrer.IndexOfAny(CharArray_UrlFileNameDelims);
			if (iPos < 0)
				return false;

			sRefUrl = StrLeft(sReferrer, iPos);

			// At most 100 pieces are produced; anything beyond the 99th '&' stays in the last
			// piece.
			string[] splParams = StrMid(sReferrer, iPos + 1).Split(CharArray_UrlAttribDelim, 100);

			// The table is cleared only after a split point has been found.
			htRefParams.Clear();

			if (splParams.Length < 1)
				return true;

			string[] splVal;
			for (int i = 0; i < splParams.Length; i++)
			{
				// Limit 3 means a pair such as "a=b=c" yields three parts and is skipped. Only
				// clean name=value pairs are kept.
				splVal = splParams[i].Split(CharArray_UrlAttribValueDelim, 3);
				if (splVal.Length == 2)
				{
					// For duplicate parameter names the first occurrence wins.
					if (!htRefParams.ContainsKey(splVal[0]))
					{
						if (bDecodeParams)
							splVal[1] = System.Web.HttpUtility.UrlDecode(splVal[1]);

						htRefParams.Add(splVal[0], splVal[1]);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// ersetzt verschiedene strings in einem Dictionary durch andere Strings
		/// verwendet die Regex-Funktion Replace
		/// </summary>
		/// <param name="sTarget">Ausgangsstring</param>
		/// <param name="dictSearchReplace">zuordnung Search => Replace</param>
		/// <returns>Ausgabestring</returns>
		public static string MultiReplace(string sTarget, Dictionary<string, string> dictSearchReplace)
		{
			string[] keys = new string[0];

			Array.Resize(ref keys, dictSearchReplace.Keys.Count);
			dictSearchReplace.Keys.CopyTo(keys, 0);

			// The keys are joined unescaped into one regex alternation. The matched text is then
			// looked up as a key, so each key must match only its own literal text or the lookup
			// throws.
			return Regex.Replace(
				sTarget,
				@"(" + String.Join(@"|", keys) + ")",
				delegate(Match m) { return dictSearchReplace[m.Value]; }
			);
		}

		/// <summary>
		/// ersetzt mehrere Zeichen in einem String gegen ein einzelnes
		/// </summary>
		/// <param name="sString"></param>
		/// <param name="sFromChars"></param>
		/// <param name="chToChar"></param>
		/// <returns></returns>
		public static string MultiCharReplace(string sString, string sFromChars, char chToChar)
		{
			for (int i = 0; i < sFromChars.Length; i++)
			{
				sString = sString.Replace(sFromChars[i], chToChar);
			}

			return sString;
		}

		private static char[] CharArray_InvalidFileNameChars = new char[] { '<', '>', '|', '"', ':', '\\', '/', '?', '*' };
		/// <summary>
		/// prüft ob ein Dateiname Windows-kompatibel ist
		/// </summary>
		/// <param name="sFileName">Dateiname ohne Pfad</param>
		/// <returns>Boolean-Wert</returns>
		public static bool IsValidFileName(string sFileName)
		{
			for (int i = 0; i < sFileName.Length; i++)
			{
				for (int j = 0; j < CharArray_InvalidFileNameChars.Length; j++)
				{
					if (sFileName[i] == CharArray_InvalidFileNameChars[j])
						return false;
				}
			}

			return true;
		}
		/// <summary>
		/// erstellt aus einem Dateinamen einen Windows-kompatiblen Dateinamen
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string MakeValidFileName(string sFileName)
		{
			// Every character from the invalid list becomes '_'.
			return MultiCharReplace(sFileName, new string(Fnc.CharArray_InvalidFileNameChars), '_');
		}

		#region -- DNS - HOSTNAME --
		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="sIP"></param>
		/// <returns></returns>
		public static string GetHostNameByIP(string sIP)
		{
			try
			{
				IPHostEntry d = Dns.GetHostEntry(sIP);
				return d.HostName;
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="iIP"></param>
		/// <returns></returns>
		public static string GetHostNameByIP(uint iIP)
		{
			try
			{
				// The number goes through IPAddress.Parse as a decimal string, as in
				// IPLongToString.
				IPHostEntry d = Dns.GetHostEntry(IPAddress.Parse(iIP.ToString()));
				return d.HostName;
			}
			catch
			{
				return "";
			}
		}



		public static ManualResetEvent AsyncResetAllDone = null;


		private class AsyncRequestState
		{
			public IPHostEntry host;
			// Each lookup has its own event, so a late answer to an earlier lookup cannot wake a
			// later one.
			public ManualResetEvent done = new ManualResetEvent(false);

			public AsyncRequestState()
			{
				host = null;
			}
		}

		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="sIP"></param>
		/// <returns></returns>
		public static string AsyncGetHostNameByIP(string sIP, int iTimeout)
		{
			// The static field holds the event of the latest lookup.
			AsyncRequestState state = new AsyncRequestState();
			AsyncResetAllDone = state.done;
			// The callback fills state.host and signals the lookup's own event. If the wait times
			// out first, host is still null and "" is returned; a late callback can still write
			// into the abandoned state.
			Dns.BeginGetHostEntry(sIP, new AsyncCallback(AsyncGetHostEntryCallback), state);

			state.done.WaitOne(iTimeout, false);

			if (state.host == null)
				return "";
			else
				return state.host.HostName;
		}
		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="iIP"></param>
		/// <returns></returns>
		public static string AsyncGetHostNameByIP(uint iIP, int iTimeout)
		{
			return AsyncGetHostNameByIP(Fnc.IPLongToString(iIP), iTimeout);
		}
		/// <summary>
		/// Async-Callback-Function for the Dns.BeginGetHostEntry()-Method
		/// </summary>
		/// <param name="ar"></param>
		private static void AsyncGetHostEntryCallback(IAsyncResult ar)
		{
			try
			{
				AsyncRequestState state = (AsyncRequestState)ar.AsyncState;

				// A failed lookup throws here; the event is set all the same, so the caller gets ""
				// at once.
				IPHostEntry dnsEntry = Dns.EndGetHostEntry(ar);

				state.host = dnsEntry;

				state.done.Set();
			}
			catch
			{
				((AsyncRequestState)ar.AsyncState).done.Set();
			}
		}


		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="sIP"></param>
		/// <returns></returns>
		public static string AsyncResolve(string sIP, int iTimeout)
		{
			AsyncRequestState state = new AsyncRequestState();
			AsyncResetAllDone = state.done;
			Dns.BeginResolve(sIP, new AsyncCallback(AsyncResolveCallback), state);

			state.done.WaitOne(iTimeout, false);

			if (state.host == null)
				return "";
			else
				return state.host.HostName;
		}
		/// <summary>
		/// gibt den Hostnamen anhand der IP-Adresse zurück
		/// </summary>
		/// <param name="iIP"></param>
		/// <returns></returns>
		public static string AsyncResolve(uint iIP, int iTimeout)
		{
			return AsyncResolve(Fnc.IPLongToString(iIP), iTimeout);
		}
		/// <summary>
		/// Async-Callback-Function for the Dns.BeginResolve()-Method
		/// </summary>
		/// <param name="ar"></param>
		private static void AsyncResolveCallback(IAsyncResult ar)
		{
			try
			{
				AsyncRequestState state = (AsyncRequestState)ar.AsyncState;

				IPHostEntry dnsEntry = Dns.EndResolve(ar);

				state.host = dnsEntry;

				state.done.Set();
			}
			catch
			{
				((AsyncRequestState)ar.AsyncState).done.Set();
			}
		}

		#endregion


		/// <summary>
		/// gibt die Dateien des angegebenen Verzeichnisses zurück, deren Namen genau der Dateimaske entsprechen
		/// </summary>
		/// <param name="sPath"></param>
		/// <returns></returns>
		public static string[] GetFiles(string sPath, string sFileMask, SearchOption soSearchOption)
		{
			string[] Files = new string[0];

			// The system file mask is checked again below with an anchored regex. The raw result
			// from Directory.GetFiles can include names that do not match the mask exactly.
			Files = Directory.GetFiles(sPath, sFileMask, soSearchOption); //muss für den Rest der Filterung wieder auf allen Dateien basieren, da sonst die Datei-Masken-Filter nicht richtig funktionieren
			
			if (Files.Length == 0)
				return Files;

			// The mask is turned into a regex in which every other character stands for itself. For
			// example "*.log" becomes "^.*\.log$". A '?' becomes ".?", so it matches zero or one
			// character.
			sFileMask = Regex.Escape(sFileMask);
			sFileMask = sFileMask.Replace(@"\*", ".*");
			sFileMask = sFileMask.Replace(@"\?", ".?");

			sFileMask = @"^" + sFileMask + "$"; //sonst sind Subtring im Ergebnis enthalten "asdf.123abc.de" , aber nur "abc.de" gefordert

			Regex r = new Regex(sFileMask, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

			ArrayList alFiles = new ArrayList();

			foreach (string file in Files)
			{
				// Only the name after the last backslash or slash is tested, so directory parts of
				// the path never affect the match.
				if (r.IsMatch(Fnc.GetFileName(file)))
					alFiles.Add(file);
			}

			return (string[])alFiles.ToArray(typeof(string));
		}

		/// <summary>
		/// Parsed eine CSV-Line und gibt die einzelnen Felder als string[] zurück. Die Funktion kann die gängigen CSV-Formate bzw.
		/// die Escapeing-Varianten mit doppelten " in AS-Feldern. Wichtig bei dieser Funktion ist, dass die Felder auch leer sein können '||'
		/// und so kein Problem mit dem letzten '\n' entsteht, da die Funktion am ENDE der Felder auch noch leere felder erstellt.
		/// ZUerst ein '\n\n' kann es nicht geben! 
		/// </summary>
		/// <param name="sLine">die Zeile welche geparst werden soll (wichtig ist dass auch das \n mit drin ist)</param>
		/// <param name="cDelimiter">der Delimiter ';' (kann auch ein Tab sein z.b. '\t')</param>
		/// <param name="cQuote">das zeichen für ein in Anführungszeichen gesetzten Feld '"'</param>
		/// <param name="iMaxFields">die Zeile wird nur noch bis zum x-ten Feld geparst</param>
		/// <returns>alle Felder</returns>
		public static string[] ParseCsvLine(string sLine, char cDelimiter, char cQuote, int iMaxFields)
		{
			// With equal delimiter and quote characters a field boundary cannot be told apart, so
			// no fields are returned.
			if (cDelimiter == cQuote)
			{
				return new string[0];
			}

			// Reuse results array
			List<string> al = new List<string>();

			// Temporary space for processing each field
			StringBuilder sb = new StringBuilder();

			// Initialize values
			bool fQuotedField = false; //the field was set quoted

			bool fNextStartOfField = true;
			
			int i = 0;
			int linelen = sLine.Length;

			while (i < linelen)
			{
				char c = sLine[i];

				// Quote character ?
				if (c == cQuote)
				{
					// Inside a quoted field a doubled quote stands for one literal quote. For
					// example "a""b" yields a"b.
					if (fQuotedField && ((i + 1) < linelen) && (sLine[i + 1] == cQuote))
					{
						// Found an escaped quote character
						sb.Append(c);
						i += 2;
					}
					else
					{
						if (fNextStartOfField)
						{
							fQuotedField = true;
							fNextStartOfField = false;
						}
						else
						{
							// A quote in the middle of a field toggles quoting, so the text
							// between such quotes may contain delimiters.
							fQuotedField = !fQuotedField;
						}
						i++; // Advance to next character
					}
				}
				else if ((c == cDelimiter) && (!fQuotedField))
				{
					// Found a field breaker
					al.Add(sb.ToString());

					// Parsing stops once iMaxFields fields are collected; the rest of the line is
					// ignored.
					if (al.Count >= iMaxFields)
					{
						return al.ToArray();
					}

					sb.Length = 0;

					fNextStartOfField = true;
					i++; // Advance to next character
				}
				else
				{
					sb.Append(c);
					fNextStartOfField = false;
					i++; // Advance to next character
				}
			}

			// A line ending in a delimiter still yields a trailing empty field, so "a;b;" gives
			// "a", "b", "". An empty line gives one empty field.
			if ((sb.Length > 0) || fNextStartOfField)
				al.Add(sb.ToString()); // Record any remaining field data

			return al.ToArray();
		}

		/// <summary>
		/// Wrapper von ParseCsvLine(string sLine, char cDelimiter, char cQuote, int iMaxFields), liefert ohne Angabe
		/// des iMaxFields bis maximal 999 Teile zurück.
		/// </summary>
		/// <param name="sLine"></param>
		/// <param name="cDelimiter"></param>
		/// <param name="cQuote"></param>
		/// <returns></returns>
		public static string[] ParseCsvLine(string sLine, char cDelimiter, char cQuote)
		{
			return Fnc.ParseCsvLine(sLine, cDelimiter, cQuote, 999);
		}
	}
}
