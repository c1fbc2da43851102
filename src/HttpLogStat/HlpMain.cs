using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace HttpLogStat
     {
     /// <summary>
     /// All members are static, so the settings, the Profiles list and the paths are shared by the
     /// whole process and keep their values between calls.
     /// </summary>
     public static class HlpMain
          {
          /// <summary>
          /// Summary of the profile files found by GetProfilesList; that method clears and refills
          /// this same list object, so code holding a reference to it sees the new contents.
          /// </summary>
          public static List<CProfileListItem> Profiles = new List<CProfileListItem>();
          /// <summary>
          /// Command-line arguments that Initialize searches for its options; it starts as an empty
          /// array, so it has to be assigned before Initialize runs for any option to be read.
          /// </summary>
          public static String[] CmdLineArgs = new String[0];
          public static String LicData = "";

          //*************************************************************************************

          public static class Settings
               {
               /// <summary>
               /// Upper limits for the per-profile table sizes. The initial 50 holds only until
               /// Initialize sets both to 1000; LoadProfile resets any profile value above the
               /// current limit to 50, so a profile loaded before Initialize is capped at 50.
               /// </summary>
               public static class Internal
                    {
                    public static int MaxTableItems = 50;
                    public static int MaxSubTableItems = 50;
                    }
               /// <summary>
               /// Paths and command-line choices filled in by Initialize; the strings are null and
               /// the flags false until it runs, so code that reads them has to run after
               /// Initialize.
               /// </summary>
               public static class Config
                    {
                    public static String AppExeFile;
                    /// <summary>
                    /// Folder of the program, ending in a backslash; Settings.xml, the profile,
                    /// language, data and template folders, the default report folder and the
                    /// default debug output file are all built on it.
                    /// </summary>
                    public static String AppPath;
                    public static String ProfilePath;
                    public static String DataPath;
                    /// <summary>
                    /// Chosen like DataPath, but from the Language.DataPathAlt string, and reset to
                    /// the Data folder under AppPath when the resulting folder does not exist.
                    /// </summary>
                    public static String DataPathAlt;
                    public static String DataPathDefault;
                    public static String TemplatePath;
                    public static bool IsDebug;
                    public static bool CmdCreateReport;
                    /// <summary>
                    /// Read only when Analyze is also given; otherwise it keeps its false default
                    /// even if NoReport is on the command line.
                    /// </summary>
                    public static bool CmdDontShowReport;
                    public static bool CmdExit;
                    public static String CmdSelectProfile;
                    /// <summary>
                    /// Priority number in the 0 to 5 numbering of SetProcessPriority; Initialize
                    /// stores 2 when the option is missing, not a number, or outside that range.
                    /// </summary>
                    public static int CmdPriority;
                    }
               /// <summary>
               /// DNS cache settings loaded by LoadSettings and written by SaveSettings; each
               /// number is kept within the range LoadSettings checks.
               /// </summary>
               public static class DnsResolver
                    {
                    public static bool AutoUpdate;
                    public static int Timeout;
                    public static bool RemoveResolvedDaysEnabled;
                    public static int RemoveResolvedDays;
                    public static bool RemoveUnresolvedDaysEnabled;
                    public static int RemoveUnresolvedDays;
                    public static bool RemoveUnresolvedErrorCountEnabled;
                    public static int RemoveUnresolvedErrorCount;
                    }
               public static class General
                    {
                    /// <summary>
                    /// Language name passed to Lng.LoadLanguage during Initialize; LoadSettings
                    /// passes English as its fallback.
                    /// </summary>
                    public static String Language;
                    public static String LastProfile;
                    }
               }

          /// <summary>
          /// One entry of Profiles: the file path plus the few values GetProfilesList reads from
          /// it, enough to list profiles without loading each one in full through LoadProfile.
          /// </summary>
          public class CProfileListItem
               {
               public String FileName = "";
               public String ProfileName = "";
               public String HostName = "";
               public String LogFileMask = "";
               }

          /// <summary>
          /// Switches for each report section and sub-table. The initializers are all true, but
          /// LoadProfile assigns every one of these fields from the profile file with its own
          /// fallback, many of them false, so a loaded profile does not rely on these initial
          /// values.
          /// </summary>
          public class CProfileReportOutput
               {
               public bool Overview = true;
               public bool Overview_Overview = true;
               public bool Overview_StatusCodes = true;
               public bool Overview_StatusCodeHits = true;
               public bool Overview_RequestedDataSize = true;
               public bool DateTimes = true;
               public bool DateTimes_Hours = true;
               public bool DateTimes_HourHits = true;
               public bool DateTimes_Weekdays = true;
               public bool DateTimes_WeekdayHits = true;
               public bool DateTimes_Dates = true;
               public bool DateTimes_DateHits = true;
               public bool DateTimes_Months = true;
               public bool DateTimes_MonthHits = true;
               public bool Pages = true;
               public bool Pages_Websites = true;
               public bool Pages_Downloads = true;
               public bool Pages_Images = true;
               public bool Pages_MiscFiles = true;
               public bool Pages_Folders = true;
               public bool Pages_FileTypes = true;
               public bool EntryPages = true;
               public bool EntryPages_Websites = true;
               public bool EntryPages_Downloads = true;
               public bool EntryPages_Images = true;
               public bool EntryPages_MiscFiles = true;
               public bool FileReferrers = true;
               public bool FileReferrers_Websites = true;
               public bool FileReferrers_Downloads = true;
               public bool FileReferrers_Images = true;
               public bool FileReferrers_MiscFiles = true;
               public bool Requests = true;
               public bool Requests_HeadRequests = true;
               public bool Requests_GetFiles = true;
               public bool Requests_GetFileRequests = true;
               public bool Requests_GetRequests = true;
               public bool Requests_PostFiles = true;
               public bool Requests_PostFileRequests = true;
               public bool Requests_PostRequests = true;
               public bool Hosts = true;
               public bool Hosts_IPs = true;
               public bool Hosts_IPsBandwidth = true;
               public bool Hosts_IPsError = true;
               public bool Hosts_WatchedHosts = true;
               public bool Hosts_Countries = true;
               public bool Referrers = true;
               public bool Referrers_ReferrerSites = true;
               public bool Referrers_WatchedReferrerSites = true;
               public bool Referrers_ReferrerSiteReferrers = true;
               public bool Referrers_Referrers = true;
               public bool Referrers_WatchedReferrerPages = true;
               public bool SearchEngines = true;
               public bool SearchEngines_SearchEngines = true;
               public bool SearchEngines_SearchEngineQueries = true;
               public bool SearchEngines_SearchQueries = true;
               public bool SearchEngines_SearchWords = true;
               public bool SearchEngines_GoogleLanguages = true;
               public bool OperatingSystems = true;
               public bool OperatingSystems_Categories = true;
               public bool OperatingSystems_CategorySystems = true;
               public bool OperatingSystems_OperatingSystems = true;
               public bool Browsers = true;
               public bool Browsers_Categories = true;
               public bool Browsers_CategoryBrowsers = true;
               public bool Browsers_Browsers = true;
               public bool Spiders = true;
               public bool Spiders_Categories = true;
               public bool Spiders_CategorySpiders = true;
               public bool Spiders_Spiders = true;
               public bool Errors = true;
               public bool Errors_Overview = true;
               public bool Errors_Files = true;
               public bool Errors_FileRefs = true;
               }

          /// <summary>
          /// Report layout and output settings of a profile; LoadProfile assigns every field from
          /// the Report keys, so the initial values here only hold for a CProfile that was never
          /// loaded.
          /// </summary>
          public class CProfileReport
               {
               /// <summary>
               /// LoadProfile keeps this between 5 and Settings.Internal.MaxTableItems and stores
               /// 50 otherwise; with the limit at 1000, a file value of 4 or of 1500 both become
               /// 50. MaxSubTableItems follows the same rule against its own limit.
               /// </summary>
               public int MaxTableItems = 50;
               public int MaxSubTableItems = 50;
               /// <summary>
               /// Kept between 10 and 2000 by LoadProfile; any other value becomes 200.
               /// </summary>
               public int MaxBarWidth = 200;
               public bool ErrorsNoRefUseIP;
               public bool ShowHostnames;
               public bool HideNotOkItems = true;
               public bool ShowFileDesc;
               public String HostDisplayFormat = "%I (%H)";
               public String FileDescFormat = "%F (%D)";
               public String FileDescFile = "";
               /// <summary>
               /// Extension lists, lowercased and split on single spaces by LoadProfile; two spaces
               /// in a row in the stored string give an empty entry in the array.
               /// </summary>
               public String[] ExtWebsites = new String[0];
               public String[] ExtDownloads = new String[0];
               public String[] ExtImages = new String[0];
               public String OutputTemplate = "";
               public String OutputPath = "";
               public String OutputExt = "";
               public String OutputName = "";
               public bool OutputMultiFile;
               public bool OutputFileAutoOpen = true;
               public CProfileReportOutput Output = new CProfileReportOutput();
               }
          
          /// <summary>
          /// One include or ignore rule: a compiled pattern paired with a field character.
          /// </summary>
          public class CProfileIncludeIgnoreLines
               {
               public Regex RegExPattern;
               /// <summary>
               /// The '?' only remains on a rule that LoadProfile did not build; loaded rules get a
               /// character from a stored code between 1 and 255.
               /// </summary>
               public char FieldID = '?';
               }

          /// <summary>
          /// Named pattern of a watch list; in LoadProfile the caption key is what ends each list,
          /// so an entry only exists where its caption can be read.
          /// </summary>
          public class CProfileWatchEntry
               {
               public String Caption = "";
               public Regex RegExPattern;
               }
          
          /// <summary>
          /// Full profile as read by LoadProfile, with its report settings, watch lists and include
          /// and ignore rules; the lists start empty and LoadProfile appends to them in item order.
          /// </summary>
          public class CProfile
               {
               public String ProfileName = "";
               public String HostName = "";
               public String IndexPage = "";
               public String LinkPrefix = "";
               public String[] OwnReferrers = new String[0];
               public String LogFileMask = "";
               public bool LogLineSearchReplace;
               public String LogLineSearch = "";
               public String LogLineReplace = "";
               public Regex LogLineSearchRegExPattern;
               /// <summary>
               /// LoadProfile accepts only 0 or 1 here and stores 0 for any other value.
               /// </summary>
               public int LogFileFormat;
               public String LogFileFormatString = "";
               /// <summary>
               /// LoadProfile accepts 0 to 2 and stores 0 for any other value.
               /// </summary>
               public int LogFileFormatStringFormat = 0;
               public bool AnonIPReplace;
               public String AnonIPReplaceAnonIP = "x";
               public String AnonIPReplaceIPPart = "0";
               public bool ProcessIncludeLines;
               public bool ProcessIgnoreLines;
               public bool DebugOutput;
               public CProfileReport Report = new CProfileReport();
               /// <summary>
               /// Between 0 and 2 after LoadProfile; values outside that range become 1.
               /// </summary>
               public int LastWatchTable = 1;
               public List<CProfileWatchEntry> WatchedHosts = new List<CProfileWatchEntry>();
               public List<CProfileWatchEntry> WatchedReferrerSites = new List<CProfileWatchEntry>();
               public List<CProfileWatchEntry> WatchedReferrerPages = new List<CProfileWatchEntry>();
               public List<CProfileIncludeIgnoreLines> IncludeLines = new List<CProfileIncludeIgnoreLines>();
               public List<CProfileIncludeIgnoreLines> IgnoreLines = new List<CProfileIncludeIgnoreLines>();
               public String DebugOutputFileName = "";
               }


          /// <summary>
          /// Must be called once before the other members are used, with CmdLineArgs already
          /// assigned. If any step throws, it returns false with the message and stack trace in
          /// sErrorMessage, and the settings already set up to that point keep their values.
          /// </summary>
          public static bool Initialize(out String sErrorMessage)
               //*************************************************************************************
               //*** INIT filenames, read config, etc.
               //*************************************************************************************
               {
               sErrorMessage = "";
               try
                    {
                    // Full path of the running assembly; AppPath falls back to its folder, and the
                    // version lookup below reads this file.
                    Settings.Config.AppExeFile = Assembly.GetExecutingAssembly().Location;
                    // If the current directory holds a file named HttpLogStat.exe, that directory
                    // becomes AppPath instead of the running assembly's folder, and Settings.xml,
                    // profiles, languages and data are then looked up there.
                    if(File.Exists(Directory.GetCurrentDirectory() + "\\HttpLogStat.exe") == true)
                         {
                         Settings.Config.AppPath = Directory.GetCurrentDirectory() + "\\";
                         }
                    else
                         {
                         FileInfo objFile = new FileInfo(Settings.Config.AppExeFile);
                         Settings.Config.AppPath = objFile.DirectoryName + "\\";
                         }
                    FileVersionInfo objVersionInfo = FileVersionInfo.GetVersionInfo(Settings.Config.AppExeFile);
                    Settings.Config.ProfilePath = Settings.Config.AppPath + "Profiles\\";

                    Settings.Config.IsDebug = Fnc.OptionExists(CmdLineArgs, "Debug");
                    Settings.Config.CmdExit = Fnc.OptionExists(CmdLineArgs, "Exit");
                    // The Profile option's value is stored as given; it is not checked against the
                    // Profiles list here.
                    Settings.Config.CmdSelectProfile = Fnc.GetOptionValue(CmdLineArgs, "Profile", false, "");
                    Settings.Config.CmdCreateReport = Fnc.OptionExists(CmdLineArgs, "Analyze");
                    if(Settings.Config.CmdCreateReport == true)
                         {
                         // NoReport is only looked at together with Analyze, so on its own it has
                         // no effect.
                         Settings.Config.CmdDontShowReport = Fnc.OptionExists(CmdLineArgs, "NoReport");
                         }
                    // The option text is parsed with "2" as its fallback text, so a missing option
                    // parses to 2; a value such as "high" fails TryParse and is also set to 2.
                    if(Int32.TryParse(Fnc.GetOptionValue(CmdLineArgs, "Priority", false, "2"), out Settings.Config.CmdPriority) == false)
                         {
                         Settings.Config.CmdPriority = 2;
                         }
                    // A number that parses but lies outside 0 to 5, such as 9 or -1, is replaced
                    // by 2, so CmdPriority only holds values SetProcessPriority has a case for.
                    if(Settings.Config.CmdPriority < 0 || Settings.Config.CmdPriority > 5)
                         {
                         Settings.Config.CmdPriority = 2;
                         }

                    // Needs AppPath, which is set above, and has to run before the language load,
                    // because it supplies Settings.General.Language.
                    LoadSettings();

                    // Raised after LoadSettings and before any profile is loaded here, so from now
                    // on LoadProfile accepts table sizes up to 1000.
                    Settings.Internal.MaxTableItems = 1000;
                    Settings.Internal.MaxSubTableItems = 1000;

                    // Language folder under AppPath; LoadLanguage then reads the language named in
                    // Settings.xml, and the folder lookups below depend on the strings it loads.
                    Lng.LanguagePath = HlpMain.Settings.Config.AppPath + "Languages" + "\\";
                    Lng.LoadLanguage(Settings.General.Language);
                    
                    // The data folder comes from the Language.DataPath string, with the Data
                    // folder under AppPath as the fallback text; the result goes through
                    // Fnc.ExpandEnvVars and Fnc.AddPathSlash, and a folder that does not exist is
                    // replaced by the Data folder under AppPath.
                    Settings.Config.DataPath = Fnc.AddPathSlash(Fnc.ExpandEnvVars(Lng.Str("Language.DataPath", Settings.Config.AppPath + "Data" + "\\")));
                    if(Directory.Exists(Settings.Config.DataPath) == false)
                         {
                         Settings.Config.DataPath = Settings.Config.AppPath + "Data" + "\\";
                         }
                    Settings.Config.DataPathAlt = Fnc.AddPathSlash(Fnc.ExpandEnvVars(Lng.Str("Language.DataPathAlt", Settings.Config.AppPath + "Data" + "\\")));
                    if(Directory.Exists(Settings.Config.DataPathAlt) == false)
                         {
                         Settings.Config.DataPathAlt = Settings.Config.AppPath + "Data" + "\\";
                         }
                    // Unlike DataPath and DataPathAlt, this path ignores the language strings; the
                    // DNS cache is loaded from it here and saved to it by Cleanup.
                    Settings.Config.DataPathDefault = Settings.Config.AppPath + "Data" + "\\";
                    // Template folder chosen the same way: the language string first, and the
                    // Templates folder under AppPath when the resulting folder does not exist.
                    Settings.Config.TemplatePath = Fnc.AddPathSlash(Fnc.ExpandEnvVars(Lng.Str("Language.TemplatePath", Settings.Config.AppPath + "Templates" + "\\")));
                    if(Directory.Exists(Settings.Config.TemplatePath) == false)
                         {
                         Settings.Config.TemplatePath = Settings.Config.AppPath + "Templates" + "\\";
                         }

                    DnsResolver.LocalHostName = Fnc.AsyncGetHostNameByIP("127.0.0.1", 1000);
                    // Runs last, so it only happens once paths, settings and language have all
                    // been set up.
                    DnsResolver.Load(Settings.Config.DataPathDefault + "DnsResolver.cache");

                    return true;
                    }
               catch(Exception objException)
                    {
                    // Message and stack trace are joined by a line break for the caller to show;
                    // nothing set before the failure is undone.
                    sErrorMessage = objException.Message + "\r\n" + objException.StackTrace;
                    return false;
                    }
               }

          /// <summary>
          /// Writes the DNS cache after the settings, to the same DataPathDefault file Initialize
          /// loaded it from. The result of SaveSettings is not passed on, and the method returns
          /// true in every case.
          /// </summary>
          public static bool Cleanup()
               //*************************************************************************************
               //*** CLEANUP, save settings, etc.
               //*************************************************************************************
               {
               SaveSettings();

               DnsResolver.Save(Settings.Config.DataPathDefault + "DnsResolver.cache");

               return true;
               }

          /// <summary>
          /// Reads Settings.xml into the static settings. Each numeric value outside its range is
          /// reset to its default instead of being rejected: Timeout 10..10000 ms (default 1000),
          /// both day limits 2..999 (default 60), error count 2..99 (default 5), as the DNS dialog
          /// allows them. Returns false only if reading a value throws.
          /// </summary>
          public static bool LoadSettings()
               {
               // The load result is not checked, and the load sits outside the try, so an
               // exception thrown while loading reaches the caller instead of becoming a false
               // result.
               XmlAppSettings objAppSettings = new XmlAppSettings();
               objAppSettings.LoadFromFile(Settings.Config.AppPath + "Settings.xml");
               try
                    {
                    // Only the reads from here on are guarded: an exception from any of them
                    // returns false, and the settings already assigned before it keep their new
                    // values.
                    Settings.General.Language = objAppSettings.GetValueString("General.Language", "English");
                    Settings.General.LastProfile = objAppSettings.GetValueString("General.LastProfile");
                    Settings.DnsResolver.AutoUpdate = objAppSettings.GetValueBool("DnsResolver.AutoUpdate");
                    Settings.DnsResolver.Timeout = objAppSettings.GetValueInt("DnsResolver.Timeout", 1000);
                    if(Settings.DnsResolver.Timeout < 10 || Settings.DnsResolver.Timeout > 10000)
                         {
                         Settings.DnsResolver.Timeout = 1000;
                         }
                    Settings.DnsResolver.RemoveResolvedDaysEnabled = objAppSettings.GetValueBool("DnsResolver.RemoveResolvedDaysEnabled");
                    Settings.DnsResolver.RemoveResolvedDays = objAppSettings.GetValueInt("DnsResolver.RemoveResolvedDays", 60);
                    if(Settings.DnsResolver.RemoveResolvedDays < 2 || Settings.DnsResolver.RemoveResolvedDays > 999)
                         {
                         Settings.DnsResolver.RemoveResolvedDays = 60;
                         }
                    Settings.DnsResolver.RemoveUnresolvedDaysEnabled = objAppSettings.GetValueBool("DnsResolver.RemoveUnresolvedDaysEnabled");
                    Settings.DnsResolver.RemoveUnresolvedDays = objAppSettings.GetValueInt("DnsResolver.RemoveUnresolvedDays", 60);
                    if(Settings.DnsResolver.RemoveUnresolvedDays < 2 || Settings.DnsResolver.RemoveUnresolvedDays > 999)
                         {
                         Settings.DnsResolver.RemoveUnresolvedDays = 60;
                         }
                    Settings.DnsResolver.RemoveUnresolvedErrorCountEnabled = objAppSettings.GetValueBool("DnsResolver.RemoveUnresolvedErrorCountEnabled");
                    Settings.DnsResolver.RemoveUnresolvedErrorCount = objAppSettings.GetValueInt("DnsResolver.RemoveUnresolvedErrorCount", 5);
                    if(Settings.DnsResolver.RemoveUnresolvedErrorCount < 2 || Settings.DnsResolver.RemoveUnresolvedErrorCount > 99)
                         {
                         Settings.DnsResolver.RemoveUnresolvedErrorCount = 5;
                         }
                    return(true);
                    }
               catch
                    {
                    return(false);
                    }
               }

          /// <summary>
          /// Builds a fresh document under a Settings root holding the same ten keys that
          /// LoadSettings reads, and returns the result of writing it to Settings.xml in AppPath.
          /// </summary>
          public static bool SaveSettings()
               {
               XmlAppSettings objAppSettings = new XmlAppSettings();
               objAppSettings.CreateRootNode("Settings");
               objAppSettings.SetValue("General.Language", Settings.General.Language);
               objAppSettings.SetValue("General.LastProfile", Settings.General.LastProfile);
               objAppSettings.SetValue("DnsResolver.AutoUpdate", Settings.DnsResolver.AutoUpdate);
               objAppSettings.SetValue("DnsResolver.Timeout", Settings.DnsResolver.Timeout);
               objAppSettings.SetValue("DnsResolver.RemoveResolvedDaysEnabled", Settings.DnsResolver.RemoveResolvedDaysEnabled);
               objAppSettings.SetValue("DnsResolver.RemoveResolvedDays", Settings.DnsResolver.RemoveResolvedDays);
               objAppSettings.SetValue("DnsResolver.RemoveUnresolvedDaysEnabled", Settings.DnsResolver.RemoveUnresolvedDaysEnabled);
               objAppSettings.SetValue("DnsResolver.RemoveUnresolvedDays", Settings.DnsResolver.RemoveUnresolvedDays);
               objAppSettings.SetValue("DnsResolver.RemoveUnresolvedErrorCountEnabled", Settings.DnsResolver.RemoveUnresolvedErrorCountEnabled);
               objAppSettings.SetValue("DnsResolver.RemoveUnresolvedErrorCount", Settings.DnsResolver.RemoveUnresolvedErrorCount);

               return(objAppSettings.SaveToFile(Settings.Config.AppPath + "Settings.xml"));
               }

          /// <summary>
          /// Fills Profiles with the name, host and log mask of every *.profile file in the top
          /// level of the profile folder. The list is cleared first, so a failed scan leaves it
          /// empty or partly filled, never holding the previous entries.
          /// </summary>
          public static bool GetProfilesList()
               {
               XmlAppSettings objAppSettingsFile = new XmlAppSettings();

               Profiles.Clear();
               
               // A missing profile folder is created before the scan; a failure to create it is
               // swallowed here and left to the scan below.
               if(Directory.Exists(Settings.Config.ProfilePath) == false)
                    {
                    try
                         {
                         Directory.CreateDirectory(Settings.Config.ProfilePath);
                         }
                    catch
                         {
                         }
                    }
               try
                    {
                    CProfileListItem objListItem;
                    // Only files directly in the profile folder are scanned, not subfolders.
                    foreach(String sProfileFile in Fnc.GetFiles(Settings.Config.ProfilePath, "*.profile", SearchOption.TopDirectoryOnly))
                         {
                         // A file that fails to load is skipped without stopping the scan, so the
                         // list holds only loadable profiles and the method still returns true.
                         if(objAppSettingsFile.LoadFromFile(sProfileFile) == true)
                              {
                              objListItem = new CProfileListItem();
                              objListItem.FileName = sProfileFile;
                              objListItem.ProfileName = objAppSettingsFile.GetValueString("ProfileName");
                              objListItem.HostName = objAppSettingsFile.GetValueString("HostName");
                              // The mask is read from the LogFile.Mask key with the flat
                              // LogFileMask key as the fallback argument; LoadProfile reads the
                              // mask the same way.
                              objListItem.LogFileMask = objAppSettingsFile.GetValueString("LogFile.Mask", objAppSettingsFile.GetValueString("LogFileMask"));
                              Profiles.Add(objListItem);
                              }
                         }
                    return(true);
                    }
               catch
                    {
                    return(false);
                    }
               }

          /// <summary>
          /// Reads one profile file into a new CProfile. With bBreakOnError set, a file that fails
          /// to load gives null; otherwise the values are read from whatever was loaded, and the
          /// caller gets a CProfile either way. Nothing here catches exceptions, so an invalid
          /// regular expression in the file throws out of this method.
          /// </summary>
          public static CProfile LoadProfile(String sFileName, bool bBreakOnError)
               {
               XmlAppSettings objAppSettingsFile = new XmlAppSettings();

               CProfile objProfile = new CProfile();
               // A null name becomes an empty path and forces the lenient branch, so
               // LoadProfile(null, true) returns a profile rather than null.
               if(sFileName == null)
                    {
                    sFileName = "";
                    bBreakOnError = false;
                    }

               if(bBreakOnError == true)
                    {
                    if(objAppSettingsFile.LoadFromFile(sFileName) == false)
                         {
                         return(null);
                         }
                    }
               else
                    {
                    objAppSettingsFile.LoadFromFile(sFileName);
                    }

               // Basic information
               objProfile.ProfileName = objAppSettingsFile.GetValueString("ProfileName", "");
               objProfile.HostName = objAppSettingsFile.GetValueString("HostName", "");
               objProfile.IndexPage = objAppSettingsFile.GetValueString("IndexPage", "");
               objProfile.LinkPrefix = objAppSettingsFile.GetValueString("LinkPrefix", "");
               objProfile.OwnReferrers = objAppSettingsFile.GetValueStringArray("OwnReferrers", true);

               // log Settings
               objProfile.LogFileMask = objAppSettingsFile.GetValueString("LogFile.Mask", objAppSettingsFile.GetValueString("LogFileMask", ""));
               // Each log key tries the dotted LogFile name first, with the flat name as the
               // fallback argument; only format 0 or 1 is kept, and anything else becomes 0.
               objProfile.LogFileFormat = objAppSettingsFile.GetValueInt("LogFile.Format", objAppSettingsFile.GetValueInt("LogFileFormat"));
               if(objProfile.LogFileFormat < 0 || objProfile.LogFileFormat > 1)
                    {
                    objProfile.LogFileFormat = 0;
                    }
               objProfile.LogFileFormatString = objAppSettingsFile.GetValueString("LogFile.FormatString", objAppSettingsFile.GetValueString("LogFileFormatString", ""));
               // This key has no flat-name fallback; values outside 0 to 2 become 0.
               objProfile.LogFileFormatStringFormat = objAppSettingsFile.GetValueInt("LogFile.FormatStringFormat");
               if(objProfile.LogFileFormatStringFormat < 0 || objProfile.LogFileFormatStringFormat > 2)
                    {
                    objProfile.LogFileFormatStringFormat = 0;
                    }

               // Debug settings
               objProfile.DebugOutput = objAppSettingsFile.GetValueBool("DebugOutput.DebugOutput");
               // The default debug output file is DebugOutput.txt in AppPath, which relies on
               // Initialize having set AppPath.
               objProfile.DebugOutputFileName = objAppSettingsFile.GetValueString("DebugOutput.FileName", Settings.Config.AppPath + "DebugOutput.txt");

               // RegEx settings
               objProfile.LogLineSearchReplace = objAppSettingsFile.GetValueBool("LogFile.LineSearchReplace");
               objProfile.LogLineSearch = objAppSettingsFile.GetValueString("LogFile.LineSearch", "");
               objProfile.LogLineReplace = objAppSettingsFile.GetValueString("LogFile.LineReplace", "");
               // Compiled even when search-and-replace is switched off, so the search pattern has
               // to be a valid regular expression for the profile to load at all.
               objProfile.LogLineSearchRegExPattern = new Regex(objProfile.LogLineSearch, RegexOptions.Compiled);
               
               objProfile.AnonIPReplace = objAppSettingsFile.GetValueBool("LogFile.AnonIPReplace");
               objProfile.AnonIPReplaceAnonIP = objAppSettingsFile.GetValueString("LogFile.AnonIPReplaceAnonIP", "x");
               objProfile.AnonIPReplaceIPPart = objAppSettingsFile.GetValueString("LogFile.AnonIPReplaceIPPart", "0");


               // Entry filtering
               objProfile.ProcessIncludeLines = objAppSettingsFile.GetValueBool("LogFile.ProcessIncludeLines");
               CProfileIncludeIgnoreLines objIncludeLine;
               int i = 1, iFieldID = 0;
               // Include rules are read as Item1, Item2 and so on until the first item whose
               // FieldID falls outside 1 to 255, so the numbering has to be consecutive: with
               // Item1, Item2 and Item4 present, only two rules load and Item4 is never read.
               while(true)
                    {
                    objIncludeLine = new CProfileIncludeIgnoreLines();
                    
                    iFieldID = objAppSettingsFile.GetValueInt("LogFile.IncludeLines.Item" + i.ToString() + ".FieldID");
                    // A FieldID of 0, a negative number or one above 255 ends the list and is not
                    // stored as a rule.
                    if(iFieldID <= 0 || iFieldID > 255)
                         {
                         break;
                         }
                    // The number becomes a character by its code, so a stored 104 gives 'h'.
                    objIncludeLine.FieldID = (char)iFieldID;
                    // IgnoreCase is passed true as its fallback, so only an explicit false makes
                    // the pattern case-sensitive; the pattern itself is read without a fallback
                    // argument.
                    if(objAppSettingsFile.GetValueBool("LogFile.IncludeLines.Item" + i.ToString() + ".IgnoreCase", true) == true)
                         {
                         objIncludeLine.RegExPattern = new Regex(objAppSettingsFile.GetValueString("LogFile.IncludeLines.Item" + i.ToString() + ".Pattern"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                         }
                    else
                         {
                         objIncludeLine.RegExPattern = new Regex(objAppSettingsFile.GetValueString("LogFile.IncludeLines.Item" + i.ToString() + ".Pattern"), RegexOptions.Compiled);
                         }
                    objProfile.IncludeLines.Add(objIncludeLine);
                    i++;
                    }

               // Ignore rules use the same numbering and stop rule as the include rules, under
               // LogFile.IgnoreLines; the counter is reset so they start again at Item1.
               objProfile.ProcessIgnoreLines = objAppSettingsFile.GetValueBool("LogFile.ProcessIgnoreLines");
               i = 1;
               iFieldID = 0;
               while(true)
                    {
                    objIncludeLine = new CProfileIncludeIgnoreLines();
                    
                    iFieldID = objAppSettingsFile.GetValueInt("LogFile.IgnoreLines.Item" + i.ToString() + ".FieldID");
                    if(iFieldID <= 0 || iFieldID > 255)
                         {
                         break;
                         }
                    objIncludeLine.FieldID = (char)iFieldID;
                    if(objAppSettingsFile.GetValueBool("LogFile.IgnoreLines.Item" + i.ToString() + ".IgnoreCase", true) == true)
                         {
                         objIncludeLine.RegExPattern = new Regex(objAppSettingsFile.GetValueString("LogFile.IgnoreLines.Item" + i.ToString() + ".Pattern"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                         }
                    else
                         {
                         objIncludeLine.RegExPattern = new Regex(objAppSettingsFile.GetValueString("LogFile.IgnoreLines.Item" + i.ToString() + ".Pattern"), RegexOptions.Compiled);
                         }
                    objProfile.IgnoreLines.Add(objIncludeLine);
                    i++;
                    }

               //*** Watchlists
               objProfile.LastWatchTable = objAppSettingsFile.GetValueInt("Report.Watch.LastTable", 1);
               // Only 0, 1 or 2 are kept; any other value becomes 1.
               if(objProfile.LastWatchTable < 0 || objProfile.LastWatchTable > 2)
                    {
                    objProfile.LastWatchTable = 1;
                    }
               //** Watchlist - Hosts
               i = 1;
               CProfileWatchEntry objWatchEntry;
               // Watched hosts load from Item1 upward until a caption reads as null, the fallback
               // passed here; an empty caption still counts as an entry.
               while(true)
                    {
                    objWatchEntry = new CProfileWatchEntry();
                    objWatchEntry.Caption = objAppSettingsFile.GetValueString("Report.Watch.Hosts.Item" + i.ToString() + ".Caption", null);
                    if(objWatchEntry.Caption == null)
                         {
                         break;
                         }
                    // Same case rule as the include rules: IgnoreCase is passed true as its
                    // fallback.
                    if(objAppSettingsFile.GetValueBool("Report.Watch.Hosts.Item" + i.ToString() + ".IgnoreCase", true) == true)
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.Hosts.Item" + i.ToString() + ".Pattern"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                         }
                    else
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.Hosts.Item" + i.ToString() + ".Pattern"), RegexOptions.Compiled);
                         }
                    objProfile.WatchedHosts.Add(objWatchEntry);
                    i++;
                    }
               //** Watchlist - Referrer Sites
               i = 1;
               // Referrer site entries use the same caption-ends-the-list rule and case rule as
               // the watched hosts, under their own key prefix.
               while(true)
                    {
                    objWatchEntry = new CProfileWatchEntry();
                    objWatchEntry.Caption = objAppSettingsFile.GetValueString("Report.Watch.ReferrerSites.Item" + i.ToString() + ".Caption", null);
                    if(objWatchEntry.Caption == null)
                         {
                         break;
                         }
                    if(objAppSettingsFile.GetValueBool("Report.Watch.ReferrerSites.Item" + i.ToString() + ".IgnoreCase", true) == true)
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.ReferrerSites.Item" + i.ToString() + ".Pattern"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                         }
                    else
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.ReferrerSites.Item" + i.ToString() + ".Pattern"), RegexOptions.Compiled);
                         }
                    objProfile.WatchedReferrerSites.Add(objWatchEntry);
                    i++;
                    }
               //** Watchlist - Referrer Pages
               i = 1;
               // Referrer page entries follow the same rules under the ReferrerPages prefix.
               while(true)
                    {
                    objWatchEntry = new CProfileWatchEntry();
                    objWatchEntry.Caption = objAppSettingsFile.GetValueString("Report.Watch.ReferrerPages.Item" + i.ToString() + ".Caption", null);
                    if(objWatchEntry.Caption == null)
                         {
                         break;
                         }
                    if(objAppSettingsFile.GetValueBool("Report.Watch.ReferrerPages.Item" + i.ToString() + ".IgnoreCase", true) == true)
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.ReferrerPages.Item" + i.ToString() + ".Pattern"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
                         }
                    else
                         {
                         objWatchEntry.RegExPattern = new Regex(objAppSettingsFile.GetValueString("Report.Watch.ReferrerPages.Item" + i.ToString() + ".Pattern"), RegexOptions.Compiled);
                         }
                    objProfile.WatchedReferrerPages.Add(objWatchEntry);
                    i++;
                    }
                    
               // Table sizes have to lie between 5 and the internal limit, which is 1000 after
               // Initialize; a value outside that, such as 3 or 1200, becomes 50 rather than the
               // nearest limit.
               objProfile.Report.MaxTableItems = objAppSettingsFile.GetValueInt("Report.MaxTableItems", 50);
               if(objProfile.Report.MaxTableItems < 5 || objProfile.Report.MaxTableItems > Settings.Internal.MaxTableItems)
                    {
                    objProfile.Report.MaxTableItems = 50;
                    }
               objProfile.Report.MaxSubTableItems = objAppSettingsFile.GetValueInt("Report.MaxSubTableItems", 50);
               if(objProfile.Report.MaxSubTableItems < 5 || objProfile.Report.MaxSubTableItems > Settings.Internal.MaxSubTableItems)
                    {
                    objProfile.Report.MaxSubTableItems = 50;
                    }
               // Bar width is kept between 10 and 2000; a file value of 5 becomes 200.
               objProfile.Report.MaxBarWidth = objAppSettingsFile.GetValueInt("Report.MaxBarWidth", 200);
               if(objProfile.Report.MaxBarWidth < 10 || objProfile.Report.MaxBarWidth > 2000)
                    {
                    objProfile.Report.MaxBarWidth = 200;
                    }
               
               // Each extension list is stored as one space-separated string and lowercased before
               // splitting, so "HTM Html" gives htm and html.
               objProfile.Report.ExtWebsites = objAppSettingsFile.GetValueString("Report.ExtWebsites", "asp aspx cfm htm html php shtm shtml").ToLower().Split(new char[] { ' ' });
               objProfile.Report.ExtDownloads = objAppSettingsFile.GetValueString("Report.ExtDownloads", "7z arc arj exe gz pdf rar tar zip").ToLower().Split(new char[] { ' ' });
               objProfile.Report.ExtImages = objAppSettingsFile.GetValueString("Report.ExtImages", "gif ico jpe jpg jpeg png").ToLower().Split(new char[] { ' ' });

               objProfile.Report.HideNotOkItems = objAppSettingsFile.GetValueBool("Report.HideNotOkItems", true);
               objProfile.Report.OutputTemplate = objAppSettingsFile.GetValueString("Report.OutputTemplate", "Default");
               // The output folder falls back to Report under AppPath and goes through
               // Fnc.AddPathSlash, like the folders set in Initialize.
               objProfile.Report.OutputPath = Fnc.AddPathSlash(objAppSettingsFile.GetValueString("Report.OutputPath", Settings.Config.AppPath + "Report"));
               objProfile.Report.OutputExt = objAppSettingsFile.GetValueString("Report.OutputExt", "html");
               objProfile.Report.OutputName = objAppSettingsFile.GetValueString("Report.OutputName", "report");
               objProfile.Report.OutputMultiFile = objAppSettingsFile.GetValueBool("Report.OutputMultiFile");
               objProfile.Report.OutputFileAutoOpen = objAppSettingsFile.GetValueBool("Report.OutputFileAutoOpen", true);

               objProfile.Report.ErrorsNoRefUseIP = objAppSettingsFile.GetValueBool("Report.ErrorsNoRefUseIP");
               objProfile.Report.ShowHostnames = objAppSettingsFile.GetValueBool("Report.ShowHostnames");
               objProfile.Report.HostDisplayFormat = objAppSettingsFile.GetValueString("Report.HostDisplayFormat", "%I (%H)");
               objProfile.Report.ShowFileDesc = objAppSettingsFile.GetValueBool("Report.ShowFileDesc");
               objProfile.Report.FileDescFormat = objAppSettingsFile.GetValueString("Report.FileDescFormat", "%F (%D)");
               objProfile.Report.FileDescFile = objAppSettingsFile.GetValueString("Report.FileDescFile", "");

               //*************************************************************************************
               objProfile.Report.Output.Overview = objAppSettingsFile.GetValueBool("Report.Output.Overview", true);
               // Only some section switches pass true as their fallback; the others are read
               // without a fallback argument, so which sections a new profile shows is decided by
               // these lines, not by the CProfileReportOutput initializers.
               objProfile.Report.Output.Overview_Overview = objAppSettingsFile.GetValueBool("Report.Output.Overview_Overview", true);
               objProfile.Report.Output.Overview_StatusCodes = objAppSettingsFile.GetValueBool("Report.Output.Overview_StatusCodes");
               objProfile.Report.Output.Overview_StatusCodeHits = objAppSettingsFile.GetValueBool("Report.Output.Overview_StatusCodeHits");
               objProfile.Report.Output.Overview_RequestedDataSize = objAppSettingsFile.GetValueBool("Report.Output.Overview_RequestedDataSize");

               objProfile.Report.Output.DateTimes = objAppSettingsFile.GetValueBool("Report.Output.DateTimes", true);
               objProfile.Report.Output.DateTimes_Hours = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_Hours", true);
               objProfile.Report.Output.DateTimes_HourHits = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_HourHits");
               objProfile.Report.Output.DateTimes_Weekdays = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_Weekdays", true);
               objProfile.Report.Output.DateTimes_WeekdayHits = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_WeekdayHits");
               objProfile.Report.Output.DateTimes_Dates = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_Dates", true);
               objProfile.Report.Output.DateTimes_DateHits = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_DateHits");
               objProfile.Report.Output.DateTimes_Months = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_Months", true);
               objProfile.Report.Output.DateTimes_MonthHits = objAppSettingsFile.GetValueBool("Report.Output.DateTimes_MonthHits");

               objProfile.Report.Output.Pages = objAppSettingsFile.GetValueBool("Report.Output.Pages", true);
               objProfile.Report.Output.Pages_Websites = objAppSettingsFile.GetValueBool("Report.Output.Pages_Websites", true);
               objProfile.Report.Output.Pages_Downloads = objAppSettingsFile.GetValueBool("Report.Output.Pages_Downloads", true);
               objProfile.Report.Output.Pages_Images = objAppSettingsFile.GetValueBool("Report.Output.Pages_Images");
               objProfile.Report.Output.Pages_MiscFiles = objAppSettingsFile.GetValueBool("Report.Output.Pages_MiscFiles");
               objProfile.Report.Output.Pages_Folders = objAppSettingsFile.GetValueBool("Report.Output.Pages_Folders");
               objProfile.Report.Output.Pages_FileTypes = objAppSettingsFile.GetValueBool("Report.Output.Pages_FileTypes", true);

               objProfile.Report.Output.EntryPages = objAppSettingsFile.GetValueBool("Report.Output.EntryPages", true);
               objProfile.Report.Output.EntryPages_Websites = objAppSettingsFile.GetValueBool("Report.Output.EntryPages_Websites", true);
               objProfile.Report.Output.EntryPages_Downloads = objAppSettingsFile.GetValueBool("Report.Output.EntryPages_Downloads");
               objProfile.Report.Output.EntryPages_Images = objAppSettingsFile.GetValueBool("Report.Output.EntryPages_Images");
               objProfile.Report.Output.EntryPages_MiscFiles = objAppSettingsFile.GetValueBool("Report.Output.EntryPages_MiscFiles");

               objProfile.Report.Output.FileReferrers = objAppSettingsFile.GetValueBool("Report.Output.FileReferrers", true);
               objProfile.Report.Output.FileReferrers_Websites = objAppSettingsFile.GetValueBool("Report.Output.FileReferrers_Websites", true);
               objProfile.Report.Output.FileReferrers_Downloads = objAppSettingsFile.GetValueBool("Report.Output.FileReferrers_Downloads");
               objProfile.Report.Output.FileReferrers_Images = objAppSettingsFile.GetValueBool("Report.Output.FileReferrers_Images");
               objProfile.Report.Output.FileReferrers_MiscFiles = objAppSettingsFile.GetValueBool("Report.Output.FileReferrers_MiscFiles");
               
               objProfile.Report.Output.Requests = objAppSettingsFile.GetValueBool("Report.Output.Requests", true);
               objProfile.Report.Output.Requests_HeadRequests = objAppSettingsFile.GetValueBool("Report.Output.Requests_HeadRequests", true);
               objProfile.Report.Output.Requests_GetFiles = objAppSettingsFile.GetValueBool("Report.Output.Requests_GetFiles");
               objProfile.Report.Output.Requests_GetFileRequests = objAppSettingsFile.GetValueBool("Report.Output.Requests_GetFileRequests");
               objProfile.Report.Output.Requests_GetRequests = objAppSettingsFile.GetValueBool("Report.Output.Requests_GetRequests", true);
               objProfile.Report.Output.Requests_PostFiles = objAppSettingsFile.GetValueBool("Report.Output.Requests_PostFiles");
               objProfile.Report.Output.Requests_PostFileRequests = objAppSettingsFile.GetValueBool("Report.Output.Requests_PostFileRequests");
               objProfile.Report.Output.Requests_PostRequests = objAppSettingsFile.GetValueBool("Report.Output.Requests_PostRequests", true);
               
               objProfile.Report.Output.Hosts = objAppSettingsFile.GetValueBool("Report.Output.Hosts", true);
               objProfile.Report.Output.Hosts_IPs = objAppSettingsFile.GetValueBool("Report.Output.Hosts_IPs", true);
               objProfile.Report.Output.Hosts_IPsBandwidth = objAppSettingsFile.GetValueBool("Report.Output.Hosts_IPsBandwidth");
               objProfile.Report.Output.Hosts_IPsError = objAppSettingsFile.GetValueBool("Report.Output.Hosts_IPsError");
               objProfile.Report.Output.Hosts_WatchedHosts = objAppSettingsFile.GetValueBool("Report.Output.Hosts_WatchedHosts");
               objProfile.Report.Output.Hosts_Countries = objAppSettingsFile.GetValueBool("Report.Output.Hosts_Countries", true);

               objProfile.Report.Output.Referrers = objAppSettingsFile.GetValueBool("Report.Output.Referrers", true);
               objProfile.Report.Output.Referrers_ReferrerSites = objAppSettingsFile.GetValueBool("Report.Output.Referrers_ReferrerSites", true);
               objProfile.Report.Output.Referrers_WatchedReferrerSites = objAppSettingsFile.GetValueBool("Report.Output.Referrers_WatchedReferrerSites");
               objProfile.Report.Output.Referrers_ReferrerSiteReferrers = objAppSettingsFile.GetValueBool("Report.Output.Referrers_ReferrerSiteReferrers");
               objProfile.Report.Output.Referrers_Referrers = objAppSettingsFile.GetValueBool("Report.Output.Referrers_Referrers", true);
               objProfile.Report.Output.Referrers_WatchedReferrerPages = objAppSettingsFile.GetValueBool("Report.Output.Referrers_WatchedReferrerPages");

               objProfile.Report.Output.SearchEngines = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines", true);
               objProfile.Report.Output.SearchEngines_SearchEngines = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines_SearchEngines", true);
               objProfile.Report.Output.SearchEngines_SearchEngineQueries = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines_SearchEngineQueries");
               objProfile.Report.Output.SearchEngines_SearchQueries = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines_SearchQueries", true);
               objProfile.Report.Output.SearchEngines_SearchWords = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines_SearchWords");
               objProfile.Report.Output.SearchEngines_GoogleLanguages = objAppSettingsFile.GetValueBool("Report.Output.SearchEngines_GoogleLanguages");

               objProfile.Report.Output.OperatingSystems = objAppSettingsFile.GetValueBool("Report.Output.OperatingSystems", true);
               objProfile.Report.Output.OperatingSystems_Categories = objAppSettingsFile.GetValueBool("Report.Output.OperatingSystems_Categories", true);
               objProfile.Report.Output.OperatingSystems_CategorySystems = objAppSettingsFile.GetValueBool("Report.Output.OperatingSystems_CategorySystems");
               objProfile.Report.Output.OperatingSystems_OperatingSystems = objAppSettingsFile.GetValueBool("Report.Output.OperatingSystems_OperatingSystems", true);

               objProfile.Report.Output.Browsers = objAppSettingsFile.GetValueBool("Report.Output.Browsers", true);
               objProfile.Report.Output.Browsers_Categories = objAppSettingsFile.GetValueBool("Report.Output.Browsers_Categories", true);
               objProfile.Report.Output.Browsers_CategoryBrowsers = objAppSettingsFile.GetValueBool("Report.Output.Browsers_CategoryBrowsers");
               objProfile.Report.Output.Browsers_Browsers = objAppSettingsFile.GetValueBool("Report.Output.Browsers_Browsers", true);

               objProfile.Report.Output.Spiders = objAppSettingsFile.GetValueBool("Report.Output.Spiders", true);
               objProfile.Report.Output.Spiders_Categories = objAppSettingsFile.GetValueBool("Report.Output.Spiders_Categories", true);
               objProfile.Report.Output.Spiders_CategorySpiders = objAppSettingsFile.GetValueBool("Report.Output.Spiders_CategorySpiders");
               objProfile.Report.Output.Spiders_Spiders = objAppSettingsFile.GetValueBool("Report.Output.Spiders_Spiders", true);

               objProfile.Report.Output.Errors = objAppSettingsFile.GetValueBool("Report.Output.Errors", true);
               objProfile.Report.Output.Errors_Overview = objAppSettingsFile.GetValueBool("Report.Output.Errors_Overview", true);
               objProfile.Report.Output.Errors_Files = objAppSettingsFile.GetValueBool("Report.Output.Errors_Files");
               objProfile.Report.Output.Errors_FileRefs = objAppSettingsFile.GetValueBool("Report.Output.Errors_FileRefs", true);

               return(objProfile);
               }

          /// <summary>
          /// Rewrites an Apache LogFormat string into the field letters this program parses, by
          /// plain text replacement in a fixed order. Fields that have to survive are parked as %2,
          /// %3 and %4 while the single-letter rules run, and are turned back into %s, %t and %h at
          /// the end so no rule in between can rewrite them. The common format %h %l %u %t \"%r\"
          /// %&gt;s %b becomes %h %? %? [%t] "%r" %s %b.
          /// </summary>
          public static String ConvertApacheLogFileFormatString(String sFormat)
               {
               //*** Unescape quote marks
               sFormat = sFormat.Replace("\\\"", "\"");

               //*** Defaults
               sFormat = sFormat.Replace("%>s", "%2");
               // %t is wrapped in brackets, so after parsing the brackets become separator text
               // around the time field.
               sFormat = sFormat.Replace("%t", "[%3]");
               // %a is parked as %4 so that it later stands for %h; whether %a was present decides
               // below whether %h is kept or discarded.
               sFormat = sFormat.Replace("%a", "%4");

               //*** Not supported formatting
               sFormat = sFormat.Replace("%<", "%");
               // The < and > modifiers are dropped only after %>s has been parked, so %>s is not
               // first reduced to a plain %s.
               sFormat = sFormat.Replace("%>", "%");

               //*** Not used, just discard
               sFormat = sFormat.Replace("%A", "%?");
               sFormat = sFormat.Replace("%B", "%b");
               sFormat = sFormat.Replace("%D", "%?");
               sFormat = sFormat.Replace("%f", "%?");
               sFormat = sFormat.Replace("%H", "%?");
               // %h becomes the host field only when %a was absent; with %a present, %a supplies
               // the host and %h is discarded.
               if(Fnc.IndexOfString(sFormat, "%4") > -1)
                    {
                    sFormat = sFormat.Replace("%h", "%?");
                    }
               else
                    {
                    sFormat = sFormat.Replace("%h", "%4");
                    }
               sFormat = sFormat.Replace("%I", "%?");
               sFormat = sFormat.Replace("%l", "%?");
               // %O (bytes sent with headers) only takes the %b slot when %b is absent, and is
               // discarded otherwise.
               if(Fnc.IndexOfString(sFormat, "%b") > -1)
                    {
                    sFormat = sFormat.Replace("%O", "%?");
                    }
               else
                    {
                    sFormat = sFormat.Replace("%O", "%b");
                    }
               sFormat = sFormat.Replace("%p", "%?");
               sFormat = sFormat.Replace("%P", "%?");
               sFormat = sFormat.Replace("%q", "%?");
               // Plain %s (the original status) only takes the status slot when %>s is absent, and
               // is discarded otherwise. The final status kept from %>s is still parked as %2 at
               // this point and is not affected.
               if(Fnc.IndexOfString(sFormat, "%2") > -1)
                    {
                    sFormat = sFormat.Replace("%s", "%?");
                    }
               else
                    {
                    sFormat = sFormat.Replace("%s", "%2");
                    }
               sFormat = sFormat.Replace("%T", "%?");
               sFormat = sFormat.Replace("%u", "%?");
               sFormat = sFormat.Replace("%U", "%?");
               sFormat = sFormat.Replace("%v", "%?");
               sFormat = sFormat.Replace("%V", "%?");
               sFormat = sFormat.Replace("%X", "%?");

               //*** Correction for value replacements
               sFormat = sFormat.Replace("%2", "%s");
               sFormat = sFormat.Replace("%3", "%t");
               sFormat = sFormat.Replace("%4", "%h");

               Regex objRegEx;
               // The header fields are handled after the single-letter rules, so the %U produced
               // here for User-Agent survives, while Apache's own %U was already discarded above;
               // Referer becomes %R.
               objRegEx = new Regex(@"%\{Referer\}i", RegexOptions.IgnoreCase);
               sFormat = objRegEx.Replace(sFormat, "%R");
               objRegEx = new Regex(@"%\{User\-Agent\}i", RegexOptions.IgnoreCase);
               sFormat = objRegEx.Replace(sFormat, "%U");
               // Any other braced field ending in C, e, n, o or i is discarded whatever name is
               // inside the braces; this pattern is case-sensitive, unlike the two above.
               objRegEx = new Regex(@"%\{[^\}]+\}[Cenoi]");
               sFormat = objRegEx.Replace(sFormat, "%?");

               return(sFormat);
               }

          /// <summary>
          /// Turns an IIS W3C field list, with names separated by single spaces, into the same
          /// percent-letter form: known names get their letters and every other name becomes %?.
          /// For date time c-ip s-port cs-method the result is %L %l %h %? %m.
          /// </summary>
          public static String ConvertIISLogFileFormatString(String sFormat)
               {
               //*** Add spaces, so replacement search works correctly
               sFormat = " " + sFormat + " ";

               //*** Replaces things
               sFormat = sFormat.Replace(" date ", " %L ");
               sFormat = sFormat.Replace(" time ", " %l ");
               sFormat = sFormat.Replace(" c-ip ", " %h ");
               sFormat = sFormat.Replace(" cs-method ", " %m ");
               sFormat = sFormat.Replace(" cs-uri-stem ", " %f ");
               sFormat = sFormat.Replace(" cs-uri-query ", " %p ");
               sFormat = sFormat.Replace(" sc-status ", " %s ");
               sFormat = sFormat.Replace(" sc-bytes ", " %b ");
               sFormat = sFormat.Replace(" cs(User-Agent) ", " %A ");
               sFormat = sFormat.Replace(" cs(Referer) ", " %E ");

               //*** Remove unsupported variables
               Regex objRegExUnsupportedWords = new Regex(@"\s[a-z\d\-\(\)]+\s", RegexOptions.IgnoreCase);
               // Repeated because each match consumes the space after its name, which the next
               // name needs as its leading space: " s-ip s-port " becomes " %? s-port " after one
               // pass and " %? %? " after the next. Each pass replaces at least one name with %?,
               // which the pattern cannot match, so the loop ends.
               while(objRegExUnsupportedWords.IsMatch(sFormat) == true)
                    {
                    sFormat = objRegExUnsupportedWords.Replace(sFormat, " %? ");
                    }

               // The padding spaces are trimmed off again; a name containing characters other than
               // letters, digits, hyphens and parentheses stays in the result unchanged.
               return(sFormat.Trim());
               }

          /// <summary>
          /// Splits a percent-letter format into rows of three strings: the text before the first
          /// field (first row only), the field letter, and the text after the field up to the next
          /// %. For "[%t] %h" the first row is "[", "t", "] " and the second is "", "h" and
          /// whatever follows %h. Returns 0 on success, -101 with a message when a separator
          /// between two fields is empty, and -1 when parsing throws.
          /// </summary>
          public static int ParseLogFileFormatString(String sFormat, out String[,] saFormat, out String sErrorMessage)
               {
               String sSep;
               String sLastSep;
               int iLastPos;
               int iFormatLen;
               int i;
               int j;
               int iFormatParts;
               sErrorMessage = "";
               saFormat = null;
               try
                    {
                    //*** Initialize variables
                    sSep = "";
                    sLastSep = "";
                    iLastPos = 0;
                    iFormatLen = 0;

                    //*** Count format parts
                    for(i = 0; i < sFormat.Length; i++)
                         {
                         // Rows are counted from the % signs, so a % inside separator text is also
                         // taken as the start of a field.
                         if(sFormat[i] == '%')
                              {
                              iFormatLen += 1;
                              }
                         }
                    saFormat = new String[iFormatLen, 3];

                    //*** Start parsing
                    j = 0;
                    for(i = 0; i < sFormat.Length; i++)
                         {
                         if(sFormat[i] == '%')
                              {
                              // Text before the first % becomes the first row's leading separator;
                              // every later row gets an empty leading separator.
                              if(j == 0)
                                   {
                                   sSep = Fnc.StrMid(sFormat, iLastPos, i - iLastPos);
                                   }
                              else
                                   {
                                   sSep = "";
                                   // For later fields, the text between the previous field letter
                                   // and this % is the previous row's trailing separator; a null
                                   // from StrMid is turned into an empty string so the empty check
                                   // below catches it.
                                   sLastSep = Fnc.StrMid(sFormat, iLastPos, i - iLastPos);
                                   if(sLastSep == null)
                                        {
                                        sLastSep = "";
                                        }
                                   }
                              //*** Increase i
                              i += 1;

                              //*** Save to format list
                              saFormat[j, 1] = sFormat[i].ToString();

                              //*** Add separator to array
                              if(j == 0)
                                   {
                                   saFormat[j, 0] = sSep;
                                   saFormat[j, 2] = "";
                                   }
                              else
                                   {
                                   saFormat[j, 0] = "";
                                   // Trailing separators are filled in one row late, when the next
                                   // % is found, which is why row j-1 is written here and the last
                                   // row's separator is written after the loop.
                                   saFormat[j - 1, 2] = sLastSep;
                                   }

                              //*** Increased the total count
                              j += 1;

                              //*** Next position
                              iLastPos = i + 1;
                              }
                         }
                    // The text after the last field becomes the last row's trailing separator; it
                    // may be empty, because the check below stops before the last row. A format
                    // with no % at all reaches this with j at 0 and throws, giving -1.
                    if(iLastPos <= sFormat.Length)
                         {
                         saFormat[j - 1, 2] = Fnc.StrMid(sFormat, iLastPos);
                         }

                    //*** Check if some separator is empty...
                    for(iFormatParts = 0; iFormatParts < (saFormat.GetLength(0) - 1); iFormatParts++)
                         {
                         // Every row except the last needs a non-empty trailing separator, so
                         // "%h%s" fails here with -101.
                         if(saFormat[iFormatParts, 2] == "")
                              {
                              sErrorMessage = "Only the last <End> tag can be empty.";
                              return(-101);
                              }
                         }

                    return(0);
                    }
               catch
                    {
                    // Any exception gives -1, for example a format ending in a lone %, where
                    // reading the letter after it runs past the end; saFormat is then null or
                    // partly filled.
                    return(-1);
                    }
               }


          /// <summary>
          /// Expands a report file name template. %LPLFN% and %LPLFT% take the name and title of
          /// the last log file as Fnc returns them; %CDT:fmt%, %FDT:fmt% and %LDT:fmt% insert the
          /// current time, dtFirst or dtLast formatted with fmt, and the same tokens with a U after
          /// the letters use UTC. Because % closes a token, fmt writes ~ where a .NET format needs
          /// %, and $%$ becomes a plain %. For example, report_%FDT:yyyyMM% gives report_ followed
          /// by dtFirst's year and month digits.
          /// </summary>
          public static String FormatReportFileName(String sFileName, String sLastLogFile, DateTime dtFirst, DateTime dtLast)
               {
               int iPos1;
               int iPos2;
               String sFormat = "";
               String sLogFileName = Fnc.GetFileName(sLastLogFile);
               String sLogFileTitle = Fnc.GetFileTitle(sLastLogFile);

               //*** Replace Last Log File vars
               sFileName = sFileName.Replace("%LPLFN%", sLogFileName);
               sFileName = sFileName.Replace("%LPLFT%", sLogFileTitle);

               //*** Replace CurrentDate
               do
                    {
                    // Each loop replaces one token per pass and repeats until none is left, so one
                    // token type can appear several times. A token without its closing '%' ends
                    // the loop and stays as written.
                    iPos1 = Fnc.IndexOfString(sFileName, "%CDT:");
                    if(iPos1 > -1)
                         {
                         // The search for the closing % starts at the colon, index plus 4 for the
                         // five-character %CDT:, so the % that opens the token is skipped and the
                         // first % after the colon closes it.
                         iPos2 = sFileName.IndexOf('%', iPos1 + 4);
                         if(iPos2 > -1)
                              {
                              // The format is the text between the colon and the closing %: in
                              // "a%CDT:yyyy%b" the token starts at 1 and the closing % is at 10,
                              // so the format is the 4 characters from index 6, yyyy.
                              sFormat = sFileName.Substring(iPos1 + 5, iPos2 - iPos1 - 5);
                              }
                         else
                              {
                              // Ends only this token kind's loop; the later kinds still get their
                              // own passes.
                              break;
                              }
                         // The whole token, both % signs included, is removed before inserting, so
                         // when the format is rejected the catch leaves the token gone with
                         // nothing in its place.
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              // ~ is turned into % only here, so "~d" reaches DateTime.ToString as
                              // "%d", a single-letter custom format.
                              sFileName = sFileName.Insert(iPos1, DateTime.Now.ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               //*** Replace CurrentDate (UTC)
               do
                    {
                    // %CDTU: does not contain %CDT:, so the local-time pass above leaves UTC
                    // tokens alone; the offsets here are one larger for the extra letter.
                    iPos1 = Fnc.IndexOfString(sFileName, "%CDTU:");
                    if(iPos1 > -1)
                         {
                         iPos2 = sFileName.IndexOf('%', iPos1 + 5);
                         if(iPos2 > -1)
                              {
                              sFormat = sFileName.Substring(iPos1 + 6, iPos2 - iPos1 - 6);
                              }
                         else
                              {
                              break;
                              }
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              sFileName = sFileName.Insert(iPos1, DateTime.UtcNow.ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               //*** Replace FirstDate
               do
                    {
                    // dtFirst is formatted as passed in, with no conversion of its Kind.
                    iPos1 = Fnc.IndexOfString(sFileName, "%FDT:");
                    if(iPos1 > -1)
                         {
                         iPos2 = sFileName.IndexOf('%', iPos1 + 4);
                         if(iPos2 > -1)
                              {
                              sFormat = sFileName.Substring(iPos1 + 5, iPos2 - iPos1 - 5);
                              }
                         else
                              {
                              break;
                              }
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              sFileName = sFileName.Insert(iPos1, dtFirst.ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               //*** Replace FirstDate (UTC)
               do
                    {
                    iPos1 = Fnc.IndexOfString(sFileName, "%FDTU:");
                    if(iPos1 > -1)
                         {
                         iPos2 = sFileName.IndexOf('%', iPos1 + 5);
                         if(iPos2 > -1)
                              {
                              sFormat = sFileName.Substring(iPos1 + 6, iPos2 - iPos1 - 6);
                              }
                         else
                              {
                              break;
                              }
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              // ToUniversalTime converts a value whose Kind is Local or
                              // Unspecified as local time, and returns a Utc value unchanged.
                              sFileName = sFileName.Insert(iPos1, dtFirst.ToUniversalTime().ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               //*** Replace LastDate
               do
                    {
                    // The last-date passes follow the same rules as the first-date passes, applied
                    // to dtLast.
                    iPos1 = Fnc.IndexOfString(sFileName, "%LDT:");
                    if(iPos1 > -1)
                         {
                         iPos2 = sFileName.IndexOf('%', iPos1 + 4);
                         if(iPos2 > -1)
                              {
                              sFormat = sFileName.Substring(iPos1 + 5, iPos2 - iPos1 - 5);
                              }
                         else
                              {
                              break;
                              }
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              sFileName = sFileName.Insert(iPos1, dtLast.ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               //*** Replace LastDate (UTC)
               do
                    {
                    iPos1 = Fnc.IndexOfString(sFileName, "%LDTU:");
                    if(iPos1 > -1)
                         {
                         iPos2 = sFileName.IndexOf('%', iPos1 + 5);
                         if(iPos2 > -1)
                              {
                              sFormat = sFileName.Substring(iPos1 + 6, iPos2 - iPos1 - 6);
                              }
                         else
                              {
                              break;
                              }
                         sFileName = sFileName.Remove(iPos1, iPos2 - iPos1 + 1);
                         try
                              {
                              sFileName = sFileName.Insert(iPos1, dtLast.ToUniversalTime().ToString(sFormat.Replace("~", "%")));
                              }
                         catch
                              {
                              }
                         }
                    }
               while(iPos1 > -1);

               // Runs after all token passes and turns each $%$ into a single % in the final name.
               sFileName = sFileName.Replace("$%$", "%");

               // Only a name that Fnc.IsValidFileName rejects is changed; a valid name is returned
               // as built.
               if(Fnc.IsValidFileName(sFileName) == false)
                    {
                    sFileName = Fnc.MakeValidFileName(sFileName);
                    }

               return(sFileName);
               }


          /// <summary>
          /// Sets the current process's priority class from the same 0 to 5 numbering that
          /// Initialize checks for CmdPriority, from 0 for idle up to 5 for realtime; any other
          /// number is treated like 2, normal.
          /// </summary>
          public static bool SetProcessPriority(int iNewPriority)
               {
               Process objProcess = Process.GetCurrentProcess();
               try
                    {
                    switch(iNewPriority)
                         {
                         case 0: //*** IDLE
                              objProcess.PriorityClass = ProcessPriorityClass.Idle;
                              break;
                         case 1: //*** BELOW NORMAL
                              objProcess.PriorityClass = ProcessPriorityClass.BelowNormal;
                              break;
                         case 2: //*** NORMAL
                              objProcess.PriorityClass = ProcessPriorityClass.Normal;
                              break;
                         case 3: //*** ABOVE NORMAL
                              objProcess.PriorityClass = ProcessPriorityClass.AboveNormal;
                              break;
                         case 4: //*** HIGH
                              objProcess.PriorityClass = ProcessPriorityClass.High;
                              break;
                         case 5: //*** REALTIME
                              objProcess.PriorityClass = ProcessPriorityClass.RealTime;
                              break;
                         // Numbers outside 0 to 5 fall through to normal rather than being
                         // rejected, so the method still returns true for them.
                         default:
                              objProcess.PriorityClass = ProcessPriorityClass.Normal;
                              break;
                         }
                    return(true);
                    }
               catch
                    {
                    // A failure to set the class is reported only through the false result.
                    return(false);
                    }
               }
          
          }
     }
