// Stand-in for the script engine, which can't be had here: a set of loaded source files.
using Produire.Parser;
using Produire.TypeModel;
using System.Collections.Generic;
using System.IO;

namespace Produire {
	public class SourceUnit {
		public List<Entry> List { get; } = new List<Entry>();

		/// <summary>
		/// Parses, in order, each of the files that exists.
		/// </summary>
		public static SourceUnit Load(string[] fileNames, ScriptParser parser) {
			var unit = new SourceUnit();

			foreach (string fileName in fileNames) {
				if (File.Exists(fileName)) {
					unit.List.Add(new Entry(parser.ParseFrom(fileName)));
				}
			}

			return unit;
		}

		public record Entry(ProduireFile ProduireFile);
	}
}
