/*
 * Builds a table of translated UI strings from plain-text ".lng" files in LanguagePath and returns
 * them by id, falling back to caller-supplied default text. The two Update methods list the
 * language files in a menu or combo box, with the built-in default language first. LoadLanguage
 * fills the shared static table, and can layer a chosen language over a fallback one. Str looks up
 * a string and fills in numbered placeholders. All state is static, so the most recent
 * LoadLanguage call decides what every Str call returns.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web;
using System.Windows.Forms;

internal class Lng
{
    /// <summary>
    /// Maps string ids to text whose escapes are already expanded; it is shared by every load and
    /// lookup.
    /// </summary>
    private static Hashtable htLanguage = new Hashtable();
    /// <summary>
    /// Joined directly to the language name and ".lng", so it must be empty or end with a path
    /// separator.
    /// </summary>
    public static string LanguagePath = "";
    public static string CurrentLanguage = "";
    public const string DefaultLanguageName = "Deutsch (intern)";
    public const string FallbackLanguageName = "English";

    //Liste aller verfuegbaren Sprachdateien in eine ToolstripMenuItem bzw. Combobox einlesen
    public static void UpdateLanguageListMenu(ToolStripMenuItem mnuItem, EventHandler onClick)
    {
        string sLanguageFile;
        ToolStripItem mnuLanguage;
        string[] saLangFiles = null;

        // The default entry needs no file and is added before the scan, so it stays even when the
        // scan fails.
        mnuItem.DropDownItems.Clear();
        mnuLanguage = mnuItem.DropDownItems.Add(DefaultLanguageName, null, onClick);
        ((ToolStripMenuItem)mnuLanguage).Checked = (CurrentLanguage == DefaultLanguageName);

        // A missing or unreadable LanguagePath makes GetFiles throw; the exception is swallowed
        // here, leaving only the default entry.
        try
        {
            saLangFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);

            foreach (string sFile in saLangFiles)
            {
                // Drops the four-character ".lng" extension, then keeps only the part after the
                // last backslash or slash, giving the name that LoadLanguage expects.
                sLanguageFile = sFile.Substring(0, sFile.Length - 4);
                sLanguageFile = sLanguageFile.Substring(sLanguageFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                mnuLanguage = mnuItem.DropDownItems.Add(sLanguageFile, null, onClick);
                ((ToolStripMenuItem)mnuLanguage).Checked = (sLanguageFile == CurrentLanguage);
            }
        }
        catch { }
    }
    public static void UpdateLanguageListComboBox(ComboBox cmbComboBox)
    {
        string sLanguageFile;
        string[] saLangFiles = null;

        cmbComboBox.Items.Clear();
        cmbComboBox.Items.Add(DefaultLanguageName);

        try
        {
            saLangFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);

            foreach (string sFile in saLangFiles)
            {
                sLanguageFile = sFile.Substring(0, sFile.Length - 4);
                // For example "C:\lang\English.lng" becomes "English".
                sLanguageFile = sLanguageFile.Substring(sLanguageFile.LastIndexOf('\\') + 1);
                cmbComboBox.Items.Add(sLanguageFile);
            }
        }
        catch { }

        //Aktuell eigestellte Sprache selektieren
        int i = cmbComboBox.Items.IndexOf(CurrentLanguage);
        // Selects the first item, the default language, when the current language has no entry.
        if ((i < 0) || (i >= cmbComboBox.Items.Count)) { i = 0; }
        cmbComboBox.SelectedIndex = i;
    }

    //Liste der Texte aus *.lng-Datei einlesen (Sprache wechseln)
    public static bool LoadLanguage(string sLanguageName)
    {
        return(LoadLanguage(sLanguageName, FallbackLanguageName));
    }
    /// <summary>
    /// Loads the fallback file into a cleared table, then the chosen file without clearing, so ids
    /// missing from the chosen file keep their fallback text. Asking for the fallback itself loads
    /// it only once.
    /// </summary>
    public static bool LoadLanguage(string sLanguageName, string sFallbackLanguageName)
    {
        if (sLanguageName == null) { sLanguageName = ""; }
        if (sFallbackLanguageName == null) { sFallbackLanguageName = ""; }
        if (sLanguageName.Equals(DefaultLanguageName, StringComparison.InvariantCultureIgnoreCase))
        {
            return LoadLanguage("", true);
        }
        else
        {
            if (sLanguageName.Equals(sFallbackLanguageName, StringComparison.InvariantCultureIgnoreCase))
            {
                sFallbackLanguageName = "";
            }
            if (sFallbackLanguageName != "")
            {
                LoadLanguage(sFallbackLanguageName, true);
                return LoadLanguage(sLanguageName, false);
            }
            else
            {
                return LoadLanguage(sLanguageName, true);
            }
        }
    }
    public static bool LoadLanguage(string sLanguageName, bool bClearLanguageStrings)
    {
        // Set first, so any failure below leaves the default language as current.
        CurrentLanguage = DefaultLanguageName;
        if (sLanguageName == null) { sLanguageName = ""; }
        string sLangFile = LanguagePath + sLanguageName + ".lng";

        // Clearing happens before the existence check, so a missing file still empties the table
        // and Str then returns default texts.
        if (bClearLanguageStrings) { htLanguage.Clear(); }

        if (!File.Exists(sLangFile)) { return false; }
        StreamReader srLang = null;
        try
        {
            srLang = new StreamReader(sLangFile);
            int iPos;
            string sString, sName, sValue;

            while (!srLang.EndOfStream)
            {
                // Only leading whitespace is trimmed; blank lines and lines starting with #, // or
                // ' are skipped.
                sString = srLang.ReadLine().TrimStart();

                if ((sString != "") &&
                    !sString.StartsWith("#") &&
                    !sString.StartsWith("//") &&
                    !sString.StartsWith("'")
                   )
                {
                    iPos = sString.IndexOf('=');
                    if (iPos >= 0)
                    {
                        // The key is everything before the first '=' and is not trimmed on the
                        // right, so "Ok = Yes" stores key "Ok " with value "Yes". Lines without
                        // '=' are ignored.
                        sName = sString.Substring(0, iPos);
                        sValue = sString.Substring(iPos + 1).TrimStart();
                        sValue = FormatLangStr(sValue);
                        try
                        {
                            // A later line with the same key overwrites the earlier value, which
                            // is how the chosen language replaces fallback entries.
                            if (htLanguage.ContainsKey(sName))
                            {
                                htLanguage[sName] = sValue;
                            }
                            else
                            {
                                htLanguage.Add(sName, sValue);
                            }
                        }
                        catch { }
                    }
                }
            }
            srLang.Close();
        }
        catch
        {
            // Entries read before the error stay in the table even though the result is false.
            if (srLang != null) { srLang.Close(); }
            return false;
        }

        CurrentLanguage = sLanguageName;
        return true;
    }

    //Sprachstring ermitteln
    public static string Str(string sId, string sDefault, string sParams)
    {
        //Zunaechst ueber Lng.Str(sId, sDefault) aktuelle Sprache bzw. Defaulttext ermitteln
        string sReturn = Str(sId, sDefault);

        //Jetzt bestehende Platzhalter ersetzen
        sReturn = sReturn.Replace("{{}", "\x01");
        // "{{}" and "{}}" stand for literal braces; they are parked as control characters so
        // placeholder replacement cannot alter them. Example: "Hi {0} {{}x{}}" with "Bob" gives
        // "Hi Bob {x}".
        sReturn = sReturn.Replace("{}}", "\x02");

        // Parameters are separated by NUL characters: "Bob\03" fills {0} with "Bob" and {1} with
        // "3". An empty string still yields one empty parameter for {0}.
        string[] saParams = sParams.Split('\0');

        if (saParams.Length > 0)
        {
            for (int i = 0; i < saParams.Length; i++)
            {
                sReturn = sReturn.Replace("{" + i.ToString() + "}", saParams[i]);
            }
        }
        sReturn = sReturn.Replace("\x01", "{");
        sReturn = sReturn.Replace("\x02", "}");

        return sReturn;
    }
    public static string Str(string sId, string sDefault)
    {
        //Falls die Sprachdatei nicht geladen werden konnte, den uebergebenen Defaulttext verwenden
        if (htLanguage.Count < 1) { return FormatLangStr(sDefault); }

        // Ids are matched exactly as written in the file, and an unknown id yields the formatted
        // default.
        string sReturn = (string)htLanguage[sId];
        if (sReturn == null) { sReturn = FormatLangStr(sDefault); }
        return sReturn;
    }
    public static string Str(string sId)
    {
        return Str(sId, "");
    }

    //Sprachstring formatieren: Escape-Sequenzen ersetzen
    private static string FormatLangStr(string sString)
    {
        // \s becomes a space and \w becomes CR+LF; for example "A\wB" becomes "A", CR, LF, "B".
        sString = sString.Replace("\\s", " ");
        sString = sString.Replace("\\r", "\r");
        sString = sString.Replace("\\n", "\n");
        sString = sString.Replace("\\t", "\t");
        sString = sString.Replace("\\w", "\r\n");
        return sString;
    }

    //String-Ausschnitt ermitteln
    private static string StrMid(string sString, int iStart, int iLength)
    {
        // A start past the end yields an empty string, and the length is clamped to the characters
        // that remain.
        if (string.IsNullOrEmpty(sString)) { return ""; }
        if (iStart > sString.Length) { return ""; }
        if (iStart + iLength > sString.Length) { iLength = sString.Length - iStart; }
        return sString.Substring(iStart, iLength);
    }
    private static string StrMid(string sString, int iStart)
    {
        // Passing the full length relies on that clamp to take the rest of the string.
        return StrMid(sString, iStart, sString.Length);
    }

    //Dateinamen aus einem Pfad extrahieren
    private static string GetFileName(string sFileName)
    {
        if (string.IsNullOrEmpty(sFileName)) { return ""; }
        int i = sFileName.LastIndexOf('\\');
        // A path without a backslash returns empty, so it fails the mask check in GetFiles.
        if (i < 0) { return ""; }
        return StrMid(sFileName, i + 1);
    }

    //Dateiliste erzeugen (mit Wildcard-Unterstuetzung)
    private static string[] GetFiles(string sPath, string sFileMask, System.IO.SearchOption soSearchOption)
    {
        string[] saFiles = new String[0];

        //Zunaechst Dateien im Ordner ermitteln
        saFiles = Directory.GetFiles(sPath, sFileMask, soSearchOption);
        // An empty listing is returned as is. A missing folder has already thrown from
        // Directory.GetFiles, and both Update methods catch that.
        if (saFiles.Length == 0) { return saFiles; }

        //Regulaerer Ausdruck
        sFileMask = sFileMask.Replace(".", "\\.");
        // Turns the mask into an anchored regex, for example "*.lng" becomes "^.*\.lng$", matched
        // case-insensitively against the bare file name.
        sFileMask = sFileMask.Replace("*", ".*");
        sFileMask = sFileMask.Replace("?", ".?");
        sFileMask = "^" + sFileMask + "$";
        Regex rex = new Regex(
                        sFileMask,
                        RegexOptions.Compiled |
                        RegexOptions.CultureInvariant |
                        RegexOptions.IgnoreCase);

        //Jetzt Dateinamen ueberpruefen
        ArrayList alTarget = new ArrayList();

        foreach (string sFile in saFiles)
        {
            // Keeps only files whose whole name matches, so "de.lng" is kept but "de.lngx" is not.
            if (rex.IsMatch(GetFileName(sFile)))
            {
                alTarget.Add(sFile);
            }
        }

        //Rueckgabewert
        return (string[])alTarget.ToArray(typeof(string));
    }
}
