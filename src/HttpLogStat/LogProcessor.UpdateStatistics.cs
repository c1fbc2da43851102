/*
 * Turns the raw per-entry hash tables filled while reading a log into the report's merged tables
 * and sorted lists, and adds up the matching totals in Overview. The work runs in fixed stages:
 * dates, files, file referrers, requests, hosts, referrers and search engines, operating systems
 * and user agents, then status codes and errors, with a progress call and a cancellation check
 * between them. Each stage folds raw entries into a keyed Hashtable of summed counters, copies its
 * values into a List field and sorts that list. Some stages read what earlier ones built, such as
 * country rows from host lookups and search words from search queries.
 */
using System;
using System.Collections;
using System.IO;

namespace HttpLogStat
{
    internal partial class LogProcessor
    {
        /// <summary>
        /// Returns 0 when every stage has run, or -9 as soon as a check finds priv_CancelProcessing
        /// set; whatever tables were built up to that point stay as they are. Overview counters and
        /// the ht* result tables are built up with += and Add, so their totals are right only when
        /// they start empty for this run. Flags in Profile.Report.Output decide which sorted lists
        /// are rebuilt, while the file, host, referrer, agent and error tables and their Overview
        /// totals are filled whatever the flags say.
        /// </summary>
        public int UpdateStatistics()
        {
            CDateItem oTmpDateItem;
            CWeekdayItem oTmpWeekdayItem;
            CMonthItem oTmpMonthItem;

            // Every merge below follows one pattern: an oTmp variable holds the entry being read,
            // and an oSum variable holds the row it is added into. If the key already exists, the
            // counters are summed into that row; if not, a new row is created that copies the
            // counters and takes its descriptive fields from this first entry.
            CFileItem oTmpFileItem;
            CFileItem oSumFileItem;
            CFileReferrerItem oTmpFileReferrerItem;
            CFileReferrerItem oSumFileReferrerItem;

            CRequestItem oTmpRequestItem;
            CRequestItem oSumRequestItem;

            CHostItem oTmpHostItem;
            CHostItem oSumHostItem;
            CSearchEngineQueriesItem oTmpSearchEngineQueriesItem;

            CSearchQueriesItem oTmpSearchQueriesItem;
            CSearchQueriesItem oSumSearchQueriesItem;
            CReferrerItem oTmpReferrerItem;
            CReferrerItem oSumReferrerItem;

            COperatingSystemItem oTmpOperatingSystemItem;
            COperatingSystemItem oSumOperatingSystemItem;

            CUserAgentItem oTmpUserAgentItem;
            CUserAgentItem oSumUserAgentItem;
            CStatusCodesItem oTmpStatusCodesItem;
            CErrorFilesItem oTmpErrorFilesItem;
            CErrorFilesItem oSumErrorFilesItem;

            // Set by the watch-entry scans when at least one host or referrer matched the current
            // entry's pattern, so an entry without any match can still get a zero row afterwards.
            bool IsAdded;

            int i;

            // Receives the numeric country code from GetIPCountry through ref; it is reset to 0
            // whenever a lookup fails.
            int CountryCode;

            // Holds the normalized file path that keys htFiles, htFileReferrerFiles and the first
            // half of the file-referrer key.
            string Path;
            string FileParams;
            string MyStr;

            string SearchQuery;
            string SearchUrl;
            string CleanUrl;
            string SearchEngine;
            string[] SearchTerms;

            string OSType;
            string OSName;

            string AgentCategory;
            string UserAgent;
            string InfoURL;
            char AgentType;

            // Composite keys join two parts with "|", for example a path and a referrer, or a path
            // and its parameters, so each pair gets its own row.
            string ItemKey;

            // create date statistics
            if (Profile.Report.Output.DateTimes)
            {
                // create hours table and return ordered columns
                HoursList.Clear();
                // The same hour items go into two lists so the report can show one ordered by hour
                // and another ordered by hits; both lists hold the same objects taken from
                // htHours.
                foreach (DictionaryEntry myDE in htHours)
                {
                    HoursList.Add((CHourItem)myDE.Value);
                }
                // HOUR ordering with false is the chronological view; the HITSTOTAL list built
                // next uses true for the busiest-first view.
                HoursListSort("HOUR", false);
                HourHitsList.Clear();
                foreach (DictionaryEntry myDE in htHours)
                {
                    HourHitsList.Add((CHourItem)myDE.Value);
                }
                HourHitsListSort("HITSTOTAL", true);
            }

            // create date and weekdays statistics
            if (Profile.Report.Output.DateTimes)
            {
                // Each date row is added into a weekday row and a month row, so these two tables
                // are derived only from htDates and never from the raw log lines.
                foreach (DictionaryEntry myDE in htDates)
                {
                    oTmpDateItem = (CDateItem)myDE.Value;

                    // DayOfWeek runs from Sunday = 0 to Saturday = 6, so a date falling on a
                    // Wednesday is added under key 3 and htWeekdays holds at most seven rows.
                    int wd = (int)oTmpDateItem.Date.DayOfWeek;
                    // Only the month number is used, so January of two different years both add
                    // into key 1; the month table ignores the year.
                    int mo = oTmpDateItem.Date.Month;

                    // A weekday seen before gets this date's counters added to its row; the row is
                    // then stored back under the same key.
                    if (htWeekdays.ContainsKey(wd))
                    {
                        oTmpWeekdayItem = (CWeekdayItem)htWeekdays[wd];
                        oTmpWeekdayItem.HitsTotal += oTmpDateItem.HitsTotal;
                        oTmpWeekdayItem.BytesSent += oTmpDateItem.BytesSent;
                        oTmpWeekdayItem.HitsPartial += oTmpDateItem.HitsPartial;
                        oTmpWeekdayItem.HitsOk += oTmpDateItem.HitsOk;
                        oTmpWeekdayItem.HitsCached += oTmpDateItem.HitsCached;
                        oTmpWeekdayItem.HitsRedir += oTmpDateItem.HitsRedir;
                        oTmpWeekdayItem.HitsError += oTmpDateItem.HitsError;

                        // Storing the item back is a no-op when the item type is a class and is
                        // what keeps the sums when it is a struct; the same write-back appears
                        // after every merge below.
                        htWeekdays[wd] = oTmpWeekdayItem;
                    }
                    else
                    {
                        // create new weekday item
                        oTmpWeekdayItem = new CWeekdayItem();
                        // The first date for a weekday creates its row with that date's counters
                        // as starting values.
                        oTmpWeekdayItem.Weekday = wd;
                        oTmpWeekdayItem.HitsTotal = oTmpDateItem.HitsTotal;
                        oTmpWeekdayItem.BytesSent = oTmpDateItem.BytesSent;
                        oTmpWeekdayItem.HitsPartial = oTmpDateItem.HitsPartial;
                        oTmpWeekdayItem.HitsOk = oTmpDateItem.HitsOk;
                        oTmpWeekdayItem.HitsCached = oTmpDateItem.HitsCached;
                        oTmpWeekdayItem.HitsRedir = oTmpDateItem.HitsRedir;
                        oTmpWeekdayItem.HitsError = oTmpDateItem.HitsError;

                        htWeekdays.Add(wd, oTmpWeekdayItem);
                    }

                    // The month merge mirrors the weekday merge with key mo; a log covering March
                    // 5 to April 2 yields two month rows, 3 and 4.
                    if (htMonths.ContainsKey(mo))
                    {
                        oTmpMonthItem = (CMonthItem)htMonths[mo];
                        oTmpMonthItem.HitsTotal += oTmpDateItem.HitsTotal;
                        oTmpMonthItem.BytesSent += oTmpDateItem.BytesSent;
                        oTmpMonthItem.HitsPartial += oTmpDateItem.HitsPartial;
                        oTmpMonthItem.HitsOk += oTmpDateItem.HitsOk;
                        oTmpMonthItem.HitsCached += oTmpDateItem.HitsCached;
                        oTmpMonthItem.HitsRedir += oTmpDateItem.HitsRedir;
                        oTmpMonthItem.HitsError += oTmpDateItem.HitsError;

                        htMonths[mo] = oTmpMonthItem;
                    }
                    else
                    {
                        // create new month item
                        oTmpMonthItem = new CMonthItem();
                        // The new month row starts from this date's counters; later dates of the
                        // same month add to it.
                        oTmpMonthItem.Month = mo;
                        oTmpMonthItem.HitsTotal = oTmpDateItem.HitsTotal;
                        oTmpMonthItem.BytesSent = oTmpDateItem.BytesSent;
                        oTmpMonthItem.HitsOk = oTmpDateItem.HitsOk;
                        oTmpMonthItem.HitsPartial = oTmpDateItem.HitsPartial;
                        oTmpMonthItem.HitsCached = oTmpDateItem.HitsCached;
                        oTmpMonthItem.HitsRedir = oTmpDateItem.HitsRedir;
                        oTmpMonthItem.HitsError = oTmpDateItem.HitsError;

                        htMonths.Add(mo, oTmpMonthItem);
                    }
                }

                // create booth tables and return ordered columns
                DatesList.Clear();
                // DatesList and DateHitsList are filled from the same htDates values and differ
                // only in the sort applied afterwards.
                foreach (DictionaryEntry myDE in htDates)
                {
                    DatesList.Add((CDateItem)myDE.Value);
                }
                // Dates are ordered by DATE with false, the calendar view, before the hits-ordered
                // copy is built.
                DatesListSort("DATE", false);
                DateHitsList.Clear();
                foreach (DictionaryEntry myDE in htDates)
                {
                    DateHitsList.Add((CDateItem)myDE.Value);
                }
                DateHitsListSort("HITSTOTAL", true);

                // Only weekdays that had at least one date appear here, so a log spanning three
                // days gives three rows, not seven.
                WeekdaysList.Clear();
                foreach (DictionaryEntry myDE in htWeekdays)
                {
                    WeekdaysList.Add((CWeekdayItem)myDE.Value);
                }
                // WEEKDAY with false orders by the numeric key, so rows run from Sunday (0)
                // towards Saturday (6).
                WeekdaysListSort("WEEKDAY", false);
                WeekdayHitsList.Clear();
                foreach (DictionaryEntry myDE in htWeekdays)
                {
                    WeekdayHitsList.Add((CWeekdayItem)myDE.Value);
                }
                WeekdayHitsListSort("HITSTOTAL", true);

                // Months are listed the same way; a log of a single month yields one row.
                MonthsList.Clear();
                foreach (DictionaryEntry myDE in htMonths)
                {
                    MonthsList.Add((CMonthItem)myDE.Value);
                }
                // MONTH with false orders by month number, 1 to 12.
                MonthsListSort("MONTH", false);
                MonthHitsList.Clear();
                foreach (DictionaryEntry myDE in htMonths)
                {
                    MonthHitsList.Add((CMonthItem)myDE.Value);
                }
                MonthHitsListSort("HITSTOTAL", true);
            }

            // Code 3 asks the status handlers to move the progress display; the value is the
            // percentage reached, here 10 after the date stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 10);
            // Cancellation is polled only at these checkpoints, so a stage already running always
            // finishes before -9 is returned.
            if (priv_CancelProcessing)
                return -9;

            // create directory, file and extension statistics
            {
                // normalize file names / urls
                if (priv_IsSingleFile) htRawFiles = htRawFilesOneFile;
                // When a single log file is processed, htRawFiles is first pointed at
                // htRawFilesOneFile, so the field itself refers to that table from here on.
                foreach (DictionaryEntry myDE in htRawFiles)
                {
                    oTmpFileItem = (CFileItem)myDE.Value;

                    // split file name from file path without trailing slash
                    Path = Fnc.GetFileAndPathFromUnixPath(oTmpFileItem.FileName).TrimEnd(CharArray_FileTrimEnd);
                    // A request for the site root or an empty path is counted as the index page;
                    // with IndexPage set to "index.html", both "/" and "" become "/index.html" and
                    // merge into one row.
                    if ((Path == "/") || (Path == ""))
                    {
                        Path = "/" + priv_Profile.IndexPage;
                    }

                    // fix error when host and path do not have a separator
                    // "example.tld/", "/", "page.ext" ==> "http://example.tld//page.ext"
                    if (Fnc.IndexOfString(Path, "//", 0) == 0)
                    {
                        // Only a double slash at the very start of Path is handled here; one
                        // further inside the path is left as it is.
                        Path = Fnc.StrMid(Path, 1);
                    }

                    // Several raw names can normalize to the same Path, for instance "/" and "",
                    // and their counters are summed into one htFiles row.
                    if (htFiles.ContainsKey(Path))
                    {
                        oSumFileItem = (CFileItem)htFiles[Path];
                        oSumFileItem.HitsTotal += oTmpFileItem.HitsTotal;
                        oSumFileItem.BytesSent += oTmpFileItem.BytesSent;
                        oSumFileItem.HitsOk += oTmpFileItem.HitsOk;
                        oSumFileItem.HitsPartial += oTmpFileItem.HitsPartial;
                        oSumFileItem.HitsCached += oTmpFileItem.HitsCached;
                        oSumFileItem.HitsRedir += oTmpFileItem.HitsRedir;
                        oSumFileItem.HitsError += oTmpFileItem.HitsError;

                        htFiles[Path] = oSumFileItem;
                    }
                    else
                    {
                        // A new file row is created only for the first raw entry of a path, so
                        // classification below happens once per normalized path.
                        oSumFileItem = new CFileItem();
                        oSumFileItem.FileName = Path;

                        oSumFileItem.HitsTotal = oTmpFileItem.HitsTotal;
                        oSumFileItem.BytesSent = oTmpFileItem.BytesSent;
                        oSumFileItem.HitsOk = oTmpFileItem.HitsOk;
                        oSumFileItem.HitsPartial = oTmpFileItem.HitsPartial;
                        oSumFileItem.HitsCached = oTmpFileItem.HitsCached;
                        oSumFileItem.HitsRedir = oTmpFileItem.HitsRedir;
                        oSumFileItem.HitsError = oTmpFileItem.HitsError;

                        // The extension is lowercased before lookup, so "PHOTO.JPG" and
                        // "photo.jpg" share the extension "jpg" for classification and later
                        // extension statistics.
                        oSumFileItem.FileExt = Fnc.GetExtFromUnixPath(Path).ToLower();
                        // Array.IndexOf compares strings exactly, so the extension lists must hold
                        // lowercase entries to match. The lists are checked in the order images,
                        // websites, downloads, and the first list containing the extension decides
                        // the type; an extension found in none keeps CFileItem's default type.
                        if (Array.IndexOf(priv_Profile.Report.ExtImages, oSumFileItem.FileExt) > -1)
                        {
                            oSumFileItem.FileType = EFileType.Image;
                        }
                        else if (Array.IndexOf(priv_Profile.Report.ExtWebsites, oSumFileItem.FileExt) > -1)
                        {
                            oSumFileItem.FileType = EFileType.Website;
                        }
                        else if (Array.IndexOf(priv_Profile.Report.ExtDownloads, oSumFileItem.FileExt) > -1)
                        {
                            oSumFileItem.FileType = EFileType.Download;
                        }

                        // The new row is stored under the normalized Path, the same string written
                        // into its FileName.
                        htFiles.Add(Path, oSumFileItem);
                    }
                }

                // recreate downloads from extensions and optionally count files
                foreach (DictionaryEntry myDE in htFiles)
                {
                    // htDownloads is rebuilt from the merged htFiles rows whose type is Download,
                    // so downloads are identified purely by extension.
                    oTmpFileItem = (CFileItem)myDE.Value;
                    if (oTmpFileItem.FileType == EFileType.Download)
                    {
                        // htFiles keys are unique, so during one run this update branch is taken
                        // only if htDownloads already held the name before this loop.
                        if (htDownloads.ContainsKey(oTmpFileItem.FileName))
                        {
                            // update download item
                            oSumFileItem = (CFileItem)htDownloads[oTmpFileItem.FileName];
                            oSumFileItem.HitsTotal += oTmpFileItem.HitsTotal;
                            oSumFileItem.BytesSent += oTmpFileItem.BytesSent;

                            oSumFileItem.HitsOk += oTmpFileItem.HitsOk;
                            oSumFileItem.HitsPartial += oTmpFileItem.HitsPartial;
                            oSumFileItem.HitsCached += oTmpFileItem.HitsCached;
                            oSumFileItem.HitsRedir += oTmpFileItem.HitsRedir;
                            oSumFileItem.HitsError += oTmpFileItem.HitsError;

                            htDownloads[oTmpFileItem.FileName] = oSumFileItem;
                        }
                        else
                        {
                            // A download row copies the file's name, counters and extension.
                            oSumFileItem = new CFileItem();
                            oSumFileItem.FileName = oTmpFileItem.FileName;

                            oSumFileItem.HitsTotal = oTmpFileItem.HitsTotal;
                            oSumFileItem.BytesSent = oTmpFileItem.BytesSent;

                            oSumFileItem.HitsOk = oTmpFileItem.HitsOk;
                            oSumFileItem.HitsPartial = oTmpFileItem.HitsPartial;
                            oSumFileItem.HitsCached = oTmpFileItem.HitsCached;
                            oSumFileItem.HitsRedir = oTmpFileItem.HitsRedir;
                            oSumFileItem.HitsError = oTmpFileItem.HitsError;

                            oSumFileItem.FileExt = oTmpFileItem.FileExt;

                            htDownloads.Add(oTmpFileItem.FileName, oSumFileItem);
                        }
                    }
                }

                // sort files and get stats
                foreach (DictionaryEntry myDE in htFiles)
                {
                    // This pass over htFiles feeds the site-wide totals, the per-type totals, the
                    // directory table and the extension table in one loop.
                    oTmpFileItem = (CFileItem)myDE.Value;

                    // The overall hit and byte totals are the sum over merged file rows, so every
                    // hit that reaches Overview passed through the file normalization above.
                    Overview.HitsTotal += oTmpFileItem.HitsTotal;
                    Overview.BytesSent += oTmpFileItem.BytesSent;

                    Overview.HitsOk += oTmpFileItem.HitsOk;
                    Overview.HitsPartial += oTmpFileItem.HitsPartial;
                    Overview.HitsCached += oTmpFileItem.HitsCached;
                    Overview.HitsRedir += oTmpFileItem.HitsRedir;
                    Overview.HitsError += oTmpFileItem.HitsError;

                    // Only website, image and download rows are summed into typed buckets here;
                    // all remaining files are covered later by subtraction into TotalMiscFiles.
                    if (oTmpFileItem.FileType == EFileType.Website)
                    {
                        // Count counts distinct normalized files of this type, not hits.
                        Overview.TotalWebsites.Count++;
                        Overview.TotalWebsites.HitsTotal += oTmpFileItem.HitsTotal;
                        Overview.TotalWebsites.BytesSent += oTmpFileItem.BytesSent;

                        Overview.TotalWebsites.HitsOk += oTmpFileItem.HitsOk;
                        Overview.TotalWebsites.HitsPartial += oTmpFileItem.HitsPartial;
                        Overview.TotalWebsites.HitsCached += oTmpFileItem.HitsCached;
                        Overview.TotalWebsites.HitsRedir += oTmpFileItem.HitsRedir;
                        Overview.TotalWebsites.HitsError += oTmpFileItem.HitsError;
                    }
                    else if (oTmpFileItem.FileType == EFileType.Image)
                    {
                        Overview.TotalImages.Count++;
                        Overview.TotalImages.HitsTotal += oTmpFileItem.HitsTotal;
                        Overview.TotalImages.BytesSent += oTmpFileItem.BytesSent;

                        Overview.TotalImages.HitsOk += oTmpFileItem.HitsOk;
                        Overview.TotalImages.HitsPartial += oTmpFileItem.HitsPartial;
                        Overview.TotalImages.HitsRedir += oTmpFileItem.HitsRedir;
                        Overview.TotalImages.HitsCached += oTmpFileItem.HitsCached;
                        Overview.TotalImages.HitsError += oTmpFileItem.HitsError;
                    }
                    else if (oTmpFileItem.FileType == EFileType.Download)
                    {
                        Overview.TotalDownloads.Count++;
                        Overview.TotalDownloads.HitsTotal += oTmpFileItem.HitsTotal;
                        Overview.TotalDownloads.BytesSent += oTmpFileItem.BytesSent;

                        Overview.TotalDownloads.HitsOk += oTmpFileItem.HitsOk;
                        Overview.TotalDownloads.HitsPartial += oTmpFileItem.HitsPartial;
                        Overview.TotalDownloads.HitsCached += oTmpFileItem.HitsCached;
                        Overview.TotalDownloads.HitsRedir += oTmpFileItem.HitsRedir;
                        Overview.TotalDownloads.HitsError += oTmpFileItem.HitsError;
                    }

                    // recreate directory statistics from files
                    MyStr = Fnc.GetDirFromUnixPath(oTmpFileItem.FileName);
                    // A file with no directory part is placed under the root directory "/".
                    if (MyStr == "")
                    {
                        MyStr = "/";
                    }

                    // Directory rows are keyed by directory path and summed from all files inside
                    // that directory only, not from subdirectories.
                    if (htDirs.ContainsKey(MyStr))
                    {
                        oSumFileItem = (CFileItem)htDirs[MyStr];
                        oSumFileItem.HitsTotal += oTmpFileItem.HitsTotal;
                        oSumFileItem.BytesSent += oTmpFileItem.BytesSent;

                        oSumFileItem.HitsOk += oTmpFileItem.HitsOk;
                        oSumFileItem.HitsPartial += oTmpFileItem.HitsPartial;
                        oSumFileItem.HitsCached += oTmpFileItem.HitsCached;
                        oSumFileItem.HitsRedir += oTmpFileItem.HitsRedir;
                        oSumFileItem.HitsError += oTmpFileItem.HitsError;

                        htDirs[MyStr] = oSumFileItem;
                    }
                    else
                    {
                        oSumFileItem = new CFileItem();
                        // In directory rows FileName holds the directory path.
                        oSumFileItem.FileName = MyStr;
                        oSumFileItem.HitsTotal = oTmpFileItem.HitsTotal;
                        oSumFileItem.BytesSent = oTmpFileItem.BytesSent;

                        oSumFileItem.HitsOk = oTmpFileItem.HitsOk;
                        oSumFileItem.HitsPartial = oTmpFileItem.HitsPartial;
                        oSumFileItem.HitsCached = oTmpFileItem.HitsCached;
                        oSumFileItem.HitsRedir = oTmpFileItem.HitsRedir;
                        oSumFileItem.HitsError = oTmpFileItem.HitsError;

                        htDirs.Add(MyStr, oSumFileItem);
                    }

                    // recreate file extension statistics from files
                    if (oTmpFileItem.FileExt != "")
                    {
                        // Files without an extension are skipped here, so the extension table's
                        // totals can be lower than the overall file totals.
                        if (htExts.ContainsKey(oTmpFileItem.FileExt))
                        {
                            oSumFileItem = (CFileItem)htExts[oTmpFileItem.FileExt];
                            oSumFileItem.HitsTotal += oTmpFileItem.HitsTotal;
                            oSumFileItem.BytesSent += oTmpFileItem.BytesSent;

                            oSumFileItem.HitsOk += oTmpFileItem.HitsOk;
                            oSumFileItem.HitsPartial += oTmpFileItem.HitsPartial;
                            oSumFileItem.HitsCached += oTmpFileItem.HitsCached;
                            oSumFileItem.HitsRedir += oTmpFileItem.HitsRedir;
                            oSumFileItem.HitsError += oTmpFileItem.HitsError;

                            htExts[oTmpFileItem.FileExt] = oSumFileItem;
                        }
                        else
                        {
                            oSumFileItem = new CFileItem();
                            // In extension rows FileName holds the lowercased extension, for
                            // example "png", so the same item type can serve the extension table.
                            oSumFileItem.FileName = oTmpFileItem.FileExt;
                            oSumFileItem.HitsTotal = oTmpFileItem.HitsTotal;
                            oSumFileItem.BytesSent = oTmpFileItem.BytesSent;

                            oSumFileItem.HitsOk = oTmpFileItem.HitsOk;
                            oSumFileItem.HitsPartial = oTmpFileItem.HitsPartial;
                            oSumFileItem.HitsCached = oTmpFileItem.HitsCached;
                            oSumFileItem.HitsRedir = oTmpFileItem.HitsRedir;
                            oSumFileItem.HitsError = oTmpFileItem.HitsError;

                            htExts.Add(oTmpFileItem.FileExt, oSumFileItem);
                        }
                    }
                }

                // create files table and order columns
                FilesList.Clear();
                // FilesList gets all merged files whatever the output flags, because the per-type
                // maximums below read it.
                foreach (DictionaryEntry myDE in htFiles)
                {
                    FilesList.Add((CFileItem)myDE.Value);
                }
                // The maximum loops below take the first row of each type as that type's maximum,
                // which relies on this HITSTOTAL sort with true placing the most hits first.
                FilesListSort("HITSTOTAL", true);

                // Scans until the first website row; if there is none, MaxHitsTotalValue keeps its
                // previous value.
                for (i = 0; i < FilesList.Count; i++)
                {
                    if (FilesList[i].FileType == EFileType.Website)
                    {
                        Overview.TotalWebsites.MaxHitsTotalValue = FilesList[i].HitsTotal;
                        break;
                    }
                }

                // Same scan for downloads; with FilesList ordered [img 50, page 40, zip 10] the
                // download maximum becomes 10.
                for (i = 0; i < FilesList.Count; i++)
                {
                    if (FilesList[i].FileType == EFileType.Download)
                    {
                        Overview.TotalDownloads.MaxHitsTotalValue = FilesList[i].HitsTotal;
                        break;
                    }
                }

                // Same scan for images; in the example above it stops at once with 50.
                for (i = 0; i < FilesList.Count; i++)
                {
                    if (FilesList[i].FileType == EFileType.Image)
                    {
                        Overview.TotalImages.MaxHitsTotalValue = FilesList[i].HitsTotal;
                        break;
                    }
                }

                // Rows whose type is still Unknown after classification supply the miscellaneous
                // maximum.
                for (i = 0; i < FilesList.Count; i++)
                {
                    if (FilesList[i].FileType == EFileType.Unknown)
                    {
                        Overview.TotalMiscFiles.MaxHitsTotalValue = FilesList[i].HitsTotal;
                        break;
                    }
                }

                // create downloads table and order columns
                if (Profile.Report.Output.Pages && Profile.Report.Output.Pages_Downloads)
                {
                    // The downloads list is built only when both the page output and its downloads
                    // section are enabled; htDownloads itself is filled regardless.
                    DownloadsList.Clear();
                    foreach (DictionaryEntry myDE in htDownloads)
                    {
                        DownloadsList.Add((CFileItem)myDE.Value);
                    }
                    // Downloads are ordered by HITSOK, successful hits, unlike the other file
                    // lists, which use HITSTOTAL.
                    DownloadsListSort("HITSOK", true);
                }

                // create directory table and order columns
                if (Profile.Report.Output.Pages && Profile.Report.Output.Pages_Folders)
                {
                    // The directory list is built only when the folders section is enabled; htDirs
                    // is filled regardless.
                    DirsList.Clear();
                    foreach (DictionaryEntry myDE in htDirs)
                    {
                        DirsList.Add((CFileItem)myDE.Value);
                    }
                    DirsListSort("HITSTOTAL", true);
                }

                // create extensions table and order columns
                if (Profile.Report.Output.Pages && Profile.Report.Output.Pages_FileTypes)
                {
                    // The extension list is built only when the file-types section is enabled;
                    // htExts is filled regardless.
                    ExtsList.Clear();
                    foreach (DictionaryEntry myDE in htExts)
                    {
                        ExtsList.Add((CFileItem)myDE.Value);
                    }
                    ExtsListSort("HITSTOTAL", true);
                }

                // The days come from htDates, which the log reader fills whether or not date
                // output is enabled (DatesList is built only when it is).
                Overview.DaysCount = htDates.Count;
                // The day count is at least 1 so that per-day averages never divide by zero when
                // no dates were collected.
                if (Overview.DaysCount < 1)
                {
                    Overview.DaysCount = 1;
                }
                // These are the day count scaled to kilo, mega and giga units so that per-day byte
                // averages need only one division later. DaysCount is a long, so the products do
                // not overflow.
                Overview.DaysCountKB = Overview.DaysCount * 1024;
                Overview.DaysCountMB = Overview.DaysCount * 1024 * 1024;
                // With 30 days the scaled counts are 30720, 31457280 and 32212254720.
                Overview.DaysCountGB = Overview.DaysCount * 1024 * 1024 * 1024;

                // Miscellaneous values are whatever the three typed buckets leave over. Example:
                // 120 files and 1000 hits, with 70 pages (600 hits), 40 images (350 hits) and 5
                // downloads (30 hits), give 5 misc files and 20 misc hits.
                Overview.TotalMiscFiles.Count += FilesList.Count - Overview.TotalWebsites.Count - Overview.TotalImages.Count - Overview.TotalDownloads.Count;
                // The += adds onto any value TotalMiscFiles already had, so the subtraction result
                // is correct only when that bucket starts at zero.
                Overview.TotalMiscFiles.HitsTotal += Overview.HitsTotal - Overview.TotalWebsites.HitsTotal - Overview.TotalImages.HitsTotal - Overview.TotalDownloads.HitsTotal;
                Overview.TotalMiscFiles.BytesSent += Overview.BytesSent - Overview.TotalWebsites.BytesSent - Overview.TotalImages.BytesSent - Overview.TotalDownloads.BytesSent;

                // The status-class counters are split the same way, each overall counter minus the
                // three typed ones.
                Overview.TotalMiscFiles.HitsOk += Overview.HitsOk - Overview.TotalWebsites.HitsOk - Overview.TotalImages.HitsOk - Overview.TotalDownloads.HitsOk;
                Overview.TotalMiscFiles.HitsPartial += Overview.HitsPartial - Overview.TotalWebsites.HitsPartial - Overview.TotalImages.HitsPartial - Overview.TotalDownloads.HitsPartial;
                Overview.TotalMiscFiles.HitsCached += Overview.HitsCached - Overview.TotalWebsites.HitsCached - Overview.TotalImages.HitsCached - Overview.TotalDownloads.HitsCached;
                Overview.TotalMiscFiles.HitsRedir += Overview.HitsRedir - Overview.TotalWebsites.HitsRedir - Overview.TotalImages.HitsRedir - Overview.TotalDownloads.HitsRedir;
                Overview.TotalMiscFiles.HitsError += Overview.HitsError - Overview.TotalWebsites.HitsError - Overview.TotalImages.HitsError - Overview.TotalDownloads.HitsError;
            }

            // Progress reaches 20 after the file, directory and extension stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 20);
            if (priv_CancelProcessing)
                return -9;

            // create file/referrer statistics
            {
                // In single-file mode the file-referrer raw table is swapped for its per-file
                // counterpart before the loop.
                if (priv_IsSingleFile) htRawFileReferrers = htRawFileReferrersOneFile;
                // ItemKey and CleanUrl are shared with later stages; they are reset here before
                // reuse.
                ItemKey = "";
                CleanUrl = "";

                // Each raw entry pairs one requested file with one referrer URL; only pairs whose
                // referrer comes from outside the site are kept.
                foreach (DictionaryEntry myDE in htRawFileReferrers)
                {
                    oTmpFileReferrerItem = (CFileReferrerItem)myDE.Value;

                    // split file name from file path without trailing slash
                    Path = Fnc.GetFileAndPathFromUnixPath(oTmpFileReferrerItem.FileName).TrimEnd(CharArray_FileTrimEnd);
                    // The path gets the same normalization as in the file stage, so a file gets
                    // the same name here as its htFiles row.
                    if ((Path == "/") || (Path == ""))
                    {
                        Path = "/" + priv_Profile.IndexPage;
                    }

                    // fix error when host and path do not have a separator
                    // "example.tld/", "/", "page.ext" ==> "http://example.tld//page.ext"
                    if (Fnc.IndexOfString(Path, "//", 0) == 0)
                    {
                        Path = Fnc.StrMid(Path, 1);
                    }

                    // CleanUrl receives the host part of the referrer, which is what OwnReferrers
                    // is compared against.
                    CleanUrl = Fnc.ExtractHostName(oTmpFileReferrerItem.Referrer, true, "http");

                    // only list if its an external referrer
                    if (Array.IndexOf(priv_Profile.OwnReferrers, CleanUrl.ToLower()) <= -1)
                    {
                        // The extension and file type are written onto the raw entry itself before
                        // it is merged, using the same list order as in the file stage.
                        oTmpFileReferrerItem.FileExt = Fnc.GetExtFromUnixPath(Path).ToLower();
                        if (Array.IndexOf(priv_Profile.Report.ExtImages, oTmpFileReferrerItem.FileExt) > -1)
                        {
                            oTmpFileReferrerItem.FileType = EFileType.Image;
                        }
                        else if (Array.IndexOf(priv_Profile.Report.ExtWebsites, oTmpFileReferrerItem.FileExt) > -1)
                        {
                            oTmpFileReferrerItem.FileType = EFileType.Website;
                        }
                        else if (Array.IndexOf(priv_Profile.Report.ExtDownloads, oTmpFileReferrerItem.FileExt) > -1)
                        {
                            oTmpFileReferrerItem.FileType = EFileType.Download;
                        }

                        ItemKey = Path + "|" + oTmpFileReferrerItem.Referrer;

                        if (htFileReferrers.ContainsKey(ItemKey))
                        {
                            // A repeated file and referrer pair has its counters summed into the
                            // existing row.
                            oSumFileReferrerItem = (CFileReferrerItem)htFileReferrers[ItemKey];
                            oSumFileReferrerItem.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                            oSumFileReferrerItem.BytesSent += oTmpFileReferrerItem.BytesSent;
                            oSumFileReferrerItem.HitsOk += oTmpFileReferrerItem.HitsOk;
                            oSumFileReferrerItem.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                            oSumFileReferrerItem.HitsCached += oTmpFileReferrerItem.HitsCached;
                            oSumFileReferrerItem.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                            oSumFileReferrerItem.HitsError += oTmpFileReferrerItem.HitsError;

                            htFileReferrers[ItemKey] = oSumFileReferrerItem;
                        }
                        else
                        {
                            // A new pair row stores the key, the normalized path and the full
                            // referrer.
                            oSumFileReferrerItem = new CFileReferrerItem();
                            oSumFileReferrerItem.Key = ItemKey;
                            oSumFileReferrerItem.FileName = Path;
                            oSumFileReferrerItem.Referrer = oTmpFileReferrerItem.Referrer;
                            oSumFileReferrerItem.HitsTotal = oTmpFileReferrerItem.HitsTotal;
                            oSumFileReferrerItem.BytesSent = oTmpFileReferrerItem.BytesSent;
                            oSumFileReferrerItem.HitsOk = oTmpFileReferrerItem.HitsOk;
                            oSumFileReferrerItem.HitsPartial = oTmpFileReferrerItem.HitsPartial;
                            oSumFileReferrerItem.HitsCached = oTmpFileReferrerItem.HitsCached;
                            oSumFileReferrerItem.HitsRedir = oTmpFileReferrerItem.HitsRedir;
                            oSumFileReferrerItem.HitsError = oTmpFileReferrerItem.HitsError;

                            // The pair row keeps the extension and type decided for its first
                            // entry.
                            oSumFileReferrerItem.FileExt = oTmpFileReferrerItem.FileExt;
                            oSumFileReferrerItem.FileType = oTmpFileReferrerItem.FileType;

                            htFileReferrers.Add(ItemKey, oSumFileReferrerItem);
                        }

                        // create file referer files statistics from files
                        if (htFileReferrerFiles.ContainsKey(Path))
                        {
                            // htFileReferrerFiles sums all external referrer hits per file, so one
                            // file linked from many pages gives one row here.
                            oSumFileItem = (CFileItem)htFileReferrerFiles[Path];
                            oSumFileItem.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                            oSumFileItem.BytesSent += oTmpFileReferrerItem.BytesSent;
                            oSumFileItem.HitsOk += oTmpFileReferrerItem.HitsOk;
                            oSumFileItem.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                            oSumFileItem.HitsCached += oTmpFileReferrerItem.HitsCached;
                            oSumFileItem.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                            oSumFileItem.HitsError += oTmpFileReferrerItem.HitsError;

                            htFileReferrerFiles[Path] = oSumFileItem;
                        }
                        else
                        {
                            // The first external referral of a file creates its row, which holds
                            // that file's type.
                            oSumFileItem = new CFileItem();
                            oSumFileItem.FileName = Path;
                            oSumFileItem.HitsTotal = oTmpFileReferrerItem.HitsTotal;
                            oSumFileItem.BytesSent = oTmpFileReferrerItem.BytesSent;
                            oSumFileItem.HitsOk = oTmpFileReferrerItem.HitsOk;
                            oSumFileItem.HitsPartial = oTmpFileReferrerItem.HitsPartial;
                            oSumFileItem.HitsCached = oTmpFileReferrerItem.HitsCached;
                            oSumFileItem.HitsRedir = oTmpFileReferrerItem.HitsRedir;
                            oSumFileItem.HitsError = oTmpFileReferrerItem.HitsError;

                            oSumFileItem.FileExt = oTmpFileReferrerItem.FileExt;
                            oSumFileItem.FileType = oTmpFileReferrerItem.FileType;

                            htFileReferrerFiles.Add(Path, oSumFileItem);

                            // Per-type Count is raised only when a file first enters
                            // htFileReferrerFiles, so it counts distinct externally linked files;
                            // a file with five external referrers counts once.
                            switch (oTmpFileReferrerItem.FileType)
                            {
                                case EFileType.Website:
                                    Overview.TotalFileReferrerWebsites.Count++;
                                    break;
                                case EFileType.Download:
                                    Overview.TotalFileReferrerDownloads.Count++;
                                    break;
                                case EFileType.Image:
                                    Overview.TotalFileReferrerImages.Count++;
                                    break;
                                case EFileType.Unknown:
                                    Overview.TotalFileReferrerMiscFiles.Count++;
                                    break;
                            }
                        }

                        // Hits and bytes, unlike Count, are added for every file and referrer
                        // pair, so the per-type sums cover all external referrals.
                        switch (oTmpFileReferrerItem.FileType)
                        {
                            case EFileType.Website:
                                Overview.TotalFileReferrerWebsites.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                                Overview.TotalFileReferrerWebsites.BytesSent += oTmpFileReferrerItem.BytesSent;
                                Overview.TotalFileReferrerWebsites.HitsOk += oTmpFileReferrerItem.HitsOk;
                                Overview.TotalFileReferrerWebsites.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                                Overview.TotalFileReferrerWebsites.HitsCached += oTmpFileReferrerItem.HitsCached;
                                Overview.TotalFileReferrerWebsites.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                                Overview.TotalFileReferrerWebsites.HitsError += oTmpFileReferrerItem.HitsError;
                                break;
                            case EFileType.Download:
                                Overview.TotalFileReferrerDownloads.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                                Overview.TotalFileReferrerDownloads.BytesSent += oTmpFileReferrerItem.BytesSent;
                                Overview.TotalFileReferrerDownloads.HitsOk += oTmpFileReferrerItem.HitsOk;
                                Overview.TotalFileReferrerDownloads.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                                Overview.TotalFileReferrerDownloads.HitsCached += oTmpFileReferrerItem.HitsCached;
                                Overview.TotalFileReferrerDownloads.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                                Overview.TotalFileReferrerDownloads.HitsError += oTmpFileReferrerItem.HitsError;
                                break;
                            case EFileType.Image:
                                Overview.TotalFileReferrerImages.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                                Overview.TotalFileReferrerImages.BytesSent += oTmpFileReferrerItem.BytesSent;
                                Overview.TotalFileReferrerImages.HitsOk += oTmpFileReferrerItem.HitsOk;
                                Overview.TotalFileReferrerImages.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                                Overview.TotalFileReferrerImages.HitsCached += oTmpFileReferrerItem.HitsCached;
                                Overview.TotalFileReferrerImages.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                                Overview.TotalFileReferrerImages.HitsError += oTmpFileReferrerItem.HitsError;
                                break;
                            case EFileType.Unknown:
                                Overview.TotalFileReferrerMiscFiles.HitsTotal += oTmpFileReferrerItem.HitsTotal;
                                Overview.TotalFileReferrerMiscFiles.BytesSent += oTmpFileReferrerItem.BytesSent;
                                Overview.TotalFileReferrerMiscFiles.HitsOk += oTmpFileReferrerItem.HitsOk;
                                Overview.TotalFileReferrerMiscFiles.HitsPartial += oTmpFileReferrerItem.HitsPartial;
                                Overview.TotalFileReferrerMiscFiles.HitsRedir += oTmpFileReferrerItem.HitsRedir;
                                Overview.TotalFileReferrerMiscFiles.HitsCached += oTmpFileReferrerItem.HitsCached;
                                Overview.TotalFileReferrerMiscFiles.HitsError += oTmpFileReferrerItem.HitsError;
                                break;
                        }
                    }
                }

                // create referer table and order columns
                FileReferrersList.Clear();
                // The pair list is built whatever the output flags say.
                foreach (DictionaryEntry myDE in htFileReferrers)
                {
                    FileReferrersList.Add((CFileReferrerItem)myDE.Value);
                }
                // Pair rows are sorted by total hits.
                FileReferrersListSort("HITSTOTAL", true);

                // create file referer file table and order columns
                FileReferrerFilesList.Clear();
                // The per-file list is needed for the maximum scans that follow.
                foreach (DictionaryEntry myDE in htFileReferrerFiles)
                {
                    FileReferrerFilesList.Add((CFileItem)myDE.Value);
                }
                // The maximum scans below take the first row per type, which relies on this sort
                // placing the most hits first.
                FileReferrerFilesListSort("HITSTOTAL", true);

                // The first website row in the sorted list supplies that type's maximum; a type
                // with no rows keeps its previous value.
                for (i = 0; i < FileReferrerFilesList.Count; i++)
                {
                    if (FileReferrerFilesList[i].FileType == EFileType.Website)
                    {
                        Overview.TotalFileReferrerWebsites.MaxHitsTotalValue = FileReferrerFilesList[i].HitsTotal;
                        break;
                    }
                }

                for (i = 0; i < FileReferrerFilesList.Count; i++)
                {
                    if (FileReferrerFilesList[i].FileType == EFileType.Download)
                    {
                        Overview.TotalFileReferrerDownloads.MaxHitsTotalValue = FileReferrerFilesList[i].HitsTotal;
                        break;
                    }
                }

                for (i = 0; i < FileReferrerFilesList.Count; i++)
                {
                    if (FileReferrerFilesList[i].FileType == EFileType.Image)
                    {
                        Overview.TotalFileReferrerImages.MaxHitsTotalValue = FileReferrerFilesList[i].HitsTotal;
                        break;
                    }
                }

                // Rows of type Unknown supply the maximum for miscellaneous externally linked
                // files.
                for (i = 0; i < FileReferrerFilesList.Count; i++)
                {
                    if (FileReferrerFilesList[i].FileType == EFileType.Unknown)
                    {
                        Overview.TotalFileReferrerMiscFiles.MaxHitsTotalValue = FileReferrerFilesList[i].HitsTotal;
                        break;
                    }
                }
            }

            // Progress reaches 30 after the file-referrer stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 30);
            if (priv_CancelProcessing)
                return -9;

            // create requests statistics
            if (Profile.Report.Output.Requests)
            {
                // HEAD requests are only summed and listed as they are; unlike GET and POST they
                // are not split into path and parameters.
                if (Profile.Report.Output.Requests_HeadRequests)
                {
                    // normalize file names / urls
                    if (priv_IsSingleFile) htRequestsHead = htRequestsHeadOneFile;

                    // copy raw HEAD request stats to result table
                    foreach (DictionaryEntry myDE in htRequestsHead)
                    {
                        // Every raw HEAD entry adds to the HEAD totals once.
                        oTmpRequestItem = (CRequestItem)myDE.Value;
                        Overview.TotalRequestsHead.HitsTotal += oTmpRequestItem.HitsTotal;
                        Overview.TotalRequestsHead.BytesSent += oTmpRequestItem.BytesSent;
                        Overview.TotalRequestsHead.HitsOk += oTmpRequestItem.HitsOk;
                        Overview.TotalRequestsHead.HitsPartial += oTmpRequestItem.HitsPartial;
                        Overview.TotalRequestsHead.HitsCached += oTmpRequestItem.HitsCached;
                        Overview.TotalRequestsHead.HitsRedir += oTmpRequestItem.HitsRedir;
                        Overview.TotalRequestsHead.HitsError += oTmpRequestItem.HitsError;
                    }

                    // create HEAD requests table and order columns
                    RequestsHeadList.Clear();
                    // The list holds the raw HEAD items themselves, one per raw key, without
                    // merging.
                    foreach (DictionaryEntry myDE in htRequestsHead)
                    {
                        RequestsHeadList.Add((CRequestItem)myDE.Value);
                    }
                    RequestsHeadListSort("HITSTOTAL", true);
                }

                // GET tables are built if any of the three GET sections is enabled, since all
                // three read from the same two tables.
                if ((Profile.Report.Output.Requests_GetFileRequests || Profile.Report.Output.Requests_GetFiles || Profile.Report.Output.Requests_GetRequests))
                {
                    // normalize file names / urls
                    if (priv_IsSingleFile) htRawRequestsGet = htRawRequestsGetOneFile;

                    // These shared variables are reset before the ref calls below fill them.
                    ItemKey = "";
                    CleanUrl = "";
                    FileParams = "";
                    foreach (DictionaryEntry myDE in htRawRequestsGet)
                    {
                        // Each raw GET entry holds a requested name that may include a query part.
                        oTmpRequestItem = (CRequestItem)myDE.Value;

                        // SplitNameAndParams fills CleanUrl with the path and FileParams with the
                        // query part through ref. Entries it rejects are dropped from every GET
                        // statistic.
                        if (Fnc.SplitNameAndParams(oTmpRequestItem.FileName, ref CleanUrl, ref FileParams))
                        {
                            // Only requests with a non-empty query part enter the GET tables and
                            // totals; a plain "/about.html" request is left out of both.
                            if (FileParams != "")
                            {
                                // Example: "/search.php" with parameters "q=shoes" gives the key
                                // "/search.php|q=shoes", so each distinct parameter string gets
                                // its own row.
                                ItemKey = CleanUrl + "|" + FileParams;
                                if (htRequestsGet.ContainsKey(ItemKey))
                                {
                                    // duplicate
                                    oSumRequestItem = (CRequestItem)htRequestsGet[ItemKey];
                                    // A repeated path and parameter combination has its counters
                                    // summed.
                                    oSumRequestItem.HitsTotal += oTmpRequestItem.HitsTotal;
                                    oSumRequestItem.BytesSent += oTmpRequestItem.BytesSent;
                                    oSumRequestItem.HitsOk += oTmpRequestItem.HitsOk;
                                    oSumRequestItem.HitsPartial += oTmpRequestItem.HitsPartial;
                                    oSumRequestItem.HitsCached += oTmpRequestItem.HitsCached;
                                    oSumRequestItem.HitsRedir += oTmpRequestItem.HitsRedir;
                                    oSumRequestItem.HitsError += oTmpRequestItem.HitsError;

                                    htRequestsGet[ItemKey] = oSumRequestItem;
                                }
                                else
                                {
                                    // new entry
                                    oSumRequestItem = new CRequestItem();
                                    // The row stores path and parameters separately, so the second
                                    // pass can regroup by path alone.
                                    oSumRequestItem.FileName = CleanUrl;
                                    oSumRequestItem.FileParams = FileParams;
                                    oSumRequestItem.HitsTotal = oTmpRequestItem.HitsTotal;
                                    oSumRequestItem.BytesSent = oTmpRequestItem.BytesSent;
                                    oSumRequestItem.HitsOk = oTmpRequestItem.HitsOk;
                                    oSumRequestItem.HitsPartial = oTmpRequestItem.HitsPartial;
                                    oSumRequestItem.HitsCached = oTmpRequestItem.HitsCached;
                                    oSumRequestItem.HitsRedir = oTmpRequestItem.HitsRedir;
                                    oSumRequestItem.HitsError = oTmpRequestItem.HitsError;

                                    htRequestsGet.Add(ItemKey, oSumRequestItem);
                                }

                                // GET totals grow once per raw entry that passed the split and has
                                // parameters.
                                Overview.TotalRequestsGet.HitsTotal += oTmpRequestItem.HitsTotal;
                                Overview.TotalRequestsGet.BytesSent += oTmpRequestItem.BytesSent;
                                Overview.TotalRequestsGet.HitsOk += oTmpRequestItem.HitsOk;
                                Overview.TotalRequestsGet.HitsPartial += oTmpRequestItem.HitsPartial;
                                Overview.TotalRequestsGet.HitsCached += oTmpRequestItem.HitsCached;
                                Overview.TotalRequestsGet.HitsRedir += oTmpRequestItem.HitsRedir;
                                Overview.TotalRequestsGet.HitsError += oTmpRequestItem.HitsError;
                            }
                        }
                    }

                    // iterate through htRequestsGet to create htRequestFilesGet
                    foreach (DictionaryEntry myDE in htRequestsGet)
                    {
                        // Second pass: rows of htRequestsGet are regrouped by path alone, merging
                        // all parameter variants of one script.
                        oTmpRequestItem = (CRequestItem)myDE.Value;

                        // Example: rows "/search.php|q=a" with 3 hits and "/search.php|q=b" with 2
                        // hits merge into "/search.php" with 5 hits.
                        if (htRequestFilesGet.ContainsKey(oTmpRequestItem.FileName))
                        {
                            oSumRequestItem = (CRequestItem)htRequestFilesGet[oTmpRequestItem.FileName];
                            oSumRequestItem.HitsTotal += oTmpRequestItem.HitsTotal;
                            oSumRequestItem.BytesSent += oTmpRequestItem.BytesSent;
                            oSumRequestItem.HitsOk += oTmpRequestItem.HitsOk;
                            oSumRequestItem.HitsPartial += oTmpRequestItem.HitsPartial;
                            oSumRequestItem.HitsCached += oTmpRequestItem.HitsCached;
                            oSumRequestItem.HitsRedir += oTmpRequestItem.HitsRedir;
                            oSumRequestItem.HitsError += oTmpRequestItem.HitsError;

                            htRequestFilesGet[oTmpRequestItem.FileName] = oSumRequestItem;
                        }
                        else
                        {
                            oSumRequestItem = new CRequestItem();
                            oSumRequestItem.FileName = oTmpRequestItem.FileName;
                            // The grouped row keeps the FileParams of the first variant met in
                            // Hashtable order.
                            oSumRequestItem.FileParams = oTmpRequestItem.FileParams;
                            oSumRequestItem.HitsTotal = oTmpRequestItem.HitsTotal;
                            oSumRequestItem.BytesSent = oTmpRequestItem.BytesSent;
                            oSumRequestItem.HitsOk = oTmpRequestItem.HitsOk;
                            oSumRequestItem.HitsPartial = oTmpRequestItem.HitsPartial;
                            oSumRequestItem.HitsCached = oTmpRequestItem.HitsCached;
                            oSumRequestItem.HitsRedir = oTmpRequestItem.HitsRedir;
                            oSumRequestItem.HitsError = oTmpRequestItem.HitsError;

                            htRequestFilesGet.Add(oTmpRequestItem.FileName, oSumRequestItem);
                        }

                        // These totals add up the same hits as TotalRequestsGet, just regrouped by
                        // path, so both end with equal values when they start at zero.
                        Overview.TotalRequestFilesGet.HitsTotal += oTmpRequestItem.HitsTotal;
                        Overview.TotalRequestFilesGet.BytesSent += oTmpRequestItem.BytesSent;
                        Overview.TotalRequestFilesGet.HitsOk += oTmpRequestItem.HitsOk;
                        Overview.TotalRequestFilesGet.HitsPartial += oTmpRequestItem.HitsPartial;
                        Overview.TotalRequestFilesGet.HitsCached += oTmpRequestItem.HitsCached;
                        Overview.TotalRequestFilesGet.HitsRedir += oTmpRequestItem.HitsRedir;
                        Overview.TotalRequestFilesGet.HitsError += oTmpRequestItem.HitsError;
                    }

                    // create GET requests table and order columns
                    RequestsGetList.Clear();
                    // The per-parameter list is filled and sorted by total hits.
                    foreach (DictionaryEntry myDE in htRequestsGet)
                    {
                        RequestsGetList.Add((CRequestItem)myDE.Value);
                    }
                    RequestsGetListSort("HITSTOTAL", true);

                    // create GET requests files table and order columns
                    RequestFilesGetList.Clear();
                    // The per-path list is filled from the grouped table and sorted the same way.
                    foreach (DictionaryEntry myDE in htRequestFilesGet)
                    {
                        RequestFilesGetList.Add((CRequestItem)myDE.Value);
                    }
                    RequestFilesGetListSort("HITSTOTAL", true);
                }

                // POST handling mirrors GET, built if any of the three POST sections is enabled.
                if ((Profile.Report.Output.Requests_PostFileRequests || Profile.Report.Output.Requests_PostFiles || Profile.Report.Output.Requests_PostRequests))
                {
                    // normalize file names / urls
                    if (priv_IsSingleFile) htRawRequestsPost = htRawRequestsPostOneFile;

                    // Shared variables are reset before the ref calls below.
                    ItemKey = "";
                    CleanUrl = "";
                    FileParams = "";
                    foreach (DictionaryEntry myDE in htRawRequestsPost)
                    {
                        oTmpRequestItem = (CRequestItem)myDE.Value;

                        // POST requests are kept even when FileParams is empty. The key then ends in
                        // "|".
                        if (Fnc.SplitNameAndParams(oTmpRequestItem.FileName, ref CleanUrl, ref FileParams))
                        {
                            // Example: a POST to "/form.php" with no parameters gives the key
                            // "/form.php|".
                            ItemKey = CleanUrl + "|" + FileParams;
                            if (htRequestsPost.ContainsKey(ItemKey))
                            {
                                // duplicate
                                oSumRequestItem = (CRequestItem)htRequestsPost[ItemKey];
                                // Repeated path and parameter combinations sum their counters.
                                oSumRequestItem.HitsTotal += oTmpRequestItem.HitsTotal;
                                oSumRequestItem.BytesSent += oTmpRequestItem.BytesSent;
                                oSumRequestItem.HitsOk += oTmpRequestItem.HitsOk;
                                oSumRequestItem.HitsPartial += oTmpRequestItem.HitsPartial;
                                oSumRequestItem.HitsCached += oTmpRequestItem.HitsCached;
                                oSumRequestItem.HitsRedir += oTmpRequestItem.HitsRedir;
                                oSumRequestItem.HitsError += oTmpRequestItem.HitsError;

                                htRequestsPost[ItemKey] = oSumRequestItem;
                            }
                            else
                            {
                                // new entry
                                oSumRequestItem = new CRequestItem();
                                // Path and parameters are stored separately, as for GET.
                                oSumRequestItem.FileName = CleanUrl;
                                oSumRequestItem.FileParams = FileParams;
                                oSumRequestItem.HitsTotal = oTmpRequestItem.HitsTotal;
                                oSumRequestItem.BytesSent = oTmpRequestItem.BytesSent;
                                oSumRequestItem.HitsOk = oTmpRequestItem.HitsOk;
                                oSumRequestItem.HitsPartial = oTmpRequestItem.HitsPartial;
                                oSumRequestItem.HitsCached = oTmpRequestItem.HitsCached;
                                oSumRequestItem.HitsRedir = oTmpRequestItem.HitsRedir;
                                oSumRequestItem.HitsError = oTmpRequestItem.HitsError;

                                htRequestsPost.Add(ItemKey, oSumRequestItem);
                            }

                            // POST totals grow once per raw entry the split accepted.
                            Overview.TotalRequestsPost.HitsTotal += oTmpRequestItem.HitsTotal;
                            Overview.TotalRequestsPost.BytesSent += oTmpRequestItem.BytesSent;
                            Overview.TotalRequestsPost.HitsOk += oTmpRequestItem.HitsOk;
                            Overview.TotalRequestsPost.HitsPartial += oTmpRequestItem.HitsPartial;
                            Overview.TotalRequestsPost.HitsCached += oTmpRequestItem.HitsCached;
                            Overview.TotalRequestsPost.HitsRedir += oTmpRequestItem.HitsRedir;
                            Overview.TotalRequestsPost.HitsError += oTmpRequestItem.HitsError;
                        }
                    }

                    // iterate through htRequestsPost to create htRequestFilesPost
                    foreach (DictionaryEntry myDE in htRequestsPost)
                    {
                        // Second pass regroups POST rows by path alone.
                        oTmpRequestItem = (CRequestItem)myDE.Value;

                        // All parameter variants of one path, including the empty one, merge into
                        // one row.
                        if (htRequestFilesPost.ContainsKey(oTmpRequestItem.FileName))
                        {
                            oSumRequestItem = (CRequestItem)htRequestFilesPost[oTmpRequestItem.FileName];
                            oSumRequestItem.HitsTotal += oTmpRequestItem.HitsTotal;
                            oSumRequestItem.BytesSent += oTmpRequestItem.BytesSent;
                            oSumRequestItem.HitsOk += oTmpRequestItem.HitsOk;
                            oSumRequestItem.HitsPartial += oTmpRequestItem.HitsPartial;
                            oSumRequestItem.HitsCached += oTmpRequestItem.HitsCached;
                            oSumRequestItem.HitsRedir += oTmpRequestItem.HitsRedir;
                            oSumRequestItem.HitsError += oTmpRequestItem.HitsError;

                            htRequestFilesPost[oTmpRequestItem.FileName] = oSumRequestItem;
                        }
                        else
                        {
                            oSumRequestItem = new CRequestItem();
                            oSumRequestItem.FileName = oTmpRequestItem.FileName;
                            // The grouped row keeps the FileParams of the first variant met.
                            oSumRequestItem.FileParams = oTmpRequestItem.FileParams;
                            oSumRequestItem.HitsTotal = oTmpRequestItem.HitsTotal;
                            oSumRequestItem.BytesSent = oTmpRequestItem.BytesSent;
                            oSumRequestItem.HitsOk = oTmpRequestItem.HitsOk;
                            oSumRequestItem.HitsPartial = oTmpRequestItem.HitsPartial;
                            oSumRequestItem.HitsCached = oTmpRequestItem.HitsCached;
                            oSumRequestItem.HitsRedir = oTmpRequestItem.HitsRedir;
                            oSumRequestItem.HitsError = oTmpRequestItem.HitsError;

                            htRequestFilesPost.Add(oTmpRequestItem.FileName, oSumRequestItem);
                        }

                        // These totals add up the same hits as TotalRequestsPost, regrouped by
                        // path.
                        Overview.TotalRequestFilesPost.HitsTotal += oTmpRequestItem.HitsTotal;
                        Overview.TotalRequestFilesPost.BytesSent += oTmpRequestItem.BytesSent;
                        Overview.TotalRequestFilesPost.HitsOk += oTmpRequestItem.HitsOk;
                        Overview.TotalRequestFilesPost.HitsPartial += oTmpRequestItem.HitsPartial;
                        Overview.TotalRequestFilesPost.HitsCached += oTmpRequestItem.HitsCached;
                        Overview.TotalRequestFilesPost.HitsRedir += oTmpRequestItem.HitsRedir;
                        Overview.TotalRequestFilesPost.HitsError += oTmpRequestItem.HitsError;
                    }

                    // create POST requests table and order columns
                    RequestsPostList.Clear();
                    // The per-parameter POST list is filled and sorted.
                    foreach (DictionaryEntry myDE in htRequestsPost)
                    {
                        RequestsPostList.Add((CRequestItem)myDE.Value);
                    }
                    RequestsPostListSort("HITSTOTAL", true);

                    // create POST requests files table and order columns
                    RequestFilesPostList.Clear();
                    // The per-path POST list is filled and sorted.
                    foreach (DictionaryEntry myDE in htRequestFilesPost)
                    {
                        RequestFilesPostList.Add((CRequestItem)myDE.Value);
                    }
                    RequestFilesPostListSort("HITSTOTAL", true);
                }
            }

            // Progress reaches 40 after the request stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 40);
            if (priv_CancelProcessing)
                return -9;

            // create host statistics
            {
                // In single-file mode both the visitor table and the host table are swapped for
                // their per-file counterparts.
                if (priv_IsSingleFile) htUniqueVisitors = htUniqueVisitorsOneFile;
                if (priv_IsSingleFile) htHosts = htHostsOneFile;

                // create hosts table and return ordered columns
                HostsList.Clear();
                // HostsList holds the same host objects as htHosts, so changes made through the
                // list below also show in htHosts.
                foreach (DictionaryEntry myDE in htHosts)
                {
                    HostsList.Add((CHostItem)myDE.Value);
                }
                // Hosts are first ordered by numeric IP, and the country lookups then run in that
                // order.
                HostsListSort("IP", false);

                // CountryCode starts at 0 before the lookups.
                CountryCode = 0;
                for (i = 0; i < HostsList.Count; i++)
                {
                    // TLD and Country are passed by ref straight into each list element, which the
                    // language allows only for fields of a class, so the lookup fills the shared
                    // host objects that the country stage reads later.
                    if (!GetIPCountry(HostsList[i].IP, ref CountryCode, ref HostsList[i].TLD, ref HostsList[i].Country))
                    {
                        // After a failed lookup CountryCode is reset to 0; TLD and Country keep
                        // whatever the call left in them.
                        CountryCode = 0;
                    }
                }

                // create hosts table and return ordered columns
                HostsListSort("HITSTOTAL", true);
                // HostsBandwidthList gets the same host objects as HostsList, now ordered by hits,
                // and is then ordered by bytes sent.
                HostsBandwidthList.Clear();
                foreach (CHostItem myItem in HostsList)
                {
                    HostsBandwidthList.Add(myItem);
                }
                HostsBandwidthListSort("BYTESSENT", true);
                // HostsErrorList also shares the host objects and is ordered by error hits.
                HostsErrorList.Clear();
                foreach (CHostItem myItem in HostsList)
                {
                    HostsErrorList.Add(myItem);
                }
                HostsErrorListSort("HITSERROR", true);

                // update reverse dns cache with IP adresses
                if (HlpMain.Settings.DnsResolver.AutoUpdate)
                {
                    // Addresses are queued for reverse lookup from the top of each list. The check
                    // comes after the add and stops once i exceeds MaxTableItems, so with
                    // MaxTableItems = 10 up to 12 addresses per list are queued.
                    for (i = 0; i < HostsList.Count; i++)
                    {
                        // IP is cast to uint for the resolver, the unsigned form of the numeric
                        // IPv4 address.
                        DnsResolver.AddIPAddress((uint)HostsList[i].IP);
                        if (i > priv_Profile.Report.MaxTableItems)
                        {
                            break;
                        }
                    }

                    // The bandwidth ranking is queued the same way, so hosts that rank high only
                    // by bytes are resolved too.
                    for (i = 0; i < HostsBandwidthList.Count; i++)
                    {
                        DnsResolver.AddIPAddress((uint)HostsBandwidthList[i].IP);
                        if (i > priv_Profile.Report.MaxTableItems)
                        {
                            break;
                        }
                    }

                    // The error ranking is queued the same way.
                    for (i = 0; i < HostsErrorList.Count; i++)
                    {
                        DnsResolver.AddIPAddress((uint)HostsErrorList[i].IP);
                        if (i > priv_Profile.Report.MaxTableItems)
                        {
                            break;
                        }
                    }
                }

                // create watched hosts statistics
                if (Profile.Report.Output.Hosts && Profile.Report.Output.Hosts_WatchedHosts)
                {
                    // Each watch entry from the profile is tested against every host, so the work
                    // grows with entries times hosts.
                    foreach (HlpMain.CProfileWatchEntry this_CWatch in Profile.WatchedHosts)
                    {
                        // IsAdded tracks whether this watch entry matched any host.
                        IsAdded = false;
                        foreach (DictionaryEntry myDE in htHosts)
                        {
                            oTmpHostItem = (CHostItem)myDE.Value;

                            // The pattern is matched against the host's IP address string, not
                            // against a resolved name.
                            if (this_CWatch.RegExPattern.IsMatch(oTmpHostItem.IPAddress))
                            {
                                // Rows are keyed by the watch caption, so hosts matching one entry
                                // sum into one row.
                                if (htWatchedHosts.ContainsKey(this_CWatch.Caption))
                                {
                                    oSumHostItem = (CHostItem)htWatchedHosts[this_CWatch.Caption];
                                    oSumHostItem.HitsTotal += oTmpHostItem.HitsTotal;
                                    oSumHostItem.BytesSent += oTmpHostItem.BytesSent;

                                    oSumHostItem.HitsOk += oTmpHostItem.HitsOk;
                                    oSumHostItem.HitsPartial += oTmpHostItem.HitsPartial;
                                    oSumHostItem.HitsCached += oTmpHostItem.HitsCached;
                                    oSumHostItem.HitsRedir += oTmpHostItem.HitsRedir;
                                    oSumHostItem.HitsError += oTmpHostItem.HitsError;

                                    htWatchedHosts[this_CWatch.Caption] = oSumHostItem;
                                }
                                else
                                {
                                    oSumHostItem = new CHostItem();
                                    // The new row is identified only by Caption; no IP or country
                                    // is set on it.
                                    oSumHostItem.Caption = this_CWatch.Caption;
                                    oSumHostItem.HitsTotal = oTmpHostItem.HitsTotal;
                                    oSumHostItem.BytesSent = oTmpHostItem.BytesSent;

                                    oSumHostItem.HitsOk = oTmpHostItem.HitsOk;
                                    oSumHostItem.HitsPartial = oTmpHostItem.HitsPartial;
                                    oSumHostItem.HitsCached = oTmpHostItem.HitsCached;
                                    oSumHostItem.HitsRedir = oTmpHostItem.HitsRedir;
                                    oSumHostItem.HitsError = oTmpHostItem.HitsError;

                                    htWatchedHosts.Add(this_CWatch.Caption, oSumHostItem);
                                }

                                // Totals grow once per match, so a host matched by two watch
                                // entries is counted twice in TotalWatchedHosts.
                                Overview.TotalWatchedHosts.HitsTotal += oTmpHostItem.HitsTotal;
                                Overview.TotalWatchedHosts.BytesSent += oTmpHostItem.BytesSent;
                                Overview.TotalWatchedHosts.HitsOk += oTmpHostItem.HitsOk;
                                Overview.TotalWatchedHosts.HitsPartial += oTmpHostItem.HitsPartial;
                                Overview.TotalWatchedHosts.HitsCached += oTmpHostItem.HitsCached;
                                Overview.TotalWatchedHosts.HitsRedir += oTmpHostItem.HitsRedir;
                                Overview.TotalWatchedHosts.HitsError += oTmpHostItem.HitsError;

                                // Marks that this watch entry matched at least one host.
                                IsAdded = true;
                            }
                        }
                        // A watch entry with no matching host still gets a zero row, so every
                        // configured watch appears in the report; a caption that already has its
                        // row keeps it.
                        if (!IsAdded && !htWatchedHosts.ContainsKey(this_CWatch.Caption))
                        {
                            oSumHostItem = new CHostItem();

                            oSumHostItem.Caption = this_CWatch.Caption;
                            oSumHostItem.HitsTotal = 0;
                            oSumHostItem.BytesSent = 0;

                            oSumHostItem.HitsOk = 0L;
                            oSumHostItem.HitsPartial = 0;
                            oSumHostItem.HitsCached = 0L;
                            oSumHostItem.HitsRedir = 0L;
                            oSumHostItem.HitsError = 0L;

                            htWatchedHosts.Add(this_CWatch.Caption, oSumHostItem);
                        }
                    }

                    // fill and sort wathced files table
                    WatchedHostsList.Clear();
                    // The watched list follows the order of Profile.WatchedHosts rather than a
                    // sort. The inner scan finds the entry whose Caption matches. Captions are the
                    // keys here, so two entries with the same caption add into one row, which is
                    // listed once. If htWatchedHosts already held entries before this call, Add
                    // can fail on a duplicate caption.
                    foreach (HlpMain.CProfileWatchEntry itm in Profile.WatchedHosts)
                    {
                        foreach (DictionaryEntry myDE in htWatchedHosts)
                        {
                            oTmpHostItem = (CHostItem)myDE.Value;
                            if (oTmpHostItem.Caption == itm.Caption && !WatchedHostsList.Contains(oTmpHostItem))
                            {
                                WatchedHostsList.Add((CHostItem)myDE.Value);
                            }
                        }
                    }
                }

                // create country statistics
                foreach (CHostItem this_CHostItem in HostsList)
                {
                    // Country rows read the Country field the lookup loop above wrote into each
                    // host, so this stage has to come after it; hosts whose lookup failed add into
                    // whatever Country value they carry.
                    if (htCountries.ContainsKey(this_CHostItem.Country))
                    {
                        oSumHostItem = (CHostItem)htCountries[this_CHostItem.Country];
                        oSumHostItem.HitsTotal += this_CHostItem.HitsTotal;
                        oSumHostItem.BytesSent += this_CHostItem.BytesSent;

                        oSumHostItem.HitsOk += this_CHostItem.HitsOk;
                        oSumHostItem.HitsPartial += this_CHostItem.HitsPartial;
                        oSumHostItem.HitsCached += this_CHostItem.HitsCached;
                        oSumHostItem.HitsRedir += this_CHostItem.HitsRedir;
                        oSumHostItem.HitsError += this_CHostItem.HitsError;

                        htCountries[this_CHostItem.Country] = oSumHostItem;
                    }
                    else
                    {
                        oSumHostItem = new CHostItem();
                        // A new country row takes its Country and TLD from the first host seen for
                        // it.
                        oSumHostItem.Country = this_CHostItem.Country;
                        oSumHostItem.TLD = this_CHostItem.TLD;
                        oSumHostItem.HitsTotal = this_CHostItem.HitsTotal;
                        oSumHostItem.BytesSent = this_CHostItem.BytesSent;

                        oSumHostItem.HitsOk = this_CHostItem.HitsOk;
                        oSumHostItem.HitsPartial = this_CHostItem.HitsPartial;
                        oSumHostItem.HitsCached = this_CHostItem.HitsCached;
                        oSumHostItem.HitsRedir = this_CHostItem.HitsRedir;
                        oSumHostItem.HitsError = this_CHostItem.HitsError;

                        htCountries.Add(this_CHostItem.Country, oSumHostItem);
                    }

                    // update total of countries
                    Overview.TotalHosts.HitsTotal += this_CHostItem.HitsTotal;
                    // TotalHosts sums every host in HostsList, whatever its country.
                    Overview.TotalHosts.BytesSent += this_CHostItem.BytesSent;
                    Overview.TotalHosts.HitsOk += this_CHostItem.HitsOk;
                    Overview.TotalHosts.HitsPartial += this_CHostItem.HitsPartial;
                    Overview.TotalHosts.HitsCached += this_CHostItem.HitsCached;
                    Overview.TotalHosts.HitsRedir += this_CHostItem.HitsRedir;
                    Overview.TotalHosts.HitsError += this_CHostItem.HitsError;
                }

                // fill and sort country table
                if (Profile.Report.Output.Hosts && Profile.Report.Output.Hosts_Countries)
                {
                    // The country list is built only when both the hosts output and its countries
                    // section are enabled; htCountries is filled regardless.
                    CountriesList.Clear();
                    foreach (DictionaryEntry myDE in htCountries)
                    {
                        CountriesList.Add((CHostItem)myDE.Value);
                    }
                    CountriesListSort("HITSTOTAL", true);
                }
            }

            // Progress reaches 50 after the host stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 50);
            if (priv_CancelProcessing)
                return -9;

            // create referrer and search engine statistics
            if (priv_IsSingleFile) htRawReferrers = htRawReferrersOneFile;
            {
                // Records whether the current referrer was handled as a search engine hit, which
                // keeps it out of the plain referrer tables.
                bool IsSearchEngine;
                // One Hashtable is reused for the parameters of every referrer and cleared before
                // each split.
                System.Collections.Hashtable SearchFields = new System.Collections.Hashtable();

                // Each raw referrer goes either into the search engine tables or into the plain
                // referrer tables, never into both.
                foreach (DictionaryEntry myDE in htRawReferrers)
                {
                    oTmpReferrerItem = (CReferrerItem)myDE.Value;
                    // The host of the referrer decides both whether it is external and its
                    // referrer-site row.
                    CleanUrl = Fnc.ExtractHostName(oTmpReferrerItem.Referrer, true, "http");

                    // only list external referrers
                    if (Array.IndexOf(priv_Profile.OwnReferrers, CleanUrl.ToLower()) <= -1)
                    {
                        // Starts each referrer as a plain referrer; only a successful engine match
                        // changes that.
                        IsSearchEngine = false;
                        SearchUrl = "";

                        // Without the clear, parameters of the previous referrer would stay in the
                        // table.
                        SearchFields.Clear();
                        // SplitReferrer fills SearchUrl and SearchFields by ref; a referrer it
                        // rejects falls through to the plain referrer tables with IsSearchEngine
                        // still false.
                        if (Fnc.SplitReferrer(oTmpReferrerItem.Referrer, false, ref SearchUrl, ref SearchFields))
                        {
                            SearchEngine = "";
                            SearchQuery = "";
                            // Both flags start true, and GetSearchEngine can clear them through
                            // ref to keep a query out of the query tables.
                            bool UpdateSearchQueryResults = true;
                            bool RegisterSearchQuery = true;

                            // GetSearchEngine decides from the referrer, its URL and parameters
                            // whether this is an engine hit and fills in the engine name and
                            // query.
                            if (GetSearchEngine(oTmpReferrerItem.Referrer, SearchUrl, SearchFields, ref SearchEngine, ref SearchQuery, ref UpdateSearchQueryResults, ref RegisterSearchQuery))
                            {
                                // create search engine statistics from referrers
                                IsSearchEngine = true;
                                // Engine rows are keyed by engine name, so many referrer URLs from
                                // one engine sum into one row.
                                if (htSearchEngines.ContainsKey(SearchEngine))
                                {
                                    oSumReferrerItem = (CReferrerItem)htSearchEngines[SearchEngine];
                                    oSumReferrerItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent += oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk += oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached += oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError += oTmpReferrerItem.HitsError;

                                    htSearchEngines[SearchEngine] = oSumReferrerItem;
                                }
                                else
                                {
                                    oSumReferrerItem = new CReferrerItem();
                                    // In engine rows the Referrer field holds the engine name.
                                    oSumReferrerItem.Referrer = SearchEngine;
                                    oSumReferrerItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent = oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk = oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached = oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError = oTmpReferrerItem.HitsError;

                                    htSearchEngines.Add(SearchEngine, oSumReferrerItem);
                                }

                                // Every engine hit adds to TotalSearchEngines, whether or not a
                                // query is registered.
                                Overview.TotalSearchEngines.HitsTotal += oTmpReferrerItem.HitsTotal;
                                Overview.TotalSearchEngines.BytesSent += oTmpReferrerItem.BytesSent;
                                Overview.TotalSearchEngines.HitsOk += oTmpReferrerItem.HitsOk;
                                Overview.TotalSearchEngines.HitsPartial += oTmpReferrerItem.HitsPartial;
                                Overview.TotalSearchEngines.HitsCached += oTmpReferrerItem.HitsCached;
                                Overview.TotalSearchEngines.HitsRedir += oTmpReferrerItem.HitsRedir;
                                Overview.TotalSearchEngines.HitsError += oTmpReferrerItem.HitsError;

                                // create search engine querystatistics from referrers
                                if (SearchQuery != "")
                                {
                                    // With RegisterSearchQuery cleared the hit still counts for
                                    // the engine but not for any query table.
                                    if (RegisterSearchQuery)
                                    {
                                        // Lowercasing merges case variants, so "Red Shoes" and
                                        // "red shoes" become one query.
                                        SearchQuery = SearchQuery.ToLower();

                                        // The key joins engine and query, for example "EngineA|red
                                        // shoes", so the same query from two engines gives two
                                        // rows.
                                        if (htSearchEngineQueries.ContainsKey(SearchEngine + "|" + SearchQuery))
                                        {
                                            oTmpSearchEngineQueriesItem = (CSearchEngineQueriesItem)htSearchEngineQueries[SearchEngine + "|" + SearchQuery];
                                            oTmpSearchEngineQueriesItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                            oTmpSearchEngineQueriesItem.BytesSent += oTmpReferrerItem.BytesSent;

                                            oTmpSearchEngineQueriesItem.HitsOk += oTmpReferrerItem.HitsOk;
                                            oTmpSearchEngineQueriesItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                            oTmpSearchEngineQueriesItem.HitsCached += oTmpReferrerItem.HitsCached;
                                            oTmpSearchEngineQueriesItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                            oTmpSearchEngineQueriesItem.HitsError += oTmpReferrerItem.HitsError;

                                            htSearchEngineQueries[SearchEngine + "|" + SearchQuery] = oTmpSearchEngineQueriesItem;
                                        }
                                        else
                                        {
                                            oTmpSearchEngineQueriesItem = new CSearchEngineQueriesItem();
                                            oTmpSearchEngineQueriesItem.SearchEngine = SearchEngine;
                                            oTmpSearchEngineQueriesItem.SearchTerm = SearchQuery;
                                            // SearchLink keeps the full referrer of the first hit
                                            // for this engine and query pair.
                                            oTmpSearchEngineQueriesItem.SearchLink = oTmpReferrerItem.Referrer;
                                            oTmpSearchEngineQueriesItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                            oTmpSearchEngineQueriesItem.BytesSent = oTmpReferrerItem.BytesSent;

                                            oTmpSearchEngineQueriesItem.HitsOk = oTmpReferrerItem.HitsOk;
                                            oTmpSearchEngineQueriesItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                            oTmpSearchEngineQueriesItem.HitsCached = oTmpReferrerItem.HitsCached;
                                            oTmpSearchEngineQueriesItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                            oTmpSearchEngineQueriesItem.HitsError = oTmpReferrerItem.HitsError;

                                            htSearchEngineQueries.Add(SearchEngine + "|" + SearchQuery, oTmpSearchEngineQueriesItem);
                                        }

                                        // The engine-independent query table is updated only when
                                        // UpdateSearchQueryResults stayed true.
                                        if (UpdateSearchQueryResults)
                                        {
                                            // Query rows are keyed by the lowercased query alone,
                                            // merging the same query across engines.
                                            if (htSearchQueries.ContainsKey(SearchQuery))
                                            {
                                                oSumSearchQueriesItem = (CSearchQueriesItem)htSearchQueries[SearchQuery];
                                                oSumSearchQueriesItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                                oSumSearchQueriesItem.BytesSent += oTmpReferrerItem.BytesSent;

                                                oSumSearchQueriesItem.HitsOk += oTmpReferrerItem.HitsOk;
                                                oSumSearchQueriesItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                                oSumSearchQueriesItem.HitsCached += oTmpReferrerItem.HitsCached;
                                                oSumSearchQueriesItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                                oSumSearchQueriesItem.HitsError += oTmpReferrerItem.HitsError;

                                                htSearchQueries[SearchQuery] = oSumSearchQueriesItem;
                                            }
                                            else
                                            {
                                                oSumSearchQueriesItem = new CSearchQueriesItem();
                                                oSumSearchQueriesItem.SearchTerm = SearchQuery;
                                                oSumSearchQueriesItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                                oSumSearchQueriesItem.BytesSent = oTmpReferrerItem.BytesSent;

                                                oSumSearchQueriesItem.HitsOk = oTmpReferrerItem.HitsOk;
                                                oSumSearchQueriesItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                                oSumSearchQueriesItem.HitsCached = oTmpReferrerItem.HitsCached;
                                                oSumSearchQueriesItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                                oSumSearchQueriesItem.HitsError = oTmpReferrerItem.HitsError;

                                                htSearchQueries.Add(SearchQuery, oSumSearchQueriesItem);
                                            }

                                            // TotalSearchQueries grows only with hits that reached
                                            // the query table.
                                            Overview.TotalSearchQueries.HitsTotal += oTmpReferrerItem.HitsTotal;
                                            Overview.TotalSearchQueries.BytesSent += oTmpReferrerItem.BytesSent;
                                            Overview.TotalSearchQueries.HitsOk += oTmpReferrerItem.HitsOk;
                                            Overview.TotalSearchQueries.HitsPartial += oTmpReferrerItem.HitsPartial;
                                            Overview.TotalSearchQueries.HitsCached += oTmpReferrerItem.HitsCached;
                                            Overview.TotalSearchQueries.HitsRedir += oTmpReferrerItem.HitsRedir;
                                            Overview.TotalSearchQueries.HitsError += oTmpReferrerItem.HitsError;
                                        }
                                    }
                                }

                                // get google language querystatistics from referrers
                                if (SearchFields.ContainsKey("hl"))
                                {
                                    // The "hl" value is read from the referrer's parameters and
                                    // lowercased; any engine whose referrer carries that parameter
                                    // contributes, not only one engine.
                                    MyStr = SearchFields["hl"].ToString().ToLower();
                                    // An empty "hl" value is ignored.
                                    if (MyStr != "")
                                    {
                                        if (htGoogleLanguages.ContainsKey(MyStr))
                                        {
                                            oSumSearchQueriesItem = (CSearchQueriesItem)htGoogleLanguages[MyStr];
                                            oSumSearchQueriesItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                            oSumSearchQueriesItem.BytesSent += oTmpReferrerItem.BytesSent;

                                            oSumSearchQueriesItem.HitsOk += oTmpReferrerItem.HitsOk;
                                            oSumSearchQueriesItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                            oSumSearchQueriesItem.HitsCached += oTmpReferrerItem.HitsCached;
                                            oSumSearchQueriesItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                            oSumSearchQueriesItem.HitsError += oTmpReferrerItem.HitsError;

                                            htGoogleLanguages[MyStr] = oSumSearchQueriesItem;
                                        }
                                        else
                                        {
                                            oSumSearchQueriesItem = new CSearchQueriesItem();
                                            // Language rows reuse the query item type, with the
                                            // language value in SearchTerm.
                                            oSumSearchQueriesItem.SearchTerm = MyStr;
                                            oSumSearchQueriesItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                            oSumSearchQueriesItem.BytesSent = oTmpReferrerItem.BytesSent;

                                            oSumSearchQueriesItem.HitsOk = oTmpReferrerItem.HitsOk;
                                            oSumSearchQueriesItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                            oSumSearchQueriesItem.HitsCached = oTmpReferrerItem.HitsCached;
                                            oSumSearchQueriesItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                            oSumSearchQueriesItem.HitsError = oTmpReferrerItem.HitsError;

                                            htGoogleLanguages.Add(MyStr, oSumSearchQueriesItem);
                                        }

                                        // Language totals grow with each referrer carrying a
                                        // non-empty "hl".
                                        Overview.TotalGoogleLanguages.HitsTotal += oTmpReferrerItem.HitsTotal;
                                        Overview.TotalGoogleLanguages.BytesSent += oTmpReferrerItem.BytesSent;
                                        Overview.TotalGoogleLanguages.HitsOk += oTmpReferrerItem.HitsOk;
                                        Overview.TotalGoogleLanguages.HitsPartial += oTmpReferrerItem.HitsPartial;
                                        Overview.TotalGoogleLanguages.HitsCached += oTmpReferrerItem.HitsCached;
                                        Overview.TotalGoogleLanguages.HitsRedir += oTmpReferrerItem.HitsRedir;
                                        Overview.TotalGoogleLanguages.HitsError += oTmpReferrerItem.HitsError;
                                    }
                                }
                            }
                        }

                        // perform special analysis for non search engine sites and bots
                        if (!IsSearchEngine)
                        {
                            // create referrer statistics from referrers
                            if (htRefs.ContainsKey(oTmpReferrerItem.Referrer))
                            {
                                // htRefs is keyed by the complete referrer URL, so links from one
                                // page with different query strings stay separate rows.
                                oSumReferrerItem = (CReferrerItem)htRefs[oTmpReferrerItem.Referrer];
                                oSumReferrerItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                oSumReferrerItem.BytesSent += oTmpReferrerItem.BytesSent;

                                oSumReferrerItem.HitsOk += oTmpReferrerItem.HitsOk;
                                oSumReferrerItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                oSumReferrerItem.HitsCached += oTmpReferrerItem.HitsCached;
                                oSumReferrerItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                oSumReferrerItem.HitsError += oTmpReferrerItem.HitsError;

                                htRefs[oTmpReferrerItem.Referrer] = oSumReferrerItem;
                            }
                            else
                            {
                                // A new referrer row copies the full referrer URL and its
                                // counters.
                                oSumReferrerItem = new CReferrerItem();
                                oSumReferrerItem.Referrer = oTmpReferrerItem.Referrer;
                                oSumReferrerItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                oSumReferrerItem.BytesSent = oTmpReferrerItem.BytesSent;

                                oSumReferrerItem.HitsOk = oTmpReferrerItem.HitsOk;
                                oSumReferrerItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                oSumReferrerItem.HitsCached = oTmpReferrerItem.HitsCached;
                                oSumReferrerItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                oSumReferrerItem.HitsError = oTmpReferrerItem.HitsError;

                                htRefs.Add(oTmpReferrerItem.Referrer, oSumReferrerItem);
                            }

                            // update total referrers
                            Overview.TotalReferrers.HitsTotal += oTmpReferrerItem.HitsTotal;
                            // TotalReferrers covers every external referrer that was not handled
                            // as a search engine hit.
                            Overview.TotalReferrers.BytesSent += oTmpReferrerItem.BytesSent;
                            Overview.TotalReferrers.HitsOk += oTmpReferrerItem.HitsOk;
                            Overview.TotalReferrers.HitsPartial += oTmpReferrerItem.HitsPartial;
                            Overview.TotalReferrers.HitsCached += oTmpReferrerItem.HitsCached;
                            Overview.TotalReferrers.HitsRedir += oTmpReferrerItem.HitsRedir;
                            Overview.TotalReferrers.HitsError += oTmpReferrerItem.HitsError;

                            // create referrer site statistics from referrers
                            if (CleanUrl != "")
                            {
                                // Referrer-site rows group all plain referrers by host; an empty
                                // host gets no site row but is still in htRefs and TotalReferrers.
                                if (htRefSites.ContainsKey(CleanUrl))
                                {
                                    oSumReferrerItem = (CReferrerItem)htRefSites[CleanUrl];
                                    oSumReferrerItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent += oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk += oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached += oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError += oTmpReferrerItem.HitsError;

                                    htRefSites[CleanUrl] = oSumReferrerItem;
                                }
                                else
                                {
                                    oSumReferrerItem = new CReferrerItem();
                                    // In site rows the Referrer field holds only the host.
                                    oSumReferrerItem.Referrer = CleanUrl;
                                    oSumReferrerItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent = oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk = oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached = oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError = oTmpReferrerItem.HitsError;

                                    htRefSites.Add(CleanUrl, oSumReferrerItem);
                                }

                                // update total referrer sites
                                Overview.TotalReferrerSites.HitsTotal += oTmpReferrerItem.HitsTotal;
                                // Site totals can be lower than TotalReferrers by the hits of
                                // referrers without a host.
                                Overview.TotalReferrerSites.BytesSent += oTmpReferrerItem.BytesSent;
                                Overview.TotalReferrerSites.HitsOk += oTmpReferrerItem.HitsOk;
                                Overview.TotalReferrerSites.HitsPartial += oTmpReferrerItem.HitsPartial;
                                Overview.TotalReferrerSites.HitsCached += oTmpReferrerItem.HitsCached;
                                Overview.TotalReferrerSites.HitsRedir += oTmpReferrerItem.HitsRedir;
                                Overview.TotalReferrerSites.HitsError += oTmpReferrerItem.HitsError;
                            }
                        }
                    }
                }

                // Progress is reported again with 50, so the display stays at 50 through the
                // referrer loop.
                SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 50);
                if (priv_CancelProcessing)
                    return -9;

                // create sorted referrer table and order columns
                if (Profile.Report.Output.Referrers)
                {
                    // The referrer list is needed by both the referrer section and the
                    // site-referrer section, so either one triggers it.
                    if (Profile.Report.Output.Referrers_Referrers || Profile.Report.Output.Referrers_ReferrerSiteReferrers)
                    {
                        ReferrersList.Clear();
                        foreach (DictionaryEntry myDE in htRefs)
                        {
                            ReferrersList.Add((CReferrerItem)myDE.Value);
                        }
                        // Referrers are ordered by total hits.
                        ReferrersListSort("HITSTOTAL", true);
                    }
                }

                // create sorted referrer site table and order columns
                if (Profile.Report.Output.Referrers)
                {
                    // The site list is likewise needed by the sites section and the site-referrer
                    // section.
                    if (Profile.Report.Output.Referrers_ReferrerSites || Profile.Report.Output.Referrers_ReferrerSiteReferrers)
                    {
                        ReferrerSitesList.Clear();
                        foreach (DictionaryEntry myDE in htRefSites)
                        {
                            ReferrerSitesList.Add((CReferrerItem)myDE.Value);
                        }
                        ReferrerSitesListSort("HITSTOTAL", true);
                    }
                }

                // create sorted search engine table and order columns
                if (Profile.Report.Output.SearchEngines)
                {
                    // The engine list is built for the engines section and also for the
                    // engine-queries section.
                    if (Profile.Report.Output.SearchEngines_SearchEngines || Profile.Report.Output.SearchEngines_SearchEngineQueries)
                    {
                        SearchEnginesList.Clear();
                        foreach (DictionaryEntry myDE in htSearchEngines)
                        {
                            SearchEnginesList.Add((CReferrerItem)myDE.Value);
                        }
                        SearchEnginesListSort("HITSTOTAL", true);
                    }
                }

                // create sorted search engine query table and order columns
                if (Profile.Report.Output.SearchEngines && Profile.Report.Output.SearchEngines_SearchEngineQueries)
                {
                    // The engine and query list is built only when its section is enabled.
                    SearchEngineQueriesList.Clear();
                    foreach (DictionaryEntry myDE in htSearchEngineQueries)
                    {
                        SearchEngineQueriesList.Add((CSearchEngineQueriesItem)myDE.Value);
                    }
                    SearchEngineQueriesListSort("HITSTOTAL", true);
                }

                // create sorted search queries table and order columns
                if (Profile.Report.Output.SearchEngines)
                {
                    // The query list is built for the queries section and also for the
                    // engine-queries section.
                    if (Profile.Report.Output.SearchEngines_SearchQueries || Profile.Report.Output.SearchEngines_SearchEngineQueries)
                    {
                        SearchQueriesList.Clear();
                        foreach (DictionaryEntry myDE in htSearchQueries)
                        {
                            SearchQueriesList.Add((CSearchQueriesItem)myDE.Value);
                        }
                        SearchQueriesListSort("HITSTOTAL", true);
                    }
                }

                // create sorted google language table and order columns
                if (Profile.Report.Output.SearchEngines && Profile.Report.Output.SearchEngines_GoogleLanguages)
                {
                    // The language list is built only when its section is enabled.
                    GoogleLanguagesList.Clear();
                    foreach (DictionaryEntry myDE in htGoogleLanguages)
                    {
                        GoogleLanguagesList.Add((CSearchQueriesItem)myDE.Value);
                    }
                    GoogleLanguagesListSort("HITSTOTAL", true);
                }

                // create sorted watched referrer sites, referrer pages and table
                if (Profile.Report.Output.Referrers && Profile.Report.Output.Referrers_WatchedReferrerSites)
                {
                    // Watched referrer sites are matched against the host names in htRefSites, not
                    // against full referrer URLs.
                    foreach (HlpMain.CProfileWatchEntry this_CWatch in Profile.WatchedReferrerSites)
                    {
                        // IsAdded tracks whether this watch entry matched any site.
                        IsAdded = false;
                        foreach (DictionaryEntry myDE in htRefSites)
                        {
                            oTmpReferrerItem = (CReferrerItem)myDE.Value;
                            // The pattern is tested against the site row's Referrer field, which
                            // holds the host.
                            if (this_CWatch.RegExPattern.IsMatch(oTmpReferrerItem.Referrer))
                            {
                                // Rows are keyed by caption, so all sites matching one entry sum
                                // into one row.
                                if (htWatchedReferrerSites.ContainsKey(this_CWatch.Caption))
                                {
                                    oSumReferrerItem = (CReferrerItem)htWatchedReferrerSites[this_CWatch.Caption];
                                    oSumReferrerItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent += oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk += oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached += oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError += oTmpReferrerItem.HitsError;

                                    htWatchedReferrerSites[this_CWatch.Caption] = oSumReferrerItem;
                                }
                                else
                                {
                                    oSumReferrerItem = new CReferrerItem();
                                    // The new row carries only the caption as its label.
                                    oSumReferrerItem.Caption = this_CWatch.Caption;
                                    oSumReferrerItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent = oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk = oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached = oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError = oTmpReferrerItem.HitsError;

                                    htWatchedReferrerSites.Add(this_CWatch.Caption, oSumReferrerItem);
                                }

                                // Totals grow once per match, so a site matched by two entries
                                // counts twice.
                                Overview.TotalWatchedReferrerSites.HitsTotal += oTmpReferrerItem.HitsTotal;
                                Overview.TotalWatchedReferrerSites.BytesSent += oTmpReferrerItem.BytesSent;
                                Overview.TotalWatchedReferrerSites.HitsOk += oTmpReferrerItem.HitsOk;
                                Overview.TotalWatchedReferrerSites.HitsPartial += oTmpReferrerItem.HitsPartial;
                                Overview.TotalWatchedReferrerSites.HitsCached += oTmpReferrerItem.HitsCached;
                                Overview.TotalWatchedReferrerSites.HitsRedir += oTmpReferrerItem.HitsRedir;
                                Overview.TotalWatchedReferrerSites.HitsError += oTmpReferrerItem.HitsError;

                                IsAdded = true;
                            }
                        }
                        // As with watched hosts, an entry without any match gets a zero row unless
                        // its caption already has one, so it still appears in the report.
                        if (!IsAdded && !htWatchedReferrerSites.ContainsKey(this_CWatch.Caption))
                        {
                            oSumReferrerItem = new CReferrerItem();

                            oSumReferrerItem.Caption = this_CWatch.Caption;
                            oSumReferrerItem.HitsTotal = 0L;
                            oSumReferrerItem.BytesSent = 0L;

                            oSumReferrerItem.HitsOk = 0L;
                            oSumReferrerItem.HitsPartial = 0L;
                            oSumReferrerItem.HitsCached = 0L;
                            oSumReferrerItem.HitsRedir = 0L;
                            oSumReferrerItem.HitsError = 0L;

                            htWatchedReferrerSites.Add(this_CWatch.Caption, oSumReferrerItem);
                        }
                    }

                    // fill and sort wathced referrer sites table
                    WatchedReferrerSitesList.Clear();
                    // The list follows the profile's order of watched sites, and Contains stops a
                    // caption shared by two entries from being listed twice.
                    foreach (var itm in Profile.WatchedReferrerSites)
                    {
                        foreach (DictionaryEntry myDE in htWatchedReferrerSites)
                        {
                            oTmpReferrerItem = (CReferrerItem)myDE.Value;
                            if (oTmpReferrerItem.Caption == itm.Caption && !WatchedReferrerSitesList.Contains(oTmpReferrerItem))
                            {
                                WatchedReferrerSitesList.Add((CReferrerItem)myDE.Value);
                            }
                        }
                    }
                }

                // create sorted watched files and table
                if (Profile.Report.Output.Referrers && Profile.Report.Output.Referrers_WatchedReferrerPages)
                {
                    // Watched referrer pages are matched against the full referrer URLs in htRefs.
                    foreach (HlpMain.CProfileWatchEntry this_CWatch in Profile.WatchedReferrerPages)
                    {
                        // IsAdded tracks whether this watch entry matched any referrer.
                        IsAdded = false;
                        foreach (DictionaryEntry myDE in htRefs)
                        {
                            oTmpReferrerItem = (CReferrerItem)myDE.Value;
                            // The pattern is tested against the complete referrer URL, so it can
                            // select single pages or query strings.
                            if (this_CWatch.RegExPattern.IsMatch(oTmpReferrerItem.Referrer))
                            {
                                // Rows are keyed by caption, so all matching referrers sum into
                                // one row.
                                if (htWatchedReferrerPages.ContainsKey(this_CWatch.Caption))
                                {
                                    oSumReferrerItem = (CReferrerItem)htWatchedReferrerPages[this_CWatch.Caption];
                                    oSumReferrerItem.HitsTotal += oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent += oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk += oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial += oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached += oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir += oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError += oTmpReferrerItem.HitsError;

                                    htWatchedReferrerPages[this_CWatch.Caption] = oSumReferrerItem;
                                }
                                else
                                {
                                    oSumReferrerItem = new CReferrerItem();
                                    // The new row carries the caption as its label.
                                    oSumReferrerItem.Caption = this_CWatch.Caption;
                                    oSumReferrerItem.HitsTotal = oTmpReferrerItem.HitsTotal;
                                    oSumReferrerItem.BytesSent = oTmpReferrerItem.BytesSent;

                                    oSumReferrerItem.HitsOk = oTmpReferrerItem.HitsOk;
                                    oSumReferrerItem.HitsPartial = oTmpReferrerItem.HitsPartial;
                                    oSumReferrerItem.HitsCached = oTmpReferrerItem.HitsCached;
                                    oSumReferrerItem.HitsRedir = oTmpReferrerItem.HitsRedir;
                                    oSumReferrerItem.HitsError = oTmpReferrerItem.HitsError;

                                    htWatchedReferrerPages.Add(this_CWatch.Caption, oSumReferrerItem);
                                }

                                // Totals grow once per match, so a referrer matched by two entries
                                // counts twice.
                                Overview.TotalWatchedReferrerPages.HitsTotal += oTmpReferrerItem.HitsTotal;
                                Overview.TotalWatchedReferrerPages.BytesSent += oTmpReferrerItem.BytesSent;
                                Overview.TotalWatchedReferrerPages.HitsOk += oTmpReferrerItem.HitsOk;
                                Overview.TotalWatchedReferrerPages.HitsPartial += oTmpReferrerItem.HitsPartial;
                                Overview.TotalWatchedReferrerPages.HitsCached += oTmpReferrerItem.HitsCached;
                                Overview.TotalWatchedReferrerPages.HitsRedir += oTmpReferrerItem.HitsRedir;
                                Overview.TotalWatchedReferrerPages.HitsError += oTmpReferrerItem.HitsError;

                                IsAdded = true;
                            }
                        }
                        // An entry without any match gets a zero row unless its caption already
                        // has one.
                        if (!IsAdded && !htWatchedReferrerPages.ContainsKey(this_CWatch.Caption))
                        {
                            oSumReferrerItem = new CReferrerItem();

                            oSumReferrerItem.Caption = this_CWatch.Caption;
                            oSumReferrerItem.HitsTotal = 0L;
                            oSumReferrerItem.BytesSent = 0L;

                            oSumReferrerItem.HitsOk = 0L;
                            oSumReferrerItem.HitsPartial = 0L;
                            oSumReferrerItem.HitsCached = 0L;
                            oSumReferrerItem.HitsRedir = 0L;
                            oSumReferrerItem.HitsError = 0L;

                            htWatchedReferrerPages.Add(this_CWatch.Caption, oSumReferrerItem);
                        }
                    }

                    // fill and sort wathced files table
                    WatchedReferrerPagesList.Clear();
                    // The list follows the profile's order, and Contains keeps each row to one
                    // entry.
                    foreach (var itm in Profile.WatchedReferrerPages)
                    {
                        foreach (DictionaryEntry myDE in htWatchedReferrerPages)
                        {
                            oTmpReferrerItem = (CReferrerItem)myDE.Value;
                            if (oTmpReferrerItem.Caption == itm.Caption && !WatchedReferrerPagesList.Contains(oTmpReferrerItem))
                            {
                                WatchedReferrerPagesList.Add((CReferrerItem)myDE.Value);
                            }
                        }
                    }
                }

                // Progress reaches 60 after the referrer and search engine tables.
                SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 60);
                if (priv_CancelProcessing)
                    return -9;

