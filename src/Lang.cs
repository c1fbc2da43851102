using System;
using System.Collections;
using System.Windows.Forms;

using System.IO;
using System.Text.RegularExpressions;


///////////////////////////////////////////////////////////////////////////////
// Name        : Lang.cs
// Version     : 1.0
///////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Loads language files and provides localised strings.
    /// </summary>
    /// 
    class Lang
    {
        #region Fields
        //
        // Declaration section
        //

        /// <summary>
        /// Table for language string replacements
        /// </summary>
        private static Hashtable htLanguage = new Hashtable();
        /// <summary>
        /// Built-in language with no file. Selecting it empties the table, so GetStr returns the
        /// supplied defaults.
        /// </summary>
        public const string DefaultLanguageName = "Deutsch (intern)";
        public const string FallbackLanguageName = "English";

        /// <summary>
        /// Path for language files (with trailing backslash)
        /// </summary>
        public static string LanguagePath = "";

        /// <summary>
        /// Currently loaded language
        /// </summary>
        public static string CurrentLanguage = "";
        #endregion Fields

        #region Language
        //
        // Language functions
        //

        /// <summary>
        /// Update list of available languages in a menu
        /// </summary>
        /// 
        /// <param name="mnuItem">Menu item</param>
        /// <param name="onClick">Event</param>

        public static void UpdateLanguageListMenu(ToolStripMenuItem mnuItem, EventHandler onClick)
        {
            // Add items
            string[] sFiles = null;
            ToolStripMenuItem tsmi;
            string sName;
            mnuItem.DropDownItems.Clear();
            tsmi = (ToolStripMenuItem)mnuItem.DropDownItems.Add(DefaultLanguageName, null, onClick);
            tsmi.Checked = (CurrentLanguage == DefaultLanguageName);
            ///...Create menu with a "default" language only
            try
            {
                // An empty or missing LanguagePath throws here, and the catch leaves only the
                // default entry.
                sFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);
                foreach (string sFile in sFiles)
                {
                    // Strips the four-character ".lng" and the directory: "C:\Lang\English.lng"
                    // gives "English". Only backslash separators are recognised.
                    sName = sFile.Substring(0, sFile.Length - 4);
                    sName = sName.Substring(sName.LastIndexOf('\\') + 1);
                    tsmi = (ToolStripMenuItem)mnuItem.DropDownItems.Add(sName, null, onClick);
                    tsmi.Checked = (sName == CurrentLanguage);
                }
            }
            catch { }
        }
        /// <summary>
        /// Update available languages in a combo box
        /// </summary>
        /// 
        /// <param name="cmbComboBox">Reference to control</param>

        public static void UpdateLanguageListComboBox(ComboBox cmbComboBox)
        {
            // Add items
            string[] sFiles = null;
            string sName;
            int iIndex;
            cmbComboBox.Items.Clear();
            cmbComboBox.Items.Add(DefaultLanguageName);
            ///...Create menu with a "default" language only
            try
            {
                sFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);
                foreach (string sFile in sFiles)
                {
                    sName = sFile.Substring(0, sFile.Length - 4);
                    sName = sName.Substring(sName.LastIndexOf('\\') + 1);
                    cmbComboBox.Items.Add(sName);
                }
            }
            catch { }

            // Check
            iIndex = cmbComboBox.Items.IndexOf(CurrentLanguage);
            // IndexOf gives -1 when the current language has no entry, and the default at index 0
            // is selected instead.
            if (iIndex < 0 || iIndex >= cmbComboBox.Items.Count)
                iIndex = 0;

            cmbComboBox.SelectedIndex = iIndex;
        }

        public static bool LoadLanguage(string sLanguageName)
        {
            // English is loaded first and the requested language overlays it. If the requested
            // file is missing, the English strings stay loaded, CurrentLanguage reads the default
            // name and false is returned.
            return LoadLanguage(sLanguageName, FallbackLanguageName);
        }

        /// <summary>
        /// Load language file
        /// </summary>
        /// 
        /// <param name="sLanguageName">Name of the language</param>
        /// <param name="sFallbackLanguageName">Name of the fallback language</param>
        /// 
        /// <returns>True if successful</returns>

        public static bool LoadLanguage(
            string sLanguageName, string sFallbackLanguageName)
        {
            // Process arguments
            if (sLanguageName == null) sLanguageName = "";
            // A null or empty fallback means only the requested language is loaded.
            if (sFallbackLanguageName == null) sFallbackLanguageName = "";

            // Default language...
            if (sLanguageName.Equals(DefaultLanguageName,
                StringComparison.InvariantCultureIgnoreCase))
            {
                // Clears the table. Unless a file named just ".lng" exists, this returns false and
                // CurrentLanguage keeps the default name.
                return LoadLanguage("", true);
            }

            // Check if the fallback name equals the original name
            if (sLanguageName.Equals(sFallbackLanguageName,
                StringComparison.InvariantCultureIgnoreCase))
            {
                // Reset it
                sFallbackLanguageName = "";
            }

            // Load language file
            if (sFallbackLanguageName != "")
            {
                // First load fallback language file
                LoadLanguage(sFallbackLanguageName, true);
                // Overwrite strings with the preferred language
                return LoadLanguage(sLanguageName, false);
            }
            else
            {
                // Without a distinct fallback, the file is loaded once into a cleared table.
                return LoadLanguage(sLanguageName, true);
            }
        }
        /// <summary>
        /// Load language file
        /// </summary>
        /// 
        /// <param name="sLanguageName">Name of language</param>
        /// <param name="bClearLanguageStrings">Clear language strings first</param>
        /// 
        /// <returns>True if successful</returns>
        public static bool LoadLanguage(
            string sLanguageName, bool bClearLanguageStrings)
        {
            // Reset
            CurrentLanguage = DefaultLanguageName;
            // Param check
            if (sLanguageName == null) sLanguageName = "";
            // Create path
            string sLanguageFile = LanguagePath + sLanguageName + ".lng";
            // Clear
            if (bClearLanguageStrings)
            {
                // Clearing comes before the existence check, so a missing file with clearing
                // requested leaves an empty table.
                htLanguage.Clear();
            }
            // Load language file
            if (!System.IO.File.Exists(sLanguageFile)) return false;
            System.IO.StreamReader sr = null;
            try
            {
                string sLine, sID, sValue;
                int iPos;
                sr = new System.IO.StreamReader(sLanguageFile);
                while (!sr.EndOfStream)
                {
                    // Leading whitespace is trimmed first, so indented comment lines (#, //, ')
                    // are skipped too.
                    sLine = sr.ReadLine().TrimStart();
                    if (sLine != "" && !sLine.StartsWith("#") && !sLine.StartsWith("//")
                        && !sLine.StartsWith("'"))
                    {
                        // Splits at the first '=', so values may contain '='. Lines without one
                        // are ignored.
                        iPos = sLine.IndexOf('=');
                        // "foobar=foo bar"
                        // sID: foobar
                        // sValue: foo bar
                        if (iPos >= 0)
                        {
                            // The key keeps trailing spaces: "foo = bar" stores key "foo " and
                            // value "bar".
                            sID = sLine.Substring(0, iPos);
                            sValue = sLine.Substring(iPos + 1).TrimStart();
                            sValue = FormatLangStr(sValue);
                            try
                            {
                                // Add to table
                                if (htLanguage.ContainsKey(sID))
                                {
                                    // A repeated key, whether in this file or from an earlier
                                    // load, takes the latest value.
                                    htLanguage[sID] = sValue;
                                }
                                else
                                {
                                    htLanguage.Add(sID, sValue);
                                }
                            }
                            catch { }
                        }
                    }
                }
                sr.Close();
            }
            catch
            {
                // Entries read before the failure stay in the table, and CurrentLanguage stays at
                // the default name.
                if (sr != null) sr.Close();
                return false;
            }
            // Only a fully read file sets the name. Every earlier return leaves the default name.
            CurrentLanguage = sLanguageName;
            return true;
        }

        /// <summary>
        /// Get a localised string
        /// </summary>
        /// 
        /// <param name="sId">Language string id</param>
        /// <param name="sDefault">Default value</param>
        /// 
        /// <returns>Requested string</returns>
        /// <remarks>Language file must be loaded first</remarks>
        /// <see cref="LoadLanguage"/>
        public static string GetStr(string sId, string sDefault)
        {
            // With an empty table every id falls back to its default. The default gets the same
            // escape conversion as file values, but on each call.
            if (htLanguage.Count < 1) return FormatLangStr(sDefault);
            string sValue = (string)htLanguage[sId];
            if (sValue == null)
            {
                sValue = FormatLangStr(sDefault);
            }
            return sValue;
        }

        public static string GetStr(
            string sId, string sDefault, string sParams)
        {
            // Parameters are separated by '\0' and fill {0}, {1}, ...: "{0} of {1}" with "3\01"
            // gives "3 of 1". "{{}" and "{}}" give literal braces, so "{{}0{}}" stays "{0}".
            string sValue = GetStr(sId, sDefault);
            // Replace {{}} with escape string
            sValue = sValue.Replace("{{}", "\x01");
            // \x01 and \x02 hold the escaped braces. Any of these characters already in the text
            // or in the parameters also become braces at the end.
            sValue = sValue.Replace("{}}", "\x02");
            // Replace parameters
            string[] sArray = sParams.Split('\0');
            int iIndex;
            if (sArray.Length > 0)
            {
                for (iIndex = 0; iIndex < sArray.Length; iIndex++)
                {
                    // Split always returns at least one element, so an empty sParams replaces {0}
                    // with an empty string.
                    sValue = sValue.Replace("{" + iIndex.ToString() + "}", sArray[iIndex]);
                }
            }
            // Replace escape strings
            sValue = sValue.Replace("\x01", "{");
            sValue = sValue.Replace("\x02", "}");
            return sValue;
        }

        /// <summary>
        /// Convert escaped strings (e.g. \r, \n, \t) to their control characters.
        /// </summary>
        /// 
        /// <param name="sString">String to format.</param>
        /// 
        /// <returns>Formatted string.</returns>
        private static string FormatLangStr(string sString)
        {
            sString = sString.Replace(@"\s", " ");
            sString = sString.Replace(@"\r", "\r");
            sString = sString.Replace(@"\n", "\n");
            sString = sString.Replace(@"\t", "\t");
            // \w expands to a Windows line break, \r\n.
            sString = sString.Replace(@"\w", "\r\n");
            return sString;
        }
        #endregion Language

        #region Files
        //
        // Private file handling functions
        //

        /// <summary>
        /// Get the files in a directory whose names match a wildcard mask
        /// </summary>
        /// 
        /// <param name="sPath">Directory to search in</param>
        /// <param name="sFileMask">Wildcard file mask</param>
        /// <param name="soSearchOption">Search option</param>
        /// 
        /// <returns>Matching file paths</returns>
        public static string[] GetFiles(
            string sPath, string sFileMask, SearchOption soSearchOption)
        {
            string[] sList = new string[0];
            // On Windows a three-letter extension mask also matches longer extensions, such as
            // ".lngx" for "*.lng". The regex below keeps only names that end exactly as the mask
            // does.
            sList = System.IO.Directory.GetFiles(sPath, sFileMask, soSearchOption);
            if (sList.Length == 0) return sList;

            sFileMask = sFileMask.Replace("*", ".*");
            sFileMask = sFileMask.Replace("?", ".?");
            // "*.lng" becomes "^.*.lng$", tested case-insensitively against the full path. Here
            // '?' matches zero or one character.
            sFileMask = "^" + sFileMask + "$";

            Regex rxSearch = new Regex(sFileMask
                , RegexOptions.CultureInvariant
                | RegexOptions.Compiled
                | RegexOptions.IgnoreCase
                );
            ArrayList sListTmp = new ArrayList();
            // Find
            foreach (string sFile in sList)
            {
                if (rxSearch.IsMatch(sFile))
                {
                    sListTmp.Add(sFile);
                }
            }
            // Convert stringarraylist to a string array
            return (string[])sListTmp.ToArray(typeof(string));
        }

        #endregion Files
    }
