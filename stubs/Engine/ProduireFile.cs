// Stand-in for the script engine, which can't be had here: a parsed script file.
using System.Collections.Generic;

namespace Produire.TypeModel {
	/// <summary>
	/// A script file: its path, the namespaces it references and its statements.
	/// </summary>
	public class ProduireFile {
		public string FullPath { get; set; }

		public List<string> References { get; } = new List<string>();

		public List<Statement> Statements { get; } = new List<Statement>();
	}

	/// <summary>
	/// One statement and the line it stands on.
	/// </summary>
	public record Statement(int Line, string Text);
}
