using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HttpLogStat.Tests
{
	/// <summary>
	/// A temporary program folder: HlpMain.Initialize takes the working directory as AppPath when
	/// it holds HttpLogStat.exe, so each test gets its own settings, profiles and data.
	/// </summary>
	public sealed class TestFolder : IDisposable
	{
		public readonly string Path;
		private readonly string priv_OldDirectory;

		public TestFolder()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hls-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
			System.IO.File.WriteAllText(File("HttpLogStat.exe"), "");
			priv_OldDirectory = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(Path);
		}

		public string File(string sName)
		{
			return System.IO.Path.Combine(Path, sName);
		}

		public void Write(string sName, string sText)
		{
			string sFile = File(sName);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(sFile));
			System.IO.File.WriteAllText(sFile, sText);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(priv_OldDirectory);
			try { Directory.Delete(Path, true); } catch { }
		}
	}
}
