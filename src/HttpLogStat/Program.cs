/*
 * Stores the command-line arguments on HlpMain, then runs formMain.
 */
using System;
using System.Windows.Forms;

namespace HttpLogStat
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			HlpMain.CmdLineArgs = args;
			Application.Run(new formMain());
		}
	}
}