                // create search word statistics
                foreach (DictionaryEntry myDE in htSearchQueries)
                {
                    // Search words are derived from htSearchQueries, so only queries that passed
                    // the UpdateSearchQueryResults check contribute.
                    oTmpSearchQueriesItem = (CSearchQueriesItem)myDE.Value;

                    // process space seperated search words
                    SearchTerms = oTmpSearchQueriesItem.SearchTerm.Split(CharArray_Space, StringSplitOptions.RemoveEmptyEntries);
                    // Each word gets the whole query's hits, and a word repeated in a query counts
                    // each time: "red red shoes" with 4 hits adds 8 to "red", 4 to "shoes" and 12
                    // to TotalSearchWords.
                    for (i = 0; i < SearchTerms.Length; i++)
                    {
                        // Words are already lowercase, because the queries were lowercased before
                        // being stored.
                        if (htSearchWords.ContainsKey(SearchTerms[i]))
                        {
                            oSumSearchQueriesItem = (CSearchQueriesItem)htSearchWords[SearchTerms[i]];
                            oSumSearchQueriesItem.HitsTotal += oTmpSearchQueriesItem.HitsTotal;
                            // Only HitsTotal is summed for words; bytes and status counters stay
                            // unset.
                            htSearchWords[SearchTerms[i]] = oSumSearchQueriesItem;
                        }
                        else
                        {
                            oSumSearchQueriesItem = new CSearchQueriesItem();
                            oSumSearchQueriesItem.SearchTerm = SearchTerms[i];
                            oSumSearchQueriesItem.HitsTotal = oTmpSearchQueriesItem.HitsTotal;

                            htSearchWords.Add(SearchTerms[i], oSumSearchQueriesItem);
                        }

                        // TotalSearchWords counts word occurrences weighted by hits, so it can
                        // exceed the total query hits.
                        Overview.TotalSearchWords.HitsTotal += oTmpSearchQueriesItem.HitsTotal;
                    }
                }

