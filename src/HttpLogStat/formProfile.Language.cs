/*
 * Applies the current interface language to the profile dialog by rebuilding the parts of its
 * controls that carry text, using Lng.Str lookups. UpdateLanguage first sets the form font from
 * two lookups. It then clears and refills the option tree tvOpt and the report-item tree
 * tvOutItems. Finally it assigns captions, tooltips, menu texts, column headers and combo-box
 * items, panel by panel. Each lookup passes a dotted key and a German text, with Profile.* keys
 * for this dialog and General.* keys for the font and the buttons. Both trees and both combo boxes
 * are cleared before they are filled, so the method can run again after a language switch without
 * duplicating entries, but the tree selections are reset each time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

namespace HttpLogStat
{
	public partial class formProfile : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds every localized piece of the dialog in one pass. All of the work is control
		/// assignment, so it has to run on the thread that owns the form. Nothing here reads or
		/// writes profile settings. Tree nodes carry identifiers (Tag in tvOpt, Name in tvOutItems)
		/// that stay the same in every language, and only their Text changes, so code that reacts
		/// to a node has to compare those identifiers, not the displayed text.
		/// </summary>
		private void UpdateLanguage()
		{
			// i is reused: first it holds the font size, and later it keeps cmbWatchTable's
			// selected index while that combo box's items are refilled.
			int i;

			// Convert.ToInt32 throws for text that is not a whole number, such as "8.5" or "x",
			// and the catch turns that into 8; a looked-up "10" gives a 10-point font.
			try
			{
				i = Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
			}
			catch
			{
				// Matches the second argument passed to the lookup above, so an unparsable entry
				// gives the same size as the built-in setting.
				i = 8;
			}

			// Set before any control text, so that controls without a font of their own inherit
			// the new face and size through the ambient Font property; the size is in points, the
			// default unit of this Font constructor.
			this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), i);

			#region tvOpt

			// Clearing is what makes repeated calls work: without it, every language change would
			// append a second copy of all the nodes.
			tvOpt.Nodes.Clear();

			// tvOpt has three top-level nodes (general, log files, report). The Tag string is the
			// language-independent identifier of the options page that a node stands for.
			TreeNode tn = new TreeNode(Lng.Str("Profile.tvOpt.General", "Allgemein"));
			tn.Tag = "GENERAL";
			tn.ImageIndex = 0;
			// Copying ImageIndex into SelectedImageIndex keeps the icon the same when the node
			// becomes selected; otherwise the selected node would fall back to the tree-level
			// selected image.
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOpt.Nodes.Add(tn);

			// tn is reused for each top-level node. The children built next are attached through
			// tn, so they have to be added before tn is reassigned to the next parent.
			tn = new TreeNode(Lng.Str("Profile.tvOpt.LogFiles", "Protokolle"));
			tn.Tag = "LOGFILES";
			tn.ImageIndex = 1;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOpt.Nodes.Add(tn);

			// tn1 holds each child node in turn. Adding it to tn.Nodes rather than tvOpt.Nodes
			// places it one level below the log-file node.
			TreeNode tn1 = new TreeNode(Lng.Str("Profile.tvOpt.LogFilesSearchReplace", "Suchen und Ersetzen"));
			tn1.Tag = "LOGFILES_SEARCHREPLACE";
			// The three log-file children use images 12, 11 and 7, while the three top-level nodes
			// use 0, 1 and 4.
			tn1.ImageIndex = 12;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn1 = new TreeNode(Lng.Str("Profile.tvOpt.LogFilesIncludeLines", "Zeilen verarbeiten"));
			tn1.Tag = "LOGFILES_INCLUDELINES";
			tn1.ImageIndex = 11;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn1 = new TreeNode(Lng.Str("Profile.tvOpt.LogFilesIgnoreLines", "Zeilen ignorieren"));
			tn1.Tag = "LOGFILES_IGNORELINES";
			tn1.ImageIndex = 7;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);


			// Report parent; as with the log-file branch, its three children have to be created
			// while tn still refers to this node.
			tn = new TreeNode(Lng.Str("Profile.tvOpt.Report", "Report"));
			tn.Tag = "REPORT";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOpt.Nodes.Add(tn);

			// REPORT_EXTENDED reuses image 4, the same index as its REPORT parent.
			tn1 = new TreeNode(Lng.Str("Profile.tvOpt.ReportExtended", "Erweitert"));
			tn1.Tag = "REPORT_EXTENDED";
			tn1.ImageIndex = 4;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn1 = new TreeNode(Lng.Str("Profile.tvOpt.ReportWatch", "Beobachtete Einträge"));
			tn1.Tag = "REPORT_WATCH";
			tn1.ImageIndex = 8;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn1 = new TreeNode(Lng.Str("Profile.tvOpt.ReportOutput", "Ausgabe"));
			tn1.Tag = "REPORT_OUTPUT";
			tn1.ImageIndex = 3;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// Expanding only after all nodes exist opens every branch; calling it earlier would
			// leave any nodes added afterwards collapsed.
			tvOpt.ExpandAll();
			// Selection goes back to the first node (General) on every rebuild, because Clear
			// discarded whichever node was selected before.
			tvOpt.SelectedNode = tvOpt.Nodes[0];

			#endregion
			#region tvOutItems

			// Same clear-then-fill pattern as tvOpt. It builds 13 top-level groups, each with
			// between 3 and 8 children.
			tvOutItems.Nodes.Clear();

			// Nodes in this tree are identified by Name instead of Tag. Children follow the
			// pattern Group_Item, for example Overview_StatusCodes under Overview, so a child's
			// parent group can be read from its name.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Overview", "Übersicht"));
			// Name is also the key that TreeNodeCollection.Find and the string indexer look up,
			// and it does not change with the language the way Text does.
			tn.Name = "Overview";
			// Every top-level group uses image 4 and most leaves use 6; the exceptions in this
			// tree are 9 and 10, noted where they occur.
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Overview 
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Overview_Overview", "Übersicht"));
			tn1.Name = "Overview_Overview";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Overview_StatusCodes", "Statuscodes"));
			tn1.Name = "Overview_StatusCodes";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Overview_StatusCodeHits", "Statuscodes nach Zugriffen"));
			tn1.Name = "Overview_StatusCodeHits";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Overview_RequestedDataSize", "Größe der angeforderten Daten"));
			tn1.Name = "Overview_RequestedDataSize";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// DateTimes has eight children in four pairs: each period (hours, weekdays, dates,
			// months) comes first, followed by its matching ...Hits entry.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes", "Zugriffe nach Datum und Zeit"));
			tn.Name = "DateTimes";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// DateTimes
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_Hours", "Zugriffe pro Stunde"));
			tn1.Name = "DateTimes_Hours";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_HourHits", "Zugriffe pro Stunde nach Zugriffen"));
			tn1.Name = "DateTimes_HourHits";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_Weekdays", "Zugriffe pro Wochentag"));
			tn1.Name = "DateTimes_Weekdays";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_WeekdayHits", "Zugriffe pro Wochentag nach Zugriffen"));
			tn1.Name = "DateTimes_WeekdayHits";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_Dates", "Zugriffe pro Tag"));
			tn1.Name = "DateTimes_Dates";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_DateHits", "Zugriffe pro Tag nach Zugriffen"));
			tn1.Name = "DateTimes_DateHits";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_Months", "Zugriffe pro Monat"));
			tn1.Name = "DateTimes_Months";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.DateTimes_MonthHits", "Zugriffe pro Monat nach Zugriffen"));
			tn1.Name = "DateTimes_MonthHits";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// Pages and the next two groups (EntryPages, FileReferrers) share the leaf names
			// Websites, Downloads, Images and MiscFiles; only Pages also has Folders and
			// FileTypes.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Pages", "Seitenzugriffe"));
			tn.Name = "Pages";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Pages
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_Websites", "Webseiten"));
			tn1.Name = "Pages_Websites";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_Downloads", "Downloads"));
			tn1.Name = "Pages_Downloads";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_Images", "Bilder"));
			tn1.Name = "Pages_Images";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_MiscFiles", "Sonstige Dateien"));
			tn1.Name = "Pages_MiscFiles";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_Folders", "Verzeichnisse"));
			tn1.Name = "Pages_Folders";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Pages_FileTypes", "Dateitypen"));
			tn1.Name = "Pages_FileTypes";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// EntryPages_Websites and Pages_Websites show the same default text, so only the
			// prefix before the underscore in Name tells them apart.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.EntryPages", "Eintritts-Dateien"));
			tn.Name = "EntryPages";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// EntryPages
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.EntryPages_Websites", "Webseiten"));
			tn1.Name = "EntryPages_Websites";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.EntryPages_Downloads", "Downloads"));
			tn1.Name = "EntryPages_Downloads";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.EntryPages_Images", "Bilder"));
			tn1.Name = "EntryPages_Images";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.EntryPages_MiscFiles", "Sonstige Dateien"));
			tn1.Name = "EntryPages_MiscFiles";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn = new TreeNode(Lng.Str("Profile.tvOutItems.FileReferrers", "Datei-Referrer"));
			tn.Name = "FileReferrers";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// FileReferrers
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.FileReferrers_Websites", "Webseiten"));
			tn1.Name = "FileReferrers_Websites";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.FileReferrers_Downloads", "Downloads"));
			tn1.Name = "FileReferrers_Downloads";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.FileReferrers_Images", "Bilder"));
			tn1.Name = "FileReferrers_Images";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.FileReferrers_MiscFiles", "Sonstige Dateien"));
			tn1.Name = "FileReferrers_MiscFiles";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// Requests has seven children. Image 10 goes to Requests_GetFileRequests and
			// Requests_PostFileRequests, whose labels combine file and parameter; the rest use 6.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Requests", "Requests"));
			tn.Name = "Requests";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Requests
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_HeadRequests", "HEAD-Anfragen"));
			tn1.Name = "Requests_HeadRequests";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_GetFiles", "GET-Anfragen pro Datei"));
			tn1.Name = "Requests_GetFiles";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_GetFileRequests", "GET-Anfragen pro Datei und Parameter"));
			tn1.Name = "Requests_GetFileRequests";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_GetRequests", "GET-Anfragen"));
			tn1.Name = "Requests_GetRequests";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_PostFiles", "POST-Anfragen pro Datei"));
			tn1.Name = "Requests_PostFiles";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_PostFileRequests", "POST-Anfragen pro Datei und Parameter"));
			tn1.Name = "Requests_PostFileRequests";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Requests_PostRequests", "POST-Anfragen"));
			tn1.Name = "Requests_PostRequests";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts", "Hosts"));
			tn.Name = "Hosts";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Hosts
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts_IPs", "Hosts nach Zugriffen"));
			tn1.Name = "Hosts_IPs";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts_IPsBandwidth", "Hosts nach Datenmenge"));
			tn1.Name = "Hosts_IPsBandwidth";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts_IPsError", "Hosts nach Fehlern"));
			tn1.Name = "Hosts_IPsError";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			// Hosts_WatchedHosts gets image 9. This tree uses that index only for three watched
			// entries, which match the three tables offered later in cmbWatchTable.
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts_WatchedHosts", "Beobachtete Hosts"));
			tn1.Name = "Hosts_WatchedHosts";
			tn1.ImageIndex = 9;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Hosts_Countries", "Länder"));
			tn1.Name = "Hosts_Countries";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers", "Referrer"));
			tn.Name = "Referrers";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Referrers
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers_ReferrerSites", "Referrer Sites"));
			tn1.Name = "Referrers_ReferrerSites";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			// Second of the image-9 entries; the third, Referrers_WatchedReferrerPages, follows
			// two nodes below.
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers_WatchedReferrerSites", "Beobachtete Referrer Sites"));
			tn1.Name = "Referrers_WatchedReferrerSites";
			tn1.ImageIndex = 9;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			// Image 10 again marks an entry whose label pairs two levels, here referrer sites with
			// their referrer addresses.
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers_ReferrerSiteReferrers", "Referrer Sites und Referrer Adressen"));
			tn1.Name = "Referrers_ReferrerSiteReferrers";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers_Referrers", "Referrer Adressen"));
			tn1.Name = "Referrers_Referrers";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Referrers_WatchedReferrerPages", "Beobachtete Referrer Adressen"));
			tn1.Name = "Referrers_WatchedReferrerPages";
			tn1.ImageIndex = 9;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// Five children; only SearchEngines_SearchEngineQueries, which pairs engines with
			// queries, uses image 10.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines", "Suchmschinen und Suchausdrücke"));
			tn.Name = "SearchEngines";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// SearchEngines
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines_SearchEngines", "Suchmaschinen"));
			tn1.Name = "SearchEngines_SearchEngines";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines_SearchEngineQueries", "Suchmaschinen und Suchausdrücke"));
			tn1.Name = "SearchEngines_SearchEngineQueries";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines_SearchQueries", "Suchausdrücke"));
			tn1.Name = "SearchEngines_SearchQueries";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines_SearchWords", "Suchausdrücke (Wörter)"));
			tn1.Name = "SearchEngines_SearchWords";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.SearchEngines_GoogleLanguages", "Google Sprachen"));
			tn1.Name = "SearchEngines_GoogleLanguages";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// OperatingSystems, Browsers and Spiders share one shape: a Categories leaf, a
			// Category... leaf with image 10, and then the flat list.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.OperatingSystems", "Betriebssysteme"));
			tn.Name = "OperatingSystems";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// OperatingSystems
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.OperatingSystems_Categories", "Betriebssystem-Kategorien"));
			tn1.Name = "OperatingSystems_Categories";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.OperatingSystems_CategorySystems", "Betriebssysteme nach Kategorien"));
			tn1.Name = "OperatingSystems_CategorySystems";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.OperatingSystems_OperatingSystems", "Betriebssysteme"));
			tn1.Name = "OperatingSystems_OperatingSystems";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Browsers", "Browser"));
			tn.Name = "Browsers";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Browsers
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Browsers_Categories", "Browser-Kategorien"));
			tn1.Name = "Browsers_Categories";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Browsers_CategoryBrowsers", "Browser nach Kategorien"));
			tn1.Name = "Browsers_CategoryBrowsers";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Browsers_Browsers", "Browser"));
			tn1.Name = "Browsers_Browsers";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Spiders", "Spider"));
			tn.Name = "Spiders";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Spiders
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Spiders_Categories", "Spider-Kategorien"));
			tn1.Name = "Spiders_Categories";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Spiders_CategorySpiders", "Spider nach Kategorien"));
			tn1.Name = "Spiders_CategorySpiders";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Spiders_Spiders", "Spider"));
			tn1.Name = "Spiders_Spiders";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			// Errors has two image-10 children, Errors_Files and Errors_FileRefs, and one plain
			// leaf, Errors_Overview.
			tn = new TreeNode(Lng.Str("Profile.tvOutItems.Errors", "Fehler"));
			tn.Name = "Errors";
			tn.ImageIndex = 4;
			tn.SelectedImageIndex = tn.ImageIndex;
			tvOutItems.Nodes.Add(tn);
			// Errors
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Errors_Overview", "Fehlercodes"));
			tn1.Name = "Errors_Overview";
			tn1.ImageIndex = 6;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Errors_Files", "Fehler nach Dateien"));
			tn1.Name = "Errors_Files";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);
			tn1 = new TreeNode(Lng.Str("Profile.tvOutItems.Errors_FileRefs", "Fehler nach Dateien und Referrer"));
			tn1.Name = "Errors_FileRefs";
			tn1.ImageIndex = 10;
			tn1.SelectedImageIndex = tn1.ImageIndex;
			tn.Nodes.Add(tn1);

			tvOutItems.ExpandAll();
			// Same reset as in tvOpt: the first group, Overview, is selected again after every
			// rebuild.
			tvOutItems.SelectedNode = tvOutItems.Nodes[0];

			#endregion
			#region Panel General

			// Each panel heading label gets one leading space in front of the looked-up text, so
			// that space does not belong in the translation.
			lblGeneral.Text = " " + Lng.Str("Profile.lblGeneral", "Allgemein");
			lblProfileName.Text = Lng.Str("Profile.lblProfileName", "Profilname:");
			lblHostName.Text = Lng.Str("Profile.lblHostName", "Hostname:");
			// The txt...Sample controls receive hint text from the lookup rather than user data,
			// and every language change overwrites them.
			txtHostNameSample.Text = Lng.Str("Profile.txtHostNameSample", "Beispiel: www.ihredomain.tld");
			lblIndexPage.Text = Lng.Str("Profile.lblIndexPage", "Startseite:");
			txtIndexPageSample.Text = Lng.Str("Profile.txtIndexPageSample", "Beispiel: index.php");
			lblLinkPrefix.Text = Lng.Str("Profile.lblLinkPrefix", "Link-Präfix:");
			txtLinkPrefixSample.Text = Lng.Str("Profile.txtLinkPrefixSample", "Beispiel: http://www.ihredomain.tld");
			lblOwnReferrers.Text = Lng.Str("Profile.lblOwnReferrers", "Eigene Referrer:");

			#endregion
			#region Panel LogFiles

			// The key Profile.lblLogFiles differs from the control name lblLogFile, so search by
			// key rather than by control name when editing translations.
			lblLogFile.Text = " " + Lng.Str("Profile.lblLogFiles", "Protokolldateien");
			lblLogFileMask.Text = Lng.Str("Profile.lblLogFileMask", "Pfad / Dateimaske:");
			txtLogFileMaskSample.Text = Lng.Str("Profile.txtLogFileMaskSample", "Beispiel: C:\\LogFiles\\access_log_*.gz");
			// Button tooltips go through the ttProfile ToolTip component, since no text is set on
			// these buttons here.
			ttProfile.SetToolTip(btnLogFileMaskSel, Lng.Str("Profile.btnLogFileMaskSel", "Dateiname auswählen"));

			grpLogFileFmt.Text = Lng.Str("Profile.grpLogFileFmt", "Dateiformat");
			rbLogFileFmtDefault.Text = Lng.Str("Profile.rbLogFileFmtDefault", "NCSA Common / NCSA Combined (Standardformat)");
			rbLogFileFmtUserDefString.Text = Lng.Str("Profile.rbLogFileFmtUserDefString", "Benutzerdefinierter Formatausdruck:");
			lblLogFileFmtUserDefStringFormat.Text = Lng.Str("Profile.lblLogFileFmtUserDefStringFormat", "Formatausdruck interpretieren als:");
			// Items are removed and re-added in a fixed order: index 0 is the HTTP LogStat
			// expression, 1 the Apache LogFormat expression and 2 the IIS fields expression. Any
			// code that reads SelectedIndex depends on this order.
			cmbLogFileFmtUserDefStringFormat.Items.Clear();
			cmbLogFileFmtUserDefStringFormat.Items.Add(Lng.Str("Profile.cmbLogFileFmtUserDefStringFormat.HttpLogStat", "HTTP LogStat Formatausdruck"));
			cmbLogFileFmtUserDefStringFormat.Items.Add(Lng.Str("Profile.cmbLogFileFmtUserDefStringFormat.ApacheLogFormat", "Apache LogFormat-Ausdruck"));
			// The key segment IssFields stands as written, and translation entries have to use
			// exactly that spelling.
			cmbLogFileFmtUserDefStringFormat.Items.Add(Lng.Str("Profile.cmbLogFileFmtUserDefStringFormat.IssFields", "IIS Fields-Ausdruck"));

			grpDebugOutput.Text = Lng.Str("Profile.grpDebugOutput", "Fehlerprotokollierung");
			chkDebugOutput.Text = Lng.Str("Profile.chkDebugOutput", "Fehler bei der Verarbeitung von Dateien protokollieren in:");
			ttProfile.SetToolTip(btnDebugOutFileNameSel, Lng.Str("Profile.btnDebugOutFileNameSel", "Dateiname auswählen"));

			#endregion
			#region Panel Search and Replace

			lblLogFileSearchReplace.Text = " " + Lng.Str("Profile.lblLogFileSearchReplace", "Protokolldateien / Suchen und Ersetzen");

			grpLogLineSearchReplace.Text = Lng.Str("Profile.grpLogLineSearchReplace", "Protokollzeilen suchen und ersetzen");
			chkLogLineSearchReplace.Text = Lng.Str("Profile.chkLogLineSearchReplace", "Suchen und Ersetzen in Protokollzeilen aktivieren");
			lblLogLineSearch.Text = Lng.Str("Profile.lblLogLineSearch", "Suchausdruck:");
			lblLogLineReplace.Text = Lng.Str("Profile.lblLogLineReplace", "Ersetzen mit:");

			// Second group on the search-and-replace panel, with its own enabling checkbox and two
			// labelled inputs like the group above.
			grpAnonIPReplace.Text = Lng.Str("Profile.grpAnonIPReplace", "Anonymisierte IP-Adressen ersetzen");
			chkAnonIPReplace.Text = Lng.Str("Profile.chkAnonIPReplace", "Ersetzen von anonymisierten IP-Adressen aktivieren");
			lblAnonIPReplaceAnonIP.Text = Lng.Str("Profile.lblAnonIPReplaceAnonIP", "Anonymisierungszeichen:");
			lblAnonIPReplaceIPPart.Text = Lng.Str("Profile.lblAnonIPReplaceIPPart", "Ersetzen mit:");

			#endregion
			#region Panel Ignore Lines

			lblLogFileIgnoreLines.Text = " " + Lng.Str("Profile.lblLogFileIgnoreLines", "Protokolldateien / Zeilen ignorieren");
			chkIgnoreLines.Text = Lng.Str("Profile.chkIgnoreLines", "Folgende Zeilen in den Protokolldateien nicht verarbeiten (ignorieren):");

			// Column headers of the ignore-lines list view; the include-lines panel uses the same
			// three captions under its own keys.
			colIgnoreField.Text = Lng.Str("Profile.lvIgnoreLines.colField", "Datenfeld");
			colIgnoreTerm.Text = Lng.Str("Profile.lvIgnoreLines.colTerm", "Suchausdruck");
			colIgnoreCaseSens.Text = Lng.Str("Profile.lvIgnoreLines.colCaseSens", "G / K");

			// Menu texts keep the & mnemonic and, for add and edit, a trailing ellipsis. The
			// matching toolbar tooltips below use separate keys without these, so each pair is
			// translated twice.
			pmnuIgnoreLinesAdd.Text = Lng.Str("Profile.pmnuIgnoreLinesAdd", "&Neuen Eintrag erstellen...");
			pmnuIgnoreLinesEdit.Text = Lng.Str("Profile.pmnuIgnoreLinesEdit", "&Eintrag bearbeiten...");
			pmnuIgnoreLinesDelete.Text = Lng.Str("Profile.pmnuIgnoreLinesDelete", "Eintrag &löschen");
			pmnuIgnoreLinesUp.Text = Lng.Str("Profile.pmnuIgnoreLinesUp", "Nach &oben verschieben");
			pmnuIgnoreLinesDown.Text = Lng.Str("Profile.pmnuIgnoreLinesDown", "Nach &unten verschieben");

			// ToolStrip buttons take their tooltip through ToolTipText, unlike the plain buttons
			// above, which go through ttProfile.
			tbIgnoreLinesAdd.ToolTipText = Lng.Str("Profile.tbIgnoreLinesAdd", "Neuen Eintrag erstellen");
			tbIgnoreLinesEdit.ToolTipText = Lng.Str("Profile.tbIgnoreLinesEdit", "Eintrag bearbeiten");
			tbIgnoreLinesDelete.ToolTipText = Lng.Str("Profile.tbIgnoreLinesDelete", "Eintrag löschen");
			tbIgnoreLinesUp.ToolTipText = Lng.Str("Profile.tbIgnoreLinesUp", "Nach oben verschieben");
			tbIgnoreLinesDown.ToolTipText = Lng.Str("Profile.tbIgnoreLinesDown", "Nach unten verschieben");

			#endregion
			#region Panel Include Lines

			// Mirrors the ignore-lines panel key for key, with Include in place of Ignore.
			lblLogFileIncludeLines.Text = " " + Lng.Str("Profile.lblLogFileIncludeLines", "Protokolldateien / Zeilen verarbeiten");
			chkIncludeLines.Text = Lng.Str("Profile.chkIncludeLines", "Nur folgende Zeilen in den Protokolldateien verarbeiten:");

			colIncludeField.Text = Lng.Str("Profile.lvIncludeLines.colField", "Datenfeld");
			colIncludeTerm.Text = Lng.Str("Profile.lvIncludeLines.colTerm", "Suchausdruck");
			colIncludeCaseSens.Text = Lng.Str("Profile.lvIncludeLines.colCaseSens", "G / K");
			
			pmnuIncludeLinesAdd.Text = Lng.Str("Profile.pmnuIncludeLinesAdd", "&Neuen Eintrag erstellen...");
			pmnuIncludeLinesEdit.Text = Lng.Str("Profile.pmnuIncludeLinesEdit", "&Eintrag bearbeiten...");
			pmnuIncludeLinesDelete.Text = Lng.Str("Profile.pmnuIncludeLinesDelete", "Eintrag &löschen");
			pmnuIncludeLinesUp.Text = Lng.Str("Profile.pmnuIncludeLinesUp", "Nach &oben verschieben");
			pmnuIncludeLinesDown.Text = Lng.Str("Profile.pmnuIncludeLinesDown", "Nach &unten verschieben");

			tbIncludeLinesAdd.ToolTipText = Lng.Str("Profile.tbIncludeLinesAdd", "Neuen Eintrag erstellen");
			tbIncludeLinesEdit.ToolTipText = Lng.Str("Profile.tbIncludeLinesEdit", "Eintrag bearbeiten");
			tbIncludeLinesDelete.ToolTipText = Lng.Str("Profile.tbIncludeLinesDelete", "Eintrag löschen");
			tbIncludeLinesUp.ToolTipText = Lng.Str("Profile.tbIncludeLinesUp", "Nach oben verschieben");
			tbIncludeLinesDown.ToolTipText = Lng.Str("Profile.tbIncludeLinesDown", "Nach unten verschieben");

			#endregion
			#region Panel Report

			lblReport.Text = " " + Lng.Str("Profile.lblReport", "Report");
			lblMaxTableItems.Text = Lng.Str("Profile.lblMaxTableItems", "Max. Anzahl der Einträge pro Tabelle:");
			lblMaxSubTableItems.Text = Lng.Str("Profile.lblMaxSubTableItems", "Max. Anzahl der Einträge pro Untertabelle:");
			lblMaxBarWidth.Text = Lng.Str("Profile.lblMaxBarWidth", "Max. Breite der Balkengrafik:");
			// lblPixel1 reads the key Profile.lblPixel, another case where key and control name
			// differ.
			lblPixel1.Text = Lng.Str("Profile.lblPixel", "Pixel");
			chkHideNotOkItems.Text = Lng.Str("Profile.chkHideNotOkItems", "Einträge ohne erfolgreiche Zugriffe nicht anzeigen");

			grpReportOutput.Text = Lng.Str("Profile.grpReportOutput", "Ausgabedatei");
			lblOutputPath.Text = Lng.Str("Profile.lblOutputPath", "Verzeichnis:");
			ttProfile.SetToolTip(btnOutputPathSel, Lng.Str("Profile.btnOutputPathSel", "Ausgabeverzeichnis auswählen"));

			lblOutputName.Text = Lng.Str("Profile.lblOutputName", "Dateiname:");
			ttProfile.SetToolTip(btnOutputNameTest, Lng.Str("Profile.btnOutputNameTest", "Dateiname testen"));

			lblOutputExt.Text = Lng.Str("Profile.lblOutputExt", "Erweiterung:");

			chkOutputMultiFile.Text = Lng.Str("Profile.chkOutputMultiFile", "Für jede Protokolldatei eine Ausgabedatei erstellen");
			chkOutputFileAutoOpen.Text = Lng.Str("Profile.chkOutputFileAutoOpen", "Ausgabedatei nach Reporterstellung automatisch öffnen");

			// The three extension labels name the categories (websites, downloads, images) that
			// also appear as leaves under Pages in tvOutItems.
			grpExtensions.Text = Lng.Str("Profile.grpExtensions", "Dateinamenerweiterungen");
			lblExtWebsites.Text = Lng.Str("Profile.lblExtWebsites", "Webseiten:");
			lblExtDownloads.Text = Lng.Str("Profile.lblExtDownloads", "Downloads:");
			lblExtImages.Text = Lng.Str("Profile.lblExtImages", "Bilder:");

			#endregion
			#region Panel Report Extended

			lblReportExtended.Text = " " + Lng.Str("Profile.lblReportExtended", "Report / Erweitert");
			chkErrorsNoRefUseIP.Text = Lng.Str("Profile.chkErrorsNoRefUseIP", "Host-IP bei fehlendem Referrer in Fehlerliste anzeigen");

			grpHostnames.Text = Lng.Str("Profile.grpHostnames", "Hostnamen");
			chkShowHostnames.Text = Lng.Str("Profile.chkShowHostnames", "Hostnamen im Report anzeigen");
			lblHostFormat.Text = Lng.Str("Profile.lblHostFormat", "Anzeigeformat für Hostbezeichnungen:");
			lblHostFormatSample.Text = Lng.Str("Profile.lblHostFormatSample", "Beispiel: %I (%H)");

			grpFileDesc.Text = Lng.Str("Profile.grpFileDesc", "Dateibezeichnungen");
			chkShowFileDesc.Text = Lng.Str("Profile.chkShowFileDesc", "Dateibezeichnungen im Report anzeigen");
			lblFileDescFormat.Text = Lng.Str("Profile.lblFileDescFormat", "Anzeigeformat für Dateibezeichnungen:");
			lblFileDescSample.Text = Lng.Str("Profile.lblFileDescSample", "Beispiel: %F (%D)");
			lblFileDescFile.Text = Lng.Str("Profile.lblFileDescFile", "Dateibezeichnungen laden aus Datei:");
			ttProfile.SetToolTip(btnFileDescFileSel, Lng.Str("Profile.btnFileDescFileSel", "Datei für Dateibezeichnungen auswählen"));

			#endregion
			#region Panel Report Watch Lists

			lblReportWatch.Text = " " + Lng.Str("Profile.lblReportWatch", "Report / Beobachtete Einträge");

			lblWatchTable.Text = Lng.Str("Profile.lblWatchTable", "Beobachtete Tabelle:");
			// Clearing Items resets SelectedIndex to -1, so the current choice is saved in i first
			// and restored once the three items are back.
			i = this.cmbWatchTable.SelectedIndex;
			cmbWatchTable.Items.Clear();
			cmbWatchTable.Items.Add(Lng.Str("Profile.cmbWatchTable.Hosts", "Hosts"));
			cmbWatchTable.Items.Add(Lng.Str("Profile.cmbWatchTable.ReferrerSites", "Referrer Sites"));
			cmbWatchTable.Items.Add(Lng.Str("Profile.cmbWatchTable.ReferrerPages", "Referrer Adressen"));

			// Falls back to 1 (Referrer Sites) when nothing valid was selected: on the first call
			// i is -1 and becomes 1, while a saved 2 stays 2. The upper bound 2 matches the three
			// items added above.
			if(i < 0 || i > 2)
				i = 1;

			// Assigning SelectedIndex can raise SelectedIndexChanged, so any handler attached to
			// cmbWatchTable may run in the middle of this method.
			this.cmbWatchTable.SelectedIndex = i;

			// Same three-column layout as the ignore and include lists, but with a caption column
			// in place of the data-field column.
			colWatchCaption.Text = Lng.Str("Profile.lvWatchList.colWatchCaption", "Bezeichnung");
			colWatchTerm.Text = Lng.Str("Profile.lvWatchList.colWatchTerm", "Suchausdruck");
			colWatchCaseSens.Text = Lng.Str("Profile.lvWatchList.colWatchCaseSens", "G / K");

			// Same menu and toolbar key pattern as the two line-filter panels, with WatchList as
			// the control prefix.
			pmnuWatchListAdd.Text = Lng.Str("Profile.pmnuWatchListAdd", "&Neuen Eintrag erstellen...");
			pmnuWatchListEdit.Text = Lng.Str("Profile.pmnuWatchListEdit", "&Eintrag bearbeiten...");
			pmnuWatchListDelete.Text = Lng.Str("Profile.pmnuWatchListDelete", "Eintrag &löschen");
			pmnuWatchListUp.Text = Lng.Str("Profile.pmnuWatchListUp", "Nach &oben verschieben");
			pmnuWatchListDown.Text = Lng.Str("Profile.pmnuWatchListDown", "Nach &unten verschieben");

			tbWatchListAdd.ToolTipText = Lng.Str("Profile.tbWatchListAdd", "Neuen Eintrag erstellen");
			tbWatchListEdit.ToolTipText = Lng.Str("Profile.tbWatchListEdit", "Eintrag bearbeiten");
			tbWatchListDelete.ToolTipText = Lng.Str("Profile.tbWatchListDelete", "Eintrag löschen");
			tbWatchListUp.ToolTipText = Lng.Str("Profile.tbWatchListUp", "Nach oben verschieben");
			tbWatchListDown.ToolTipText = Lng.Str("Profile.tbWatchListDown", "Nach unten verschieben");

			#endregion
			#region Panel Report Output Items

			// Only the heading is set here; the content of this panel is the tvOutItems tree built
			// above.
			lblReportOutput.Text = " " + Lng.Str("Profile.lblReportOutput", "Report / Ausgabe");

			#endregion
			#region Buttons

			// Button captions use General.* keys, like the font settings at the top, rather than
			// Profile.* keys.
			btnHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
			btnOk.Text = Lng.Str("General.Button.Ok", "Ok");
			btnCancel.Text = Lng.Str("General.Button.Cancel", "Abbrechen");

			#endregion
		}
	}
}
