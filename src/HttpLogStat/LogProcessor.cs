/*
 * Renders two nested report tables into one shared StringBuilder: one for files whose FileType is
 * Website and one for Download files. Each table lists a title row per file, followed by the
 * referrer rows recorded for that file. Both methods read HTML fragments from the XML template
 * store and limits and hide flags from CFG, falling back to priv_Profile.Report. They then walk
 * FileReferrerFilesList and, for each shown file, scan all of FileReferrersList for entries with
 * the same FileName. Placeholders such as %HITSTOTAL% are filled by plain string replacement from
 * file or referrer counters, with percentages and per-day figures based on Overview. The two
 * lists, Overview and priv_Profile must be set before either method runs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Web;

namespace HttpLogStat
{
	partial class LogProcessor
	{
		/// <summary>
		/// Profile whose Report settings give the default list limits, hide flags and
		/// file-description options whenever CFG has no value of its own.
		/// </summary>
		HlpMain.CProfile priv_Profile;
		/// <summary>
		/// File entries shown as title rows; each table renders them in list order, so whatever
		/// order this list has becomes the report order, filtered by FileType per table.
		/// </summary>
		public List<CFileItem> FileReferrerFilesList;
		/// <summary>
		/// Per-referrer entries; one is attached to a file row only when its FileName equals that
		/// file's FileName under C# string equality, which is ordinal and case-sensitive.
		/// </summary>
		public List<CFileReferrerItem> FileReferrersList;
		
		/// <summary>
		/// Source of the per-table hit totals used for percentages and of the day-count divisors
		/// used for per-day figures.
		/// </summary>
		public COverview Overview;
		
		/// <summary>
		/// Builds the website-file table. Output order is headline, shared header, title, the title
		/// and referrer rows, then the shared footer, so an empty list still yields the frame.
		/// </summary>
		private void CreateReportOutput_FileReferrerWebsites(
		  ref XmlAppSettings XML,
		  ref XmlAppSettings CFG,
		  ref System.Text.StringBuilder SB)
		{
			//====== 读取输出模版 ======
			string HTMLITEM = XML.GetValueString("Table.FileReferrerWebsites.Item1", "");
			// Item1 and Item2 alternate across referrer rows; FileTitle is used once for each file
			// that has at least one shown referrer.
			string HTMLITEM_ALT = XML.GetValueString("Table.FileReferrerWebsites.Item2", "");
			string HTMLFILETITLE = XML.GetValueString("Table.FileReferrerWebsites.FileTitle", "");
			SB.Append(XML.GetValueString("Table.FileReferrerWebsites.Headline", ""));
			// Table.Header and Table.Footer are shared keys, so both tables use the same frame
			// markup around their own headline and title.
			SB.Append(XML.GetValueString("Table.Header", ""));
			SB.Append(XML.GetValueString("Table.FileReferrerWebsites.Title", ""));
			//====== 读取参数 ======
			int MaxTableItems = CFG.GetValueInt("Table.FileReferrerWebsites.Files.MaxListCount", priv_Profile.Report.MaxTableItems);
			// A configured value above the internal ceiling is clamped to it; e.g. 500 with a
			// ceiling of 100 becomes 100.
			if (MaxTableItems > HlpMain.Settings.Internal.MaxTableItems)
			{
				MaxTableItems = HlpMain.Settings.Internal.MaxTableItems;
			}
			
			// Zero or negative values fall back to the profile default, which is then used
			// unchanged.
			if (MaxTableItems < 1)
			{
				MaxTableItems = priv_Profile.Report.MaxTableItems;
			}
			
			// The per-file referrer limit follows the same clamp-then-fallback rule, using the
			// sub-table settings.
			int MaxTableSubItems = CFG.GetValueInt("Table.FileReferrerWebsites.FileReferrers.MaxListCount", priv_Profile.Report.MaxSubTableItems);
			if (MaxTableSubItems > HlpMain.Settings.Internal.MaxSubTableItems)
			{
				MaxTableSubItems = HlpMain.Settings.Internal.MaxSubTableItems;
			}
			
			if (MaxTableSubItems < 1)
			{
				MaxTableSubItems = priv_Profile.Report.MaxSubTableItems;
			}
			
			bool HideNotOkItems = CFG.GetValueBool("Table.FileReferrerWebsites.Files.HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			// Both hide flags default to the same profile setting, HideNotOkItems; only the CFG
			// keys can set file rows and referrer rows differently.
			bool HideNotOkSubItems = CFG.GetValueBool("Table.FileReferrerWebsites.FileReferrers.HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			
			//====== 内容 ======
			string TMP_itemFileDesc;
			// Counts files that passed both filters; it numbers title rows through %INDEX% and
			// enforces MaxTableItems.
			int TMP_itemCounter = 0;
			// Set once the current file's title row is written, so the title appears only once,
			// before its first referrer row.
			bool TMP_itemCreated;
			string TMP_itemText;
			string TMP_itemText_temp;
			// Flips on each referrer row to pick Item1 or Item2, and is reset so every file starts
			// with Item1.
			bool TMP_entryAlt;
			// Numbers referrer rows within one file starting at 1 and enforces MaxTableSubItems.
			int TMP_subItemCounter;
			string TMP_subitemSite;
			double TMP_percentCalc;
			
			// Turning the total into a per-hit factor makes each share one multiplication; e.g.
			// 400 total hits gives 0.25, so a row with 30 hits shows 7.50. A zero total gives
			// factor 0, so every share renders as 0.00 instead of dividing by zero.
			if (Overview.TotalFileReferrerWebsites.HitsTotal > 0L)
			{
				TMP_percentCalc = 100.0 / Overview.TotalFileReferrerWebsites.HitsTotal;
			}
			else
			{
				TMP_percentCalc = 0;
			}
			
			// The cap is checked at the top of each pass, so the loop stops as soon as
			// MaxTableItems files have been counted.
			for (int i = 0; i < FileReferrerFilesList.Count; i++)
			{
				if (TMP_itemCounter >= MaxTableItems)
				{
					break;
				}
				
				// With hiding on, files whose HitsOk is zero are skipped without using a slot.
				if (HideNotOkItems == false ||
					FileReferrerFilesList[i].HitsOk != 0L)
				{
					// Only Website entries are taken; Download entries are handled by the other
					// table.
					if (FileReferrerFilesList[i].FileType == EFileType.Website)
					{
						// The slot is counted before any referrer is matched, so a file with no
						// shown referrer writes nothing yet still uses one slot and one index
						// number; e.g. if the second file has none, titles read 1, 3, 4.
						TMP_itemCounter += 1;
						TMP_itemCreated = false;
						TMP_entryAlt = false;
						TMP_subItemCounter = 0;
						
						// Each file rescans the whole referrer list, so the cost grows with files
						// times referrers, and matching entries need not be adjacent.
						for (int j = 0; j < FileReferrersList.Count; j++)
						{
							// The counter only grows on matched, shown entries, so hidden or
							// unrelated referrers never count toward the per-file limit.
							if (TMP_subItemCounter >= MaxTableSubItems)
							{
								break;
							}
							
							// Referrers with zero HitsOk are dropped when HideNotOkSubItems is
							// set, independently of the file-level flag.
							if (HideNotOkSubItems == false ||
								FileReferrersList[j].HitsOk != 0L)
							{
								// Equality of file names is the only link between a referrer entry
								// and its file row.
								if (FileReferrersList[j].FileName == FileReferrerFilesList[i].FileName)
								{
									// The host name from Fnc.ExtractHostName fills %REFERRERSITE%,
									// while the full referrer string fills %REFERRER%.
									TMP_subitemSite = Fnc.ExtractHostName(FileReferrersList[j].Referrer, true);
									TMP_subItemCounter += 1;
									
									// The template is chosen before flipping, so the first row
									// uses Item1, the second Item2, the third Item1 again.
									if (TMP_entryAlt == true)
									{
										// Strings are immutable, so later Replace calls build new
										// strings and the row templates stay intact for the next
										// row.
										TMP_itemText_temp = HTMLITEM_ALT;
									}
									else
									{
										TMP_itemText_temp = HTMLITEM;
									}
									
									TMP_entryAlt = !TMP_entryAlt;
									
									// The title is written lazily on the first shown referrer so
									// it always precedes its referrer rows and is left out for
									// files without any.
									if (TMP_itemCreated == false)
									{
										TMP_itemText = HTMLFILETITLE;
										// %INDEX% gets the raw number and %INDEXF% the formatted
										// one; each token ends in %, so replacing one never alters
										// the other.
										TMP_itemText = TMP_itemText.Replace("%INDEX%", TMP_itemCounter.ToString());
										TMP_itemText = TMP_itemText.Replace("%INDEXF%", TMP_itemCounter.ToString("#,##0"));
										// File names are HTML-encoded so characters such as < or &
										// appear as text; %FILENAME% is replaced before
										// %FILENAMEFORMAT%, which it cannot match.
										TMP_itemText = TMP_itemText.Replace("%FILENAME%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
										
										//File format
										if (priv_Profile.Report.ShowFileDesc == true)
										{
											// GetFileDesc returning an empty string means no
											// description, and the plain encoded file name is
											// used, the same as when descriptions are off.
											TMP_itemFileDesc = GetFileDesc(FileReferrerFilesList[i].FileName);
											if (TMP_itemFileDesc != "")
											{
												// The profile format is markup in which %D becomes
												// the encoded description and %F the encoded file
												// name; the format itself is inserted without
												// encoding.
												string TMP_fileFormat = priv_Profile.Report.FileDescFormat;
												TMP_fileFormat = TMP_fileFormat.Replace("%D", HttpUtility.HtmlEncode(TMP_itemFileDesc));
												TMP_fileFormat = TMP_fileFormat.Replace("%F", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
												TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", TMP_fileFormat);
											}
											else
											{
												TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
											}
										}
										else
										{
											TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
										}
										
										// Each counter appears twice: plain ToString gives bare
										// digits, e.g. 12345, while #,##0 adds the current
										// culture's group separator, e.g. 12,345 where that
										// separator is a comma.
										TMP_itemText = TMP_itemText.Replace("%HITSTOTAL%", FileReferrerFilesList[i].HitsTotal.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALF%", FileReferrerFilesList[i].HitsTotal.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSOK%", FileReferrerFilesList[i].HitsOk.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSOKF%", FileReferrerFilesList[i].HitsOk.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSCACHED%", FileReferrerFilesList[i].HitsCached.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDF%", FileReferrerFilesList[i].HitsCached.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSREDIR%", FileReferrerFilesList[i].HitsRedir.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRF%", FileReferrerFilesList[i].HitsRedir.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSERROR%", FileReferrerFilesList[i].HitsError.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSERRORF%", FileReferrerFilesList[i].HitsError.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIAL%", FileReferrerFilesList[i].HitsPartial.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALF%", FileReferrerFilesList[i].HitsPartial.ToString("#,##0"));
										
										TMP_itemText = TMP_itemText.Replace("%BYTESSENT%", FileReferrerFilesList[i].BytesSent.ToString());
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTB%", FileReferrerFilesList[i].BytesSent.ToString("#,##0"));
										// KB divides by 1024, while MB and GB divide by the double
										// constants 1048576.0 and 1073741824.0 and show one
										// decimal; e.g. 3,145,728 bytes gives 3,072 KB and 3.0 MB.
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTKB%", (FileReferrerFilesList[i].BytesSent / 1024L).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTMB%", (FileReferrerFilesList[i].BytesSent / 1048576.0).ToString("#,##0.0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTGB%", (FileReferrerFilesList[i].BytesSent / 1073741824.0).ToString("#,##0.0"));
										
										// Per-day tokens divide the matching counter by
										// Overview.DaysCount, once for the plain form and once for
										// the formatted form.
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERDAY%", (FileReferrerFilesList[i].HitsTotal / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERDAYF%", (FileReferrerFilesList[i].HitsTotal / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSOKPERDAY%", (FileReferrerFilesList[i].HitsOk / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSOKPERDAYF%", (FileReferrerFilesList[i].HitsOk / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDPERDAY%", (FileReferrerFilesList[i].HitsCached / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDPERDAYF%", (FileReferrerFilesList[i].HitsCached / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRPERDAY%", (FileReferrerFilesList[i].HitsRedir / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRPERDAYF%", (FileReferrerFilesList[i].HitsRedir / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSERRORPERDAY%", (FileReferrerFilesList[i].HitsError / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSERRORPERDAYF%", (FileReferrerFilesList[i].HitsError / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALPERDAY%", (FileReferrerFilesList[i].HitsPartial / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALPERDAYF%", (FileReferrerFilesList[i].HitsPartial / Overview.DaysCount).ToString("#,##0"));
										
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAY%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCount).ToString("#,##0"));
										// The per-day KB, MB and GB figures divide by
										// Overview.DaysCountKB, DaysCountMB and DaysCountGB
										// instead of scaling the per-day byte count here.
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYKB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountKB).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYMB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountMB).ToString("#,##0.0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYGB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountGB).ToString("#,##0.0"));
										
										// The share is taken against the whole website-table total
										// from Overview.
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERCENTF%", (TMP_percentCalc * FileReferrerFilesList[i].HitsTotal).ToString("#,##0.00"));
										
										// Appended at once, so the title and its referrer rows
										// stay together in SB.
										SB.Append(TMP_itemText);
										
										TMP_itemCreated = true;
									}
									
									// In referrer rows %INDEX% is the position within this file,
									// restarting at 1 for every file.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%INDEX%", TMP_subItemCounter.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%INDEXF%", TMP_subItemCounter.ToString("#,##0"));
									
									// Replacing %REFERRERSITE% before %REFERRER% does no harm
									// because the shorter token ends in % and is not contained in
									// the longer one.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%REFERRERSITE%", HttpUtility.HtmlEncode(TMP_subitemSite));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%REFERRER%", HttpUtility.HtmlEncode(FileReferrersList[j].Referrer));
									
									// Referrer rows take the same counter, byte and per-day tokens
									// as title rows, filled from the referrer entry instead of the
									// file.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTAL%", FileReferrersList[j].HitsTotal.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALF%", FileReferrersList[j].HitsTotal.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOK%", FileReferrersList[j].HitsOk.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKF%", FileReferrersList[j].HitsOk.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHED%", FileReferrersList[j].HitsCached.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDF%", FileReferrersList[j].HitsCached.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIR%", FileReferrersList[j].HitsRedir.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRF%", FileReferrersList[j].HitsRedir.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERROR%", FileReferrersList[j].HitsError.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORF%", FileReferrersList[j].HitsError.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIAL%", FileReferrersList[j].HitsPartial.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALF%", FileReferrersList[j].HitsPartial.ToString("#,##0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENT%", FileReferrersList[j].BytesSent.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTB%", FileReferrersList[j].BytesSent.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTKB%", (FileReferrersList[j].BytesSent / 1024L).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTMB%", (FileReferrersList[j].BytesSent / 1048576.0).ToString("#,##0.0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTGB%", (FileReferrersList[j].BytesSent / 1073741824.0).ToString("#,##0.0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERDAY%", (FileReferrersList[j].HitsTotal / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERDAYF%", (FileReferrersList[j].HitsTotal / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKPERDAY%", (FileReferrersList[j].HitsOk / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKPERDAYF%", (FileReferrersList[j].HitsOk / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDPERDAY%", (FileReferrersList[j].HitsCached / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDPERDAYF%", (FileReferrersList[j].HitsCached / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRPERDAY%", (FileReferrersList[j].HitsRedir / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRPERDAYF%", (FileReferrersList[j].HitsRedir / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORPERDAY%", (FileReferrersList[j].HitsError / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORPERDAYF%", (FileReferrersList[j].HitsError / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALPERDAY%", (FileReferrersList[j].HitsPartial / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALPERDAYF%", (FileReferrersList[j].HitsPartial / Overview.DaysCount).ToString("#,##0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAY%", (FileReferrersList[j].BytesSent / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYB%", (FileReferrersList[j].BytesSent / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYKB%", (FileReferrersList[j].BytesSent / Overview.DaysCountKB).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYMB%", (FileReferrersList[j].BytesSent / Overview.DaysCountMB).ToString("#,##0.0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYGB%", (FileReferrersList[j].BytesSent / Overview.DaysCountGB).ToString("#,##0.0"));
									
									// A referrer's share also uses the table total; e.g. with 400
									// total hits, a referrer with 10 hits shows 2.50 even if its
									// file has only 20 hits.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERCENTF%", (TMP_percentCalc * FileReferrersList[j].HitsTotal).ToString("#,##0.00"));
									
									SB.Append(TMP_itemText_temp);
								}
							}
						}
					}
				}
			}
			
			// The footer is appended even when no rows were written.
			SB.Append(XML.GetValueString("Table.Footer", ""));
			
		}
		/// <summary>
		/// Builds the download-file table with the same steps as the website table, but it reads
		/// the FileReferrerDownloads keys, takes percentages from
		/// Overview.TotalFileReferrerDownloads and keeps only Download entries.
		/// </summary>
		private void CreateReportOutput_FileReferrerDownloads(
		  ref XmlAppSettings XML,
		  ref XmlAppSettings CFG,
		  ref System.Text.StringBuilder SB)
		{
			//====== 读取输出模版 ======
			string HTMLITEM = XML.GetValueString("Table.FileReferrerDownloads.Item1", "");
			string HTMLITEM_ALT = XML.GetValueString("Table.FileReferrerDownloads.Item2", "");
			// This is the download-specific title template, filled once per shown file, just
			// before that file's first referrer row.
			string HTMLFILETITLE = XML.GetValueString("Table.FileReferrerDownloads.FileTitle", "");
			// Headline and Title come from download-specific keys, while Table.Header is shared
			// with the website table.
			SB.Append(XML.GetValueString("Table.FileReferrerDownloads.Headline", ""));
			SB.Append(XML.GetValueString("Table.Header", ""));
			SB.Append(XML.GetValueString("Table.FileReferrerDownloads.Title", ""));
			//====== 读取参数 ======
			int MaxTableItems = CFG.GetValueInt("Table.FileReferrerDownloads.Files.MaxListCount", priv_Profile.Report.MaxTableItems);
			// Clamped to the internal ceiling; a CFG value of 0 passes this clamp and is then
			// replaced by the profile default below.
			if (MaxTableItems > HlpMain.Settings.Internal.MaxTableItems)
			{
				MaxTableItems = HlpMain.Settings.Internal.MaxTableItems;
			}
			
			if (MaxTableItems < 1)
			{
				MaxTableItems = priv_Profile.Report.MaxTableItems;
			}
			
			// The limit applies to referrer rows per download file, not to the whole table; e.g. a
			// limit of 5 with three files allows up to 15 referrer rows.
			int MaxTableSubItems = CFG.GetValueInt("Table.FileReferrerDownloads.FileReferrers.MaxListCount", priv_Profile.Report.MaxSubTableItems);
			if (MaxTableSubItems > HlpMain.Settings.Internal.MaxSubTableItems)
			{
				MaxTableSubItems = HlpMain.Settings.Internal.MaxSubTableItems;
			}
			
			if (MaxTableSubItems < 1)
			{
				MaxTableSubItems = priv_Profile.Report.MaxSubTableItems;
			}
			
			bool HideNotOkItems = CFG.GetValueBool("Table.FileReferrerDownloads.Files.HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			// Setting only the file-level CFG key leaves referrer rows on the profile default.
			bool HideNotOkSubItems = CFG.GetValueBool("Table.FileReferrerDownloads.FileReferrers.HideNoSuccess", priv_Profile.Report.HideNotOkItems);
			
			//====== 内容 ======
			string TMP_itemFileDesc;
			int TMP_itemCounter = 0;
			bool TMP_itemCreated;
			string TMP_itemText;
			string TMP_itemText_temp;
			bool TMP_entryAlt;
			int TMP_subItemCounter;
			string TMP_subitemSite;
			double TMP_percentCalc;
			
			// Download shares are measured against the download total only; a zero total again
			// yields 0.00 for every row.
			if (Overview.TotalFileReferrerDownloads.HitsTotal > 0L)
			{
				TMP_percentCalc = 100.0 / Overview.TotalFileReferrerDownloads.HitsTotal;
			}
			else
			{
				TMP_percentCalc = 0;
			}
			
			// Both tables walk the same FileReferrerFilesList with separate counters, so a website
			// entry never uses a download slot.
			for (int i = 0; i < FileReferrerFilesList.Count; i++)
			{
				if (TMP_itemCounter >= MaxTableItems)
				{
					break;
				}
				
				if (HideNotOkItems == false ||
					FileReferrerFilesList[i].HitsOk != 0L)
				{
					// The type filter comes after the hide check; entries of other types are
					// passed over without counting.
					if (FileReferrerFilesList[i].FileType == EFileType.Download)
					{
						// The counter advances even if no referrer matches below, so an empty file
						// still leaves a gap in the numbering.
						TMP_itemCounter += 1;
						TMP_itemCreated = false;
						TMP_entryAlt = false;
						TMP_subItemCounter = 0;
						
						// Full scan of FileReferrersList for each download file, ending early once
						// MaxTableSubItems rows are written.
						for (int j = 0; j < FileReferrersList.Count; j++)
						{
							if (TMP_subItemCounter >= MaxTableSubItems)
							{
								break;
							}
							
							if (HideNotOkSubItems == false ||
								FileReferrersList[j].HitsOk != 0L)
							{
								// Same exact FileName match as in the website table.
								if (FileReferrersList[j].FileName == FileReferrerFilesList[i].FileName)
								{
									TMP_subitemSite = Fnc.ExtractHostName(FileReferrersList[j].Referrer, true);
									TMP_subItemCounter += 1;
									
									if (TMP_entryAlt == true)
									{
										TMP_itemText_temp = HTMLITEM_ALT;
									}
									else
									{
										TMP_itemText_temp = HTMLITEM;
									}
									
									TMP_entryAlt = !TMP_entryAlt;
									
									// The title row is built only on the first shown match for
									// this file.
									if (TMP_itemCreated == false)
									{
										TMP_itemText = HTMLFILETITLE;
										TMP_itemText = TMP_itemText.Replace("%INDEX%", TMP_itemCounter.ToString());
										TMP_itemText = TMP_itemText.Replace("%INDEXF%", TMP_itemCounter.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%FILENAME%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
										
										//File format
										if (priv_Profile.Report.ShowFileDesc == true)
										{
											// The description lookup runs at most once per file,
											// only while its title is built.
											TMP_itemFileDesc = GetFileDesc(FileReferrerFilesList[i].FileName);
											if (TMP_itemFileDesc != "")
											{
												string TMP_fileFormat = priv_Profile.Report.FileDescFormat;
												TMP_fileFormat = TMP_fileFormat.Replace("%D", HttpUtility.HtmlEncode(TMP_itemFileDesc));
												TMP_fileFormat = TMP_fileFormat.Replace("%F", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
												TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", TMP_fileFormat);
											}
											else
											{
												TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
											}
										}
										else
										{
											TMP_itemText = TMP_itemText.Replace("%FILENAMEFORMAT%", HttpUtility.HtmlEncode(FileReferrerFilesList[i].FileName));
										}
										
										TMP_itemText = TMP_itemText.Replace("%HITSTOTAL%", FileReferrerFilesList[i].HitsTotal.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALF%", FileReferrerFilesList[i].HitsTotal.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSOK%", FileReferrerFilesList[i].HitsOk.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSOKF%", FileReferrerFilesList[i].HitsOk.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSCACHED%", FileReferrerFilesList[i].HitsCached.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDF%", FileReferrerFilesList[i].HitsCached.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSREDIR%", FileReferrerFilesList[i].HitsRedir.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRF%", FileReferrerFilesList[i].HitsRedir.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSERROR%", FileReferrerFilesList[i].HitsError.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSERRORF%", FileReferrerFilesList[i].HitsError.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIAL%", FileReferrerFilesList[i].HitsPartial.ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALF%", FileReferrerFilesList[i].HitsPartial.ToString("#,##0"));
										
										TMP_itemText = TMP_itemText.Replace("%BYTESSENT%", FileReferrerFilesList[i].BytesSent.ToString());
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTB%", FileReferrerFilesList[i].BytesSent.ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTKB%", (FileReferrerFilesList[i].BytesSent / 1024L).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTMB%", (FileReferrerFilesList[i].BytesSent / 1048576.0).ToString("#,##0.0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTGB%", (FileReferrerFilesList[i].BytesSent / 1073741824.0).ToString("#,##0.0"));
										
										// Per-day example: 700 hits over 7 days gives 100 for both
										// %HITSTOTALPERDAY% and %HITSTOTALPERDAYF%.
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERDAY%", (FileReferrerFilesList[i].HitsTotal / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERDAYF%", (FileReferrerFilesList[i].HitsTotal / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSOKPERDAY%", (FileReferrerFilesList[i].HitsOk / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSOKPERDAYF%", (FileReferrerFilesList[i].HitsOk / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDPERDAY%", (FileReferrerFilesList[i].HitsCached / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSCACHEDPERDAYF%", (FileReferrerFilesList[i].HitsCached / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRPERDAY%", (FileReferrerFilesList[i].HitsRedir / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSREDIRPERDAYF%", (FileReferrerFilesList[i].HitsRedir / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSERRORPERDAY%", (FileReferrerFilesList[i].HitsError / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSERRORPERDAYF%", (FileReferrerFilesList[i].HitsError / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALPERDAY%", (FileReferrerFilesList[i].HitsPartial / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%HITSPARTIALPERDAYF%", (FileReferrerFilesList[i].HitsPartial / Overview.DaysCount).ToString("#,##0"));
										
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAY%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCount).ToString());
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCount).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYKB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountKB).ToString("#,##0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYMB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountMB).ToString("#,##0.0"));
										TMP_itemText = TMP_itemText.Replace("%BYTESSENTPERDAYGB%", (FileReferrerFilesList[i].BytesSent / Overview.DaysCountGB).ToString("#,##0.0"));
										
										// Title share: with 1,000 download hits in total, a file
										// with 125 hits shows 12.50.
										TMP_itemText = TMP_itemText.Replace("%HITSTOTALPERCENTF%", (TMP_percentCalc * FileReferrerFilesList[i].HitsTotal).ToString("#,##0.00"));
										
										// The title text is complete here; the referrer row for
										// this same match is appended right after it.
										SB.Append(TMP_itemText);
										
										TMP_itemCreated = true;
									}
									
									// Referrer numbering starts again at 1 for each download file.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%INDEX%", TMP_subItemCounter.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%INDEXF%", TMP_subItemCounter.ToString("#,##0"));
									
									// Both the host name and the full referrer are HTML-encoded
									// before insertion.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%REFERRERSITE%", HttpUtility.HtmlEncode(TMP_subitemSite));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%REFERRER%", HttpUtility.HtmlEncode(FileReferrersList[j].Referrer));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTAL%", FileReferrersList[j].HitsTotal.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALF%", FileReferrersList[j].HitsTotal.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOK%", FileReferrersList[j].HitsOk.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKF%", FileReferrersList[j].HitsOk.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHED%", FileReferrersList[j].HitsCached.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDF%", FileReferrersList[j].HitsCached.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIR%", FileReferrersList[j].HitsRedir.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRF%", FileReferrersList[j].HitsRedir.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERROR%", FileReferrersList[j].HitsError.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORF%", FileReferrersList[j].HitsError.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIAL%", FileReferrersList[j].HitsPartial.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALF%", FileReferrersList[j].HitsPartial.ToString("#,##0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENT%", FileReferrersList[j].BytesSent.ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTB%", FileReferrersList[j].BytesSent.ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTKB%", (FileReferrersList[j].BytesSent / 1024L).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTMB%", (FileReferrersList[j].BytesSent / 1048576.0).ToString("#,##0.0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTGB%", (FileReferrersList[j].BytesSent / 1073741824.0).ToString("#,##0.0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERDAY%", (FileReferrersList[j].HitsTotal / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERDAYF%", (FileReferrersList[j].HitsTotal / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKPERDAY%", (FileReferrersList[j].HitsOk / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSOKPERDAYF%", (FileReferrersList[j].HitsOk / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDPERDAY%", (FileReferrersList[j].HitsCached / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSCACHEDPERDAYF%", (FileReferrersList[j].HitsCached / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRPERDAY%", (FileReferrersList[j].HitsRedir / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSREDIRPERDAYF%", (FileReferrersList[j].HitsRedir / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORPERDAY%", (FileReferrersList[j].HitsError / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSERRORPERDAYF%", (FileReferrersList[j].HitsError / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALPERDAY%", (FileReferrersList[j].HitsPartial / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSPARTIALPERDAYF%", (FileReferrersList[j].HitsPartial / Overview.DaysCount).ToString("#,##0"));
									
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAY%", (FileReferrersList[j].BytesSent / Overview.DaysCount).ToString());
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYB%", (FileReferrersList[j].BytesSent / Overview.DaysCount).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYKB%", (FileReferrersList[j].BytesSent / Overview.DaysCountKB).ToString("#,##0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYMB%", (FileReferrersList[j].BytesSent / Overview.DaysCountMB).ToString("#,##0.0"));
									TMP_itemText_temp = TMP_itemText_temp.Replace("%BYTESSENTPERDAYGB%", (FileReferrersList[j].BytesSent / Overview.DaysCountGB).ToString("#,##0.0"));
									
									// Referrer shares are also taken against the download total,
									// not the file's own hits.
									TMP_itemText_temp = TMP_itemText_temp.Replace("%HITSTOTALPERCENTF%", (TMP_percentCalc * FileReferrersList[j].HitsTotal).ToString("#,##0.00"));
									
									// Each referrer row follows the title or the previous row, so
									// each file's group stays contiguous.
									SB.Append(TMP_itemText_temp);
								}
							}
						}
					}
				}
			}
			
			// Closes the table with the shared footer, whether or not any download rows were
			// produced.
			SB.Append(XML.GetValueString("Table.Footer", ""));
		}
	}
}
