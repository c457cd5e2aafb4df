/*
 * Turns the command line into one of several run modes: a run switch with a list of source files,
 * an interactive session, inline code, standard input, or a single script file with optional
 * remote debugging. Main first settles file, scriptArgs, inlineCode and the two mode flags, and
 * exits early for help, version, a missing file or a type load failure. It then sets the console
 * encoding, the unhandled-exception handler, runtime initialization, the message notifier and a
 * debug host, in that order, before running the script. Failures from the run and unhandled
 * exceptions both go to RuntimeHelper.SetHandlerException.
 */
using Localization;
using Produire;
using Produire.Debugger;
using Produire.Parser;
using Produire.TypeModel;
using System;
using System.Collections.Generic;
using System.Text;
namespace App {
	/// <summary>
	/// インタープリターの起動クラスです。
	/// </summary>
	class Program {

		/// <summary>
		/// スクリプトファイルを起動して自動実行するコンソールアプリケーションです。
		/// </summary>
		/// <param name="args">
		/// [0] に、実行するファイルの名前を指定。<br />
		/// [1] 以内の引数で、スクリプトに渡す任意の引数を指定。
		/// </param>
		[STAThread]
		static void Main(string[] args) {
			string fileName;
			string[] scriptArgs;
			bool remoteDebug = false, interactive = false;

			ScriptParser parser = new ScriptParser(true);
			ProduireFile file = null;
			string inlineCode = null;

			// The run-switch form needs at least three arguments. Arguments after the switch are
			// source files until the list separator, and everything after it goes to the script:
			// {switch, a, b, separator, x} loads a and b and passes x. A second separator only
			// switches lists again and is never added.
			if (args.Length > 2 && args[0] == StringTable.GetRunSwitch()) {
				int index = 1;

				List<string> sourceFiles = new List<string>(),
					scriptArgList = new List<string>();

				var target = sourceFiles;

				while (index < args.Length) {
					if (args[index] == StringTable.GetListSeparator()) {
						target = scriptArgList;
					} else {
						target.Add(args[index]);
					}
					index++;
				}

				SourceUnit unit = SourceUnit.Load(sourceFiles.ToArray(), parser);

				scriptArgs = scriptArgList.ToArray();
				// Only the first loaded unit's file is run; with no units, file stays null.
				file = (unit.List.Count > 0) ? unit.List[0].ProduireFile : null;

			} else if (args.Length > 0 && args[0] == StringTable.GetInteractiveSwitch()) {
				// With a file name, arguments from index 2 on go to the script. Without one, file
				// stays null and a standard file is created before the session starts.
				if (args.Length > 1) {
					fileName = args[1];
					file = parser.ParseFrom(fileName);

					int index = 2;
					scriptArgs = new string[args.Length - index];

					if (scriptArgs.Length > 0) {
						Array.Copy(args, index, scriptArgs, 0, scriptArgs.Length);
					}
				} else {
					scriptArgs = null;
				}

				interactive = true;

			} else {
				if (args.Length > 0 && (args[0] == StringTable.GetHelpSwitch() || args[0] == StringTable.GetLongHelpSwitch())) {
					// ヘルプ
					ShowHelp();
					return;
				}

				if (args.Length > 0 && (args[0] == StringTable.GetVersionSwitch() || args[0] == StringTable.GetLongVersionSwitch())) {
					ShowVersion();
					return;
				}

				// Inline code is run later through an interactive session; file stays null here
				// and is replaced by a standard file.
				if (args.Length > 1 && (args[0] == StringTable.GetFileSwitch() || args[0] == StringTable.GetLongFileSwitch())) {
					inlineCode = args[1];
					scriptArgs = null;
				} else {
					if (args.Length == 0) {
						// 入力待機
						var input = Console.In.ReadToEnd();

						// With no arguments at all, all of standard input up to end of stream is
						// parsed as the script.
						file = new ProduireFile();

						parser.Parse(input, file);

						fileName = StringTable.GetStdinName();
						scriptArgs = null;
					} else if (args.Length > 1) {
						fileName = args[0];

						int index = 1;

						// デバッグ
						if (args.Length > 2 && args[1] == StringTable.GetDebugSwitch()) {
							// The debug switch takes two arguments: the switch and args[2], which
							// later goes to RemoteDebugger.GetRemoteDebugger. For {script, switch,
							// X, a, b}, index becomes 3 and scriptArgs is {a, b}; without the
							// switch, {script, a} gives {a}.
							remoteDebug = true;
							index += 2;
						}

						// ここまではシステム予約

						scriptArgs = new string[args.Length - index];
						Array.Copy(args, index, scriptArgs, 0, scriptArgs.Length);
					} else {
						fileName = args[0];
						scriptArgs = null;
					}

					// Standard input has already set file, so only the named-file cases reach the
					// disk. A missing file or a TypeLoadException ends the process with exit code
					// 1.
					if (file == null) {
						// Load
						if (!System.IO.File.Exists(fileName)) {
							WriteError(StringTable.GetFileNotFoundMessage());
							WriteError(fileName);
							Environment.Exit(1);

							return;
						}

						try {
							file = parser.ParseFrom(fileName);
						} catch (TypeLoadException ex) {
							WriteError(StringTable.GetLoadErrorPrefix() + ex.Message);
							Environment.Exit(1);
							return;
						}

					}
				}
			}

			// The encoding is changed only when the console reports ASCII.
			if (Console.OutputEncoding == Encoding.ASCII) {
				Console.OutputEncoding = Encoding.UTF8;
			}

			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

			RuntimeHelper.InitApp();

			// The notifier is set statically before the engine is constructed.
			ScriptEngine.SetMessageNotifier(new ConsoleMessageNotifier());

			ScriptEngine scriptEngine = new ScriptEngine();

			scriptEngine.SetDreamer();
			scriptEngine.ApplicationArguments = scriptArgs;

			// デバッグを接続
			if (remoteDebug) {
				// remoteDebug is set only when args has more than two entries, so args[2] exists
				// here.
				scriptEngine.SetDebugHost(RemoteDebugger.GetRemoteDebugger(args[2]));
			} else {
				scriptEngine.SetDebugHost(new ConsoleDebugger());
			}

			try {
				if (!string.IsNullOrEmpty(inlineCode)) {
					// FullPath is the executable's directory combined with the main file name.
					file = CreateStandardFile();

					// 他でも使用しない為決め打ち
					file.FullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), StringTable.GetMainFileName());

					scriptEngine.StartInteractive(file).Run(inlineCode);
				} else if (interactive) {
					if (file == null) {
						file = CreateStandardFile();
					}

					// 対話モード
					var session = scriptEngine.StartInteractive(file);

					string line;
					// Each line runs in the same session, so later lines see earlier ones, until
					// ReadLine returns null at end of input.
					while ((line = Console.ReadLine()) != null) {
						session.Run(line);
					}
				} else {
					scriptEngine.Run(file, null);
				}
			} catch (Exception ex) {
				// On an exception from the run, prints the title and a message, hands the
				// exception over, and exits with code 1.
				Console.WriteLine(scriptEngine.ProgramTitle);
				Console.WriteLine(StringTable.GetRuntimeErrorMessage());

				RuntimeHelper.SetHandlerException(ex);

				Environment.Exit(1);
			}

