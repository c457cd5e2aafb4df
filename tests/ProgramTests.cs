/*
 * Runs the built App.dll through dotnet as a child process and checks its output, error text and
 * exit code for each way of starting it: help, version, a script file, the run, evaluate,
 * interactive and debug switches, and standard input. Each test class instance gets a fresh
 * temporary folder that is also the working directory, so scripts are passed by bare name, and
 * Dispose deletes it with its contents. Expected text comes from StringTable and ScriptEngine, so
 * it follows the program's own strings and version.
 */
using Localization;
using Produire;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace App.Tests {
	/// <summary>
	/// Starts the built program as a process, with scripts written into a temporary folder.
	/// </summary>
	public class ProgramTests : IDisposable {
		readonly DirectoryInfo folder = Directory.CreateTempSubdirectory();

		public void Dispose() {
			folder.Delete(true);
		}

		/// <summary>
		/// Returns only the name, which resolves because the process runs in this folder.
		/// </summary>
		string Script(string name, params string[] lines) {
			File.WriteAllLines(Path.Combine(folder.FullName, name), lines);
			return name;
		}

		(string Out, string Error, int Code) Run(string input, params string[] args) {
			// Input is written without a byte order mark: the parser's Trim keeps that character,
			// so the first statement would fail the 「 check.
			var info = new ProcessStartInfo("dotnet") {
				WorkingDirectory = folder.FullName,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				StandardInputEncoding = new UTF8Encoding(false),
				StandardOutputEncoding = Encoding.UTF8,
				StandardErrorEncoding = Encoding.UTF8,
			};
			info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "App.dll"));
			foreach (string arg in args) {
				info.ArgumentList.Add(arg);
			}

			using var process = Process.Start(info);
			process.StandardInput.Write(input);
			// Closing input gives the end of input that standard-input and interactive runs wait
			// for.
			process.StandardInput.Close();
			// Reading errors asynchronously while output is read to the end keeps a full error
			// pipe from blocking the child while this side waits on output.
			var error = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();

			// Only output is normalized to \n; errors are checked with Contains alone.
			return (output.Replace("\r\n", "\n"), error.Result, process.ExitCode);
		}

		static string Version => StringTable.GetVersionPrefix() + ScriptEngine.Version;

		[Fact]
		public void HelpShowsVersionAndUsage() {
			var result = Run("", StringTable.GetHelpSwitch());

			Assert.StartsWith(Version + "\n", result.Out);
			Assert.Contains(StringTable.GetUsageHeader(), result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void VersionShowsVersion() {
			Assert.Equal(Version + "\n", Run("", StringTable.GetVersionSwitch()).Out);
		}

		[Fact]
		public void ScriptFileRunsWithArguments() {
			var result = Run("", Script("hello.txt", "「こんにちは」を表示", "引数を表示"), "a", "b");

			Assert.Equal("こんにちは\na b\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void MissingScriptFileIsReported() {
			var result = Run("", "missing.txt");

			Assert.Contains(StringTable.GetFileNotFoundMessage(), result.Error);
			Assert.Contains("missing.txt", result.Error);
			Assert.Equal("", result.Out);
			Assert.Equal(1, result.Code);
		}

		[Fact]
		public void RunSwitchRunsOnlyTheFirstFile() {
			string first = Script("first.txt", "引数を表示"), second = Script("second.txt", "「二」を表示");

			// Arguments after the list separator, x and y, reach the first script, and the second
			// file's 二 never appears.
			var result = Run("", StringTable.GetRunSwitch(), first, second, StringTable.GetListSeparator(), "x", "y");

			Assert.Equal("x y\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void RunSwitchWithNoExistingFileIsARuntimeError() {
			var result = Run("", StringTable.GetRunSwitch(), "missing.txt", StringTable.GetListSeparator(), "x");

			Assert.Contains(StringTable.GetRuntimeErrorMessage(), result.Out);
			Assert.Equal(1, result.Code);
		}

		[Fact]
		public void EvaluateSwitchRunsTheStatement() {
			var result = Run("", StringTable.GetFileSwitch(), "「やあ」を表示");

			Assert.Equal("やあ\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void EvaluateSwitchAloneIsTakenAsAFileName() {
			var result = Run("", StringTable.GetFileSwitch());

			Assert.Contains(StringTable.GetFileNotFoundMessage(), result.Error);
			Assert.Equal(1, result.Code);
		}

		[Fact]
		public void StandardInputIsRunWithNoArguments() {
			var result = Run("「入力」を表示\n引数を表示\n");

			// With no arguments, 引数を表示 joins an empty array, giving an empty line.
			Assert.Equal("入力\n\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void InteractiveRunsEachLineUntilEndOfInput() {
			var result = Run("「一」を表示\n「二」を表示\n", StringTable.GetInteractiveSwitch());

			Assert.Equal("一\n二\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void InteractiveStartsOnItsInitialFile() {
			var result = Run("「次」を表示\n", StringTable.GetInteractiveSwitch(), Script("init.txt", "「はじめ」を表示", "引数を表示"), "q");

			Assert.Equal("はじめ\nq\n次\n", result.Out);
		}

		[Fact]
		public void DebugSwitchRunsThenAsksForAKey() {
			var result = Run("", Script("debug.txt", "引数を表示"), StringTable.GetDebugSwitch(), "editor", "z");

			// Only z reaches the script, so editor is taken by the debug switch.
			Assert.Equal("z\n\n" + StringTable.GetPressKeyMessage() + "\n", result.Out);
			Assert.Equal(0, result.Code);
		}

		[Fact]
		public void UnknownStatementIsARuntimeError() {
			var result = Run("", Script("bad.txt", "「一」を表示", "", "不明な文"));

			Assert.Equal("一\nbad\n" + StringTable.GetRuntimeErrorMessage() + "\n", result.Out);
			Assert.Contains("3", result.Error);
			Assert.Contains("不明な文", result.Error);
			Assert.Equal(1, result.Code);
		}
	}
}
