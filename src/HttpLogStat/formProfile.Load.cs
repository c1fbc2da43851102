/*
 * Loads a profile into this dialog when the form opens, and closes the dialog when Escape is
 * pressed. Loading first moves the option panels into one shared container, sets the numeric
 * limits from the global settings and applies the language strings. It then loads the profile for
 * editing or for a new entry, and stops with an error message if an edit load fails. Each profile
 * value is then copied into its control, several checkbox handlers are called directly so that
 * dependent controls follow the stored state, and the list, watch and template views are rebuilt.
 * The report section flags reach the output tree through string keys.
 */
using System;
using System.Windows.Forms;

namespace HttpLogStat
{
    public partial class formProfile : Form
    {
        /// <summary>
        /// Names the profile file passed to HlpMain.LoadProfile in both edit and new mode; it is
        /// read during Load, so it must be assigned before the form is shown.
        /// </summary>
        public string pubProfileFileName = "";
        /// <summary>
        /// Holds the report output template taken from the profile; no control shows it directly,
        /// and it is set before RefreshTemplateList runs at the end of loading.
        /// </summary>
        private string privOutputTemplate = "";

        public formProfile()
        {
            InitializeComponent();
        }

        private void formProfile_Load(object sender, EventArgs e)
        {
            // Gives every option page the same parent, pnlOpt, so that all of them occupy the same
            // area of the dialog.
            pnlGeneral.Parent = pnlOpt;
            pnlLogFile.Parent = pnlOpt;
            pnlLogFileSearchReplace.Parent = pnlOpt;
            pnlLogFileIncludeLines.Parent = pnlOpt;
            pnlLogFileIgnoreLines.Parent = pnlOpt;
            pnlReport.Parent = pnlOpt;
            pnlReportExtended.Parent = pnlOpt;
            pnlReportWatch.Parent = pnlOpt;
            pnlReportOutput.Parent = pnlOpt;
            tbIncludeLines.Visible = true;
            tbIgnoreLines.Visible = true;
            tbWatchList.Visible = true;
            // The maximums must be set before the stored values are assigned further down, because
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum. For example, a stored MaxTableItems of 500 with an internal limit
            // of 200 would throw there.
            nudMaxTableItems.Maximum = HlpMain.Settings.Internal.MaxTableItems;
            nudMaxSubTableItems.Maximum = HlpMain.Settings.Internal.MaxSubTableItems;


            // Language strings are applied before the title and the profile values are set.
            UpdateLanguage();
            

            if (pubIsEditDialog)
            {
                this.Text = Lng.Str("Profile.Title.Edit", "Profil bearbeiten");
                // In edit mode a null result means the profile could not be loaded; the dialog
                // shows an error and closes, and the return keeps the code below from
                // dereferencing a null profile.
                profile = HlpMain.LoadProfile(pubProfileFileName, true);
                if (profile == null)
                {
                    MessageBox.Show(
                        Lng.Str("Profile.MsgProfileLoadErrorText", "Das Profil konnte nicht geladen werden."),
                        Lng.Str("Profile.MsgProfileLoadErrorTitle", "Profil bearbeiten"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
            else
            {
                this.Text = Lng.Str("Profile.Title.New", "Neues Profil erstellen");
                // The result for a new profile is not checked for null, so the lines below assume
                // this call always returns an object.
                profile = HlpMain.LoadProfile(pubProfileFileName, false);
            }
            this.txtProfileName.Text = profile.ProfileName;
            this.txtHostName.Text = profile.HostName;
            this.txtIndexPage.Text = profile.IndexPage;
            this.txtLinkPrefix.Text = profile.LinkPrefix;
            // OwnReferrers is an array shown one entry per line in the multi-line box.
            this.txtOwnReferrers.Lines = profile.OwnReferrers;
            this.txtLogFileMask.Text = profile.LogFileMask;

            chkLogLineSR_CheckedChanged(sender, e);
            
            // Only the value 1 selects the user-defined format string; 0 or any other stored value
            // falls back to the default format.
            if (profile.LogFileFormat == 1)
            {
                rbLogFileFmtUserDefString.Checked = true;
            }
            else
            {
                rbLogFileFmtDefault.Checked = true;
            }
            // Runs after the radio button is chosen so that enabling follows the selected format.
            UpdateLogFileFmtActivation();
            this.txtLogFileFmtUserDefString.Text = profile.LogFileFormatString;
            // ComboBox.SelectedIndex throws if the stored index is below -1 or not less than the
            // item count, so the profile value must fit the list.
            cmbLogFileFmtUserDefStringFormat.SelectedIndex = profile.LogFileFormatStringFormat;
            this.chkDebugOutput.Checked = profile.DebugOutput;
            this.txtDebugOutFileName.Text = profile.DebugOutputFileName;
            // The handler is called directly because assigning Checked the value it already has
            // does not raise CheckedChanged, and dependent controls would otherwise keep their
            // designer state.
            chkDebugOutput_CheckedChanged(sender, e);

            chkLogLineSearchReplace.Checked = profile.LogLineSearchReplace;
            txtLogLineSearch.Text = profile.LogLineSearch;
            txtLogLineReplace.Text = profile.LogLineReplace;
 
            chkAnonIPReplace.Checked = profile.AnonIPReplace;
            txtAnonIPReplaceAnonIP.Text = profile.AnonIPReplaceAnonIP;
            txtAnonIPReplaceIPPart.Text = profile.AnonIPReplaceIPPart;

            chkIncludeLines.Checked = profile.ProcessIncludeLines;
            // Same direct call as for debug output, so dependent controls follow the stored flag
            // before the include list is rebuilt.
            chkIncludeLines_CheckedChanged(sender, e); 
            RefreshIncludeLinesList(0);
            chkIgnoreLines.Checked = profile.ProcessIgnoreLines;
            // The ignore-lines controls are updated in the same order as the include-lines
            // controls: flag, handler, list.
            chkIgnoreLines_CheckedChanged(sender, e);
            RefreshIgnoreLinesList(0);
            

            // These assignments depend on the maximums set at the top of Load; nudMaxBarWidth
            // keeps whatever range it already has.
            this.nudMaxTableItems.Value = profile.Report.MaxTableItems;
            this.nudMaxSubTableItems.Value = profile.Report.MaxSubTableItems;
            this.nudMaxBarWidth.Value = profile.Report.MaxBarWidth;
            this.chkHideNotOkItems.Checked = profile.Report.HideNotOkItems;

            // Extension arrays are flattened into a single space-separated string, e.g. {"html",
            // "htm"} becomes "html htm", and an empty array gives an empty box; String.Join throws
            // if the array itself is null.
            this.txtExtWebsites.Text = String.Join(" ", profile.Report.ExtWebsites);
            this.txtExtDownloads.Text = String.Join(" ", profile.Report.ExtDownloads);
            this.txtExtImages.Text = String.Join(" ", profile.Report.ExtImages);
            this.txtOutputPath.Text = profile.Report.OutputPath;
            this.txtOutputExt.Text = profile.Report.OutputExt;
            this.txtOutputName.Text = profile.Report.OutputName;
            // The template is kept in the field rather than a control, for RefreshTemplateList at
            // the end of Load.
            this.privOutputTemplate = profile.Report.OutputTemplate;
            this.chkOutputMultiFile.Checked = profile.Report.OutputMultiFile;
            this.chkOutputFileAutoOpen.Checked = profile.Report.OutputFileAutoOpen;
            this.chkErrorsNoRefUseIP.Checked = profile.Report.ErrorsNoRefUseIP;
            this.chkShowHostnames.Checked = profile.Report.ShowHostnames;
            // Called after Checked is set so the host format box follows the flag; the format text
            // is filled in afterwards.
            chkShowHostnames_CheckedChanged(sender, e);
            this.txtHostFormat.Text = profile.Report.HostDisplayFormat;
            this.chkShowFileDesc.Checked = profile.Report.ShowFileDesc;
            // Same pattern for file descriptions: flag, handler, then the format and file text.
            chkShowFileDesc_CheckedChanged(sender, e);
            this.txtFileDescFormat.Text = profile.Report.FileDescFormat;
            this.txtFileDescFile.Text = profile.Report.FileDescFile;

            // The last watched table index has to fit the combo's items for the same SelectedIndex
            // reason as above.
            cmbWatchTable.SelectedIndex = profile.LastWatchTable;
            RefreshWatchList(0);


            // Each section flag is pushed into the output tree by its string key, so these keys
            // must match the item names exactly.
            SetOutItemChecked("Overview", profile.Report.Output.Overview);
            // Each group sets its parent key first and then its children, whose keys repeat the
            // parent name followed by an underscore and the section name.
            SetOutItemChecked("Overview_Overview", profile.Report.Output.Overview_Overview);
            SetOutItemChecked("Overview_StatusCodes", profile.Report.Output.Overview_StatusCodes);
            SetOutItemChecked("Overview_StatusCodeHits", profile.Report.Output.Overview_StatusCodeHits);
            SetOutItemChecked("Overview_RequestedDataSize", profile.Report.Output.Overview_RequestedDataSize);
            
            SetOutItemChecked("DateTimes", profile.Report.Output.DateTimes);
            SetOutItemChecked("DateTimes_Hours", profile.Report.Output.DateTimes_Hours);
            SetOutItemChecked("DateTimes_HourHits", profile.Report.Output.DateTimes_HourHits);
            SetOutItemChecked("DateTimes_Weekdays", profile.Report.Output.DateTimes_Weekdays);
            SetOutItemChecked("DateTimes_WeekdayHits", profile.Report.Output.DateTimes_WeekdayHits);
            SetOutItemChecked("DateTimes_Dates", profile.Report.Output.DateTimes_Dates);
            SetOutItemChecked("DateTimes_DateHits", profile.Report.Output.DateTimes_DateHits);
            SetOutItemChecked("DateTimes_Months", profile.Report.Output.DateTimes_Months);
            SetOutItemChecked("DateTimes_MonthHits", profile.Report.Output.DateTimes_MonthHits);
            
            SetOutItemChecked("Pages", profile.Report.Output.Pages);
            SetOutItemChecked("Pages_Websites", profile.Report.Output.Pages_Websites);
            SetOutItemChecked("Pages_Downloads", profile.Report.Output.Pages_Downloads);
            SetOutItemChecked("Pages_Images", profile.Report.Output.Pages_Images);
            SetOutItemChecked("Pages_MiscFiles", profile.Report.Output.Pages_MiscFiles);
            SetOutItemChecked("Pages_Folders", profile.Report.Output.Pages_Folders);
            SetOutItemChecked("Pages_FileTypes", profile.Report.Output.Pages_FileTypes);
            
            SetOutItemChecked("EntryPages", profile.Report.Output.EntryPages);
            SetOutItemChecked("EntryPages_Websites", profile.Report.Output.EntryPages_Websites);
            SetOutItemChecked("EntryPages_Downloads", profile.Report.Output.EntryPages_Downloads);
            SetOutItemChecked("EntryPages_Images", profile.Report.Output.EntryPages_Images);
            SetOutItemChecked("EntryPages_MiscFiles", profile.Report.Output.EntryPages_MiscFiles);
            
            SetOutItemChecked("FileReferrers", profile.Report.Output.FileReferrers);
            SetOutItemChecked("FileReferrers_Websites", profile.Report.Output.FileReferrers_Websites);
            SetOutItemChecked("FileReferrers_Downloads", profile.Report.Output.FileReferrers_Downloads);
            SetOutItemChecked("FileReferrers_Images", profile.Report.Output.FileReferrers_Images);
            SetOutItemChecked("FileReferrers_MiscFiles", profile.Report.Output.FileReferrers_MiscFiles);
            
            SetOutItemChecked("Requests", profile.Report.Output.Requests);
            SetOutItemChecked("Requests_HeadRequests", profile.Report.Output.Requests_HeadRequests);
            SetOutItemChecked("Requests_GetFiles", profile.Report.Output.Requests_GetFiles);
            SetOutItemChecked("Requests_GetFileRequests", profile.Report.Output.Requests_GetFileRequests);
            SetOutItemChecked("Requests_GetRequests", profile.Report.Output.Requests_GetRequests);
            SetOutItemChecked("Requests_PostFiles", profile.Report.Output.Requests_PostFiles);
            SetOutItemChecked("Requests_PostFileRequests", profile.Report.Output.Requests_PostFileRequests);
            SetOutItemChecked("Requests_PostRequests", profile.Report.Output.Requests_PostRequests);
            
            SetOutItemChecked("Hosts", profile.Report.Output.Hosts);
            SetOutItemChecked("Hosts_IPs", profile.Report.Output.Hosts_IPs);
            SetOutItemChecked("Hosts_IPsBandwidth", profile.Report.Output.Hosts_IPsBandwidth);
            SetOutItemChecked("Hosts_IPsError", profile.Report.Output.Hosts_IPsError);
            SetOutItemChecked("Hosts_WatchedHosts", profile.Report.Output.Hosts_WatchedHosts);
            SetOutItemChecked("Hosts_Countries", profile.Report.Output.Hosts_Countries);
            
            SetOutItemChecked("Referrers", profile.Report.Output.Referrers);
            SetOutItemChecked("Referrers_ReferrerSites", profile.Report.Output.Referrers_ReferrerSites);
            SetOutItemChecked("Referrers_WatchedReferrerSites", profile.Report.Output.Referrers_WatchedReferrerSites);
            SetOutItemChecked("Referrers_ReferrerSiteReferrers", profile.Report.Output.Referrers_ReferrerSiteReferrers);
            SetOutItemChecked("Referrers_Referrers", profile.Report.Output.Referrers_Referrers);
            SetOutItemChecked("Referrers_WatchedReferrerPages", profile.Report.Output.Referrers_WatchedReferrerPages);
            
            SetOutItemChecked("SearchEngines", profile.Report.Output.SearchEngines);
            SetOutItemChecked("SearchEngines_SearchEngines", profile.Report.Output.SearchEngines_SearchEngines);
            SetOutItemChecked("SearchEngines_SearchEngineQueries", profile.Report.Output.SearchEngines_SearchEngineQueries);
            SetOutItemChecked("SearchEngines_SearchQueries", profile.Report.Output.SearchEngines_SearchQueries);
            SetOutItemChecked("SearchEngines_SearchWords", profile.Report.Output.SearchEngines_SearchWords);
            SetOutItemChecked("SearchEngines_GoogleLanguages", profile.Report.Output.SearchEngines_GoogleLanguages);
            
            SetOutItemChecked("OperatingSystems", profile.Report.Output.OperatingSystems);
            SetOutItemChecked("OperatingSystems_Categories", profile.Report.Output.OperatingSystems_Categories);
            SetOutItemChecked("OperatingSystems_CategorySystems", profile.Report.Output.OperatingSystems_CategorySystems);
            SetOutItemChecked("OperatingSystems_OperatingSystems", profile.Report.Output.OperatingSystems_OperatingSystems);
            
            SetOutItemChecked("Browsers", profile.Report.Output.Browsers);
            SetOutItemChecked("Browsers_Categories", profile.Report.Output.Browsers_Categories);
            SetOutItemChecked("Browsers_CategoryBrowsers", profile.Report.Output.Browsers_CategoryBrowsers);
            SetOutItemChecked("Browsers_Browsers", profile.Report.Output.Browsers_Browsers);
            
            SetOutItemChecked("Spiders", profile.Report.Output.Spiders);
            SetOutItemChecked("Spiders_Categories", profile.Report.Output.Spiders_Categories);
            SetOutItemChecked("Spiders_CategorySpiders", profile.Report.Output.Spiders_CategorySpiders);
            SetOutItemChecked("Spiders_Spiders", profile.Report.Output.Spiders_Spiders);

            SetOutItemChecked("Errors", profile.Report.Output.Errors);
            SetOutItemChecked("Errors_Overview", profile.Report.Output.Errors_Overview);
            SetOutItemChecked("Errors_Files", profile.Report.Output.Errors_Files);
            SetOutItemChecked("Errors_FileRefs", profile.Report.Output.Errors_FileRefs);

            // Sizes the format text box to end 3 pixels above the format combo, e.g. a combo Top
            // of 200 and a box Top of 120 give a Height of 77; this runs after all values are
            // loaded.
            this.txtLogFileFmtUserDefString.Height = cmbLogFileFmtUserDefStringFormat.Top - this.txtLogFileFmtUserDefString.Top - 3;
            // Rebuilt last so that privOutputTemplate already holds the profile's template.
            RefreshTemplateList();
        }

        private void formProfile_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape is handled: it closes the form, e.Handled is not set, and every other
            // key passes through unchanged.
            if (e.KeyCode == Keys.Escape) 
            {
                this.Close();   
            }
        }


    }
}
