// Stand-in for the script engine, which can't be had here: shows messages on the console.
using System;

namespace Produire {
	public class ConsoleMessageNotifier {
		public void Notify(string message) {
			Console.WriteLine(message);
		}
	}
}