                // create sorted table for search words and order columns
                if (Profile.Report.Output.SearchEngines && Profile.Report.Output.SearchEngines_SearchWords)
                {
                    // The word list is built only when its section is enabled.
                    SearchWordsList.Clear();
                    foreach (DictionaryEntry myDE in htSearchWords)
                    {
                        SearchWordsList.Add((CSearchQueriesItem)myDE.Value);
                    }
                    SearchWordsListSort("HITSTOTAL", true);
                }

                // Progress reaches 70 after the search word stage.
                SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 70);
                if (priv_CancelProcessing)
                    return -9;

                // create operating system and user agent statistics
                if (priv_IsSingleFile) htRawUserAgents = htRawUserAgentsOneFile;
                {
                    // process operating system and user agent statistics
                    foreach (DictionaryEntry myDE in htRawUserAgents)
                    {
                        // Each raw user-agent entry is mapped to an operating system type and
                        // name.
                        oTmpUserAgentItem = (CUserAgentItem)myDE.Value;
                        OSType = "";
                        OSName = "";

                        // read operating system type and name
                        if (!GetOperatingSystem(oTmpUserAgentItem.UserAgent, ref OSType, ref OSName))
                        {
                            // if operating system is unknown then set to unknown category
                            OSType = priv_DefaultValues.UnknownOperatingSystemCategory;

                            // In debug mode an unrecognized agent keeps its raw string as OS name,
                            // so each unknown string gets its own row; otherwise all of them merge
                            // into one unknown row.
                            if (HlpMain.Settings.Config.IsDebug)
                            {
                                OSName = oTmpUserAgentItem.UserAgent;
                            }
                            else
                            {
                                OSName = priv_DefaultValues.UnknownOperatingSystemName;
                            }
                        }

                        // OS rows are keyed by OSName alone, so several agent strings naming the
                        // same system merge.
                        if (htOperatingSystems.ContainsKey(OSName))
                        {
                            oTmpOperatingSystemItem = (COperatingSystemItem)htOperatingSystems[OSName];
                            oTmpOperatingSystemItem.HitsTotal += oTmpUserAgentItem.HitsTotal;
                            oTmpOperatingSystemItem.BytesSent += oTmpUserAgentItem.BytesSent;

                            oTmpOperatingSystemItem.HitsOk += oTmpUserAgentItem.HitsOk;
                            oTmpOperatingSystemItem.HitsPartial += oTmpUserAgentItem.HitsPartial;
                            oTmpOperatingSystemItem.HitsCached += oTmpUserAgentItem.HitsCached;
                            oTmpOperatingSystemItem.HitsRedir += oTmpUserAgentItem.HitsRedir;
                            oTmpOperatingSystemItem.HitsError += oTmpUserAgentItem.HitsError;

                            htOperatingSystems[OSName] = oTmpOperatingSystemItem;
                        }
                        else
                        {
                            oTmpOperatingSystemItem = new COperatingSystemItem();
                            // The new row takes its OSType from the first agent mapped to this
                            // name.
                            oTmpOperatingSystemItem.OSType = OSType;
                            oTmpOperatingSystemItem.OSName = OSName;
                            oTmpOperatingSystemItem.HitsTotal = oTmpUserAgentItem.HitsTotal;
                            oTmpOperatingSystemItem.BytesSent = oTmpUserAgentItem.BytesSent;

                            oTmpOperatingSystemItem.HitsOk = oTmpUserAgentItem.HitsOk;
                            oTmpOperatingSystemItem.HitsPartial = oTmpUserAgentItem.HitsPartial;
                            oTmpOperatingSystemItem.HitsCached = oTmpUserAgentItem.HitsCached;
                            oTmpOperatingSystemItem.HitsRedir = oTmpUserAgentItem.HitsRedir;
                            oTmpOperatingSystemItem.HitsError = oTmpUserAgentItem.HitsError;

                            htOperatingSystems.Add(OSName, oTmpOperatingSystemItem);
                        }
                    }

                    // create and concat operating systems per type
                    foreach (DictionaryEntry myDE in htOperatingSystems)
                    {
                        // OS rows are regrouped by OSType, so the type table sums all names of one
                        // type.
                        oTmpOperatingSystemItem = (COperatingSystemItem)myDE.Value;
                        if (htOperatingSystemTypes.ContainsKey(oTmpOperatingSystemItem.OSType))
                        {
                            // An existing type row has this OS row's counters added.
                            oSumOperatingSystemItem = (COperatingSystemItem)htOperatingSystemTypes[oTmpOperatingSystemItem.OSType];
                            oSumOperatingSystemItem.HitsTotal += oTmpOperatingSystemItem.HitsTotal;
                            oSumOperatingSystemItem.BytesSent += oTmpOperatingSystemItem.BytesSent;

                            oSumOperatingSystemItem.HitsOk += oTmpOperatingSystemItem.HitsOk;
                            oSumOperatingSystemItem.HitsPartial += oTmpOperatingSystemItem.HitsPartial;
                            oSumOperatingSystemItem.HitsCached += oTmpOperatingSystemItem.HitsCached;
                            oSumOperatingSystemItem.HitsRedir += oTmpOperatingSystemItem.HitsRedir;
                            oSumOperatingSystemItem.HitsError += oTmpOperatingSystemItem.HitsError;

                            htOperatingSystemTypes[oTmpOperatingSystemItem.OSType] = oSumOperatingSystemItem;
                        }
                        else
                        {
                            oSumOperatingSystemItem = new COperatingSystemItem();
                            oSumOperatingSystemItem.OSType = oTmpOperatingSystemItem.OSType;
                            // The type row keeps the OSName of the first OS row met for that type
                            // in Hashtable order.
                            oSumOperatingSystemItem.OSName = oTmpOperatingSystemItem.OSName;
                            oSumOperatingSystemItem.HitsTotal = oTmpOperatingSystemItem.HitsTotal;
                            oSumOperatingSystemItem.BytesSent = oTmpOperatingSystemItem.BytesSent;

                            oSumOperatingSystemItem.HitsOk = oTmpOperatingSystemItem.HitsOk;
                            oSumOperatingSystemItem.HitsPartial = oTmpOperatingSystemItem.HitsPartial;
                            oSumOperatingSystemItem.HitsCached = oTmpOperatingSystemItem.HitsCached;
                            oSumOperatingSystemItem.HitsRedir = oTmpOperatingSystemItem.HitsRedir;
                            oSumOperatingSystemItem.HitsError = oTmpOperatingSystemItem.HitsError;

                            htOperatingSystemTypes.Add(oTmpOperatingSystemItem.OSType, oSumOperatingSystemItem);
                        }

                        // update total of operation systems
                        Overview.TotalOperatingSystems.HitsTotal += oTmpOperatingSystemItem.HitsTotal;
                        // TotalOperatingSystems sums all OS rows, which together hold every raw
                        // agent entry once.
                        Overview.TotalOperatingSystems.BytesSent += oTmpOperatingSystemItem.BytesSent;
                        Overview.TotalOperatingSystems.HitsOk += oTmpOperatingSystemItem.HitsOk;
                        Overview.TotalOperatingSystems.HitsPartial += oTmpOperatingSystemItem.HitsPartial;
                        Overview.TotalOperatingSystems.HitsCached += oTmpOperatingSystemItem.HitsCached;
                        Overview.TotalOperatingSystems.HitsRedir += oTmpOperatingSystemItem.HitsRedir;
                        Overview.TotalOperatingSystems.HitsError += oTmpOperatingSystemItem.HitsError;
                    }

                    // fill and sort operating system type table
                    OperatingSystemTypesList.Clear();
                    // The type list is filled from htOperatingSystemTypes and sorted by total
                    // hits.
                    foreach (DictionaryEntry myDE in htOperatingSystemTypes)
                    {
                        OperatingSystemTypesList.Add((COperatingSystemItem)myDE.Value);
                    }
                    OperatingSystemTypesListSort("HITSTOTAL", true);

                    // fill and sort operating system type table
                    OperatingSystemsList.Clear();
                    // The per-name list is filled from htOperatingSystems and sorted the same way.
                    foreach (DictionaryEntry myDE in htOperatingSystems)
                    {
                        OperatingSystemsList.Add((COperatingSystemItem)myDE.Value);
                    }
                    OperatingSystemsListSort("HITSTOTAL", true);

                    // Progress reaches 80 after the operating system stage.
                    SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 80);
                    if (priv_CancelProcessing)
                        return -9;