			// pdbg
			if (remoteDebug) {
				// After a run under remote debugging, waits for one character of input before
				// returning.
				Console.WriteLine();
				Console.ForegroundColor = ConsoleColor.Gray;
				Console.WriteLine(StringTable.GetPressKeyMessage());

				Console.Read();
			}

		}

		static void WriteError(string message) {
			RuntimeHelper.GetStandardError().WriteLine(message);
		}

		static void ShowVersion() {
			Console.WriteLine(StringTable.GetVersionPrefix() + ScriptEngine.Version);
		}

		private static void ShowHelp() {
			ShowVersion();
			Console.WriteLine();
			Console.WriteLine(StringTable.GetUsageHeader());
			Console.WriteLine(StringTable.GetUsageRunLine());
			Console.WriteLine(StringTable.GetUsageInteractiveLine());
			Console.WriteLine(StringTable.GetUsageDebugLine());
			Console.WriteLine(StringTable.GetUsageStdinLine());
			Console.WriteLine(StringTable.GetUsageVersionLine());
			Console.WriteLine(StringTable.GetUsageExampleLine());
		}

		static ProduireFile CreateStandardFile() {
			// Loads the base library before the file is created, then the standards, and adds each
			// standard namespace as a reference of the new file.
			PluginManager.LoadBaseLibrary();

			ProduireFile file = new ProduireFile();

			PluginManager.LoadStandards();

			foreach (var ns in PluginManager.GetStandards()) {
				file.References.Add(ns);
			}

			return file;
		}

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) {
			// After handing the exception over, prints the prompt and blocks on one character of
			// input.
			RuntimeHelper.SetHandlerException((Exception)e.ExceptionObject);

			Console.ForegroundColor = ConsoleColor.Gray;
			Console.WriteLine(StringTable.GetPressKeyMessage());
			Console.Read();
		}
	}
}
