// Stand-in for the script engine, which can't be had here. Its base library is this assembly,
// and the standards are the namespaces of its public types.
using System.Linq;
using System.Reflection;

namespace Produire {
	public static class PluginManager {
		static Assembly baseLibrary;

		static string[] standards = new string[0];

		public static void LoadBaseLibrary() {
			baseLibrary = typeof(PluginManager).Assembly;
		}

		public static void LoadStandards() {
			standards = baseLibrary.GetExportedTypes().Select(type => type.Namespace).Distinct().ToArray();
		}

		public static string[] GetStandards() {
			return standards;
		}
	}
}
