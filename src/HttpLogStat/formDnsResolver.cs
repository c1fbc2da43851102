/*
 * Shows a modal dialog that reports how many entries in the shared
 * DnsResolver.DnsResolverHashtable are resolved, pending or failed, and lets the user resolve
 * them, prune them, or flush the Windows DNS cache. Load copies the values in
 * HlpMain.Settings.DnsResolver into the controls, and FormClosing writes them back. Each resolve
 * button collects matching entries into DnsResolverList, sorts them, and calls
 * DnsResolver.ResolveIP one address at a time on the UI thread. Application.DoEvents keeps the
 * form responsive during that loop, so a second click on the same button can set
 * privCancelProgress. The remove button builds a filtered copy of the hashtable and swaps it in
 * only after the user confirms.
 */
#region USING DIRECTIVES   // (IntelliSense line)

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Security.Permissions;

using System.Globalization;

using HttpLogStat;

#endregion

namespace HttpLogStat
{
    public class formDnsResolver : System.Windows.Forms.Form
    {
        #region DESIGNER SOURCE
        private System.ComponentModel.IContainer components;

        // =============================================================== //
        // NOTE:                                                           //
        //  The Visual Studio Designer is used to modify this code.        //
        //  It is strongly recommended to use the Designer, because this   //
        //  is generally faster. Small adaptations might be made here, but //
        //  this is not recommended.                                       //
        // =============================================================== //

        // required by VS.NET Windows Form Designer.
        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are owned by this container. Controls are released
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // NOTE: The following procedures are required by the Windows Form Designer
        // It can be modified using the Windows Form Designer. DO NOT modify this
        // code using the code editor!