                    // process user agent informations
                    if (priv_IsSingleFile) htRawUserAgents = htRawUserAgentsOneFile;
                    // The raw agent table is read a second time, now to group by agent name
                    // instead of by OS.
                    foreach (DictionaryEntry myDE in htRawUserAgents)
                    {
                        oTmpUserAgentItem = (CUserAgentItem)myDE.Value;
                        AgentCategory = "";
                        UserAgent = "";
                        InfoURL = "";
                        // AgentType starts at '?'; it ends as 'S' only when GetUserAgent sets it
                        // so, and the code below handles every other value the same way.
                        AgentType = '?';

                        // read user agent caption, name, info url and browser type
                        if (!GetUserAgent(oTmpUserAgentItem.UserAgent, ref AgentCategory, ref UserAgent, ref InfoURL, ref AgentType))
                        {
                            // if user agent is unknown then set to unknown category
                            AgentCategory = priv_DefaultValues.UnknownUserAgentCategory;
                            // An unrecognized agent is filed under the unknown category with its
                            // raw string as name, so each unknown string gets its own row.
                            UserAgent = oTmpUserAgentItem.UserAgent;
                        }

                        // create browser statistics
                        if (htUserAgents.ContainsKey(UserAgent))
                        {
                            oSumUserAgentItem = (CUserAgentItem)htUserAgents[UserAgent];
                            oSumUserAgentItem.HitsTotal += oTmpUserAgentItem.HitsTotal;
                            oSumUserAgentItem.BytesSent += oTmpUserAgentItem.BytesSent;

                            oSumUserAgentItem.HitsOk += oTmpUserAgentItem.HitsOk;
                            oSumUserAgentItem.HitsPartial += oTmpUserAgentItem.HitsPartial;
                            oSumUserAgentItem.HitsCached += oTmpUserAgentItem.HitsCached;
                            oSumUserAgentItem.HitsRedir += oTmpUserAgentItem.HitsRedir;
                            oSumUserAgentItem.HitsError += oTmpUserAgentItem.HitsError;

                            htUserAgents[UserAgent] = oSumUserAgentItem;
                        }
                        else
                        {
                            // The first raw entry for an agent name sets the row's category, info
                            // URL and type; later entries only add counters.
                            oSumUserAgentItem = new CUserAgentItem();
                            oSumUserAgentItem.AgentCategory = AgentCategory;
                            oSumUserAgentItem.UserAgent = UserAgent;
                            oSumUserAgentItem.InfoURL = InfoURL;
                            oSumUserAgentItem.AgentType = AgentType;
                            oSumUserAgentItem.HitsTotal = oTmpUserAgentItem.HitsTotal;
                            oSumUserAgentItem.BytesSent = oTmpUserAgentItem.BytesSent;

                            oSumUserAgentItem.HitsOk = oTmpUserAgentItem.HitsOk;
                            oSumUserAgentItem.HitsPartial = oTmpUserAgentItem.HitsPartial;
                            oSumUserAgentItem.HitsCached = oTmpUserAgentItem.HitsCached;
                            oSumUserAgentItem.HitsRedir = oTmpUserAgentItem.HitsRedir;
                            oSumUserAgentItem.HitsError = oTmpUserAgentItem.HitsError;

                            htUserAgents.Add(UserAgent, oSumUserAgentItem);
                        }
                    }

