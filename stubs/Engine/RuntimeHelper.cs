// Stand-in for the script engine, which can't be had here: the runtime's console helpers.
using System;
using System.IO;

namespace Produire {
	public static class RuntimeHelper {
		public static void InitApp() {
			// The stand-in has nothing to set up.
		}

		public static void SetHandlerException(Exception ex) {
			GetStandardError().WriteLine(ex.Message);
		}

		public static TextWriter GetStandardError() {
			return Console.Error;
		}
	}
}
