/*
 * Declares the fields of a Windows Forms dialog for editing one profile, plus its Dispose
 * override. The fields are a profile object, a public flag, and references to the dialog's
 * controls, grouped by name into general settings, log-file reading, include and ignore line
 * filters, search-and-replace, report output, extended report options and a watch list. Because
 * the class is declared partial, these fields are visible to every other declaration of
 * formProfile. The only behaviour here is Dispose, which releases the component container and then
 * hands off to the Form base class.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace HttpLogStat
{
	public partial class formProfile : System.Windows.Forms.Form
	{

//*************************************************************************
//* Properties
//*************************************************************************
		public bool pubIsEditDialog;
		/// <summary>
		/// With no access modifier the field is private; it holds an HlpMain.CProfile and is null
		/// until some other member of the class assigns it.
		/// </summary>
		HlpMain.CProfile profile;
		/// <summary>
		/// Also private by default, like profile above; in C# a class member with no modifier is
		/// exactly as hidden as the explicitly private controls below.
		/// </summary>
		System.Windows.Forms.Label lblLogFileIncludeLines;
		/// <summary>
		/// Container that Dispose releases, but only when disposing is true and the reference is
		/// not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tcProfile;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabLogFile;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblLogFileMask;
		private System.Windows.Forms.TextBox txtLogFileMask;
		private System.Windows.Forms.Button btnLogFileMaskSel;
		/// <summary>
		/// An OpenFileDialog is a reusable object, so this one instance can serve several browse
		/// buttons such as btnLogFileMaskSel, btnDebugOutFileNameSel and btnFileDescFileSel.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.TabPage tabReport;
		/// <summary>
		/// Unlike dlgOpen, a FolderBrowserDialog returns a directory path rather than a file, which
		/// fits a field such as txtOutputPath that names an output folder.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog dlgFolder;
		private System.Windows.Forms.TreeView tvOpt;
		private System.Windows.Forms.Panel pnlGeneral;
		private System.Windows.Forms.Label lblLinkPrefix;
		private System.Windows.Forms.TextBox txtLinkPrefix;
		private System.Windows.Forms.Label lblIndexPage;
		private System.Windows.Forms.Label lblHostName;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.TextBox txtIndexPage;
		private System.Windows.Forms.TextBox txtHostName;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Panel pnlOpt;
		private System.Windows.Forms.Panel pnlReport;
		private System.Windows.Forms.GroupBox grpReportOutput;
		private System.Windows.Forms.Button btnOutputPathSel;
		private System.Windows.Forms.Label lblOutputPath;
		private System.Windows.Forms.TextBox txtOutputPath;
		private System.Windows.Forms.TextBox txtOutputName;
		private System.Windows.Forms.TextBox txtOutputExt;
		private System.Windows.Forms.Label lblOutputExt;
		private System.Windows.Forms.Label lblOutputName;
		private System.Windows.Forms.GroupBox grpExtensions;
		private System.Windows.Forms.Label lblExtImages;
		private System.Windows.Forms.TextBox txtExtImages;
		private System.Windows.Forms.Label lblExtDownloads;
		private System.Windows.Forms.Label lblExtWebsites;
		private System.Windows.Forms.TextBox txtExtDownloads;
		private System.Windows.Forms.TextBox txtExtWebsites;
		private System.Windows.Forms.Label lblMaxTableItems;
		/// <summary>
		/// A NumericUpDown exposes a decimal Value clamped between its Minimum and Maximum, so code
		/// that reads nudMaxTableItems, nudMaxBarWidth or nudMaxSubTableItems must convert to an
		/// integer before using the value as a count or a width.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudMaxTableItems;
		private System.Windows.Forms.Panel pnlLogFile;
		private System.Windows.Forms.TabPage tabReportOutput;
		private System.Windows.Forms.TreeView tvOutItems;
		private System.Windows.Forms.Panel pnlReportOutput;
		private System.Windows.Forms.Label lblReportOutput;
		private System.Windows.Forms.Label lblGeneral;
		private System.Windows.Forms.Label lblLogFile;
		private System.Windows.Forms.Label lblReport;
		private System.Windows.Forms.ToolTip ttProfile;
		private System.Windows.Forms.Label lblOwnReferrers;
		private System.Windows.Forms.TextBox txtOwnReferrers;
		private System.Windows.Forms.Button btnHelp;
		/// <summary>
		/// These four sample fields are declared as Label despite their txt prefix, so they can
		/// only display text and never take user input.
		/// </summary>
		private System.Windows.Forms.Label txtLinkPrefixSample;
		private System.Windows.Forms.Label txtIndexPageSample;
		private System.Windows.Forms.Label txtHostNameSample;
		private System.Windows.Forms.Label txtLogFileMaskSample;
		private System.Windows.Forms.Label lblOutputTemplate;
		private System.Windows.Forms.ComboBox cmbOutputTemplate;
		/// <summary>
		/// Tree views and tool strips can take their images from an ImageList by index or by key.
		/// </summary>
		private System.Windows.Forms.ImageList ilProfile;
		private System.Windows.Forms.Label lblMaxBarWidth;
		private System.Windows.Forms.NumericUpDown nudMaxBarWidth;
		private System.Windows.Forms.Label lblPixel1;
		private System.Windows.Forms.GroupBox grpLogFileFmt;
		/// <summary>
		/// While AutoCheck is true, which is the default, radio buttons that share a parent clear
		/// each other when one is checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rbLogFileFmtDefault;
		private System.Windows.Forms.TextBox txtLogFileFmtUserDefString;
		private System.Windows.Forms.RadioButton rbLogFileFmtUserDefString;
		private System.Windows.Forms.TabPage tabLogFileIgnoreLines;
		private System.Windows.Forms.Panel pnlLogFileIgnoreLines;
		private System.Windows.Forms.Label lblLogFileIgnoreLines;
		private System.Windows.Forms.CheckBox chkIgnoreLines;
		private System.Windows.Forms.Panel pnlIgnoreLines;
		/// <summary>
		/// The ignore-lines controls follow a layout shared by the include-lines and watch-list
		/// controls: a ListView with three ColumnHeaders, a ToolStrip with add, edit, delete, up
		/// and down buttons, and a ContextMenuStrip with the same five items.
		/// </summary>
		private System.Windows.Forms.ListView lvIgnoreLines;
		private System.Windows.Forms.ColumnHeader colIgnoreField;
		private System.Windows.Forms.ColumnHeader colIgnoreTerm;
		private System.Windows.Forms.ColumnHeader colIgnoreCaseSens;
		private System.Windows.Forms.ToolStrip tbIgnoreLines;
		private System.Windows.Forms.ToolStripButton tbIgnoreLinesAdd;
		private System.Windows.Forms.ToolStripButton tbIgnoreLinesEdit;
		/// <summary>
		/// Each strip declares its own separator objects because a ToolStripItem can belong to only
		/// one ToolStrip or menu at a time; reusing one separator in two places would move it out
		/// of the first.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tbIgnoreLinesDelete;
		private System.Windows.Forms.ContextMenuStrip pmnuIgnoreLines;
		private System.Windows.Forms.ToolStripMenuItem pmnuIgnoreLinesAdd;
		private System.Windows.Forms.ToolStripMenuItem pmnuIgnoreLinesEdit;
		/// <summary>
		/// The context-menu separators are typed ToolStripSeparator even where their names read
		/// toolStripMenuItem, so they are dividers and raise no click.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem pmnuIgnoreLinesDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tbIgnoreLinesUp;
		private System.Windows.Forms.ToolStripButton tbIgnoreLinesDown;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem pmnuIgnoreLinesUp;
		private System.Windows.Forms.ToolStripMenuItem pmnuIgnoreLinesDown;
		private System.Windows.Forms.GroupBox grpDebugOutput;
		private System.Windows.Forms.TextBox txtDebugOutFileName;
		private System.Windows.Forms.Button btnDebugOutFileNameSel;
		private System.Windows.Forms.CheckBox chkDebugOutput;
		private System.Windows.Forms.Button btnOutputNameTest;
		/// <summary>
		/// CheckBox.Checked is a plain bool, unlike NumericUpDown values, so options such as
		/// multi-file output and auto-open can be read directly.
		/// </summary>
		private System.Windows.Forms.CheckBox chkOutputMultiFile;
		private System.Windows.Forms.TabPage tabReportWatch;
		private System.Windows.Forms.Panel pnlReportWatch;
		private System.Windows.Forms.Panel pnlReportWatchList;
		private System.Windows.Forms.ListView lvWatchList;
		private System.Windows.Forms.ColumnHeader colWatchCaption;
		private System.Windows.Forms.ColumnHeader colWatchTerm;
		private System.Windows.Forms.ColumnHeader colWatchCaseSens;
		private System.Windows.Forms.ToolStrip tbWatchList;
		private System.Windows.Forms.ToolStripButton tbWatchListAdd;
		private System.Windows.Forms.ToolStripButton tbWatchListEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tbWatchListDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton tbWatchListUp;
		private System.Windows.Forms.ToolStripButton tbWatchListDown;
		private System.Windows.Forms.Label lblReportWatch;
		private System.Windows.Forms.Label lblWatchTable;
		/// <summary>
		/// A ComboBox returns its choice through SelectedItem or SelectedIndex, and SelectedIndex
		/// is -1 when nothing is selected, so code that reads cmbWatchTable, cmbOutputTemplate or
		/// cmbLogFileFmtUserDefStringFormat must handle that case.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbWatchTable;
		private System.Windows.Forms.ContextMenuStrip pmnuWatchList;
		private System.Windows.Forms.ToolStripMenuItem pmnuWatchListAdd;
		private System.Windows.Forms.ToolStripMenuItem pmnuWatchListEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem pmnuWatchListDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem pmnuWatchListUp;
		private System.Windows.Forms.ToolStripMenuItem pmnuWatchListDown;
		private System.Windows.Forms.TabPage tabLogFileIncludeLines;
		private System.Windows.Forms.Panel pnlLogFileIncludeLines;
		private System.Windows.Forms.Panel pnlIncludeLines;
		/// <summary>
		/// ListView items keep their order as displayed, so the up and down commands for include
		/// lines can only change the order by removing an item and inserting it at another index.
		/// </summary>
		private System.Windows.Forms.ListView lvIncludeLines;
		private System.Windows.Forms.ColumnHeader colIncludeField;
		private System.Windows.Forms.ColumnHeader colIncludeTerm;
		private System.Windows.Forms.ColumnHeader colIncludeCaseSens;
		private System.Windows.Forms.ToolStrip tbIncludeLines;
		private System.Windows.Forms.ToolStripButton tbIncludeLinesAdd;
		private System.Windows.Forms.ToolStripButton tbIncludeLinesEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton tbIncludeLinesDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton tbIncludeLinesUp;
		private System.Windows.Forms.ToolStripButton tbIncludeLinesDown;
		private System.Windows.Forms.CheckBox chkIncludeLines;
		private System.Windows.Forms.ContextMenuStrip pmnuIncludeLines;
		private System.Windows.Forms.ToolStripMenuItem pmnuIncludeLinesAdd;
		private System.Windows.Forms.ToolStripMenuItem pmnuIncludeLinesEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem pmnuIncludeLinesDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem pmnuIncludeLinesUp;
		private System.Windows.Forms.ToolStripMenuItem pmnuIncludeLinesDown;
		private System.Windows.Forms.TabPage tabReportExtended;
		private System.Windows.Forms.Panel pnlReportExtended;
		private System.Windows.Forms.CheckBox chkShowHostnames;
		private System.Windows.Forms.Label lblReportExtended;
		private System.Windows.Forms.Label lblHostFormat;
		private System.Windows.Forms.TextBox txtHostFormat;
		private System.Windows.Forms.Label lblHostFormatSample;
		private System.Windows.Forms.CheckBox chkErrorsNoRefUseIP;
		private System.Windows.Forms.Label lblMaxSubTableItems;
		private System.Windows.Forms.NumericUpDown nudMaxSubTableItems;
		private System.Windows.Forms.GroupBox grpFileDesc;
		private System.Windows.Forms.CheckBox chkShowFileDesc;
		private System.Windows.Forms.Label lblFileDescFormat;
		private System.Windows.Forms.Label lblFileDescSample;
		private System.Windows.Forms.TextBox txtFileDescFormat;
		private System.Windows.Forms.GroupBox grpHostnames;
		private System.Windows.Forms.Button btnFileDescFileSel;
		private System.Windows.Forms.Label lblFileDescFile;
		private System.Windows.Forms.TextBox txtFileDescFile;
		private System.Windows.Forms.Label lblLogFileFmtUserDefStringFormat;
		/// <summary>
		/// The format combo sits beside txtLogFileFmtUserDefString, so it is read together with the
		/// user-defined format radio button rather than with the default one.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbLogFileFmtUserDefStringFormat;
		private System.Windows.Forms.CheckBox chkOutputFileAutoOpen;
		private System.Windows.Forms.CheckBox chkHideNotOkItems;
		private System.Windows.Forms.TabPage tabLogFileSearchReplace;
		private System.Windows.Forms.Panel pnlLogFileSearchReplace;
		private System.Windows.Forms.GroupBox grpLogLineSearchReplace;
		private System.Windows.Forms.TextBox txtLogLineReplace;
		private System.Windows.Forms.TextBox txtLogLineSearch;
		/// <summary>
		/// Each search-and-replace and anonymising option pairs an enabling CheckBox with its
		/// TextBoxes; the text fields hold values regardless of whether the box is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox chkLogLineSearchReplace;
		private System.Windows.Forms.Label lblLogLineReplace;
		private System.Windows.Forms.Label lblLogLineSearch;
		private System.Windows.Forms.Label lblLogFileSearchReplace;
		private System.Windows.Forms.GroupBox grpAnonIPReplace;
		private System.Windows.Forms.TextBox txtAnonIPReplaceAnonIP;
		private System.Windows.Forms.CheckBox chkAnonIPReplace;
		private System.Windows.Forms.Label lblAnonIPReplaceIPPart;
		private System.Windows.Forms.Label lblAnonIPReplaceAnonIP;
		/// <summary>
		/// Holds the IP-part text that goes with txtAnonIPReplaceAnonIP under chkAnonIPReplace;
		/// both are plain strings and may be empty.
		/// </summary>
		private System.Windows.Forms.TextBox txtAnonIPReplaceIPPart;

//*************************************************************************
//* Constructor & Destructor
//*************************************************************************
		protected override void Dispose(bool disposing)
		{
			// disposing is true only for an explicit Dispose call; from a finalizer it is false
			// and other managed objects may already be finalized, so the container is touched only
			// on the explicit path. The null check covers a form that never received a container.
			if (disposing && components != null)
			{
				// Disposing the container disposes each component that was added to it, so they
				// need no separate calls here.
				components.Dispose();
			}
			// Runs on both paths and last, so Form and Control still release the window handle and
			// child controls even when components is null; skipping it would leave them to the
			// finalizer or leak them.
			base.Dispose(disposing);
		}
	}
}