                    // create browser statistics per browser
                    foreach (DictionaryEntry myDE in htUserAgents)
                    {
                        // Agent rows are regrouped by category.
                        oTmpUserAgentItem = (CUserAgentItem)myDE.Value;
                        if (htUserAgentCategories.ContainsKey(oTmpUserAgentItem.AgentCategory))
                        {
                            // An existing category row has this agent's counters added.
                            oSumUserAgentItem = (CUserAgentItem)htUserAgentCategories[oTmpUserAgentItem.AgentCategory];
                            oSumUserAgentItem.HitsTotal += oTmpUserAgentItem.HitsTotal;
                            oSumUserAgentItem.BytesSent += oTmpUserAgentItem.BytesSent;

                            oSumUserAgentItem.HitsOk += oTmpUserAgentItem.HitsOk;
                            oSumUserAgentItem.HitsPartial += oTmpUserAgentItem.HitsPartial;
                            oSumUserAgentItem.HitsCached += oTmpUserAgentItem.HitsCached;
                            oSumUserAgentItem.HitsRedir += oTmpUserAgentItem.HitsRedir;
                            oSumUserAgentItem.HitsError += oTmpUserAgentItem.HitsError;

                            htUserAgentCategories[oTmpUserAgentItem.AgentCategory] = oSumUserAgentItem;
                        }
                        else
                        {
                            oSumUserAgentItem = new CUserAgentItem();
                            oSumUserAgentItem.AgentCategory = oTmpUserAgentItem.AgentCategory;
                            // The category row takes its UserAgent and AgentType from the first
                            // agent met in that category.
                            oSumUserAgentItem.UserAgent = oTmpUserAgentItem.UserAgent;
                            oSumUserAgentItem.AgentType = oTmpUserAgentItem.AgentType;
                            oSumUserAgentItem.HitsTotal = oTmpUserAgentItem.HitsTotal;
                            oSumUserAgentItem.BytesSent = oTmpUserAgentItem.BytesSent;

                            oSumUserAgentItem.HitsOk = oTmpUserAgentItem.HitsOk;
                            oSumUserAgentItem.HitsPartial = oTmpUserAgentItem.HitsPartial;
                            oSumUserAgentItem.HitsCached = oTmpUserAgentItem.HitsCached;
                            oSumUserAgentItem.HitsRedir = oTmpUserAgentItem.HitsRedir;
                            oSumUserAgentItem.HitsError = oTmpUserAgentItem.HitsError;

                            htUserAgentCategories.Add(oTmpUserAgentItem.AgentCategory, oSumUserAgentItem);

                            // Category counts rise once per new category and follow the type of
                            // its first agent, so a category mixing 'S' and other agents counts on
                            // one side only.
                            if (oTmpUserAgentItem.AgentType == 'S')
                            {
                                Overview.TotalSpiderCategories.Count++;
                            }
                            else
                            {
                                Overview.TotalBrowserCategories.Count++;
                            }
                        }

                        // Per-agent totals use each agent's own type: 'S' counts as a spider, and
                        // everything else, including '?', as a browser.
                        if (oTmpUserAgentItem.AgentType == 'S')
                        {
                            // Count here is the number of distinct agent names of this kind.
                            Overview.TotalSpiders.Count++;
                            Overview.TotalSpiders.HitsTotal += oTmpUserAgentItem.HitsTotal;
                            Overview.TotalSpiders.BytesSent += oTmpUserAgentItem.BytesSent;

                            Overview.TotalSpiders.HitsOk += oTmpUserAgentItem.HitsOk;
                            Overview.TotalSpiders.HitsPartial += oTmpUserAgentItem.HitsPartial;
                            Overview.TotalSpiders.HitsCached += oTmpUserAgentItem.HitsCached;
                            Overview.TotalSpiders.HitsRedir += oTmpUserAgentItem.HitsRedir;
                            Overview.TotalSpiders.HitsError += oTmpUserAgentItem.HitsError;
                        }
                        else
                        {
                            Overview.TotalBrowsers.Count++;
                            Overview.TotalBrowsers.HitsTotal += oTmpUserAgentItem.HitsTotal;
                            Overview.TotalBrowsers.BytesSent += oTmpUserAgentItem.BytesSent;

                            Overview.TotalBrowsers.HitsOk += oTmpUserAgentItem.HitsOk;
                            Overview.TotalBrowsers.HitsPartial += oTmpUserAgentItem.HitsPartial;
                            Overview.TotalBrowsers.HitsCached += oTmpUserAgentItem.HitsCached;
                            Overview.TotalBrowsers.HitsRedir += oTmpUserAgentItem.HitsRedir;
                            Overview.TotalBrowsers.HitsError += oTmpUserAgentItem.HitsError;
                        }
                    }
                    // fill and sort user agent categories table
                    UserAgentCategoriesList.Clear();
                    // The category list is filled and sorted by total hits before the maximum
                    // scans.
                    foreach (DictionaryEntry myDE in htUserAgentCategories)
                    {
                        UserAgentCategoriesList.Add((CUserAgentItem)myDE.Value);
                    }
                    UserAgentCategoriesListSort("HITSTOTAL", true);

