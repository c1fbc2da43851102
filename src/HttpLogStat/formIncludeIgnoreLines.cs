using System;
using System.Windows.Forms;

namespace HttpLogStat {
	/// <summary>
	/// Editor for one include or ignore rule. (Not yet written.)
	/// </summary>
	public class formIncludeIgnoreLines : System.Windows.Forms.Form {
		public HlpMain.CProfileIncludeIgnoreLines pubIncludeIgnoreLine;
		public bool pubIsInclude;
	}
}
