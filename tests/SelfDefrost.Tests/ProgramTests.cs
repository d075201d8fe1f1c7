/*
 * Runs the built SelfDefrost.exe under mono from a fresh temporary folder and answers its dialog
 * with xdotool keystrokes. It then lists what appeared there besides the copied binaries. Pressing
 * Return must reproduce stubs/payload exactly, and Tab then Return must write nothing, both with
 * exit code 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace SelfDefrost.Tests
{
	/// <summary>README の起動方法で実行ファイルを動かし、xdotool で答えます。</summary>
	public class ProgramTests
	{
		/// <summary>
		/// Climbs parent folders from the test binary folder until one holds stubs/payload; if none
		/// does, the name becomes null and Path.Combine throws.
		/// </summary>
		static readonly string root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
		static readonly string payload = Path.Combine(root, "stubs", "payload");

		static string FindRoot(string dir)
		{
			while (!Directory.Exists(Path.Combine(dir, "stubs", "payload"))) dir = Path.GetDirectoryName(dir);
			return dir;
		}

		/// <summary>空のフォルダに実行ファイルを写して起動し、終わるまで keys を送ります。写したもの以外の中身を返します。</summary>
		static string[] Run(string keys, out int exitCode, out string folder)
		{
			// A random folder keeps each run's output apart.
			folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			// tests/SelfDefrost.Tests/bin/Debug/net48 に対応する src/bin/Debug/net48
			string testBin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
			// The + 1 skips the separator after the test project folder, so BaseDirectory must lie
			// under it.
			string exeDir = Path.Combine(root, "src", testBin.Substring(Path.Combine(root, "tests", "SelfDefrost.Tests").Length + 1));
			// The copied names are kept so Run can subtract them from the listing.
			string[] copied = Directory.GetFiles(exeDir, "*.dll").Append(Path.Combine(exeDir, "SelfDefrost.exe")).Select(Path.GetFileName).ToArray();
			foreach (string f in copied)
				File.Copy(Path.Combine(exeDir, f), Path.Combine(folder, f));
			ProcessStartInfo info = new ProcessStartInfo("mono", @"'.\SelfDefrost.exe'") { WorkingDirectory = folder, UseShellExecute = false };
			// This mono setting maps the backslash in the quoted path.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(info))
			{
				Stopwatch watch = Stopwatch.StartNew();
				// 質問が出るまで待つ
				Process.Start("xdotool", "search --sync --name ^No$").WaitForExit(60000);
				// The keys are resent every second until the process exits, and a run still going
				// after 60 seconds is killed and failed.
				while (!p.WaitForExit(1000))
				{
					if (watch.Elapsed > TimeSpan.FromSeconds(60)) { p.Kill(); Assert.Fail("終了しませんでした。"); }
					Process.Start("xdotool", "key " + keys).WaitForExit();
				}
				exitCode = p.ExitCode;
			}
			return Entries(folder).Except(copied).ToArray();
		}

		static string[] Entries(string folder)
		{
			// The + 1 drops the separator, and the ordinal sort lets the listing be compared
			// directly with the payload listing.
			return Directory.GetFileSystemEntries(folder, "*", SearchOption.AllDirectories)
				.Select(e => e.Substring(folder.Length + 1)).OrderBy(e => e, StringComparer.Ordinal).ToArray();
		}

		[Fact]
		public void ExtractWritesThePayloadBesideTheExecutable()
		{
			string[] written = Run("Return", out int exitCode, out string folder);
			Assert.Equal(0, exitCode);
			Assert.Equal(Entries(payload), written);
			// Only files are compared by content; folders are checked by name alone in the assert
			// above.
			foreach (string e in written.Where(e => File.Exists(Path.Combine(payload, e))))
				Assert.Equal(File.ReadAllBytes(Path.Combine(payload, e)), File.ReadAllBytes(Path.Combine(folder, e)));
		}

		[Fact]
		public void DeclineWritesNothing()
		{
			string[] written = Run("Tab Return", out int exitCode, out string folder);
			Assert.Equal(0, exitCode);
			Assert.Empty(written);
		}
	}
}
