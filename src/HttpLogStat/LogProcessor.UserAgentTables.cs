/*
 * Builds three markup tables about user agents (browsers, crawler categories, and crawlers grouped
 * under their category) by filling template strings with per-agent counters and appending the
 * result to a shared StringBuilder. Each method reads its templates from the XML settings and its
 * list limits and switches from CFG, falls back to profile report defaults, and caps list lengths
 * against HlpMain.Settings.Internal. Row data comes from UserAgentsList, UserAgentCategoriesList
 * and the Overview totals, which these methods only read. Rows alternate between an Item1 and an
 * Item2 template, and because output is append-only, the order of calls decides the order of the
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace HttpLogStat
{
    internal partial class LogProcessor
    {
        /// <summary>
        /// Appends the browser table in this order: headline, shared header, title row, one row per
        /// agent of type 'B' or '?' up to the list limit, total row, shared footer. Percentages and
        /// bar widths are measured against Overview.TotalBrowsers. XML, CFG and SB are passed by
        /// ref but are never reassigned here, so the only effect is the text appended to SB.
        /// </summary>
        private void CreateReportOutput_Browsers(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
        {
            // T is the working copy of a row template; String.Replace returns a new string, so LI1
            // and LI2 stay intact and can be reused for every row.
            String T;
            // The title row is held back and appended later rather than now, because %MAXBARWIDTH%
            // in it can only be filled once the bar width is known. A missing key yields an empty
            // string, so an absent template simply emits nothing.
            String LIT = XML.GetValueString("Table.Browsers.Title", "");
            String LI1 = XML.GetValueString("Table.Browsers.Item1", "");
            String LI2 = XML.GetValueString("Table.Browsers.Item2", "");

            // Headline and the shared Table.Header come before the title row; append order is
            // output order.
            SB.Append(XML.GetValueString("Table.Browsers.Headline", ""));
            SB.Append(XML.GetValueString("Table.Header", ""));

            // List count
            int MAXi = CFG.GetValueInt("Table.Browsers.MaxListCount", this.priv_Profile.Report.MaxTableItems);
            // The configured row count is first capped at the internal maximum, then a value below
            // 1 falls back to the profile default. For example, 500 with an internal cap of 100
            // becomes 100, and 0 becomes the profile default; that fallback is applied after the
            // cap and is not itself capped.
            if (MAXi > HlpMain.Settings.Internal.MaxTableItems)
            {
                MAXi = HlpMain.Settings.Internal.MaxTableItems;
            }
            if (MAXi < 1)
            {
                MAXi = this.priv_Profile.Report.MaxTableItems;
            }

            // When true, agents with zero HitsOk are skipped entirely: they get no row, do not
            // flip the striping, and do not count toward MAXi, so the table can reach further down
            // the list.
            bool HIDEunsuccess = CFG.GetValueBool("Table.Browsers.HideNoSuccess", this.priv_Profile.Report.HideNotOkItems);
            // alt selects Item2 for every second emitted row, starting with Item1.
            bool alt = false;

            int CNT = 0;
            double HT2P;
            // HT2P turns a hit count into a percentage of all browser hits; with a total of 200 it
            // is 0.5, so an agent with 30 hits shows 15.00. With a zero total the factor is 0 and
            // every percentage reads 0.00 instead of dividing by zero.
            if (this.Overview.TotalBrowsers.HitsTotal > 0)
            {
                HT2P = 100d / this.Overview.TotalBrowsers.HitsTotal;
            }
            else
            {
                HT2P = 0;
            }

            // MAXBARi and FAC keep these values unless an item template asks for a bar.
            int MAXBARi = 0;
            double FAC = 1;
            double BARWIDTH;

            // Bar figures are computed only when Item1 or Item2 contains "BARWIDTH%", which
            // matches both %HITSTOTALBARWIDTH% and %MAXBARWIDTH%. The title and total templates
            // are not searched, so their %MAXBARWIDTH% is filled only when an item template also
            // uses a bar.
            bool dobar = (Fnc.IndexOfString(LI1, "BARWIDTH%") > -1);
            if (dobar == false)
            {
                dobar = (Fnc.IndexOfString(LI2, "BARWIDTH%") > -1);
            }
            if (dobar == true)
            {
                MAXBARi = CFG.GetValueInt("Table.Browsers.MaxBarWidth", this.priv_Profile.Report.MaxBarWidth);
                if (this.Overview.TotalBrowsers.MaxHitsTotalValue > 0)
                {
                    // FAC scales percentages so that the agent with the most hits gets a bar
                    // exactly MAXBARi wide. Example: total 200 (HT2P 0.5), top agent 80 hits,
                    // width 200 gives FAC = 200 / (0.5 * 80) = 5; that agent's bar is 0.5 * 80 * 5
                    // = 200 and a 4-hit agent's bar is 10. The divisor is a double, so this is
                    // floating-point division. If the maximum is 0, FAC stays 1.
                    FAC = MAXBARi / (HT2P * this.Overview.TotalBrowsers.MaxHitsTotalValue);
                }
                LIT = LIT.Replace("%MAXBARWIDTH%", MAXBARi.ToString("#0"));
            }

            SB.Append(LIT);

            // Walks UserAgentsList in its stored order, so that order decides which agents make it
            // into the limited table.
            for (int i = 0; i < this.UserAgentsList.Count; i++)
            {
                // Checked before filtering, so the scan ends as soon as MAXi rows have been
                // emitted.
                if (CNT >= MAXi)
                    break;

                // Only agent types 'B' and '?' are listed here; type 'S' entries belong to the
                // crawler tables below.
                if (this.UserAgentsList[i].AgentType == 'B' || this.UserAgentsList[i].AgentType == '?')
                {
                    if (!HIDEunsuccess || this.UserAgentsList[i].HitsOk != 0)
                    {
                        // CNT is incremented before substitution, so %INDEX% is 1-based and counts
                        // only emitted rows.
                        CNT++;

                        if (alt)
                        {
                            T = LI2;
                        }
                        else
                        {
                            T = LI1;
                        }
                        alt = !alt;

                        // Every placeholder ends with '%', so %INDEX% cannot match inside
                        // %INDEXF%, nor %HITSTOTAL% inside %HITSTOTALF% or %HITSTOTALPERDAY%; the
                        // order of these replacements therefore does not matter. Plain variants
                        // insert ToString() output, and the F variants use "#,##0" with the
                        // current culture's group separator.
                        T = T.Replace("%INDEX%", CNT.ToString());
                        T = T.Replace("%INDEXF%", CNT.ToString("#,##0"));
                        // Text taken from agent data is HTML-encoded before insertion; numeric
                        // values are inserted as formatted.
                        T = T.Replace("%USERAGENTCATEGORY%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i].AgentCategory));
                        T = T.Replace("%USERAGENT%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i].UserAgent));
                        // Exactly one form of the agent name is filled: a non-empty InfoURL fills
                        // %USERAGENTLINK% and %USERAGENTINFOURL% and blanks %USERAGENTNOLINK%;
                        // otherwise the reverse. A template can hold both a linked and a plain
                        // form side by side.
                        if (this.UserAgentsList[i].InfoURL != "")
                        {
                            T = T.Replace("%USERAGENTLINK%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i].UserAgent));
                            T = T.Replace("%USERAGENTINFOURL%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i].InfoURL));
                            T = T.Replace("%USERAGENTNOLINK%", "");
                        }
                        else
                        {
                            T = T.Replace("%USERAGENTLINK%", "");
                            T = T.Replace("%USERAGENTINFOURL%", "");
                            T = T.Replace("%USERAGENTNOLINK%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i].UserAgent));
                        }

                        T = T.Replace("%HITSTOTAL%", this.UserAgentsList[i].HitsTotal.ToString());
                        T = T.Replace("%HITSTOTALF%", this.UserAgentsList[i].HitsTotal.ToString("#,##0"));
                        T = T.Replace("%HITSOK%", this.UserAgentsList[i].HitsOk.ToString());
                        T = T.Replace("%HITSOKF%", this.UserAgentsList[i].HitsOk.ToString("#,##0"));
                        T = T.Replace("%HITSCACHED%", this.UserAgentsList[i].HitsCached.ToString());
                        T = T.Replace("%HITSCACHEDF%", this.UserAgentsList[i].HitsCached.ToString("#,##0"));
                        T = T.Replace("%HITSREDIR%", this.UserAgentsList[i].HitsRedir.ToString());
                        T = T.Replace("%HITSREDIRF%", this.UserAgentsList[i].HitsRedir.ToString("#,##0"));
                        T = T.Replace("%HITSERROR%", this.UserAgentsList[i].HitsError.ToString());
                        T = T.Replace("%HITSERRORF%", this.UserAgentsList[i].HitsError.ToString("#,##0"));
                        T = T.Replace("%HITSPARTIAL%", this.UserAgentsList[i].HitsPartial.ToString());
                        T = T.Replace("%HITSPARTIALF%", this.UserAgentsList[i].HitsPartial.ToString("#,##0"));

                        T = T.Replace("%BYTESSENT%", this.UserAgentsList[i].BytesSent.ToString());
                        T = T.Replace("%BYTESSENTB%", this.UserAgentsList[i].BytesSent.ToString("#,##0"));
                        // KB divides by the literal 1024 and is shown without decimals, while MB
                        // and GB divide by double literals and keep one decimal; 5,242,880 bytes
                        // shows as MB "5.0" and GB "0.0".
                        T = T.Replace("%BYTESSENTKB%", (this.UserAgentsList[i].BytesSent / 1024).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTMB%", (this.UserAgentsList[i].BytesSent / 1048576d).ToString("#,##0.0"));
                        T = T.Replace("%BYTESSENTGB%", (this.UserAgentsList[i].BytesSent / 1073741824d).ToString("#,##0.0"));

                        // Per-day columns divide each counter by the same Overview.DaysCount.
                        T = T.Replace("%HITSTOTALPERDAY%", (this.UserAgentsList[i].HitsTotal / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSTOTALPERDAYF%", (this.UserAgentsList[i].HitsTotal / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSOKPERDAY%", (this.UserAgentsList[i].HitsOk / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSOKPERDAYF%", (this.UserAgentsList[i].HitsOk / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSCACHEDPERDAY%", (this.UserAgentsList[i].HitsCached / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSCACHEDPERDAYF%", (this.UserAgentsList[i].HitsCached / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSREDIRPERDAY%", (this.UserAgentsList[i].HitsRedir / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSREDIRPERDAYF%", (this.UserAgentsList[i].HitsRedir / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSERRORPERDAY%", (this.UserAgentsList[i].HitsError / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSERRORPERDAYF%", (this.UserAgentsList[i].HitsError / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSPARTIALPERDAY%", (this.UserAgentsList[i].HitsPartial / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSPARTIALPERDAYF%", (this.UserAgentsList[i].HitsPartial / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTPERDAY%", (this.UserAgentsList[i].BytesSent / this.Overview.DaysCount).ToString());
                        T = T.Replace("%BYTESSENTPERDAYB%", (this.UserAgentsList[i].BytesSent / this.Overview.DaysCount).ToString("#,##0"));
                        // The per-day KB, MB and GB columns divide by the separate Overview fields
                        // DaysCountKB, DaysCountMB and DaysCountGB instead of a unit constant, so
                        // any unit scaling for these columns comes from those fields.
                        T = T.Replace("%BYTESSENTPERDAYKB%", (this.UserAgentsList[i].BytesSent / this.Overview.DaysCountKB).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTPERDAYMB%", (this.UserAgentsList[i].BytesSent / this.Overview.DaysCountMB).ToString("#,##0.0"));
                        T = T.Replace("%BYTESSENTPERDAYGB%", (this.UserAgentsList[i].BytesSent / this.Overview.DaysCountGB).ToString("#,##0.0"));

                        // Share of all browser hits with two decimals, using HT2P from above.
                        T = T.Replace("%HITSTOTALPERCENTF%", (HT2P * this.UserAgentsList[i].HitsTotal).ToString("#,##0.00"));

                        if (dobar == true)
                        {
                            // Bar width is the same percentage times FAC, raised to at least 1 so
                            // agents with very few hits still get a visible bar, and printed
                            // without decimals.
                            BARWIDTH = HT2P * this.UserAgentsList[i].HitsTotal * FAC;
                            if (BARWIDTH < 1)
                            {
                                BARWIDTH = 1;
                            }
                            T = T.Replace("%HITSTOTALBARWIDTH%", BARWIDTH.ToString("0"));
                        }

                        // The row is appended only after all replacements; placeholders this code
                        // does not know stay in the text as written.
                        SB.Append(T);
                    }
                }
            }

            // The total row is fetched after the loop and receives only %MAXBARWIDTH%; no other
            // placeholder in it is replaced here.
            String LD = XML.GetValueString("Table.Browsers.Total", "");
            if (dobar == true)
            {
                LD = LD.Replace("%MAXBARWIDTH%", MAXBARi.ToString("#0"));
            }

            SB.Append(LD);
            // The shared footer closes the table; all three tables use the same Table.Footer key.
            SB.Append(XML.GetValueString("Table.Footer", ""));
        }

        /// <summary>
        /// Appends the crawler-category table from UserAgentCategoriesList, listing only entries of
        /// type 'S'. Limits, hiding, striping, percentages and bars follow the same steps as the
        /// browser table, but rows carry only the category name and counters, with no user-agent
        /// name or link placeholders.
        /// </summary>
        private void CreateReportOutput_SpiderCategories(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
        {
            String T;
            String LIT = XML.GetValueString("Table.SpiderCategories.Title", "");
            String LI1 = XML.GetValueString("Table.SpiderCategories.Item1", "");
            String LI2 = XML.GetValueString("Table.SpiderCategories.Item2", "");

            SB.Append(XML.GetValueString("Table.SpiderCategories.Headline", ""));
            SB.Append(XML.GetValueString("Table.Header", ""));

            // List count
            int MAXi = CFG.GetValueInt("Table.SpiderCategories.MaxListCount", this.priv_Profile.Report.MaxTableItems);
            if (MAXi > HlpMain.Settings.Internal.MaxTableItems)
            {
                MAXi = HlpMain.Settings.Internal.MaxTableItems;
            }
            if (MAXi < 1)
            {
                MAXi = this.priv_Profile.Report.MaxTableItems;
            }

            bool HIDEunsuccess = CFG.GetValueBool("Table.SpiderCategories.HideNoSuccess", this.priv_Profile.Report.HideNotOkItems);
            bool alt = false;

            int CNT = 0;
            double HT2P;
            // Percentages are measured against Overview.TotalSpiders, the same base the grouped
            // crawler table uses for both its category and crawler rows.
            if (this.Overview.TotalSpiders.HitsTotal > 0)
            {
                HT2P = 100d / this.Overview.TotalSpiders.HitsTotal;
            }
            else
            {
                HT2P = 0;
            }

            int MAXBARi = 0;
            double FAC = 1;
            double BARWIDTH;

            bool dobar = (Fnc.IndexOfString(LI1, "BARWIDTH%") > -1);
            if (dobar == false)
            {
                dobar = (Fnc.IndexOfString(LI2, "BARWIDTH%") > -1);
            }
            if (dobar == true)
            {
                MAXBARi = CFG.GetValueInt("Table.SpiderCategories.MaxBarWidth", this.priv_Profile.Report.MaxBarWidth);
                // The bar scale uses Overview.TotalSpiderCategories.MaxHitsTotalValue as the
                // largest value while HT2P comes from TotalSpiders. Example: TotalSpiders 1,000
                // (HT2P 0.1), maximum 400, width 120 gives FAC = 120 / (0.1 * 400) = 3, so a
                // 400-hit category gets 0.1 * 400 * 3 = 120.
                if (this.Overview.TotalSpiderCategories.MaxHitsTotalValue > 0)
                {
                    FAC = MAXBARi / (HT2P * this.Overview.TotalSpiderCategories.MaxHitsTotalValue);
                }
                LIT = LIT.Replace("%MAXBARWIDTH%", MAXBARi.ToString("#0"));
            }

            SB.Append(LIT);

            // Categories are walked in stored order, and the loop stops once MAXi rows have been
            // written.
            for (int i = 0; i < this.UserAgentCategoriesList.Count; i++)
            {
                if (CNT >= MAXi)
                    break;

                if (this.UserAgentCategoriesList[i].AgentType == 'S')
                {
                    // A hidden category takes no index number and does not flip the striping.
                    if (!HIDEunsuccess || this.UserAgentCategoriesList[i].HitsOk != 0)
                    {
                        CNT++;

                        if (alt)
                        {
                            T = LI2;
                        }
                        else
                        {
                            T = LI1;
                        }
                        alt = !alt;

                        T = T.Replace("%INDEX%", CNT.ToString());
                        T = T.Replace("%INDEXF%", CNT.ToString("#,##0"));
                        // The category name is the only text value in this row and is
                        // HTML-encoded.
                        T = T.Replace("%USERAGENTCATEGORY%", System.Web.HttpUtility.HtmlEncode(this.UserAgentCategoriesList[i].AgentCategory));

                        T = T.Replace("%HITSTOTAL%", this.UserAgentCategoriesList[i].HitsTotal.ToString());
                        T = T.Replace("%HITSTOTALF%", this.UserAgentCategoriesList[i].HitsTotal.ToString("#,##0"));
                        T = T.Replace("%HITSOK%", this.UserAgentCategoriesList[i].HitsOk.ToString());
                        T = T.Replace("%HITSOKF%", this.UserAgentCategoriesList[i].HitsOk.ToString("#,##0"));
                        T = T.Replace("%HITSCACHED%", this.UserAgentCategoriesList[i].HitsCached.ToString());
                        T = T.Replace("%HITSCACHEDF%", this.UserAgentCategoriesList[i].HitsCached.ToString("#,##0"));
                        T = T.Replace("%HITSREDIR%", this.UserAgentCategoriesList[i].HitsRedir.ToString());
                        T = T.Replace("%HITSREDIRF%", this.UserAgentCategoriesList[i].HitsRedir.ToString("#,##0"));
                        T = T.Replace("%HITSERROR%", this.UserAgentCategoriesList[i].HitsError.ToString());
                        T = T.Replace("%HITSERRORF%", this.UserAgentCategoriesList[i].HitsError.ToString("#,##0"));
                        T = T.Replace("%HITSPARTIAL%", this.UserAgentCategoriesList[i].HitsPartial.ToString());
                        T = T.Replace("%HITSPARTIALF%", this.UserAgentCategoriesList[i].HitsPartial.ToString("#,##0"));

                        T = T.Replace("%BYTESSENT%", this.UserAgentCategoriesList[i].BytesSent.ToString());
                        T = T.Replace("%BYTESSENTB%", this.UserAgentCategoriesList[i].BytesSent.ToString("#,##0"));
                        T = T.Replace("%BYTESSENTKB%", (this.UserAgentCategoriesList[i].BytesSent / 1024).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTMB%", (this.UserAgentCategoriesList[i].BytesSent / 1048576d).ToString("#,##0.0"));
                        T = T.Replace("%BYTESSENTGB%", (this.UserAgentCategoriesList[i].BytesSent / 1073741824d).ToString("#,##0.0"));

                        // Per-day columns use the same divisors as the browser rows.
                        T = T.Replace("%HITSTOTALPERDAY%", (this.UserAgentCategoriesList[i].HitsTotal / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSTOTALPERDAYF%", (this.UserAgentCategoriesList[i].HitsTotal / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSOKPERDAY%", (this.UserAgentCategoriesList[i].HitsOk / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSOKPERDAYF%", (this.UserAgentCategoriesList[i].HitsOk / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSCACHEDPERDAY%", (this.UserAgentCategoriesList[i].HitsCached / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSCACHEDPERDAYF%", (this.UserAgentCategoriesList[i].HitsCached / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSREDIRPERDAY%", (this.UserAgentCategoriesList[i].HitsRedir / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSREDIRPERDAYF%", (this.UserAgentCategoriesList[i].HitsRedir / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSERRORPERDAY%", (this.UserAgentCategoriesList[i].HitsError / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSERRORPERDAYF%", (this.UserAgentCategoriesList[i].HitsError / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%HITSPARTIALPERDAY%", (this.UserAgentCategoriesList[i].HitsPartial / this.Overview.DaysCount).ToString());
                        T = T.Replace("%HITSPARTIALPERDAYF%", (this.UserAgentCategoriesList[i].HitsPartial / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTPERDAY%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCount).ToString());
                        T = T.Replace("%BYTESSENTPERDAYB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCount).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTPERDAYKB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountKB).ToString("#,##0"));
                        T = T.Replace("%BYTESSENTPERDAYMB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountMB).ToString("#,##0.0"));
                        T = T.Replace("%BYTESSENTPERDAYGB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountGB).ToString("#,##0.0"));

                        // Share of all crawler hits, two decimals.
                        T = T.Replace("%HITSTOTALPERCENTF%", (HT2P * this.UserAgentCategoriesList[i].HitsTotal).ToString("#,##0.00"));

                        if (dobar == true)
                        {
                            // Same bar rule as the browser rows: percentage times FAC, at least 1,
                            // printed without decimals.
                            BARWIDTH = HT2P * this.UserAgentCategoriesList[i].HitsTotal * FAC;
                            if (BARWIDTH < 1)
                            {
                                BARWIDTH = 1;
                            }
                            T = T.Replace("%HITSTOTALBARWIDTH%", BARWIDTH.ToString("0"));
                        }

                        SB.Append(T);
                    }
                }
            }

            // Total row for this table; only %MAXBARWIDTH% is replaced, and only when an item
            // template uses a bar.
            String LD = XML.GetValueString("Table.SpiderCategories.Total", "");
            if (dobar == true)
            {
                LD = LD.Replace("%MAXBARWIDTH%", MAXBARi.ToString("#0"));
            }

            SB.Append(LD);
            SB.Append(XML.GetValueString("Table.Footer", ""));
        }

        /// <summary>
        /// Appends a table in which each type 'S' category row is followed by the crawlers that
        /// belong to it. For each category that passes its filter, the whole UserAgentsList is
        /// scanned for type 'S' agents whose AgentCategory equals the category name (C# string
        /// equality, case-sensitive), and up to MAXi2 of them are emitted. The category row is
        /// written just before its first crawler row, so a category with no visible crawler
        /// produces no output. There is no bar and no total row.
        /// </summary>
        private void CreateReportOutput_SpiderCategorySpiders(ref XmlAppSettings XML, ref XmlAppSettings CFG, ref StringBuilder SB)
        {
            String T;
            String LI1 = XML.GetValueString("Table.SpiderCategorySpiders.Item1", "");
            String LI2 = XML.GetValueString("Table.SpiderCategorySpiders.Item2", "");
            // LIC is the category heading template; it is filled with the category's own counters.
            String LIC = XML.GetValueString("Table.SpiderCategorySpiders.CategoryTitle", "");

            // Header
            SB.Append(XML.GetValueString("Table.SpiderCategorySpiders.Headline", ""));
            SB.Append(XML.GetValueString("Table.Header", ""));
            // The title row is appended unchanged, since this table has no bar width to
            // substitute.
            SB.Append(XML.GetValueString("Table.SpiderCategorySpiders.Title", ""));

            // List counts
            int MAXi = CFG.GetValueInt("Table.SpiderCategorySpiders.Categories.MaxListCount", this.priv_Profile.Report.MaxTableItems);
            // The category count is clamped against the table limits in the same order as the
            // other tables: capped first, then a value below 1 falls back to the profile default.
            if (MAXi > HlpMain.Settings.Internal.MaxTableItems)
            {
                MAXi = HlpMain.Settings.Internal.MaxTableItems;
            }
            if (MAXi < 1)
            {
                MAXi = this.priv_Profile.Report.MaxTableItems;
            }

            // A second limit caps crawler rows per category, clamped the same way but against the
            // MaxSubTableItems setting and default.
            int MAXi2 = CFG.GetValueInt("Table.SpiderCategorySpiders.Spiders.MaxListCount", this.priv_Profile.Report.MaxSubTableItems);
            if (MAXi2 > HlpMain.Settings.Internal.MaxSubTableItems)
            {
                MAXi2 = HlpMain.Settings.Internal.MaxSubTableItems;
            }
            if (MAXi2 < 1)
            {
                MAXi2 = this.priv_Profile.Report.MaxSubTableItems;
            }

            // General
            bool HIDEunsuccess = CFG.GetValueBool("Table.SpiderCategorySpiders.Categories.HideNoSuccess", this.priv_Profile.Report.HideNotOkItems);
            // Two independent hide switches, both defaulting to the profile's HideNotOkItems: the
            // first filters categories, the second filters crawler rows within a category.
            bool HIDEunsuccess2 = CFG.GetValueBool("Table.SpiderCategorySpiders.Spiders.HideNoSuccess", this.priv_Profile.Report.HideNotOkItems);

            int CNT = 0;

            // These hold per-category state and are reset for each category: whether its heading
            // has been written, the row striping, and the crawler counter.
            bool firstspider;
            String LISP;
            bool alt;
            int scnt;
            double HT2P;
            // Category and crawler rows share this base, so a crawler's percentage is its share of
            // all crawler hits, not of its category. With 1,000 crawler hits, a 400-hit category
            // shows 40.00 and a 100-hit crawler in it shows 10.00.
            if (this.Overview.TotalSpiders.HitsTotal > 0)
            {
                HT2P = 100d / this.Overview.TotalSpiders.HitsTotal;
            }
            else
            {
                HT2P = 0;
            }
            for (int i = 0; i < this.UserAgentCategoriesList.Count; i++)
            {
                // Checked before filtering, so no further categories are scanned once MAXi have
                // been counted.
                if (CNT >= MAXi)
                    break;

                // Only crawler categories belong in this table, as in the category table above.
                if (this.UserAgentCategoriesList[i].AgentType == 'S' &&
                    (!HIDEunsuccess || this.UserAgentCategoriesList[i].HitsOk != 0))
                {
                    // CNT counts the category as soon as it passes the filter, before it is known
                    // whether any crawler row follows; it drives both the category limit and the
                    // heading's %INDEX%.
                    CNT++;

                    // Reset here so each category starts with no heading written, Item1 striping
                    // and a crawler count of zero.
                    firstspider = false;
                    alt = false;
                    scnt = 0;
                    // The full agent list is scanned again for every category, so work grows with
                    // categories times agents; the MAXi2 check ends a scan early.
                    for (int i2 = 0; i2 < this.UserAgentsList.Count; i2++)
                    {
                        if (scnt >= MAXi2)
                            break;

                        // Only crawler agents are considered.
                        if (this.UserAgentsList[i2].AgentType == 'S')
                        {
                            // The crawler-level hide switch is applied before matching, so hidden
                            // crawlers neither count toward MAXi2 nor trigger the heading.
                            if (!HIDEunsuccess2 || this.UserAgentsList[i2].HitsOk != 0)
                            {
                                // Membership is decided by exact equality of the two AgentCategory
                                // strings.
                                if (this.UserAgentsList[i2].AgentCategory == this.UserAgentCategoriesList[i].AgentCategory)
                                {
                                    // scnt is the crawler's 1-based position within its category
                                    // and restarts for each category.
                                    scnt++;

                                    // Because alt is reset per category, the first crawler row of
                                    // every category uses Item1.
                                    if (alt)
                                    {
                                        LISP = LI2;
                                    }
                                    else
                                    {
                                        LISP = LI1;
                                    }
                                    alt = !alt;

                                    // The heading is emitted here, before the first matching
                                    // crawler row, so it only appears when at least one crawler
                                    // row follows; setting firstspider afterwards stops it from
                                    // repeating.
                                    if (!firstspider)
                                    {
                                        T = LIC;
                                        T = T.Replace("%INDEX%", CNT.ToString());
                                        T = T.Replace("%INDEXF%", CNT.ToString("#,##0"));
                                        // The category name is HTML-encoded; counters are inserted
                                        // as formatted numbers.
                                        T = T.Replace("%USERAGENTCATEGORY%", System.Web.HttpUtility.HtmlEncode(this.UserAgentCategoriesList[i].AgentCategory));
                                        T = T.Replace("%HITSTOTAL%", this.UserAgentCategoriesList[i].HitsTotal.ToString());
                                        T = T.Replace("%HITSTOTALF%", this.UserAgentCategoriesList[i].HitsTotal.ToString("#,##0"));
                                        T = T.Replace("%HITSOK%", this.UserAgentCategoriesList[i].HitsOk.ToString());
                                        T = T.Replace("%HITSOKF%", this.UserAgentCategoriesList[i].HitsOk.ToString("#,##0"));
                                        T = T.Replace("%HITSCACHED%", this.UserAgentCategoriesList[i].HitsCached.ToString());
                                        T = T.Replace("%HITSCACHEDF%", this.UserAgentCategoriesList[i].HitsCached.ToString("#,##0"));
                                        T = T.Replace("%HITSREDIR%", this.UserAgentCategoriesList[i].HitsRedir.ToString());
                                        T = T.Replace("%HITSREDIRF%", this.UserAgentCategoriesList[i].HitsRedir.ToString("#,##0"));
                                        T = T.Replace("%HITSERROR%", this.UserAgentCategoriesList[i].HitsError.ToString());
                                        T = T.Replace("%HITSERRORF%", this.UserAgentCategoriesList[i].HitsError.ToString("#,##0"));
                                        T = T.Replace("%HITSPARTIAL%", this.UserAgentCategoriesList[i].HitsPartial.ToString());
                                        T = T.Replace("%HITSPARTIALF%", this.UserAgentCategoriesList[i].HitsPartial.ToString("#,##0"));

                                        T = T.Replace("%BYTESSENT%", this.UserAgentCategoriesList[i].BytesSent.ToString());
                                        T = T.Replace("%BYTESSENTB%", this.UserAgentCategoriesList[i].BytesSent.ToString("#,##0"));
                                        T = T.Replace("%BYTESSENTKB%", (this.UserAgentCategoriesList[i].BytesSent / 1024).ToString("#,##0"));
                                        T = T.Replace("%BYTESSENTMB%", (this.UserAgentCategoriesList[i].BytesSent / 1048576d).ToString("#,##0.0"));
                                        T = T.Replace("%BYTESSENTGB%", (this.UserAgentCategoriesList[i].BytesSent / 1073741824d).ToString("#,##0.0"));

                                        // The category's per-day columns use the same divisors as
                                        // the other tables.
                                        T = T.Replace("%HITSTOTALPERDAY%", (this.UserAgentCategoriesList[i].HitsTotal / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSTOTALPERDAYF%", (this.UserAgentCategoriesList[i].HitsTotal / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%HITSOKPERDAY%", (this.UserAgentCategoriesList[i].HitsOk / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSOKPERDAYF%", (this.UserAgentCategoriesList[i].HitsOk / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%HITSCACHEDPERDAY%", (this.UserAgentCategoriesList[i].HitsCached / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSCACHEDPERDAYF%", (this.UserAgentCategoriesList[i].HitsCached / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%HITSREDIRPERDAY%", (this.UserAgentCategoriesList[i].HitsRedir / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSREDIRPERDAYF%", (this.UserAgentCategoriesList[i].HitsRedir / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%HITSERRORPERDAY%", (this.UserAgentCategoriesList[i].HitsError / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSERRORPERDAYF%", (this.UserAgentCategoriesList[i].HitsError / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%HITSPARTIALPERDAY%", (this.UserAgentCategoriesList[i].HitsPartial / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%HITSPARTIALPERDAYF%", (this.UserAgentCategoriesList[i].HitsPartial / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%BYTESSENTPERDAY%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCount).ToString());
                                        T = T.Replace("%BYTESSENTPERDAYB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCount).ToString("#,##0"));
                                        T = T.Replace("%BYTESSENTPERDAYKB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountKB).ToString("#,##0"));
                                        T = T.Replace("%BYTESSENTPERDAYMB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountMB).ToString("#,##0.0"));
                                        T = T.Replace("%BYTESSENTPERDAYGB%", (this.UserAgentCategoriesList[i].BytesSent / this.Overview.DaysCountGB).ToString("#,##0.0"));

                                        // The category's share of all crawler hits.
                                        T = T.Replace("%HITSTOTALPERCENTF%", (HT2P * this.UserAgentCategoriesList[i].HitsTotal).ToString("#,##0.00"));

                                        // The heading is appended before the crawler row that
                                        // triggered it.
                                        SB.Append(T);

                                        firstspider = true;
                                    }

                                    // In crawler rows %INDEX% is scnt, the position within the
                                    // category, not the category number CNT.
                                    LISP = LISP.Replace("%INDEX%", scnt.ToString());
                                    LISP = LISP.Replace("%INDEXF%", scnt.ToString("#,##0"));
                                    // The crawler row's %USERAGENTCATEGORY% comes from the crawler
                                    // itself, which equals the heading's category because of the
                                    // match above.
                                    LISP = LISP.Replace("%USERAGENTCATEGORY%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i2].AgentCategory));
                                    LISP = LISP.Replace("%USERAGENT%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i2].UserAgent));
                                    // Link handling matches the browser rows: exactly one of the
                                    // linked and plain forms of the name is filled.
                                    if (this.UserAgentsList[i2].InfoURL != "")
                                    {
                                        LISP = LISP.Replace("%USERAGENTLINK%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i2].UserAgent));
                                        LISP = LISP.Replace("%USERAGENTINFOURL%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i2].InfoURL));
                                        LISP = LISP.Replace("%USERAGENTNOLINK%", "");
                                    }
                                    else
                                    {
                                        LISP = LISP.Replace("%USERAGENTLINK%", "");
                                        LISP = LISP.Replace("%USERAGENTINFOURL%", "");
                                        LISP = LISP.Replace("%USERAGENTNOLINK%", System.Web.HttpUtility.HtmlEncode(this.UserAgentsList[i2].UserAgent));
                                    }

                                    LISP = LISP.Replace("%HITSTOTAL%", this.UserAgentsList[i2].HitsTotal.ToString());
                                    LISP = LISP.Replace("%HITSTOTALF%", this.UserAgentsList[i2].HitsTotal.ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSOK%", this.UserAgentsList[i2].HitsOk.ToString());
                                    LISP = LISP.Replace("%HITSOKF%", this.UserAgentsList[i2].HitsOk.ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSCACHED%", this.UserAgentsList[i2].HitsCached.ToString());
                                    LISP = LISP.Replace("%HITSCACHEDF%", this.UserAgentsList[i2].HitsCached.ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSREDIR%", this.UserAgentsList[i2].HitsRedir.ToString());
                                    LISP = LISP.Replace("%HITSREDIRF%", this.UserAgentsList[i2].HitsRedir.ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSERROR%", this.UserAgentsList[i2].HitsError.ToString());
                                    LISP = LISP.Replace("%HITSERRORF%", this.UserAgentsList[i2].HitsError.ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSPARTIAL%", this.UserAgentsList[i2].HitsPartial.ToString());
                                    LISP = LISP.Replace("%HITSPARTIALF%", this.UserAgentsList[i2].HitsPartial.ToString("#,##0"));

                                    LISP = LISP.Replace("%BYTESSENT%", this.UserAgentsList[i2].BytesSent.ToString());
                                    LISP = LISP.Replace("%BYTESSENTB%", this.UserAgentsList[i2].BytesSent.ToString("#,##0"));
                                    // Byte units follow the same rule as the other tables: KB
                                    // without decimals, MB and GB with one decimal.
                                    LISP = LISP.Replace("%BYTESSENTKB%", (this.UserAgentsList[i2].BytesSent / 1024).ToString("#,##0"));
                                    LISP = LISP.Replace("%BYTESSENTMB%", (this.UserAgentsList[i2].BytesSent / 1048576d).ToString("#,##0.0"));
                                    LISP = LISP.Replace("%BYTESSENTGB%", (this.UserAgentsList[i2].BytesSent / 1073741824d).ToString("#,##0.0"));

                                    // Per-day crawler columns divide by the same Overview fields
                                    // as the category row.
                                    LISP = LISP.Replace("%HITSTOTALPERDAY%", (this.UserAgentsList[i2].HitsTotal / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSTOTALPERDAYF%", (this.UserAgentsList[i2].HitsTotal / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSOKPERDAY%", (this.UserAgentsList[i2].HitsOk / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSOKPERDAYF%", (this.UserAgentsList[i2].HitsOk / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSCACHEDPERDAY%", (this.UserAgentsList[i2].HitsCached / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSCACHEDPERDAYF%", (this.UserAgentsList[i2].HitsCached / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSREDIRPERDAY%", (this.UserAgentsList[i2].HitsRedir / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSREDIRPERDAYF%", (this.UserAgentsList[i2].HitsRedir / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSERRORPERDAY%", (this.UserAgentsList[i2].HitsError / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSERRORPERDAYF%", (this.UserAgentsList[i2].HitsError / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%HITSPARTIALPERDAY%", (this.UserAgentsList[i2].HitsPartial / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%HITSPARTIALPERDAYF%", (this.UserAgentsList[i2].HitsPartial / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%BYTESSENTPERDAY%", (this.UserAgentsList[i2].BytesSent / this.Overview.DaysCount).ToString());
                                    LISP = LISP.Replace("%BYTESSENTPERDAYB%", (this.UserAgentsList[i2].BytesSent / this.Overview.DaysCount).ToString("#,##0"));
                                    LISP = LISP.Replace("%BYTESSENTPERDAYKB%", (this.UserAgentsList[i2].BytesSent / this.Overview.DaysCountKB).ToString("#,##0"));
                                    LISP = LISP.Replace("%BYTESSENTPERDAYMB%", (this.UserAgentsList[i2].BytesSent / this.Overview.DaysCountMB).ToString("#,##0.0"));
                                    LISP = LISP.Replace("%BYTESSENTPERDAYGB%", (this.UserAgentsList[i2].BytesSent / this.Overview.DaysCountGB).ToString("#,##0.0"));

                                    // The crawler's share of all crawler hits, on the same base as
                                    // its category heading.
                                    LISP = LISP.Replace("%HITSTOTALPERCENTF%", (HT2P * this.UserAgentsList[i2].HitsTotal).ToString("#,##0.00"));

                                    // Each crawler row is appended immediately, so rows stay
                                    // directly under their category heading.
                                    SB.Append(LISP);
                                }
                            }
                        }
                    }
                }
            }

            // Only the shared footer closes this table; no total row is read or written.
            SB.Append(XML.GetValueString("Table.Footer", ""));
        }
    }
}