                    // find maximum values
                    for (i = 0; i < UserAgentCategoriesList.Count; i++)
                    {
                        // The first 'S' category in the sorted list gives the spider-category
                        // maximum; this relies on the sort placing the most hits first.
                        if (UserAgentCategoriesList[i].AgentType == 'S')
                        {
                            Overview.TotalSpiderCategories.MaxHitsTotalValue = UserAgentCategoriesList[i].HitsTotal;
                            break;
                        }
                    }

                    for (i = 0; i < UserAgentCategoriesList.Count; i++)
                    {
                        // The first category of any other type gives the browser-category maximum.
                        if (UserAgentCategoriesList[i].AgentType != 'S')
                        {
                            Overview.TotalBrowserCategories.MaxHitsTotalValue = UserAgentCategoriesList[i].HitsTotal;
                            break;
                        }
                    }

                    // fill and sort user agent categories table
                    UserAgentsList.Clear();
                    // The agent list is filled and sorted by total hits.
                    foreach (DictionaryEntry myDE in htUserAgents)
                    {
                        UserAgentsList.Add((CUserAgentItem)myDE.Value);
                    }
                    UserAgentsListSort("HITSTOTAL", true);

                    // find maximum values
                    for (i = 0; i < UserAgentsList.Count; i++)
                    {
                        // The first 'S' agent in the sorted list gives the spider maximum.
                        if (UserAgentsList[i].AgentType == 'S')
                        {
                            Overview.TotalSpiders.MaxHitsTotalValue = UserAgentsList[i].HitsTotal;
                            break;
                        }
                    }

