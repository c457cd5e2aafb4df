// Stand-in for the script engine, which can't be had here: the parser, one statement a line.
using Produire.TypeModel;
using System.IO;
using System.Text;

namespace Produire.Parser {
	public class ScriptParser {
		/// <param name="option">The stand-in parses the same way whatever this is.</param>
		public ScriptParser(bool option) {
		}

		/// <summary>
		/// Adds the statements of the code to the file, one a line, skipping blank lines.
		/// </summary>
		public void Parse(string code, ProduireFile file) {
			string[] lines = code.Split('\n');

			for (int index = 0; index < lines.Length; index++) {
				string text = lines[index].Trim();
				if (text.Length > 0) {
					file.Statements.Add(new Statement(index + 1, text));
				}
			}
		}

		/// <summary>
		/// Reads a UTF-8 script file into a new file.
		/// </summary>
		public ProduireFile ParseFrom(string fileName) {
			var file = new ProduireFile { FullPath = Path.GetFullPath(fileName) };

			Parse(File.ReadAllText(fileName, Encoding.UTF8), file);

			return file;
		}
	}
}
