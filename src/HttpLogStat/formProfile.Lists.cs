/*
 * Lets the profile form edit the profile's ordered rule lists: lines to ignore, lines to include,
 * and watch entries for hosts, referrer sites or referrer pages, with the watch list picked by
 * cmbWatchTable. The lists in this.profile hold the data, and each Refresh method rebuilds its
 * ListView from them, putting every row's list position into Tag. Add, edit and delete handlers
 * change the profile list first and then refresh, passing the row to select. Each refresh ends by
 * calling its SelectedIndexChanged handler, which enables or disables the matching popup-menu and
 * toolbar commands. The remaining handlers test the report file name pattern, browse for a file,
 * and turn dependent controls on or off from check boxes.
 */
namespace HttpLogStat
{
    public partial class formProfile : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds lvIgnoreLines from profile.IgnoreLines, one row per rule with field caption,
        /// pattern text and a case-sensitivity column, then selects iSelIndex after limiting it to
        /// the rows that exist.
        /// </summary>
        private void RefreshIgnoreLinesList(int iSelIndex)
        {
            this.lvIgnoreLines.Items.Clear();

            System.Windows.Forms.ListViewItem lsvNewItem;
            string sFieldCaption = "";
            string sCaseSensitive = "";
            for (int iItemNr = 0; iItemNr < this.profile.IgnoreLines.Count; iItemNr++)
            {
                lsvNewItem = new System.Windows.Forms.ListViewItem();
                // Tag keeps the row's index into profile.IgnoreLines; edit and delete read it
                // back, so it must match the list position.
                lsvNewItem.Tag = iItemNr;

                // FieldID is a single char that picks which field the rule applies to; ' ' means
                // the whole line, and any unknown char gets an empty caption.
                switch (this.profile.IgnoreLines[iItemNr].FieldID)
                {
                    case ' ':
                        sFieldCaption = Lng.Str("Profile.lvIgnoreLines.FullLine", "Ganze Zeile");
                        break;
                    case 'R':
                        sFieldCaption = Lng.Str("Profile.lvIgnoreLines.Referrer", "Referrer");
                        break;
                    case 'h':
                        sFieldCaption = Lng.Str("Profile.lvIgnoreLines.Host", "Host");
                        break;
                    case 'f':
                        sFieldCaption = Lng.Str("Profile.lvIgnoreLines.Request", "Anfrage");
                        break;
                    case 'U':
                        sFieldCaption = Lng.Str("Profile.lvIgnoreLines.UserAgent", "User-Agent");
                        break;
                    default:
                        sFieldCaption = "";
                        break;
                }

                lsvNewItem.Text = sFieldCaption;
                lsvNewItem.SubItems.Add(this.profile.IgnoreLines[iItemNr].RegExPattern.ToString());
                // The column shows whether matching is case-sensitive, so a Regex built with
                // IgnoreCase shows "No" and one without it shows "Yes".
                if ((this.profile.IgnoreLines[iItemNr].RegExPattern.Options & System.Text.RegularExpressions.RegexOptions.IgnoreCase) == System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                {
                    sCaseSensitive = Lng.Str("General.No", "Nein");
                }
                else
                {
                    sCaseSensitive = Lng.Str("General.Yes", "Ja");
                }
                lsvNewItem.SubItems.Add(sCaseSensitive);

                this.lvIgnoreLines.Items.Add(lsvNewItem);
            }
            // Limits the requested row to the range that exists; e.g. after deleting row 4 of 5,
            // iSelIndex 4 with 4 rows left becomes 3. An empty list selects nothing.
            if (this.lvIgnoreLines.Items.Count > 0)
            {
                if (iSelIndex >= this.lvIgnoreLines.Items.Count)
                    iSelIndex = this.lvIgnoreLines.Items.Count - 1;
                if (iSelIndex < 0)
                    iSelIndex = 0;
                this.lvIgnoreLines.Items[iSelIndex].Focused = true;
                this.lvIgnoreLines.Items[iSelIndex].Selected = true;
            }
            // Called directly so the command states match the rebuilt list, including an empty
            // list where nothing is selected.
            lvIgnoreLines_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Edit and delete need exactly one selected row; up is off on the first row and down is
        /// off on the last, and each toolbar button copies its popup-menu item's state.
        /// </summary>
        private void lvIgnoreLines_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.pmnuIgnoreLinesEdit.Enabled = (this.lvIgnoreLines.SelectedItems.Count == 1);
            this.pmnuIgnoreLinesDelete.Enabled = this.pmnuIgnoreLinesEdit.Enabled;
            this.tbIgnoreLinesEdit.Enabled = this.pmnuIgnoreLinesEdit.Enabled;
            this.tbIgnoreLinesDelete.Enabled = this.pmnuIgnoreLinesDelete.Enabled;
            if (this.lvIgnoreLines.SelectedIndices.Count == 1)
            {
                this.pmnuIgnoreLinesUp.Enabled = (this.lvIgnoreLines.SelectedIndices[0] > 0);
                this.pmnuIgnoreLinesDown.Enabled = (this.lvIgnoreLines.SelectedIndices[0] < (this.lvIgnoreLines.Items.Count - 1));
            }
            else
            {
                this.pmnuIgnoreLinesUp.Enabled = false;
                this.pmnuIgnoreLinesDown.Enabled = false;
            }
            this.tbIgnoreLinesUp.Enabled = this.pmnuIgnoreLinesUp.Enabled;
            this.tbIgnoreLinesDown.Enabled = this.pmnuIgnoreLinesDown.Enabled;
        }
        /// <summary>
        /// A null pubIncludeIgnoreLine opens the dialog for a new rule, and pubIsInclude false
        /// marks it as an ignore rule. On OK the result is appended and the refresh selects that
        /// new last row.
        /// </summary>
        private void pmnuIgnoreLinesAdd_Click(object sender, System.EventArgs e)
        {
            formIncludeIgnoreLines frm = new formIncludeIgnoreLines();
            frm.pubIncludeIgnoreLine = null;
            frm.pubIsInclude = false;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.profile.IgnoreLines.Add(frm.pubIncludeIgnoreLine);
                RefreshIgnoreLinesList(this.profile.IgnoreLines.Count - 1);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whatever the dialog result.
            frm.Dispose();
        }
        private void pmnuIgnoreLinesEdit_Click(object sender, System.EventArgs e)
        {
            formIncludeIgnoreLines frm = new formIncludeIgnoreLines();

            // Needs exactly one selected row whose Tag holds its profile index.
            if (this.lvIgnoreLines.SelectedItems.Count != 1)
                return;
            if (this.lvIgnoreLines.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvIgnoreLines.SelectedItems[0].Tag;
            // The dialog gets the existing entry; on OK whatever it returns replaces the entry at
            // the same index, and that row is selected again.
            frm.pubIncludeIgnoreLine = this.profile.IgnoreLines[iSelIndex];
            frm.pubIsInclude = false;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.profile.IgnoreLines[iSelIndex] = frm.pubIncludeIgnoreLine;
                RefreshIgnoreLinesList(iSelIndex);
            }
            frm.Dispose();
        }
        private void pmnuIgnoreLinesDelete_Click(object sender, System.EventArgs e)
        {
            if (this.lvIgnoreLines.SelectedItems.Count != 1)
                return;
            if (this.lvIgnoreLines.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvIgnoreLines.SelectedItems[0].Tag;
            // Only Yes deletes; No and Cancel leave the list as it is.
            if (System.Windows.Forms.MessageBox.Show(Lng.Str("Profile.MsgListEntryDeleteText", "Möchten Sie den aktuellen Eintrag wirklich löschen?"), Lng.Str("Profile.MsgListEntryDeleteTitle", "Eintrag löschen"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // Any exception from RemoveAt is swallowed, so the list is rebuilt either way.
                    this.profile.IgnoreLines.RemoveAt(iSelIndex);
                }
                catch { }
                // Passes the deleted index so the next entry, which has moved into that slot, is
                // selected; the refresh clamps it when the last entry was deleted.
                RefreshIgnoreLinesList(iSelIndex);
            }
        }
        /// <summary>
        /// Moves the selected rule one place up in the ListView and in profile.IgnoreLines without
        /// rebuilding the rows. Row 0 returns at once because it can't move higher.
        /// </summary>
        private void pmnuIgnoreLinesUp_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvIgnoreLines.SelectedIndices[0];
            if (iSelIndex < 1)
                return;

            // E.g. with rows 0 to 3 and row 2 selected, row 2 is removed and inserted at 1, and
            // the row that was at 1 slides down to 2.
            System.Windows.Forms.ListViewItem lsvMovedItem = this.lvIgnoreLines.Items[iSelIndex];
            this.lvIgnoreLines.Items.RemoveAt(iSelIndex);
            this.lvIgnoreLines.Items.Insert(iSelIndex - 1, lsvMovedItem);
            // Only the two swapped rows change position, so only their Tags are rewritten; each
            // Tag keeps equal to its row index and to the entry's new place in the profile list.
            this.lvIgnoreLines.Items[iSelIndex - 1].Tag = iSelIndex - 1;
            this.lvIgnoreLines.Items[iSelIndex].Tag = iSelIndex;
            this.lvIgnoreLines.Items[iSelIndex - 1].Selected = true;
            this.lvIgnoreLines.Items[iSelIndex - 1].Focused = true;
            // The profile list gets the same remove-and-insert, so its order stays the same as the
            // rows' order.
            HlpMain.CProfileIncludeIgnoreLines objMovedEntry = this.profile.IgnoreLines[iSelIndex];
            this.profile.IgnoreLines.RemoveAt(iSelIndex);
            this.profile.IgnoreLines.Insert(iSelIndex - 1, objMovedEntry);
        }
        /// <summary>
        /// Mirror of the up move: the last row returns, otherwise the row and its profile entry
        /// swap with the next one, and both Tags are rewritten to their new indexes.
        /// </summary>
        private void pmnuIgnoreLinesDown_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvIgnoreLines.SelectedIndices[0];
            if (iSelIndex >= this.lvIgnoreLines.Items.Count - 1)
                return;

            System.Windows.Forms.ListViewItem lsvMovedItem = this.lvIgnoreLines.Items[iSelIndex];
            this.lvIgnoreLines.Items.RemoveAt(iSelIndex);
            this.lvIgnoreLines.Items.Insert(iSelIndex + 1, lsvMovedItem);
            this.lvIgnoreLines.Items[iSelIndex + 1].Tag = iSelIndex + 1;
            this.lvIgnoreLines.Items[iSelIndex].Tag = iSelIndex;
            this.lvIgnoreLines.Items[iSelIndex + 1].Selected = true;
            this.lvIgnoreLines.Items[iSelIndex + 1].Focused = true;
            HlpMain.CProfileIncludeIgnoreLines objMovedEntry = this.profile.IgnoreLines[iSelIndex];
            this.profile.IgnoreLines.RemoveAt(iSelIndex);
            this.profile.IgnoreLines.Insert(iSelIndex + 1, objMovedEntry);
        }
        /// <summary>
        /// Double-click opens the same edit dialog, which returns without doing anything unless
        /// exactly one row is selected.
        /// </summary>
        private void lvIgnoreLines_DoubleClick(object sender, System.EventArgs e)
        {
            pmnuIgnoreLinesEdit_Click(sender, e);
        }



        /// <summary>
        /// Same rebuild as for ignore rules, but it reads profile.IncludeLines and uses the
        /// lvIncludeLines caption keys; Tag again holds the index into the profile list.
        /// </summary>
        private void RefreshIncludeLinesList(int iSelIndex)
        {
            this.lvIncludeLines.Items.Clear();

            System.Windows.Forms.ListViewItem lsvNewItem;
            string sFieldCaption = "";
            string sCaseSensitive = "";
            for (int iItemNr = 0; iItemNr < this.profile.IncludeLines.Count; iItemNr++)
            {
                lsvNewItem = new System.Windows.Forms.ListViewItem();
                lsvNewItem.Tag = iItemNr;

                switch (this.profile.IncludeLines[iItemNr].FieldID)
                {
                    case ' ':
                        sFieldCaption = Lng.Str("Profile.lvIncludeLines.FullLine", "Ganze Zeile");
                        break;
                    case 'R':
                        sFieldCaption = Lng.Str("Profile.lvIncludeLines.Referrer", "Referrer");
                        break;
                    case 'h':
                        sFieldCaption = Lng.Str("Profile.lvIncludeLines.Host", "Host");
                        break;
                    case 'f':
                        sFieldCaption = Lng.Str("Profile.lvIncludeLines.Request", "Anfrage");
                        break;
                    case 'U':
                        sFieldCaption = Lng.Str("Profile.lvIncludeLines.UserAgent", "User-Agent");
                        break;
                    default:
                        sFieldCaption = "";
                        break;
                }

                lsvNewItem.Text = sFieldCaption;
                lsvNewItem.SubItems.Add(this.profile.IncludeLines[iItemNr].RegExPattern.ToString());
                // IgnoreCase set means the rule is not case-sensitive, so the column reads "No".
                if ((this.profile.IncludeLines[iItemNr].RegExPattern.Options & System.Text.RegularExpressions.RegexOptions.IgnoreCase) == System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                {
                    sCaseSensitive = Lng.Str("General.No", "Nein");
                }
                else
                {
                    sCaseSensitive = Lng.Str("General.Yes", "Ja");
                }
                lsvNewItem.SubItems.Add(sCaseSensitive);

                this.lvIncludeLines.Items.Add(lsvNewItem);
            }
            // Clamps the requested row into range before selecting it; nothing is selected when
            // the list is empty.
            if (this.lvIncludeLines.Items.Count > 0)
            {
                if (iSelIndex >= this.lvIncludeLines.Items.Count)
                    iSelIndex = this.lvIncludeLines.Items.Count - 1;
                if (iSelIndex < 0)
                    iSelIndex = 0;
                this.lvIncludeLines.Items[iSelIndex].Focused = true;
                this.lvIncludeLines.Items[iSelIndex].Selected = true;
            }
            // Updates the include-list commands for the new rows and selection.
            lvIncludeLines_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Edit and delete are on only for a single selection; up and down also depend on whether
        /// that row is first or last.
        /// </summary>
        private void lvIncludeLines_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.pmnuIncludeLinesEdit.Enabled = (this.lvIncludeLines.SelectedItems.Count == 1);
            this.pmnuIncludeLinesDelete.Enabled = this.pmnuIncludeLinesEdit.Enabled;
            this.tbIncludeLinesEdit.Enabled = this.pmnuIncludeLinesEdit.Enabled;
            this.tbIncludeLinesDelete.Enabled = this.pmnuIncludeLinesDelete.Enabled;
            if (this.lvIncludeLines.SelectedIndices.Count == 1)
            {
                this.pmnuIncludeLinesUp.Enabled = (this.lvIncludeLines.SelectedIndices[0] > 0);
                this.pmnuIncludeLinesDown.Enabled = (this.lvIncludeLines.SelectedIndices[0] < (this.lvIncludeLines.Items.Count - 1));
            }
            else
            {
                this.pmnuIncludeLinesUp.Enabled = false;
                this.pmnuIncludeLinesDown.Enabled = false;
            }
            this.tbIncludeLinesUp.Enabled = this.pmnuIncludeLinesUp.Enabled;
            this.tbIncludeLinesDown.Enabled = this.pmnuIncludeLinesDown.Enabled;
        }
        /// <summary>
        /// Same flow as adding an ignore rule, but pubIsInclude is true so the dialog treats the
        /// entry as an include rule, and the result goes to profile.IncludeLines.
        /// </summary>
        private void pmnuIncludeLinesAdd_Click(object sender, System.EventArgs e)
        {
            formIncludeIgnoreLines frm = new formIncludeIgnoreLines();
            frm.pubIncludeIgnoreLine = null;
            frm.pubIsInclude = true;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.profile.IncludeLines.Add(frm.pubIncludeIgnoreLine);
                RefreshIncludeLinesList(this.profile.IncludeLines.Count - 1);
            }
            frm.Dispose();
        }
        private void pmnuIncludeLinesEdit_Click(object sender, System.EventArgs e)
        {
            formIncludeIgnoreLines frm = new formIncludeIgnoreLines();

            // Returns unless exactly one row with an index in its Tag is selected.
            if (this.lvIncludeLines.SelectedItems.Count != 1)
                return;
            if (this.lvIncludeLines.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvIncludeLines.SelectedItems[0].Tag;
            frm.pubIncludeIgnoreLine = this.profile.IncludeLines[iSelIndex];
            frm.pubIsInclude = true;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the dialog's entry replaces the old one at the same position, and that row
                // is selected again after the rebuild.
                this.profile.IncludeLines[iSelIndex] = frm.pubIncludeIgnoreLine;
                RefreshIncludeLinesList(iSelIndex);
            }
            frm.Dispose();
        }
        private void pmnuIncludeLinesDelete_Click(object sender, System.EventArgs e)
        {
            if (this.lvIncludeLines.SelectedItems.Count != 1)
                return;
            if (this.lvIncludeLines.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvIncludeLines.SelectedItems[0].Tag;
            // Deletes only on Yes; the refresh then selects whatever entry now sits at the deleted
            // index, clamped to the last row.
            if (System.Windows.Forms.MessageBox.Show(Lng.Str("Profile.MsgListEntryDeleteText", "Möchten Sie den aktuellen Eintrag wirklich löschen?"), Lng.Str("Profile.MsgListEntryDeleteTitle", "Eintrag löschen"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    this.profile.IncludeLines.RemoveAt(iSelIndex);
                }
                catch { }
                RefreshIncludeLinesList(iSelIndex);
            }
        }
        /// <summary>
        /// Swaps the selected include row with the one above, both in the ListView and in
        /// profile.IncludeLines. Tags are fixed for the two rows that changed place, and the moved
        /// row stays selected.
        /// </summary>
        private void pmnuIncludeLinesUp_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvIncludeLines.SelectedIndices[0];
            if (iSelIndex < 1)
                return;

            System.Windows.Forms.ListViewItem lsvMovedItem = this.lvIncludeLines.Items[iSelIndex];
            this.lvIncludeLines.Items.RemoveAt(iSelIndex);
            this.lvIncludeLines.Items.Insert(iSelIndex - 1, lsvMovedItem);
            this.lvIncludeLines.Items[iSelIndex - 1].Tag = iSelIndex - 1;
            this.lvIncludeLines.Items[iSelIndex].Tag = iSelIndex;
            this.lvIncludeLines.Items[iSelIndex - 1].Selected = true;
            this.lvIncludeLines.Items[iSelIndex - 1].Focused = true;
            HlpMain.CProfileIncludeIgnoreLines objMovedEntry = this.profile.IncludeLines[iSelIndex];
            this.profile.IncludeLines.RemoveAt(iSelIndex);
            this.profile.IncludeLines.Insert(iSelIndex - 1, objMovedEntry);
        }
        /// <summary>
        /// Swaps the selected include row with the one below; the last row is left in place.
        /// </summary>
        private void pmnuIncludeLinesDown_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvIncludeLines.SelectedIndices[0];
            if (iSelIndex >= this.lvIncludeLines.Items.Count - 1)
                return;

            System.Windows.Forms.ListViewItem lsvMovedItem = this.lvIncludeLines.Items[iSelIndex];
            this.lvIncludeLines.Items.RemoveAt(iSelIndex);
            this.lvIncludeLines.Items.Insert(iSelIndex + 1, lsvMovedItem);
            this.lvIncludeLines.Items[iSelIndex + 1].Tag = iSelIndex + 1;
            this.lvIncludeLines.Items[iSelIndex].Tag = iSelIndex;
            this.lvIncludeLines.Items[iSelIndex + 1].Selected = true;
            this.lvIncludeLines.Items[iSelIndex + 1].Focused = true;
            HlpMain.CProfileIncludeIgnoreLines objMovedEntry = this.profile.IncludeLines[iSelIndex];
            this.profile.IncludeLines.RemoveAt(iSelIndex);
            this.profile.IncludeLines.Insert(iSelIndex + 1, objMovedEntry);
        }
        /// <summary>
        /// Double-click runs the edit handler.
        /// </summary>
        private void lvIncludeLines_DoubleClick(object sender, System.EventArgs e)
        {
            pmnuIncludeLinesEdit_Click(sender, e);
        }

        /// <summary>
        /// Builds a sample report period from the day before yesterday at 00:01:25 to yesterday at
        /// 23:59:45 and a placeholder log path. It formats the pattern in txtOutputName with them
        /// and shows the result with txtOutputExt appended after a dot.
        /// </summary>
        private void btnOutputNameTest_Click(object sender, System.EventArgs e)
        {
            System.DateTime dtFrom = new System.DateTime(System.DateTime.Now.AddDays(-2).Year, System.DateTime.Now.AddDays(-2).Month, System.DateTime.Now.AddDays(-2).Day, 0, 1, 25);
            System.DateTime dtTo = new System.DateTime(System.DateTime.Now.AddDays(-1).Year, System.DateTime.Now.AddDays(-1).Month, System.DateTime.Now.AddDays(-1).Day, 23, 59, 45);
            string sFilename = HlpMain.FormatReportFileName(this.txtOutputName.Text, "C:\\PATH\\LASTLOGFILE.EXT", dtFrom, dtTo);
            System.Windows.Forms.MessageBox.Show(Lng.Str("Profile.MsgTestFilenameText", "Die Ausgabe des Reports erfolgt unter dem Namen:\\w\\w{0}", sFilename + "." + this.txtOutputExt.Text), Lng.Str("Profile.MsgTestFilenameTitle", "Dateiname testen"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        /// <summary>
        /// The new watch entry goes into the list that cmbWatchTable currently picks: 0 hosts, 1
        /// referrer sites, 2 referrer pages. With any other index nothing is added, though the list
        /// is still refreshed.
        /// </summary>
        private void pmnuWatchListAdd_Click(object sender, System.EventArgs e)
        {
            formWatchEdit frm = new formWatchEdit();
            frm.pubWatchEntry = null;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                switch (this.cmbWatchTable.SelectedIndex)
                {
                    case 0:
                        this.profile.WatchedHosts.Add(frm.pubWatchEntry);
                        break;
                    case 1:
                        this.profile.WatchedReferrerSites.Add(frm.pubWatchEntry);
                        break;
                    case 2:
                        this.profile.WatchedReferrerPages.Add(frm.pubWatchEntry);
                        break;
                }
                // -1 tells RefreshWatchList to select the last row, which is the entry just added.
                RefreshWatchList(-1);
            }
            frm.Dispose();
        }
        private void pmnuWatchListEdit_Click(object sender, System.EventArgs e)
        {
            // Creating the dialog comes before the checks below.
            formWatchEdit frm = new formWatchEdit();

            if (this.lvWatchList.SelectedItems.Count != 1)
                return;
            if (this.lvWatchList.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvWatchList.SelectedItems[0].Tag;
            // The combo index picks both the list the entry is read from and, after OK, the list
            // it is written back to; it is read again after the dialog closes.
            switch (this.cmbWatchTable.SelectedIndex)
            {
                case 0:
                    frm.pubWatchEntry = this.profile.WatchedHosts[iSelIndex];
                    break;
                case 1:
                    frm.pubWatchEntry = this.profile.WatchedReferrerSites[iSelIndex];
                    break;
                case 2:
                    frm.pubWatchEntry = this.profile.WatchedReferrerPages[iSelIndex];
                    break;
            }
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                switch (this.cmbWatchTable.SelectedIndex)
                {
                    case 0:
                        this.profile.WatchedHosts[iSelIndex] = frm.pubWatchEntry;
                        break;
                    case 1:
                        this.profile.WatchedReferrerSites[iSelIndex] = frm.pubWatchEntry;
                        break;
                    case 2:
                        this.profile.WatchedReferrerPages[iSelIndex] = frm.pubWatchEntry;
                        break;
                }
                RefreshWatchList(iSelIndex);
            }
            frm.Dispose();
        }
        /// <summary>
        /// Deletes the selected entry from the list the combo picks, but only on Yes. Any exception
        /// from RemoveAt is swallowed, and the refresh selects the entry that now has the deleted
        /// index.
        /// </summary>
        private void pmnuWatchListDelete_Click(object sender, System.EventArgs e)
        {
            if (this.lvWatchList.SelectedItems.Count != 1)
                return;
            if (this.lvWatchList.SelectedItems[0].Tag == null)
                return;
            int iSelIndex = (int)this.lvWatchList.SelectedItems[0].Tag;
            if (System.Windows.Forms.MessageBox.Show(Lng.Str("Profile.MsgListEntryDeleteText", "Möchten Sie den aktuellen Eintrag wirklich löschen?"), Lng.Str("Profile.MsgListEntryDeleteTitle", "Eintrag löschen"), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    switch (this.cmbWatchTable.SelectedIndex)
                    {
                        case 0:
                            this.profile.WatchedHosts.RemoveAt(iSelIndex);
                            break;
                        case 1:
                            this.profile.WatchedReferrerSites.RemoveAt(iSelIndex);
                            break;
                        case 2:
                            this.profile.WatchedReferrerPages.RemoveAt(iSelIndex);
                            break;
                    }
                }
                catch { }
                RefreshWatchList(iSelIndex);
            }
        }
        /// <summary>
        /// Unlike the rule lists, the watch rows are not moved in place. The entry moves one place
        /// up in the chosen profile list, and the whole ListView is rebuilt from it, so every Tag
        /// is renumbered.
        /// </summary>
        private void pmnuWatchListUp_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvWatchList.SelectedIndices[0];

            switch (this.cmbWatchTable.SelectedIndex)
            {
                case 0:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedHosts[iSelIndex];
                        this.profile.WatchedHosts.RemoveAt(iSelIndex);
                        this.profile.WatchedHosts.Insert(iSelIndex - 1, objMovedEntry);
                    }
                    break;
                case 1:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedReferrerSites[iSelIndex];
                        this.profile.WatchedReferrerSites.RemoveAt(iSelIndex);
                        this.profile.WatchedReferrerSites.Insert(iSelIndex - 1, objMovedEntry);
                    }
                    break;
                case 2:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedReferrerPages[iSelIndex];
                        this.profile.WatchedReferrerPages.RemoveAt(iSelIndex);
                        this.profile.WatchedReferrerPages.Insert(iSelIndex - 1, objMovedEntry);
                    }
                    break;
            }
            // Selects the moved entry at its new position; e.g. index 3 becomes 2.
            RefreshWatchList(iSelIndex - 1);
        }
        /// <summary>
        /// Moves the entry one place down in the chosen list and rebuilds the view, selecting index
        /// iSelIndex + 1.
        /// </summary>
        private void pmnuWatchListDown_Click(object sender, System.EventArgs e)
        {
            int iSelIndex = this.lvWatchList.SelectedIndices[0];

            switch (this.cmbWatchTable.SelectedIndex)
            {
                case 0:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedHosts[iSelIndex];
                        this.profile.WatchedHosts.RemoveAt(iSelIndex);
                        this.profile.WatchedHosts.Insert(iSelIndex + 1, objMovedEntry);
                    }
                    break;
                case 1:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedReferrerSites[iSelIndex];
                        this.profile.WatchedReferrerSites.RemoveAt(iSelIndex);
                        this.profile.WatchedReferrerSites.Insert(iSelIndex + 1, objMovedEntry);
                    }
                    break;
                case 2:
                    {
                        HlpMain.CProfileWatchEntry objMovedEntry = this.profile.WatchedReferrerPages[iSelIndex];
                        this.profile.WatchedReferrerPages.RemoveAt(iSelIndex);
                        this.profile.WatchedReferrerPages.Insert(iSelIndex + 1, objMovedEntry);
                    }
                    break;
            }
            RefreshWatchList(iSelIndex + 1);
        }
        private void lvWatchList_DoubleClick(object sender, System.EventArgs e)
        {
            pmnuWatchListEdit_Click(sender, e);
        }
        /// <summary>
        /// Same enabling rules as the two rule lists, applied to the watch-list commands.
        /// </summary>
        private void lvWatchList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.pmnuWatchListEdit.Enabled = (this.lvWatchList.SelectedItems.Count == 1);
            this.pmnuWatchListDelete.Enabled = this.pmnuWatchListEdit.Enabled;
            this.tbWatchListEdit.Enabled = this.pmnuWatchListEdit.Enabled;
            this.tbWatchListDelete.Enabled = this.pmnuWatchListDelete.Enabled;
            if (this.lvWatchList.SelectedIndices.Count == 1)
            {
                this.pmnuWatchListUp.Enabled = (this.lvWatchList.SelectedIndices[0] > 0);
                this.pmnuWatchListDown.Enabled = (this.lvWatchList.SelectedIndices[0] < (this.lvWatchList.Items.Count - 1));
            }
            else
            {
                this.pmnuWatchListUp.Enabled = false;
                this.pmnuWatchListDown.Enabled = false;
            }
            this.tbWatchListUp.Enabled = this.pmnuWatchListUp.Enabled;
            this.tbWatchListDown.Enabled = this.pmnuWatchListDown.Enabled;
        }
        /// <summary>
        /// Fills lvWatchList from whichever profile list cmbWatchTable picks. Tag holds each row's
        /// index into that list, and the row iSelIndex is selected, with -1 meaning the last row.
        /// </summary>
        private void RefreshWatchList(int iSelIndex)
        {
            // Rows are cleared first, so a missing profile or an unknown combo index leaves the
            // view empty.
            this.lvWatchList.Items.Clear();

            if (this.profile == null)
                return;

            System.Collections.Generic.List<HlpMain.CProfileWatchEntry> lstListToRead;
            switch(this.cmbWatchTable.SelectedIndex)
            {
                case 0:
                    lstListToRead = this.profile.WatchedHosts;
                    break;
                case 1:
                    lstListToRead = this.profile.WatchedReferrerSites;
                    break;
                case 2:
                    lstListToRead = this.profile.WatchedReferrerPages;
                    break;
                // No matching list, for example when no combo item is selected, returns before any
                // rows are built or the command states are updated.
                default:
                    return;
            }

            // E.g. with 3 entries, -1 becomes 2; with an empty list it becomes -1, and no row is
            // selected below.
            if (iSelIndex == -1)
                iSelIndex = lstListToRead.Count - 1;

            System.Windows.Forms.ListViewItem lsvNewItem;
            string sCaseSensitive = "";
            for (int iItemNr = 0; iItemNr < lstListToRead.Count; iItemNr++)
            {
                lsvNewItem = new System.Windows.Forms.ListViewItem();
                lsvNewItem.Tag = iItemNr;

                // Watch entries show their own Caption in the first column instead of a field
                // name.
                lsvNewItem.Text = lstListToRead[iItemNr].Caption;
                lsvNewItem.SubItems.Add(lstListToRead[iItemNr].RegExPattern.ToString());
                if ((lstListToRead[iItemNr].RegExPattern.Options & System.Text.RegularExpressions.RegexOptions.IgnoreCase) == System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                {
                    sCaseSensitive = Lng.Str("General.No", "Nein");
                }
                else
                {
                    sCaseSensitive = Lng.Str("General.Yes", "Ja");
                }
                lsvNewItem.SubItems.Add(sCaseSensitive);

                this.lvWatchList.Items.Add(lsvNewItem);
            }
            // Larger indexes are cut to the last row and negative ones raised to 0, so any value
            // selects an existing row when there is one.
            if (this.lvWatchList.Items.Count > 0)
            {
                if (iSelIndex >= this.lvWatchList.Items.Count)
                    iSelIndex = this.lvWatchList.Items.Count - 1;
                if (iSelIndex < 0)
                    iSelIndex = 0;
                this.lvWatchList.Items[iSelIndex].Focused = true;
                this.lvWatchList.Items[iSelIndex].Selected = true;
            }
            lvWatchList_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Switching between hosts, referrer sites and referrer pages reloads the view and selects
        /// the first row of the new list.
        /// </summary>
        private void cmbWatchTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshWatchList(0);
        }

        /// <summary>
        /// The host format controls can be edited only while host names are shown.
        /// </summary>
        private void chkShowHostnames_CheckedChanged(object sender, System.EventArgs e)
        {
            this.lblHostFormat.Enabled = this.chkShowHostnames.Checked;
            this.txtHostFormat.Enabled = this.chkShowHostnames.Checked;
        }

        /// <summary>
        /// The open-file dialog starts from the name already typed in the box, and the box is
        /// changed only when the dialog returns OK.
        /// </summary>
        private void btnFileDescFileSel_Click(object sender, System.EventArgs e)
        {
            this.dlgOpen.Title = Lng.Str("Profile.DlgFileDescFileSelTitle", "Dateiname auswählen");
            this.dlgOpen.Filter = Lng.Str("General.Filer.All", "Alle Dateien (*.*)") + "|*.*";
            this.dlgOpen.FileName = this.txtFileDescFile.Text;
            if (this.dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtFileDescFile.Text = this.dlgOpen.FileName;
            }
        }

        /// <summary>
        /// All file-description settings, including the browse button, follow the state of
        /// chkShowFileDesc.
        /// </summary>
        private void chkShowFileDesc_CheckedChanged(object sender, System.EventArgs e)
        {
            this.lblFileDescFormat.Enabled = this.chkShowFileDesc.Checked;
            this.txtFileDescFormat.Enabled = this.chkShowFileDesc.Checked;
            this.lblFileDescFile.Enabled = this.chkShowFileDesc.Checked;
            this.txtFileDescFile.Enabled = this.chkShowFileDesc.Checked;
            this.btnFileDescFileSel.Enabled = this.chkShowFileDesc.Checked;
        }

        /// <summary>
        /// The state comes from chkLogLineSearchReplace; the search and replace labels and boxes
        /// can be used only while it is checked.
        /// </summary>
        private void chkLogLineSR_CheckedChanged(object sender, System.EventArgs e)
        {
            this.lblLogLineSearch.Enabled = this.chkLogLineSearchReplace.Checked;
            this.txtLogLineSearch.Enabled = this.chkLogLineSearchReplace.Checked;
            this.lblLogLineReplace.Enabled = this.chkLogLineSearchReplace.Checked;
            this.txtLogLineReplace.Enabled = this.chkLogLineSearchReplace.Checked;
        }

    }
}
