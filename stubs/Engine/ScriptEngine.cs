// Stand-in for the script engine, which can't be had here. It understands two statements only:
// 「テキスト」を表示 shows the text, and 引数を表示 shows the script's arguments.
using Produire.Debugger;
using Produire.Parser;
using Produire.TypeModel;
using System;
using System.IO;

namespace Produire {
	public class ScriptEngine {
		static ConsoleMessageNotifier notifier;

		internal IDebugHost debugHost;

		ProduireFile current;

		public static Version Version => typeof(ScriptEngine).Assembly.GetName().Version;

		public string[] ApplicationArguments { get; set; }

		/// <summary>
		/// The running file's name without extension; empty where it has no path.
		/// </summary>
		public string ProgramTitle => Path.GetFileNameWithoutExtension(current?.FullPath) ?? "";

		public static void SetMessageNotifier(ConsoleMessageNotifier messageNotifier) {
			notifier = messageNotifier;
		}

		public void SetDreamer() {
			// The stand-in has nothing to set up.
		}

		public void SetDebugHost(IDebugHost host) {
			debugHost = host;
		}

		public void Run(ProduireFile file, object caller) {
			ArgumentNullException.ThrowIfNull(file);

			current = file;
			Execute(file);
		}

		/// <summary>
		/// Runs the file's statements, then gives a session that runs more code on this engine.
		/// </summary>
		public InteractiveSession StartInteractive(ProduireFile file) {
			current = file;
			Execute(file);

			return new InteractiveSession(this);
		}

		internal void Execute(ProduireFile file) {
			foreach (Statement statement in file.Statements) {
				string text = statement.Text;
				if (text.EndsWith("する")) {
					text = text.Substring(0, text.Length - 2);
				}

				if (text == "引数を表示") {
					notifier.Notify(string.Join(" ", ApplicationArguments ?? Array.Empty<string>()));
				} else if (text.StartsWith("「") && text.EndsWith("」を表示")) {
					notifier.Notify(text.Substring(1, text.Length - 5));
				} else {
					throw new InvalidOperationException($"Line {statement.Line}: {statement.Text}");
				}
			}
		}
	}

	public class InteractiveSession {
		readonly ScriptEngine engine;

		readonly ScriptParser parser = new ScriptParser(true);

		internal InteractiveSession(ScriptEngine engine) {
			this.engine = engine;
		}

		public void Run(string code) {
			ArgumentNullException.ThrowIfNull(code);

			var file = new ProduireFile();
			parser.Parse(code, file);
			engine.Execute(file);
		}
	}
}