        private StatusStrip ssMain;
        private ToolStripProgressBar tspbProgress;
        private ToolStripStatusLabel tsslStatus;
        private Button btnResolve;
        private Label lblStatTotalValue;
        private Label lblStatResolvedValue;
        private Label lblStatUnresolvedValue;
        private Label lblStatErrorValue;
        private Label lblStatTotal;
        private Label lblStatResolved;
        private Label lblStatUnresolved;
        private Label lblStatError;
        private GroupBox grpStatistics;
        private Button btnResolveErrors;
        private Label lblTimeout;
        private GroupBox grpSettings;
        private Label lblMS1;
        /// <summary>
        /// Holds the per-address timeout in milliseconds that is handed to DnsResolver.ResolveIP.
        /// The designer limits it to 10–10000 in steps of 10, with 1000 as the default.
        /// </summary>
        private NumericUpDown nudTimeout;
        private Button btnClose;
        private Button btnClearSystemDnsCache;
        private CheckBox chkAutoUpdate;
        private Button btnHelp;
        private GroupBox grpRemove;
        private Label lblErrors1;
        private Label lblDays1;
        /// <summary>
        /// Holds the error-count limit, from 2 to 99 with a default of 5. Unresolved entries whose
        /// ErrorCount is above this value are pruned when the matching checkbox is ticked.
        /// </summary>
        private NumericUpDown nudRemoveUnresolvedErrorCount;
        /// <summary>
        /// Holds the age limit in days, from 2 to 999 with a default of 60. It is also the lower
        /// bound for the value loaded from settings, because NumericUpDown throws if a stored
        /// number falls outside Minimum and Maximum.
        /// </summary>
        private NumericUpDown nudRemoveResolvedDays;
        private CheckBox chkRemoveUnresolvedErrorCount;
        private CheckBox chkRemoveResolvedDays;
        private CheckBox chkRemoveUnresolvedDays;
        private Label lblDays2;
        private NumericUpDown nudRemoveUnresolvedDays;
        private Label lblRemoveUnresolved;
        private Label lblRemoveResolved;
        private Button btnRemove;
        /// <summary>
        /// btnClose carries DialogResult.Cancel and is the form's CancelButton, so both Escape and
        /// the button close the dialog through FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tspbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnResolve = new System.Windows.Forms.Button();
            this.lblStatTotalValue = new System.Windows.Forms.Label();
            this.lblStatResolvedValue = new System.Windows.Forms.Label();
            this.lblStatUnresolvedValue = new System.Windows.Forms.Label();
            this.lblStatErrorValue = new System.Windows.Forms.Label();
            this.lblStatTotal = new System.Windows.Forms.Label();
            this.lblStatResolved = new System.Windows.Forms.Label();
            this.lblStatUnresolved = new System.Windows.Forms.Label();
            this.lblStatError = new System.Windows.Forms.Label();
            this.grpStatistics = new System.Windows.Forms.GroupBox();
            this.btnResolveErrors = new System.Windows.Forms.Button();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.btnClearSystemDnsCache = new System.Windows.Forms.Button();
            this.nudTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblMS1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpRemove = new System.Windows.Forms.GroupBox();
            this.lblRemoveUnresolved = new System.Windows.Forms.Label();
            this.lblRemoveResolved = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.chkRemoveUnresolvedErrorCount = new System.Windows.Forms.CheckBox();
            this.chkRemoveUnresolvedDays = new System.Windows.Forms.CheckBox();
            this.chkRemoveResolvedDays = new System.Windows.Forms.CheckBox();
            this.lblDays2 = new System.Windows.Forms.Label();
            this.lblErrors1 = new System.Windows.Forms.Label();
            this.lblDays1 = new System.Windows.Forms.Label();
            this.nudRemoveUnresolvedDays = new System.Windows.Forms.NumericUpDown();
            this.nudRemoveUnresolvedErrorCount = new System.Windows.Forms.NumericUpDown();
            this.nudRemoveResolvedDays = new System.Windows.Forms.NumericUpDown();
            this.ssMain.SuspendLayout();
            this.grpStatistics.SuspendLayout();
            this.grpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
            this.grpRemove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveUnresolvedDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveUnresolvedErrorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveResolvedDays)).BeginInit();
            this.SuspendLayout();
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbProgress,
            this.tsslStatus});
            this.ssMain.Location = new System.Drawing.Point(0, 358);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(490, 22);
            this.ssMain.TabIndex = 2;
            // 
            // tspbProgress
            // 
            this.tspbProgress.Name = "tspbProgress";
            this.tspbProgress.Size = new System.Drawing.Size(237, 16);
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(35, 17);
            this.tsslStatus.Text = "Bereit";
            // 
            // btnResolve
            // 
            this.btnResolve.Location = new System.Drawing.Point(9, 288);
            this.btnResolve.Name = "btnResolve";
            this.btnResolve.Size = new System.Drawing.Size(231, 27);
            this.btnResolve.TabIndex = 0;
            this.btnResolve.Text = "Nicht aufgelöste Adressen auflösen";
            this.btnResolve.UseVisualStyleBackColor = true;
            this.btnResolve.Click += new System.EventHandler(this.btnResolve_Click);
            // 
            // lblStatTotalValue
            // 
            this.lblStatTotalValue.AutoSize = true;
            this.lblStatTotalValue.Location = new System.Drawing.Point(129, 18);
            this.lblStatTotalValue.Name = "lblStatTotalValue";
            this.lblStatTotalValue.Size = new System.Drawing.Size(13, 13);
            this.lblStatTotalValue.TabIndex = 4;
            this.lblStatTotalValue.Text = "0";
            this.lblStatTotalValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatResolvedValue
            // 
            this.lblStatResolvedValue.AutoSize = true;
            this.lblStatResolvedValue.Location = new System.Drawing.Point(129, 57);
            this.lblStatResolvedValue.Name = "lblStatResolvedValue";
            this.lblStatResolvedValue.Size = new System.Drawing.Size(13, 13);
            this.lblStatResolvedValue.TabIndex = 4;
            this.lblStatResolvedValue.Text = "0";
            this.lblStatResolvedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatUnresolvedValue
            // 
            this.lblStatUnresolvedValue.AutoSize = true;
            this.lblStatUnresolvedValue.Location = new System.Drawing.Point(129, 36);
            this.lblStatUnresolvedValue.Name = "lblStatUnresolvedValue";
            this.lblStatUnresolvedValue.Size = new System.Drawing.Size(13, 13);
            this.lblStatUnresolvedValue.TabIndex = 4;
            this.lblStatUnresolvedValue.Text = "0";
            this.lblStatUnresolvedValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatErrorValue
            // 
            this.lblStatErrorValue.AutoSize = true;
            this.lblStatErrorValue.Location = new System.Drawing.Point(129, 75);
            this.lblStatErrorValue.Name = "lblStatErrorValue";
            this.lblStatErrorValue.Size = new System.Drawing.Size(13, 13);
            this.lblStatErrorValue.TabIndex = 4;
            this.lblStatErrorValue.Text = "0";
            this.lblStatErrorValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatTotal
            // 
            this.lblStatTotal.AutoSize = true;
            this.lblStatTotal.Location = new System.Drawing.Point(9, 18);
            this.lblStatTotal.Name = "lblStatTotal";
            this.lblStatTotal.Size = new System.Drawing.Size(42, 13);
            this.lblStatTotal.TabIndex = 4;
            this.lblStatTotal.Text = "gesamt";
            this.lblStatTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatResolved
            // 
            this.lblStatResolved.AutoSize = true;
            this.lblStatResolved.Location = new System.Drawing.Point(9, 57);
            this.lblStatResolved.Name = "lblStatResolved";
            this.lblStatResolved.Size = new System.Drawing.Size(52, 13);
            this.lblStatResolved.TabIndex = 4;
            this.lblStatResolved.Text = "aufgelöst";
            this.lblStatResolved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatUnresolved
            // 
            this.lblStatUnresolved.AutoSize = true;
            this.lblStatUnresolved.Location = new System.Drawing.Point(9, 36);
            this.lblStatUnresolved.Name = "lblStatUnresolved";
            this.lblStatUnresolved.Size = new System.Drawing.Size(78, 13);
            this.lblStatUnresolved.TabIndex = 4;
            this.lblStatUnresolved.Text = "nicht aufgelöst";
            this.lblStatUnresolved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatError
            // 
            this.lblStatError.AutoSize = true;
            this.lblStatError.Location = new System.Drawing.Point(9, 75);
            this.lblStatError.Name = "lblStatError";
            this.lblStatError.Size = new System.Drawing.Size(78, 13);
            this.lblStatError.TabIndex = 4;
            this.lblStatError.Text = "nicht auflösbar";
            this.lblStatError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpStatistics
            // 
            this.grpStatistics.Controls.Add(this.lblStatResolved);
            this.grpStatistics.Controls.Add(this.lblStatError);
            this.grpStatistics.Controls.Add(this.lblStatTotalValue);
            this.grpStatistics.Controls.Add(this.lblStatErrorValue);
            this.grpStatistics.Controls.Add(this.lblStatTotal);
            this.grpStatistics.Controls.Add(this.lblStatUnresolved);
            this.grpStatistics.Controls.Add(this.lblStatResolvedValue);
            this.grpStatistics.Controls.Add(this.lblStatUnresolvedValue);
            this.grpStatistics.Location = new System.Drawing.Point(9, 9);
            this.grpStatistics.Name = "grpStatistics";
            this.grpStatistics.Size = new System.Drawing.Size(231, 96);
            this.grpStatistics.TabIndex = 5;
            this.grpStatistics.TabStop = false;
            this.grpStatistics.Text = "Statistik";
            // 
            // btnResolveErrors
            // 
            this.btnResolveErrors.Location = new System.Drawing.Point(249, 288);
            this.btnResolveErrors.Name = "btnResolveErrors";
            this.btnResolveErrors.Size = new System.Drawing.Size(231, 27);
            this.btnResolveErrors.TabIndex = 1;
            this.btnResolveErrors.Text = "Nicht auflösbare Adressen neu auflösen";
            this.btnResolveErrors.UseVisualStyleBackColor = true;
            this.btnResolveErrors.Click += new System.EventHandler(this.btnResolveErrors_Click);
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSize = true;
            this.lblTimeout.Location = new System.Drawing.Point(6, 21);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(49, 13);
            this.lblTimeout.TabIndex = 7;
            this.lblTimeout.Text = "Timeout:";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.chkAutoUpdate);
            this.grpSettings.Controls.Add(this.btnClearSystemDnsCache);
            this.grpSettings.Controls.Add(this.nudTimeout);
            this.grpSettings.Controls.Add(this.lblMS1);
            this.grpSettings.Controls.Add(this.lblTimeout);
            this.grpSettings.Location = new System.Drawing.Point(249, 9);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(231, 96);
            this.grpSettings.TabIndex = 8;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Einstellungen";
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.AutoSize = true;
            this.chkAutoUpdate.Location = new System.Drawing.Point(9, 45);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(209, 17);
            this.chkAutoUpdate.TabIndex = 10;
            this.chkAutoUpdate.Text = "IP-Adressen automatisch aktualisieren";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // btnClearSystemDnsCache
            // 
            this.btnClearSystemDnsCache.Location = new System.Drawing.Point(9, 66);
            this.btnClearSystemDnsCache.Name = "btnClearSystemDnsCache";
            this.btnClearSystemDnsCache.Size = new System.Drawing.Size(213, 23);
            this.btnClearSystemDnsCache.TabIndex = 9;
            this.btnClearSystemDnsCache.Text = "Windows DNS Cache leeren";
            this.btnClearSystemDnsCache.UseVisualStyleBackColor = true;
            this.btnClearSystemDnsCache.Click += new System.EventHandler(this.btnClearSystemDnsCache_Click);
            // 
            // nudTimeout
            // 
            this.nudTimeout.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTimeout.Location = new System.Drawing.Point(105, 18);
            this.nudTimeout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTimeout.Name = "nudTimeout";
            this.nudTimeout.Size = new System.Drawing.Size(60, 21);
            this.nudTimeout.TabIndex = 2;
            this.nudTimeout.ThousandsSeparator = true;
            this.nudTimeout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblMS1
            // 
            this.lblMS1.AutoSize = true;
            this.lblMS1.Location = new System.Drawing.Point(168, 21);
            this.lblMS1.Name = "lblMS1";
            this.lblMS1.Size = new System.Drawing.Size(20, 13);
            this.lblMS1.TabIndex = 7;
            this.lblMS1.Text = "ms";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = global::HttpLogStat.Properties.Resources.Ok;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(357, 324);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(123, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Schließen";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::HttpLogStat.Properties.Resources.Help;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(9, 324);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(123, 24);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "Hilfe";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpRemove
            // 
            this.grpRemove.Controls.Add(this.lblRemoveUnresolved);
            this.grpRemove.Controls.Add(this.lblRemoveResolved);
            this.grpRemove.Controls.Add(this.btnRemove);
            this.grpRemove.Controls.Add(this.chkRemoveUnresolvedErrorCount);
            this.grpRemove.Controls.Add(this.chkRemoveUnresolvedDays);
            this.grpRemove.Controls.Add(this.chkRemoveResolvedDays);
            this.grpRemove.Controls.Add(this.lblDays2);
            this.grpRemove.Controls.Add(this.lblErrors1);
            this.grpRemove.Controls.Add(this.lblDays1);
            this.grpRemove.Controls.Add(this.nudRemoveUnresolvedDays);
            this.grpRemove.Controls.Add(this.nudRemoveUnresolvedErrorCount);
            this.grpRemove.Controls.Add(this.nudRemoveResolvedDays);
            this.grpRemove.Location = new System.Drawing.Point(9, 111);
            this.grpRemove.Name = "grpRemove";
            this.grpRemove.Size = new System.Drawing.Size(471, 168);
            this.grpRemove.TabIndex = 9;
            this.grpRemove.TabStop = false;
            this.grpRemove.Text = "Adressen entfernen";
            // 
            // lblRemoveUnresolved
            // 
            this.lblRemoveUnresolved.AutoSize = true;
            this.lblRemoveUnresolved.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoveUnresolved.Location = new System.Drawing.Point(6, 66);
            this.lblRemoveUnresolved.Name = "lblRemoveUnresolved";
            this.lblRemoveUnresolved.Size = new System.Drawing.Size(188, 13);
            this.lblRemoveUnresolved.TabIndex = 4;
            this.lblRemoveUnresolved.Text = "Nicht auflösbare Adressen entfernen:";
            // 
            // lblRemoveResolved
            // 
            this.lblRemoveResolved.AutoSize = true;
            this.lblRemoveResolved.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoveResolved.Location = new System.Drawing.Point(6, 21);
            this.lblRemoveResolved.Name = "lblRemoveResolved";
            this.lblRemoveResolved.Size = new System.Drawing.Size(162, 13);
            this.lblRemoveResolved.TabIndex = 4;
            this.lblRemoveResolved.Text = "Aufgelöste Adressen entfernen:";
            // 
            // btnRemove
            // 
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemove.Location = new System.Drawing.Point(135, 135);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(201, 24);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Adressen jetzt löschen";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // chkRemoveUnresolvedErrorCount
            // 
            this.chkRemoveUnresolvedErrorCount.AutoSize = true;
            this.chkRemoveUnresolvedErrorCount.Location = new System.Drawing.Point(18, 108);
            this.chkRemoveUnresolvedErrorCount.Name = "chkRemoveUnresolvedErrorCount";
            this.chkRemoveUnresolvedErrorCount.Size = new System.Drawing.Size(162, 17);
            this.chkRemoveUnresolvedErrorCount.TabIndex = 3;
            this.chkRemoveUnresolvedErrorCount.Text = "Nicht auflösbar bei mehr als:";
            this.chkRemoveUnresolvedErrorCount.UseVisualStyleBackColor = true;
            this.chkRemoveUnresolvedErrorCount.CheckedChanged += new System.EventHandler(this.chkRemoveUnresolvedErrorCount_CheckedChanged);
            // 
            // chkRemoveUnresolvedDays
            // 
            this.chkRemoveUnresolvedDays.AutoSize = true;
            this.chkRemoveUnresolvedDays.Location = new System.Drawing.Point(18, 84);
            this.chkRemoveUnresolvedDays.Name = "chkRemoveUnresolvedDays";
            this.chkRemoveUnresolvedDays.Size = new System.Drawing.Size(185, 17);
            this.chkRemoveUnresolvedDays.TabIndex = 3;
            this.chkRemoveUnresolvedDays.Text = "Letzte Verwendung vor mehr als:";
            this.chkRemoveUnresolvedDays.UseVisualStyleBackColor = true;
            this.chkRemoveUnresolvedDays.CheckedChanged += new System.EventHandler(this.chkRemoveUnresolvedDays_CheckedChanged);
            // 
            // chkRemoveResolvedDays
            // 
            this.chkRemoveResolvedDays.AutoSize = true;
            this.chkRemoveResolvedDays.Location = new System.Drawing.Point(18, 39);
            this.chkRemoveResolvedDays.Name = "chkRemoveResolvedDays";
            this.chkRemoveResolvedDays.Size = new System.Drawing.Size(185, 17);
            this.chkRemoveResolvedDays.TabIndex = 3;
            this.chkRemoveResolvedDays.Text = "Letzte Verwendung vor mehr als:";
            this.chkRemoveResolvedDays.UseVisualStyleBackColor = true;
            this.chkRemoveResolvedDays.CheckedChanged += new System.EventHandler(this.chkRemoveResolvedDays_CheckedChanged);
            // 
            // lblDays2
            // 
            this.lblDays2.AutoSize = true;
            this.lblDays2.Location = new System.Drawing.Point(339, 84);
            this.lblDays2.Name = "lblDays2";
            this.lblDays2.Size = new System.Drawing.Size(37, 13);
            this.lblDays2.TabIndex = 2;
            this.lblDays2.Text = "Tagen";
            // 
            // lblErrors1
            // 
            this.lblErrors1.AutoSize = true;
            this.lblErrors1.Location = new System.Drawing.Point(339, 108);
            this.lblErrors1.Name = "lblErrors1";
            this.lblErrors1.Size = new System.Drawing.Size(57, 13);
            this.lblErrors1.TabIndex = 2;
            this.lblErrors1.Text = "Versuchen";
            // 
            // lblDays1
            // 
            this.lblDays1.AutoSize = true;
            this.lblDays1.Location = new System.Drawing.Point(339, 42);
            this.lblDays1.Name = "lblDays1";
            this.lblDays1.Size = new System.Drawing.Size(37, 13);
            this.lblDays1.TabIndex = 2;
            this.lblDays1.Text = "Tagen";
            // 
            // nudRemoveUnresolvedDays
            // 
            this.nudRemoveUnresolvedDays.Location = new System.Drawing.Point(288, 81);
            this.nudRemoveUnresolvedDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudRemoveUnresolvedDays.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudRemoveUnresolvedDays.Name = "nudRemoveUnresolvedDays";
            this.nudRemoveUnresolvedDays.Size = new System.Drawing.Size(48, 21);
            this.nudRemoveUnresolvedDays.TabIndex = 0;
            this.nudRemoveUnresolvedDays.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // nudRemoveUnresolvedErrorCount
            // 
            this.nudRemoveUnresolvedErrorCount.Location = new System.Drawing.Point(288, 105);
            this.nudRemoveUnresolvedErrorCount.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudRemoveUnresolvedErrorCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudRemoveUnresolvedErrorCount.Name = "nudRemoveUnresolvedErrorCount";
            this.nudRemoveUnresolvedErrorCount.Size = new System.Drawing.Size(48, 21);
            this.nudRemoveUnresolvedErrorCount.TabIndex = 0;
            this.nudRemoveUnresolvedErrorCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nudRemoveResolvedDays
            // 
            this.nudRemoveResolvedDays.Location = new System.Drawing.Point(288, 39);
            this.nudRemoveResolvedDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudRemoveResolvedDays.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudRemoveResolvedDays.Name = "nudRemoveResolvedDays";
            this.nudRemoveResolvedDays.Size = new System.Drawing.Size(48, 21);
            this.nudRemoveResolvedDays.TabIndex = 0;
            this.nudRemoveResolvedDays.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // formDnsResolver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(490, 380);
            this.Controls.Add(this.grpRemove);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.grpStatistics);
            this.Controls.Add(this.btnResolveErrors);
            this.Controls.Add(this.btnResolve);
            this.Controls.Add(this.ssMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formDnsResolver";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DNS-Auflösung verwalten";
            this.Load += new System.EventHandler(this.formDnsResolver_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formDnsResolver_FormClosing);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.grpStatistics.ResumeLayout(false);
            this.grpStatistics.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
            this.grpRemove.ResumeLayout(false);
            this.grpRemove.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveUnresolvedDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveUnresolvedErrorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRemoveResolvedDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// Is true while a resolve loop is running. It makes the active resolve button act as
        /// Cancel and makes FormClosing refuse to close.
        /// </summary>
        private bool privResolvingInProgress = false;
        /// <summary>
        /// Is set by a second click on the running resolve button. The loop checks it only after
        /// the current ResolveIP call returns, so cancelling can take up to one timeout.
        /// </summary>
        private bool privCancelProgress = false;

        #region LNG: Multilanguage
        /// <summary>Initializes all controls to the configured language.</summary>
        private void UpdateLanguage()
        {
            // Sets the font from the language data before any text is assigned, so the new texts
            // are laid out in that font.
            int i;
            try
            {
                i = Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
            }
            catch
            {
                // A missing or non-integer size such as "8.5" makes Convert.ToInt32 throw, and the
                // size falls back to 8.
                i = 8;
            }
            this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), i);

            this.Text = Lng.Str("DnsResolver.Title", "DNS-Auflösung verwalten");

            grpStatistics.Text = Lng.Str("DnsResolver.grpStatistics", "Satistik");
            lblStatTotal.Text = Lng.Str("DnsResolver.lblStatTotal", "Gesamt:");
            lblStatUnresolved.Text = Lng.Str("DnsResolver.lblStatUnresolved", "Nicht aufgelöst:");
            lblStatResolved.Text = Lng.Str("DnsResolver.lblStatResolved", "Aufgelöst:");
            lblStatError.Text = Lng.Str("DnsResolver.lblStatError", "Nicht auflösbar:");

            grpSettings.Text = Lng.Str("DnsResolver.grpSettings", "Einstellungen");
            lblTimeout.Text = Lng.Str("DnsResolver.lblTimeout", "Timeout:");
            lblMS1.Text = Lng.Str("DnsResolver.lblMS", "ms");
            chkAutoUpdate.Text = Lng.Str("DnsResolver.chkAutoUpdate", "IP-Adressen automatisch aktualisieren");
            btnClearSystemDnsCache.Text = Lng.Str("DnsResolver.btnClearSystemDnsCache", "Windows DNS Cache leeren");

            grpRemove.Text = Lng.Str("DnsResolver.grpRemove", "Adressen entfernen");
            lblRemoveResolved.Text = Lng.Str("DnsResolver.lblRemoveResolved", "Aufgelöste Adressen entfernen:");
            chkRemoveResolvedDays.Text = Lng.Str("DnsResolver.chkRemoveResolvedDays", "Letzte Verwendung war vor mehr als");
            lblRemoveUnresolved.Text = Lng.Str("DnsResolver.lblRemoveUnresolved", "Nicht auflösbare Adressen entfernen:");
            chkRemoveUnresolvedDays.Text = Lng.Str("DnsResolver.chkRemoveUnresolvedDays", "Letzte Verwendung war vor mehr als");
            chkRemoveUnresolvedErrorCount.Text = Lng.Str("DnsResolver.chkRemoveUnresolvedErrorCount", "Nicht auflösbar bei mehr als");
            btnRemove.Text = Lng.Str("DnsResolver.btnRemove", "Adressen jetzt entfernen");
            // Both day labels read the same key, so they always show identical text.
            lblDays1.Text = Lng.Str("DnsResolver.lblDays", "Tagen");
            lblDays2.Text = Lng.Str("DnsResolver.lblDays", "Tagen");
            lblErrors1.Text = Lng.Str("DnsResolver.lblErrors", "Versuchen");

            btnResolve.Text = Lng.Str("DnsResolver.btnResolve", "Nicht aufgelöste Adressen auflösen");
            btnResolveErrors.Text = Lng.Str("DnsResolver.btnResolveErrors", "Nicht auflösbare Adressen neu auflösen");
            // Resets the status text to the same "ready" string that the resolve loops restore in
            // their finally blocks.
            tsslStatus.Text =  Lng.Str("DnsResolver.tsslStatus.Ready", "Bereit");
                        
            btnHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
            btnClose.Text = Lng.Str("General.Button.Close", "Schließen");
        }
        #endregion LNG


        #region DNS RESOLVER LIST

        /// <summary>A list containing all DNS results of unresolved adresses.</summary>
        private List<DnsResolver.CDnsEntry> DnsResolverList = new List<DnsResolver.CDnsEntry>();

        /// <summary>Sorts the list of all dns resolver results.</summary>
        /// <param name="sFieldName">The field to sort the list after.</param>
        public bool DnsResolverListSort(string sFieldName)
        {
            // Any exception raised while sorting is swallowed and reported only through the false
            // return value.
            try
            {
                DnsResolverListComparer cmpr = new DnsResolverListComparer(sFieldName);
                DnsResolverList.Sort(cmpr);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Orders entries for the resolve loops. An unknown field name makes every pair compare as
        /// equal, which leaves the order to List.Sort's unstable algorithm.
        /// </summary>
        internal class DnsResolverListComparer : IComparer<DnsResolver.CDnsEntry>
        {
            private string privFieldName = "";

            public DnsResolverListComparer(string sFieldName)
            {
                privFieldName = sFieldName;
            }
            public int Compare(DnsResolver.CDnsEntry x, DnsResolver.CDnsEntry y)
            {
                switch (privFieldName)
                {
                    // Sorts oldest LastSeen first. Entries with the same LastSeen are ordered by
                    // IPAddress descending, since y is compared to x.
                    case "LASTSEEN":
                        if (x.LastSeen == y.LastSeen)
                            return y.IPAddress.CompareTo(x.IPAddress);
                        return x.LastSeen.CompareTo(y.LastSeen);

                    // Sorts fewest errors first, so addresses that failed least often are retried
                    // before the others. Ties put the most recently seen entry first.
                    case "DEFAULT_ERROR":
                        if (x.ErrorCount == y.ErrorCount)
                            return y.LastSeen.CompareTo(x.LastSeen);
                        return x.ErrorCount.CompareTo(y.ErrorCount);
                }
                return 0;
            }
        }
        #endregion DNS RESOLVER LIST


        #region FORM EVENTS

        /// <summary>Creates a new formDnsResolver window.</summary>
        public formDnsResolver()
        {
            InitializeComponent();
        }
        /// <summary>Gets executed right before the form is displayed.</summary>
        private void formDnsResolver_Load(object sender, EventArgs e)
        {
            // UpdateControlActivation is called explicitly after the checkboxes are set, because
            // CheckedChanged fires only when the value actually changes. A stored false on an
            // unchecked box would otherwise leave the numeric fields in their designer state.
            UpdateLanguage();
            tspbProgress.Visible = false;

            chkAutoUpdate.Checked = HlpMain.Settings.DnsResolver.AutoUpdate;
            nudTimeout.Value = HlpMain.Settings.DnsResolver.Timeout;
            chkRemoveResolvedDays.Checked = HlpMain.Settings.DnsResolver.RemoveResolvedDaysEnabled;
            nudRemoveResolvedDays.Value = HlpMain.Settings.DnsResolver.RemoveResolvedDays;
            chkRemoveUnresolvedDays.Checked = HlpMain.Settings.DnsResolver.RemoveUnresolvedDaysEnabled;
            nudRemoveUnresolvedDays.Value = HlpMain.Settings.DnsResolver.RemoveUnresolvedDays;
            chkRemoveUnresolvedErrorCount.Checked = HlpMain.Settings.DnsResolver.RemoveUnresolvedErrorCountEnabled;
            nudRemoveUnresolvedErrorCount.Value = HlpMain.Settings.DnsResolver.RemoveUnresolvedErrorCount;
            UpdateControlActivation();

            // Fills the counters and decides whether each resolve button is usable.
            UpdateStatistics();
        }

        /// <summary>Gets called before the formDnsResolver window is being closed.</summary>
        private void formDnsResolver_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked while a loop runs. The close button is disabled during that time,
            // so this path covers the window's close box.
            if (privResolvingInProgress)
            {
                e.Cancel = true;
                return;
            }

            // Runs on every close that is not cancelled, including Escape. The decimal values are
            // truncated to int, which is exact because each field has no decimal places.
            HlpMain.Settings.DnsResolver.AutoUpdate = chkAutoUpdate.Checked;
            HlpMain.Settings.DnsResolver.Timeout = (int) nudTimeout.Value;
            HlpMain.Settings.DnsResolver.RemoveResolvedDaysEnabled = chkRemoveResolvedDays.Checked;
            HlpMain.Settings.DnsResolver.RemoveResolvedDays = (int)nudRemoveResolvedDays.Value;
            HlpMain.Settings.DnsResolver.RemoveUnresolvedDaysEnabled = chkRemoveUnresolvedDays.Checked;
            HlpMain.Settings.DnsResolver.RemoveUnresolvedDays = (int)nudRemoveUnresolvedDays.Value;
            HlpMain.Settings.DnsResolver.RemoveUnresolvedErrorCountEnabled = chkRemoveUnresolvedErrorCount.Checked;
            HlpMain.Settings.DnsResolver.RemoveUnresolvedErrorCount = (int)nudRemoveUnresolvedErrorCount.Value;
        }


        /// <summary>Clears the Windows internal dns cache.</summary>
        private void btnClearSystemDnsCache_Click(object sender, EventArgs e)
        {
            string s;
            try
            {
                // Runs "ipconfig /flushdns" through cmd.exe without a window and shows its console
                // output to the user.
                Process p = new Process();
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.Arguments = "/C ipconfig /flushdns";
                p.StartInfo.CreateNoWindow = true;

                p.Start();
                // Reads the whole output before WaitForExit, so the child process cannot stall on
                // a full output pipe. The wait is capped at 10 seconds.
                s = p.StandardOutput.ReadToEnd();
                p.WaitForExit(10000);
                p.Close();

                // unicode to ansi
                byte[] b = Encoding.Default.GetBytes(s);
                Encoding ansiEnc = System.Text.Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
                b = Encoding.Convert(ansiEnc, Encoding.Default, b);
                s = Encoding.Default.GetString(b);

            }
            catch (Exception ex)
            {
                // If the process cannot be started or read, the exception message is placed into
                // the localized error text instead of showing the output.
                s = Lng.Str("DnsResolver.MsgClearSystemDnsCacheErrText", "Der Windows DNS Cache konnte nicht geleert werden.\r\n\r\nFehler:\r\n{0}", ex.Message);
            }

            MessageBox.Show(
                s,
                Lng.Str("DnsResolver.MsgClearSystemDnsCacheTitle", "Windows DNS Cache leeren")
                );
        }

        /// <summary>Removes unresolved/unresolvable dns results.</summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Builds a filtered copy instead of deleting in place. This avoids changing the
            // hashtable while enumerating it and leaves the original intact if the user declines.
            Cursor = Cursors.WaitCursor;
            Hashtable newHashtable = new Hashtable();
            DnsResolver.CDnsEntry myDnsEntry;
            DateTime dtTreshholdDateTimeResolved;
            DateTime dtTreshholdDateTimeUnresolved;
            int iOldCount;
            int iNewCount;


            // Thresholds are measured from the current UTC time, as LastSeen is stored. A value of 60
            // removes entries whose LastSeen is more than 60 × 24 hours ago.
            dtTreshholdDateTimeResolved = DateTime.UtcNow.Subtract(new TimeSpan((int)nudRemoveResolvedDays.Value, 0, 0, 0));
            dtTreshholdDateTimeUnresolved = DateTime.UtcNow.Subtract(new TimeSpan((int)nudRemoveUnresolvedDays.Value, 0, 0, 0));

            foreach (DictionaryEntry hash in DnsResolver.DnsResolverHashtable)
            {
                myDnsEntry = (DnsResolver.CDnsEntry)hash.Value;
                // Keeps an entry here unless it is resolved, the resolved-age check is on, and its
                // LastSeen is before the threshold. For example, with 60 days an entry last seen
                // 61 days ago is dropped.
                if (
                    myDnsEntry.Resolved == false ||
                    chkRemoveResolvedDays.Checked == false ||
                    myDnsEntry.LastSeen >= dtTreshholdDateTimeResolved)
                {
                    // Resolved entries that survived the first test are always kept. Any
                    // unresolved entry, including one with ErrorCount 0, is kept only if it passes
                    // every enabled check: not older than the unresolved threshold and, with the
                    // limit 5, an ErrorCount of at most 5.
                    if (
                        myDnsEntry.Resolved == true ||
                        (
                            (
                                chkRemoveUnresolvedDays.Checked == false ||
                                myDnsEntry.LastSeen >= dtTreshholdDateTimeUnresolved
                            ) &&
                            (
                                chkRemoveUnresolvedErrorCount.Checked == false ||
                                myDnsEntry.ErrorCount <= Convert.ToInt32(nudRemoveUnresolvedErrorCount.Value)
                            )
                        )
                    )
                    {
                        newHashtable.Add(hash.Key, myDnsEntry);
                    }
                }
            }
            iOldCount = DnsResolver.DnsResolverHashtable.Count;
            iNewCount = newHashtable.Count;

            // Equal counts mean no entry matched, so nothing is offered for replacement.
            if (iOldCount == iNewCount)
            {
                MessageBox.Show("Es wurden keine Adressen gefunden, die einem der angegebenen Kriterien entsprechen.", "Adressen löschen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The number shown is the difference between the two counts. For example, 120
                // entries before and 100 after reports 20.
                if (MessageBox.Show("Es wurden " + (iOldCount - iNewCount).ToString() + " Adressen gelöscht.\r\nMöchten Sie diese Änderung jetzt übernehmen?", "Adressen löschen", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Replaces the shared table reference. Statistics are refreshed only after the
                    // swap, so the labels match the accepted table.
                    DnsResolver.DnsResolverHashtable = newHashtable;
                    UpdateStatistics();
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>Starts resolving unresolved dns results.</summary>
        private void btnResolve_Click(object sender, EventArgs e)
        {
            // The loop below calls Application.DoEvents, so this handler can be entered again by a
            // click while it runs. That re-entry becomes the cancel request.
            if (privResolvingInProgress)
            {
                privCancelProgress = true;
                return;
            }
            privResolvingInProgress = true;
            privCancelProgress = false;
            // Disables every other action that could close the form, change settings or replace
            // the hashtable during the loop. This button stays enabled so it can serve as Cancel.
            btnClose.Enabled = false;
            btnResolveErrors.Enabled = false;
            grpSettings.Enabled = false;
            grpRemove.Enabled = false;

            // switch button function
            btnResolve.Text = Lng.Str("DnsResolver.btnResolveCancel", "Cancel");
            // Repaints at once because the UI thread stays busy inside the loop.
            btnResolve.Refresh();

            try
            {
                Cursor = Cursors.AppStarting;
                DnsResolverList.Clear();

                // get list
                DnsResolver.CDnsEntry myDnsEntry;
                foreach (DictionaryEntry hash in DnsResolver.DnsResolverHashtable)
                {
                    myDnsEntry = (DnsResolver.CDnsEntry)hash.Value;
                    // Picks unresolved entries with no recorded errors, leaving entries that have
                    // failed to btnResolveErrors_Click.
                    if (myDnsEntry.Resolved == false && myDnsEntry.ErrorCount <= 0)
                    {
                        DnsResolverList.Add(myDnsEntry);
                    }
                }

                // sort
                DnsResolverListSort("LASTSEEN");


                // show progress
                tspbProgress.Visible = true;
                tspbProgress.Value = 0;
                // The per-address share of a 0–100 bar. For example, 4 entries give 25 per step,
                // so the bar reads 25, 50, 75 and 100. With no entries the loop body never runs.
                double dIncrement = 100.0 / DnsResolverList.Count;
                double dProgress = 0;

                for (int i = 0; i < DnsResolverList.Count; i++)
                {
                    myDnsEntry = DnsResolverList[i];

                    // The entry is passed only as its address. Any result is assumed to be
                    // recorded by DnsResolver.ResolveIP, and this form then reads the counts back
                    // through UpdateStatistics.
                    DnsResolver.ResolveIP(myDnsEntry.IPAddress, (int)nudTimeout.Value);
                    Application.DoEvents();

                    // show progress
                    dProgress = dProgress + dIncrement;
                    tspbProgress.Value = (int)dProgress;
                    // The count shown includes the address just resolved, so the last one is "N of N".
                    // The two numbers are passed as one argument joined by a NUL character, which
                    // Lng.Str is expected to split into {0} and {1}.
                    tsslStatus.Text = Lng.Str("DnsResolver.tsslStatus.Progress", "{0} von {1}", (i + 1).ToString("#,##0") + "\0" + DnsResolverList.Count.ToString("#,##0"));
                    ssMain.Refresh();

                    if (privCancelProgress)
                        break;

                    // flush message buffer
                    Application.DoEvents();
                }
            }
            finally
            {
                // Runs on normal end, cancel or exception, so the form is never left locked in
                // resolving mode.
                tspbProgress.Visible = false;
                tsslStatus.Text = Lng.Str("DnsResolver.tsslStatus.Ready", "Bereit");
                // switch button function
                btnResolve.Text = Lng.Str("DnsResolver.btnResolve", "Nicht aufgelöste Adressen auflösen");

                privResolvingInProgress = false;
                btnClose.Enabled = true;
                btnResolveErrors.Enabled = true;
                grpRemove.Enabled = true;
                grpSettings.Enabled = true;

                // Runs after the buttons are re-enabled, so the fresh counts decide the final
                // Enabled state of both resolve buttons.
                UpdateStatistics();
                Cursor = Cursors.Default;
            }
        }


        /// <summary>Starts resolving unresolvable dns results.</summary>
        private void btnResolveErrors_Click(object sender, EventArgs e)
        {
            // Mirrors btnResolve_Click with the roles of the two resolve buttons swapped. Re-entry
            // through DoEvents sets the cancel flag.
            if (privResolvingInProgress)
            {
                privCancelProgress = true;
                return;
            }
            privResolvingInProgress = true;
            privCancelProgress = false;
            btnClose.Enabled = false;
            btnResolve.Enabled = false;
            grpSettings.Enabled = false;
            grpRemove.Enabled = false;

            // switch button function
            btnResolveErrors.Text = Lng.Str("DnsResolver.btnResolveCancel", "Cancel");
            btnResolveErrors.Refresh();

            try
            {
                Cursor = Cursors.AppStarting;
                DnsResolverList.Clear();

                // get list
                DnsResolver.CDnsEntry myDnsEntry;
                foreach (DictionaryEntry hash in DnsResolver.DnsResolverHashtable)
                {
                    myDnsEntry = (DnsResolver.CDnsEntry)hash.Value;
                    // Selects only unresolved entries that already have at least one failed
                    // attempt.
                    if (myDnsEntry.Resolved == false && myDnsEntry.ErrorCount > 0)
                    {
                        DnsResolverList.Add(myDnsEntry);
                    }
                }

                // sort
                DnsResolverListSort("DEFAULT_ERROR");


                // show progress
                tspbProgress.Visible = true;
                tspbProgress.Value = 0;
                // Uses the same progress arithmetic as the other loop: 100 divided by the entry
                // count, added once per address.
                double dIncrement = 100.0 / DnsResolverList.Count;
                double dProgress = 0;

                for (int i = 0; i < DnsResolverList.Count; i++)
                {
                    myDnsEntry = DnsResolverList[i];

                    DnsResolver.ResolveIP(myDnsEntry.IPAddress, (int)nudTimeout.Value);
                    Application.DoEvents();

                    // show progress
                    dProgress = dProgress + dIncrement;
                    tspbProgress.Value = (int)dProgress;
                    tsslStatus.Text = Lng.Str("DnsResolver.tsslStatus.Progress", "{0} von {1}", (i + 1).ToString("#,##0") + "\0" + DnsResolverList.Count.ToString("#,##0"));
                    ssMain.Refresh();

                    if (privCancelProgress)
                        break;

                    // flush message buffer
                    Application.DoEvents();
                }
            }
            finally
            {
                tspbProgress.Visible = false;
                tsslStatus.Text =  Lng.Str("DnsResolver.tsslStatus.Ready", "Bereit");
                // switch button function
                btnResolveErrors.Text = Lng.Str("DnsResolver.btnResolveErrors", "Nicht auflösbare Adressen neu auflösen");

                privResolvingInProgress = false;
                btnClose.Enabled = true;
                btnResolve.Enabled = true;
                grpRemove.Enabled = true;
                grpSettings.Enabled = true;

                // Recomputes the counts so both resolve buttons reflect what is left after the
                // retries.
                UpdateStatistics();
                Cursor = Cursors.Default;
            }
        }


        /// <summary>Opens the local help file via html help.</summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // open help file
            string file = Fnc.ExpandEnvVars(Lng.Str("Language.HelpFile", HlpMain.Settings.Config.AppPath + "HttpLogStat.chm"));
            // The language can name its own help file, with environment variables expanded. If
            // that file does not exist, the default file in the application path is used.
            if (!File.Exists(file))
                file = HlpMain.Settings.Config.AppPath + "HttpLogStat.chm";

            string param = "dnsresolver.html";
            if (param != "")
                param = "::/" + param;
            try
            {
                Process myProcess = new Process();

                myProcess.StartInfo.FileName = "hh.exe";
                // Builds "file.chm::/dnsresolver.html" in quotes, which hh.exe uses to open that
                // topic inside the compiled help file.
                myProcess.StartInfo.Arguments = "\"" + file + param + "\"";
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                myProcess.StartInfo.UseShellExecute = true;

                myProcess.Start();
            }
            catch
            {
                // A failed start of hh.exe shows the resolved file path in a stop message.
                MessageBox.Show(
                    this,
                    Lng.Str("General.MsgNoHelpText", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", file),
                    Lng.Str("General.MsgNoHelpTitle", "Keine Hilfe verfügbar"),
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void chkRemoveResolvedDays_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlActivation();
        }

        private void chkRemoveUnresolvedDays_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlActivation();
        }

        private void chkRemoveUnresolvedErrorCount_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlActivation();
        }

        /// <summary>Updates all controls.</summary>
        private void UpdateControlActivation()
        {
            nudRemoveResolvedDays.Enabled = chkRemoveResolvedDays.Checked;
            nudRemoveUnresolvedDays.Enabled = chkRemoveUnresolvedDays.Checked;
            nudRemoveUnresolvedErrorCount.Enabled = chkRemoveUnresolvedErrorCount.Checked;
            // The remove button is enabled when at least one criterion is ticked. With none
            // ticked, btnRemove_Click would keep every entry.
            btnRemove.Enabled = chkRemoveResolvedDays.Checked | chkRemoveUnresolvedDays.Checked | chkRemoveUnresolvedErrorCount.Checked;
        }

        #endregion FORM EVENTS

        /// <summary>
        /// Shows the four counters with thousands grouping from the current culture, so 12345
        /// appears as "12,345" or "12.345". Each resolve button is enabled only when its category
        /// has at least one entry.
        /// </summary>
        private void UpdateStatistics()
        {
            DnsResolver.CStatistics stat = DnsResolver.GetStatistics();
            lblStatTotalValue.Text = stat.Total.ToString("#,##0");
            lblStatResolvedValue.Text = stat.Resolved.ToString("#,##0");
            lblStatUnresolvedValue.Text = stat.Unresolved.ToString("#,##0");
            lblStatErrorValue.Text = stat.Errors.ToString("#,##0");
            btnResolve.Enabled = (stat.Unresolved > 0);
            btnResolveErrors.Enabled = (stat.Errors > 0);
        }

    }
}
