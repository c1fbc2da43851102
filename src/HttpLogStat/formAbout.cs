/*
 * Shows a fixed-size About dialog for the application, filled at load time with product details
 * read from the executing assembly's file version info and texts looked up through Lng with
 * built-in German fallbacks. The Load handler sets fonts and labels and lays out the license label
 * and Ok button. It then builds a shared CSS block and renders HTML pages into embedded WebBrowser
 * controls. Link clicks inside those pages are cancelled and handed to the shell, so they open in
 * the system's default browser or mail client. Each browser's document is titled with the
 * control's name, which lets a focus-lost handler find the browser and reset its zoom.
 */
namespace HttpLogStat
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Web;
    using System.Windows.Forms;
    using HttpLogStat.Properties;

    /// <summary>
    /// Info dialog.
    /// </summary>
    public class formAbout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Product version with trailing ".0" groups removed, set in Load and reused in the version
        /// label and the translator mail subject.
        /// </summary>
        private string priv_VersionString = "";
        /// <summary>
        /// Version info of the executing assembly's file, read in Load; ProductName, Comments and
        /// LegalCopyright feed the labels and page texts.
        /// </summary>
        private FileVersionInfo priv_FVI = null;
        /// <summary>
        /// Current language name, or Lng.DefaultLanguageName when no language is set, shown next to
        /// the flag on the credits page.
        /// </summary>
        private string priv_LanguageName = "";
        /// <summary>
        /// True when the language name equals the default name; it selects the hard-coded German
        /// page texts and the fixed translator details.
        /// </summary>
        private bool priv_IsLanguageGerman = true;
        /// <summary>
        /// CSS embedded in every generated page; PrepareInternalHTML must fill it before any
        /// SetHtmlContent method runs, or the pages get an empty style block.
        /// </summary>
        private string priv_HtmlInternalStyle = "";
        /// <summary>
        /// Tooltip text for the links on the internal page.
        /// </summary>
        private string priv_HtmlLinkTitle = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlInfoTop;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Label lblProductDescription;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Panel pnlInfoLine;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TabControl tcInfo;
        private System.Windows.Forms.TabPage tabSponsor;
        private System.Windows.Forms.TabPage tabCredits;
        private System.Windows.Forms.WebBrowser wbCredits;
        private System.Windows.Forms.WebBrowser wbSponsor;
        private System.Windows.Forms.TabPage tabIntern;
        private System.Windows.Forms.WebBrowser wbIntern;

        /// <summary>
        /// Constructor - Initializes a new instance of the formAbout class.
        /// </summary>
        public formAbout()
        {
            // Creates and wires all controls; the Load handler depends on them existing.
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only base
            // disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region -- Windows Forms Designer generated code -----

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAbout));
            this.pnlInfoTop = new System.Windows.Forms.Panel();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.lblProductDescription = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.pnlInfoLine = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.tcInfo = new System.Windows.Forms.TabControl();
            this.tabSponsor = new System.Windows.Forms.TabPage();
            this.wbSponsor = new System.Windows.Forms.WebBrowser();
            this.tabIntern = new System.Windows.Forms.TabPage();
            this.wbIntern = new System.Windows.Forms.WebBrowser();
            this.tabCredits = new System.Windows.Forms.TabPage();
            this.wbCredits = new System.Windows.Forms.WebBrowser();
            this.pnlInfoTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.tcInfo.SuspendLayout();
            this.tabSponsor.SuspendLayout();
            this.tabIntern.SuspendLayout();
            this.tabCredits.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfoTop
            // 
            this.pnlInfoTop.BackColor = System.Drawing.Color.White;
            this.pnlInfoTop.Controls.Add(this.lblLicense);
            this.pnlInfoTop.Controls.Add(this.lblProductVersion);
            this.pnlInfoTop.Controls.Add(this.lblProductDescription);
            this.pnlInfoTop.Controls.Add(this.lblProductName);
            this.pnlInfoTop.Controls.Add(this.picIcon);
            this.pnlInfoTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfoTop.ForeColor = System.Drawing.Color.Black;
            this.pnlInfoTop.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoTop.Name = "pnlInfoTop";
            this.pnlInfoTop.Size = new System.Drawing.Size(433, 62);
            this.pnlInfoTop.TabIndex = 4;
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.ForeColor = System.Drawing.Color.Green;
            this.lblLicense.Location = new System.Drawing.Point(375, 9);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(42, 13);
            this.lblLicense.TabIndex = 2;
            this.lblLicense.Text = "License";
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.AutoSize = true;
            this.lblProductVersion.Location = new System.Drawing.Point(66, 39);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(42, 13);
            this.lblProductVersion.TabIndex = 2;
            this.lblProductVersion.Text = "Version";
            // 
            // lblProductDescription
            // 
            this.lblProductDescription.AutoSize = true;
            this.lblProductDescription.ForeColor = System.Drawing.Color.DimGray;
            this.lblProductDescription.Location = new System.Drawing.Point(66, 24);
            this.lblProductDescription.Name = "lblProductDescription";
            this.lblProductDescription.Size = new System.Drawing.Size(60, 13);
            this.lblProductDescription.TabIndex = 2;
            this.lblProductDescription.Text = "Description";
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(66, 9);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(44, 13);
            this.lblProductName.TabIndex = 2;
            this.lblProductName.Text = "Product";
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            this.picIcon.Location = new System.Drawing.Point(15, 15);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(9, 69);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(54, 13);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "Copyright";
            // 
            // pnlInfoLine
            // 
            this.pnlInfoLine.BackColor = System.Drawing.Color.DarkGray;
            this.pnlInfoLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfoLine.Location = new System.Drawing.Point(0, 62);
            this.pnlInfoLine.Name = "pnlInfoLine";
            this.pnlInfoLine.Size = new System.Drawing.Size(433, 1);
            this.pnlInfoLine.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(303, 417);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 26);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tcInfo
            // 
            this.tcInfo.Controls.Add(this.tabSponsor);
            this.tcInfo.Controls.Add(this.tabIntern);
            this.tcInfo.Controls.Add(this.tabCredits);
            this.tcInfo.Location = new System.Drawing.Point(9, 96);
            this.tcInfo.Name = "tcInfo";
            this.tcInfo.SelectedIndex = 0;
            this.tcInfo.Size = new System.Drawing.Size(414, 312);
            this.tcInfo.TabIndex = 7;
            // 
            // tabSponsor
            // 
            this.tabSponsor.Controls.Add(this.wbSponsor);
            this.tabSponsor.ImageIndex = 5;
            this.tabSponsor.Location = new System.Drawing.Point(4, 22);
            this.tabSponsor.Name = "tabSponsor";
            this.tabSponsor.Padding = new System.Windows.Forms.Padding(3);
            this.tabSponsor.Size = new System.Drawing.Size(406, 286);
            this.tabSponsor.TabIndex = 0;
            this.tabSponsor.Text = "Sponsor";
            this.tabSponsor.UseVisualStyleBackColor = true;
            // 
            // wbSponsor
            // 
            this.wbSponsor.AllowWebBrowserDrop = false;
            this.wbSponsor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbSponsor.IsWebBrowserContextMenuEnabled = false;
            this.wbSponsor.Location = new System.Drawing.Point(3, 3);
            this.wbSponsor.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSponsor.Name = "wbSponsor";
            this.wbSponsor.ScriptErrorsSuppressed = true;
            this.wbSponsor.Size = new System.Drawing.Size(400, 280);
            this.wbSponsor.TabIndex = 1;
            this.wbSponsor.WebBrowserShortcutsEnabled = false;
            this.wbSponsor.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser_DocumentCompleted);
            this.wbSponsor.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
            // 
            // tabIntern
            // 
            this.tabIntern.Controls.Add(this.wbIntern);
            this.tabIntern.Location = new System.Drawing.Point(4, 22);
            this.tabIntern.Name = "tabIntern";
            this.tabIntern.Padding = new System.Windows.Forms.Padding(3);
            this.tabIntern.Size = new System.Drawing.Size(406, 286);
            this.tabIntern.TabIndex = 2;
            this.tabIntern.Text = "Cyreria.at";
            this.tabIntern.UseVisualStyleBackColor = true;
            // 
            // wbIntern
            // 
            this.wbIntern.AllowWebBrowserDrop = false;
            this.wbIntern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbIntern.IsWebBrowserContextMenuEnabled = false;
            this.wbIntern.Location = new System.Drawing.Point(3, 3);
            this.wbIntern.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbIntern.Name = "wbIntern";
            this.wbIntern.ScriptErrorsSuppressed = true;
            this.wbIntern.Size = new System.Drawing.Size(400, 280);
            this.wbIntern.TabIndex = 2;
            this.wbIntern.WebBrowserShortcutsEnabled = false;
            this.wbIntern.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser_DocumentCompleted);
            this.wbIntern.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
            // 
            // tabCredits
            // 
            this.tabCredits.Controls.Add(this.wbCredits);
            this.tabCredits.ImageIndex = 3;
            this.tabCredits.Location = new System.Drawing.Point(4, 22);
            this.tabCredits.Name = "tabCredits";
            this.tabCredits.Padding = new System.Windows.Forms.Padding(3);
            this.tabCredits.Size = new System.Drawing.Size(406, 286);
            this.tabCredits.TabIndex = 1;
            this.tabCredits.Text = "Credits";
            this.tabCredits.UseVisualStyleBackColor = true;
            // 
            // wbCredits
            // 
            this.wbCredits.AllowWebBrowserDrop = false;
            this.wbCredits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbCredits.IsWebBrowserContextMenuEnabled = false;
            this.wbCredits.Location = new System.Drawing.Point(3, 3);
            this.wbCredits.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbCredits.Name = "wbCredits";
            this.wbCredits.ScriptErrorsSuppressed = true;
            this.wbCredits.ScrollBarsEnabled = false;
            this.wbCredits.Size = new System.Drawing.Size(400, 280);
            this.wbCredits.TabIndex = 0;
            this.wbCredits.WebBrowserShortcutsEnabled = false;
            this.wbCredits.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebBrowser_DocumentCompleted);
            this.wbCredits.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
            // 
            // formAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(433, 454);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.tcInfo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlInfoLine);
            this.Controls.Add(this.pnlInfoTop);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.formAbout_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formAbout_KeyPress);
            this.pnlInfoTop.ResumeLayout(false);
            this.pnlInfoTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.tcInfo.ResumeLayout(false);
            this.tabSponsor.ResumeLayout(false);
            this.tabIntern.ResumeLayout(false);
            this.tabCredits.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion -- Windows Forms Designer generated code -----

        /// <summary>
        /// KeyPress event. Closes form on Esc.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">KeyPressEventArgs that contains the event data.</param>
        private void formAbout_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Close on Esc
            if (e.KeyChar == 27)
            {
                // KeyPreview is set, so the form sees the key even when a child control has focus.
                this.Close();
            }
        }

        /// <summary>
        /// Load event. Fill all texts from language file.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void formAbout_Load(object sender, System.EventArgs e)
        {
            // The version info comes from the file the running assembly was loaded from.
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.priv_FVI = FileVersionInfo.GetVersionInfo(fi.FullName);

            // Any font size that is not a whole number, such as "8.5", makes ToInt32 throw and
            // falls back to 8.
            int iFontSize;
            try
            {
                iFontSize = System.Convert.ToInt32(Lng.Str("General.Font.Size", "8"));
            }
            catch
            {
                iFontSize = 8;
            }

            // Controls that do not set their own font inherit this one, so the labels below take
            // it as their base.
            this.Font = new Font(Lng.Str("General.Font.Name", "Tahoma"), iFontSize);

            // Only whole trailing ".0" parts are dropped: "2.10.0.0" gives "2.10".
            this.priv_VersionString = System.Text.RegularExpressions.Regex.Replace(Application.ProductVersion, @"(\.0)+$", "");
            // An empty CurrentLanguage means no language was chosen, so the default name stands
            // in.
            this.priv_LanguageName = (Lng.CurrentLanguage == "") ? Lng.DefaultLanguageName : Lng.CurrentLanguage;
            this.priv_IsLanguageGerman = (this.priv_LanguageName == Lng.DefaultLanguageName);
            this.priv_HtmlLinkTitle = Lng.Str("About.Link.Title.Website", "Webseite besuchen");

            // Info dialog
            this.Text = Lng.Str("About.Form.Title", @"Info über {0}", this.priv_FVI.ProductName);

            // Bold is derived from the label's current font, so it keeps the name and size set
            // just above.
            this.lblProductName.Font = new Font(this.lblProductName.Font, FontStyle.Bold);
            this.lblProductName.Text = this.priv_FVI.ProductName;
            this.lblProductDescription.Text = Lng.Str("About.Description", @"Analyse und Auswertung von Webserver-Protokollen", this.priv_FVI.Comments);
            this.lblProductVersion.Text = Lng.Str("About.Version", @"Version {0}", this.priv_VersionString);
            this.lblLicense.Font = new Font(this.lblLicense.Font, FontStyle.Bold);
            this.lblLicense.Text = "Freeware";
            // Right-aligns the auto-sized license label 9 pixels from the panel edge after its
            // text and bold font set its width; for a 433-pixel panel and a 60-pixel label, Left
            // becomes 364.
            this.lblLicense.Left = this.pnlInfoTop.Width - this.lblLicense.Width - 9;
            this.lblCopyright.Text = this.priv_FVI.LegalCopyright;
            this.tcInfo.Font = new Font(this.tcInfo.Font, FontStyle.Bold);
            this.tabCredits.Text = Lng.Str("About.Credits", @"Danksagung");
            this.btnOk.Text = Lng.Str("General.Button.Ok", @"Ok");
            // Puts the Ok button 9 pixels from the bottom-right corner; with a 454-high client
            // area and a 26-high button, Top is 419.
            this.btnOk.Top = this.ClientSize.Height - this.btnOk.Height - 9;
            this.btnOk.Left = this.ClientSize.Width - this.btnOk.Width - 9;

            // The style must exist before both pages are built, because each page copies it at
            // build time.
            this.PrepareInternalHTML();
            this.SetHtmlContentIntern();
            this.SetHtmlContentCredits();

            // Only the tab page is taken off the tab control; the sponsor browser stays a field,
            // so the dialog shows the internal and credits tabs.
            this.tcInfo.TabPages.Remove(this.tabSponsor);
        }

        /// <summary>
        /// Builds an anchor tag by plain concatenation; the values are inserted as given, so
        /// callers pass text already fit for an attribute and an element body.
        /// </summary>
        private string GetLinkCode(string sHRef, string sTitle, string sClass, string sText)
        {
            return "<a href=\"" + sHRef + "\" title=\"" + sTitle + "\" class=\"" + sClass + "\">" + sText + "</a>";
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The button also has DialogResult Cancel, so ShowDialog callers receive Cancel.
            this.Close();
        }

        #region -- WebBrowser events -----

        private void WebBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            // Setting DocumentText first navigates to about:blank; that load must pass, or the
            // generated pages would never appear.
            if (e.Url.OriginalString == "about:blank")
            {
                return;
            }

            // Cancel Event
            e.Cancel = true;

            // Open clicked url, looking for default browser
            try
            {
                // With UseShellExecute, the URL is opened by its registered handler: web links in
                // the default browser, mailto links in the mail client.
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = e.Url.OriginalString;
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            catch
            {
                // When starting the handler fails, the scheme picks which message is shown: mail
                // client for mailto, web browser for anything else.
                if (e.Url.Scheme == "mailto")
                {
                    MessageBox.Show(
                        this,
                        Lng.Str("General.MsgNoStdMailerText", @"Ihr Standard-Mailclient konnte nicht geöffnet werden."),
                        Lng.Str("General.MsgNoStdMailerTitle", @"Standard-Mailclient nicht gefunden"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(
                        this,
                        Lng.Str("General.MsgNoDefaultBrowserText", @"Ihr Standard-Webbrowser konnte nicht geöffnet werden."),
                        Lng.Str("General.MsgNoDefaultBrowserTitle", @"Standard-Webbrowser nicht gefunden"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Resets a browser's zoom through a late-bound ExecWB call on its ActiveX instance, doing
        /// nothing while no document is loaded.
        /// </summary>
        private void WebBrowser_SetZoom(WebBrowser wbWebBrowser, int iZoom)
        {
            if (wbWebBrowser.Document == null)
            {
                return;
            }

            // Out-of-range values fall back to 100, so a request of 5 or 2000 becomes 100.
            if (iZoom < 10 || iZoom > 1000)
            {
                iZoom = 100;
            }

            // Any failure of the late-bound call is ignored, leaving the zoom unchanged.
            try
            {
                Type wbType = wbWebBrowser.ActiveXInstance.GetType();
                object oZoom = iZoom;
                wbType.InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, wbWebBrowser.ActiveXInstance, new object[] { 63, 2, oZoom, oZoom });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the focus-losing window back to its browser through the document title set in
        /// DocumentCompleted; any other title does nothing.
        /// </summary>
        private void WebBrowser_LostFocus(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            if (sender is System.Windows.Forms.HtmlWindow)
            {
                string sTitle = ((System.Windows.Forms.HtmlWindow)sender).Document.Title;

                // Disable Zoom on LostFocus
                if (sTitle == "wbSponsor")
                {
                    this.WebBrowser_SetZoom(this.wbSponsor, 100);
                }
                else if (sTitle == "wbIntern")
                {
                    this.WebBrowser_SetZoom(this.wbIntern, 100);
                }
                else if (sTitle == "wbCredits")
                {
                    this.WebBrowser_SetZoom(this.wbCredits, 100);
                }
            }
        }

        /// <summary>
        /// Runs after each page load; the title is set to the control's name so
        /// WebBrowser_LostFocus can tell the browsers apart.
        /// </summary>
        private void WebBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // Errors while titling the document or hooking its window are ignored, so a page
                // without a usable document simply gets no zoom reset.
                System.Windows.Forms.HtmlDocument oHtmlDoc = ((System.Windows.Forms.WebBrowser)sender).Document;
                oHtmlDoc.Title = ((System.Windows.Forms.WebBrowser)sender).Name;

                // Catch LostFocus event on html document
                oHtmlDoc.Window.LostFocus += new System.Windows.Forms.HtmlElementEventHandler(this.WebBrowser_LostFocus);
            }
            catch
            {
            }
        }

        #endregion -- WebBrowser events -----

        /// <summary>
        /// Fills the shared CSS, replacing the two placeholder image names in its url() rules with
        /// inline data URIs made from resource images, so the pages need no image files on disk.
        /// </summary>
        private void PrepareInternalHTML()
        {
            this.priv_HtmlInternalStyle = @"
body, td { margin:3px; background:#fff; font-family:tahoma,arial,sans-serif; font-size:8pt; color:#000; }
p { margin:5px 0 5px 0; }
blockquote { margin:5px 0 15px 15px; }
h5 { font-size:12pt; margin:0px 0 5px 0; color:#582; padding-bottom:1px; border-bottom:1px solid #ccc; font-family:'times new roman',serif; font-weight:normal; }
h6 { font-size:8pt; margin:0px 0 5px 0; }

a:link, a:visited { color:#2255bb; text-decoration:none; }
a:active, a:hover { color:#bb3333; text-decoration:underline; }
a.link_email { background:url(about_lnk_email) no-repeat right; padding-right:19px; }
a.link_website { background:url(about_lnk_website) no-repeat right; padding-right:19px; }

dl { margin:0; }
dt { font-weight:bold; margin:5px 0px 2px 0; }
dd { margin:2px 0px 2px 15px; }

.gray { color:#777; }

img.languageflag { border:0; vertical-align:middle; margin-right:6px; }
      ";

            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
            // ImageConverter turns the resource image into a byte array, which is Base64-encoded
            // for the data URI labelled as PNG.
            string sBase64ImgEmail = System.Convert.ToBase64String((byte[])converter.ConvertTo(Resources.about_lnk_email, typeof(byte[])));
            string sBase64ImgWebsite = System.Convert.ToBase64String((byte[])converter.ConvertTo(Resources.about_lnk_website, typeof(byte[])));

            // Replace swaps every occurrence; each placeholder name appears once, in its url()
            // rule.
            this.priv_HtmlInternalStyle = this.priv_HtmlInternalStyle.Replace("about_lnk_email", "data:image/png;base64," + sBase64ImgEmail);
            this.priv_HtmlInternalStyle = this.priv_HtmlInternalStyle.Replace("about_lnk_website", "data:image/png;base64," + sBase64ImgWebsite);
        }

        /// <summary>
        /// Builds the internal page listing other programs in German or English; its links go
        /// through WebBrowser_Navigating to the default browser.
        /// </summary>
        private void SetHtmlContentIntern()
        {
            string sContent = "";
            if (priv_IsLanguageGerman)
            {
                sContent += "<h5>Freeware von Cyreria.at</h5>";
                sContent += "<dl>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlet.php"" title=""" + this.priv_HtmlLinkTitle + @""">eToolz</a></dt><dd>Im Programm eToolz sind die wichtigsten Internet- und Netzwerkprogramme wie z.B. NS-Lookup, Ping, TraceRoute und Whois vereint. eToolz unterstützt auch internationalisierte Domainnamen (sog. ""Umlautdomains"").</dd>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlopview.php"" title=""" + this.priv_HtmlLinkTitle + @""">Opened Ports Viewer</a></dt><dd>Opened Ports Viewer zeigt eine Liste mit geöffneten Ports und die dazugehörige Prozesse an.</dd>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlplaineditnet.php"" title=""" + this.priv_HtmlLinkTitle + @""">PlainEdit.NET</a></dt><dd>PlainEdit.NET ist ein Editor für Textdateien (ANSI, UTF-8 und Unicode) mit Syntaxhervorhebung für die gängigsten Web-, Script- und Programmiersprachen. Umfangreiche Konvertierungsfunktionen erleichtern das Umwandeln, Formatieren, Kodieren und Dekodieren von Texten.</dd>";
                sContent += "</dl>";
                sContent += @"<p>Auf <b><a href=""http://www.cyreria.example/"" title=""" + this.priv_HtmlLinkTitle + @""">Cyreria.at</a></b> finden Sie Updates und weitere nützliche Freeware-Programme.</p>";
            }
            else
            {
                sContent += "<h5>Freeware from Cyreria.at</h5>";
                sContent += "<dl>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlet.php"" title=""" + this.priv_HtmlLinkTitle + @""">eToolz</a></dt><dd>eToolz includes some of the most important network tools like NS-Lookup, Ping, TraceRoute and Whois. It can check e-mail addresses, the Google PageRank and shows domain information entries.</dd>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlopview.php"" title=""" + this.priv_HtmlLinkTitle + @""">Opened Ports Viewer</a></dt><dd>Opened Ports Viewer displays a list with all opened ports on a machine, including the associated process.</dd>";
                sContent += @"<dt><a href=""http://www.cyreria.example/dlplaineditnet.php"" title=""" + this.priv_HtmlLinkTitle + @""">PlainEdit.NET</a></dt><dd>PlainEdit.NET is a text editor for ANSI, UTF-8 and Unicode files. Syntax highlighting is supported for the most common Web, script and programming languages. Many functions for text conversion, formatting, decoding and encoding are included.</dd>";
                sContent += "</dl>";
                sContent += @"<br /><p>On <b><a href=""http://www.cyreria.example/"" title=""" + this.priv_HtmlLinkTitle + @""">Cyreria.at</a></b> you can find updates and more usefull Freeware tools.</p>";
            }

            // The style is wrapped in an HTML comment inside the style tag; assigning DocumentText
            // starts the about:blank navigation and then DocumentCompleted.
            this.wbIntern.DocumentText = @"<html><head><style type=""text/css""><!--
" + this.priv_HtmlInternalStyle + @"
--></style></head><body>
" + sContent + @"
</body></html>";
        }

        /// <summary>
        /// Builds the credits page with a translation section (flag, language name, translator
        /// contact) and an icons section, then loads it into the credits browser.
        /// </summary>
        private void SetHtmlContentCredits()
        {
            string sContent = "";
            sContent += @"<h5>" + Lng.Str("About.Credits.Translation", @"Übersetzung") + @"</h5>
";

            sContent += @"<blockquote>
";
            sContent += @"<p>";

            string sFlagIconPath;

            // Use flag icon from language file if exists, or default german flag-icon
            string sFlagImageFile = Lng.Str("Language.FlagImageFile", "");
            // An empty file name skips the file check; otherwise the flag is used only when the
            // file exists under Lng.LanguagePath.
            if (sFlagImageFile != "" && System.IO.File.Exists(Lng.LanguagePath + sFlagImageFile))
            {
                sFlagIconPath = "file:///" + Lng.LanguagePath + sFlagImageFile;
            }
            else
            {
                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                // Falls back to the embedded default flag as a data URI, so the image shows even
                // without a language folder.
                string sBase64ImgGermanFlag = System.Convert.ToBase64String((byte[])converter.ConvertTo(Resources.about_lng_german, typeof(byte[])));
                sFlagIconPath = "data:image/png;base64," + sBase64ImgGermanFlag;
            }

            sContent += @"<img src=""" + sFlagIconPath + @""" class=""languageflag"">";

            sContent += @"<b>" + this.priv_LanguageName + @"</b>";
            sContent += @"</p>
";
            sContent += @"<p>";

            // Name, Email and Website of the translator
            string sTranslatorName = Lng.Str("Language.Translator.Name");
            string sTranslatorEmail = Lng.Str("Language.Translator.EMail");
            string sTranslatorWebsite = Lng.Str("Language.Translator.Website");
            // For the default language, the translator details from the language file are replaced
            // by fixed values.
            if (priv_IsLanguageGerman)
            {
                sTranslatorName = @"Max Beispiel";
                sTranslatorEmail = @"info@cyreria.example";
                sTranslatorWebsite = @"http://www.cyreria.example/";
            }

            // Only a non-empty address becomes a mailto link; after this it stays non-empty, so
            // the branch choice below still works.
            if (sTranslatorEmail != "")
            {
                string sMsg = string.Format("{0} {1}", this.priv_FVI.ProductName, this.priv_VersionString);
                // UrlEncode writes spaces as "+", which mailto subjects do not read as spaces, so
                // they become %20; a subject "App 2.10" ends as "App%202.10".
                sMsg = System.Web.HttpUtility.UrlEncode(sMsg).Replace("+", "%20");
                sTranslatorEmail = "mailto:" + sTranslatorEmail + "?subject=" + sMsg;
            }

            // Both contacts give a name linked to mail plus a separate website link; one contact
            // links the name to it; none shows the name as plain text.
            if (sTranslatorEmail != "" && sTranslatorWebsite != "")
            {
                sContent += GetLinkCode(sTranslatorEmail, Lng.Str("About.Link.Title.EMail", @"E-Mail senden"), @"link_email", sTranslatorName);
                sContent += @" &nbsp; ";
                sContent += GetLinkCode(sTranslatorWebsite, Lng.Str("About.Link.Title.Website", @"Webseite besuchen"), @"link_website", Lng.Str("About.Link.Text.Website", @"Webseite"));
            }
            else if (sTranslatorEmail != "")
            {
                sContent += GetLinkCode(sTranslatorEmail, Lng.Str("About.Link.Title.EMail", @"E-Mail senden"), @"link_email", sTranslatorName);
            }
            else if (sTranslatorWebsite != "")
            {
                sContent += GetLinkCode(sTranslatorWebsite, Lng.Str("About.Link.Title.Website", @"Webseite besuchen"), @"link_website", sTranslatorName);
            }
            else
            {
                sContent += sTranslatorName;
            }

            sContent += @"</p>
";
            sContent += @"</blockquote>
";

            sContent += @"<h5>" + Lng.Str("About.Credits.Icons", @"Icons") + @"</h5>
";
            sContent += @"<blockquote>
";
            sContent += @"<p>";
            // The icon credit is fixed and does not depend on the language file.
            sContent += GetLinkCode(@"http://www.iconsite.example/lab/icons/silk/", Lng.Str("About.Link.Title.Website", @"Webseite besuchen"), @"link_website", @"Tom Sample");
            sContent += @"</p>
";
            sContent += @"</blockquote>
";

            this.wbCredits.DocumentText = @"<html><head><style type=""text/css""><!--
" + this.priv_HtmlInternalStyle + @"
--></style></head><body>
" + sContent + @"
</body></html>";
        }

        /// <summary>
        /// Builds the sponsor page and sets its tab text, with the same layout in both languages;
        /// only the sentence text differs.
        /// </summary>
        private void SetHtmlContentSponsor()
        {
            string sContent = "";
            if (priv_IsLanguageGerman)
            {
                tabSponsor.Text = "Sponsor";
                
                sContent += "<h5>Sponsor.com</h5>";
                sContent += "<p>Diese Seite enthält Werbung von einem Sponsor.</p>";
            }
            else
            {
                tabSponsor.Text = "Sponsor";

                sContent += "<h5>Sponsor.com</h5>";
                sContent += "<p>This site contains advertising from an sponsor.</p>";
            }

            // Uses the same page frame and shared style as the other two pages.
            this.wbSponsor.DocumentText = @"<html><head><style type=""text/css""><!--
" + this.priv_HtmlInternalStyle + @"
--></style></head><body>
" + sContent + @"
</body></html>";
        }
    }
}