                    for (i = 0; i < UserAgentsList.Count; i++)
                    {
                        // The first agent of any other type gives the browser maximum.
                        if (UserAgentsList[i].AgentType != 'S')
                        {
                            Overview.TotalBrowsers.MaxHitsTotalValue = UserAgentsList[i].HitsTotal;
                            break;
                        }
                    }
                }
            }

            // Progress reaches 90 before the status code and error stage.
            SetStatusHandlers.Invoke(3 /* = Update progress, increment every 10 % */, 90);
            if (priv_CancelProcessing)
                return -9;

            // create status code and error statistics
            if (Profile.Report.Output.Overview)
            {
                // fill, sort status codes table and order columns
                StatusCodesList.Clear();
                // The two status code lists share the items of htStatusCodes and are built only
                // when overview output is enabled.
                foreach (DictionaryEntry myDE in htStatusCodes)
                {
                    StatusCodesList.Add((CStatusCodesItem)myDE.Value);
                }
                // STATUSCODE with false orders by code number, for example 200 before 404.
                StatusCodesListSort("STATUSCODE", false);

                // The second list holds the same items ordered by total hits.
                StatusCodeHitsList.Clear();
                foreach (DictionaryEntry myDE in htStatusCodes)
                {
                    StatusCodeHitsList.Add((CStatusCodesItem)myDE.Value);
                }
                StatusCodeHitsListSort("HITSTOTAL", true);
            }

            // update total status codes
            foreach (CStatusCodesItem this_CStatusCodeItem in StatusCodesList)
            {
                // The totals read StatusCodesList; when overview output is disabled the list is
                // not rebuilt above, so they sum whatever the list already holds.
                Overview.TotalStatusCodes.HitsTotal += this_CStatusCodeItem.HitsTotal;
                Overview.TotalStatusCodes.BytesSent += this_CStatusCodeItem.BytesSent;
                Overview.TotalStatusCodes.HitsOk += this_CStatusCodeItem.HitsOk;
                Overview.TotalStatusCodes.HitsPartial += this_CStatusCodeItem.HitsPartial;
                Overview.TotalStatusCodes.HitsCached += this_CStatusCodeItem.HitsCached;
                Overview.TotalStatusCodes.HitsRedir += this_CStatusCodeItem.HitsRedir;
                Overview.TotalStatusCodes.HitsError += this_CStatusCodeItem.HitsError;
            }

            // process errors
            if (priv_IsSingleFile)
            {
                // In single-file mode both error tables are swapped for their per-file
                // counterparts.
                htErrorFiles = htErrorFilesOneFile;
                htErrorFileRefs = htErrorFileRefsOneFile;
            }

            // Hold the code as text and the code-plus-file key for the current error entry.
            string MyStatCode;
            string MyStatCodeFileName;
            foreach (DictionaryEntry myDE in htErrorFileRefs)
            {
                oTmpErrorFilesItem = (CErrorFilesItem)myDE.Value;
                // Error rows are keyed by the code's text form, for example "404".
                MyStatCode = oTmpErrorFilesItem.StatusCode.ToString();
                // Example: status 404 for "/logo.png" gives "404|/logo.png"; different referrers
                // of the same broken file merge under this key.
                MyStatCodeFileName = MyStatCode + "|" + oTmpErrorFilesItem.FileName;

                // Each entry of htErrorFileRefs adds into its status code's row.
                if (htErrors.ContainsKey(MyStatCode))
                {
                    oTmpStatusCodesItem = (CStatusCodesItem)htErrors[MyStatCode];
                    // Only HitsTotal and BytesSent are summed for error rows.
                    oTmpStatusCodesItem.HitsTotal += oTmpErrorFilesItem.HitsTotal;
                    oTmpStatusCodesItem.BytesSent += oTmpErrorFilesItem.BytesSent;

                    htErrors[MyStatCode] = oTmpStatusCodesItem;
                }
                else
                {
                    // A new code row stores the text key and the numeric code.
                    oTmpStatusCodesItem = new CStatusCodesItem();
                    oTmpStatusCodesItem.Key = MyStatCode;
                    oTmpStatusCodesItem.StatusCode = oTmpErrorFilesItem.StatusCode;
                    oTmpStatusCodesItem.HitsTotal = oTmpErrorFilesItem.HitsTotal;
                    oTmpStatusCodesItem.BytesSent = oTmpErrorFilesItem.BytesSent;

                    htErrors.Add(MyStatCode, oTmpStatusCodesItem);
                }

                // TotalErrors puts each entry's total hits into HitsError, since every entry here
                // is itself an error.
                Overview.TotalErrors.BytesSent += oTmpErrorFilesItem.BytesSent;
                Overview.TotalErrors.HitsError += oTmpErrorFilesItem.HitsTotal;

                // The file table merges all referrers of one code and file pair.
                if (htErrorFiles.ContainsKey(MyStatCodeFileName))
                {
                    // An existing code and file row has hits and bytes added.
                    oSumErrorFilesItem = (CErrorFilesItem)htErrorFiles[MyStatCodeFileName];
                    oSumErrorFilesItem.HitsTotal += oTmpErrorFilesItem.HitsTotal;
                    oSumErrorFilesItem.BytesSent += oTmpErrorFilesItem.BytesSent;

                    htErrorFiles[MyStatCodeFileName] = oSumErrorFilesItem;
                }
                else
                {
                    oSumErrorFilesItem = new CErrorFilesItem();
                    oSumErrorFilesItem.Key = MyStatCodeFileName;
                    oSumErrorFilesItem.StatusCode = oTmpErrorFilesItem.StatusCode;
                    oSumErrorFilesItem.FileName = oTmpErrorFilesItem.FileName;
                    // The merged row keeps the referrer of the first entry only.
                    oSumErrorFilesItem.Referrer = oTmpErrorFilesItem.Referrer;
                    oSumErrorFilesItem.HitsTotal = oTmpErrorFilesItem.HitsTotal;
                    oSumErrorFilesItem.BytesSent = oTmpErrorFilesItem.BytesSent;

                    htErrorFiles.Add(MyStatCodeFileName, oSumErrorFilesItem);
                }
            }

            // create error statistics
            if (Profile.Report.Output.Errors)
            {
                // fill and sort table
                ErrorsList.Clear();
                // The per-code error list is built only when error output is enabled.
                foreach (DictionaryEntry myDE in htErrors)
                {
                    ErrorsList.Add((CStatusCodesItem)myDE.Value);
                }
                ErrorsListSort("HITSTOTAL", true);
            }

            // create detailed error statistics
            if (Profile.Report.Output.Errors && Profile.Report.Output.Errors_Files)
            {
                // fill and sort table and order columns
                ErrorFilesList.Clear();
                // The per-file error list needs both error output and its files section.
                foreach (DictionaryEntry myDE in htErrorFiles)
                {
                    ErrorFilesList.Add((CErrorFilesItem)myDE.Value);
                }
                ErrorFilesListSort("HITSTOTAL", true);
            }

            // create detailed error ref. statistics
            if (Profile.Report.Output.Errors && Profile.Report.Output.Errors_FileRefs)
            {
                // fill and sort table and order columns
                ErrorFileRefsList.Clear();
                // The error-referrer list shows htErrorFileRefs as is, one row per raw entry, and
                // needs its own section flag.
                foreach (DictionaryEntry myDE in htErrorFileRefs)
                {
                    ErrorFileRefsList.Add((CErrorFilesItem)myDE.Value);
                }
                ErrorFileRefsListSort("HITSTOTAL", true);
            }

            // add missing overview elements
            if (Overview.HitsTotal < 1L)
            {
                // A log with no counted hits leaves HitsTotal at 1, so any share computed as value
                // / HitsTotal stays defined.
                Overview.HitsTotal = 1L;
            }

            // 0 signals that every stage ran without being cancelled.
            return 0;
        }
    }
}
