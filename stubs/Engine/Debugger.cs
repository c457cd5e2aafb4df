// Stand-in for the script engine, which can't be had here: plain debug hosts. The editor that a
// remote debugger talks to can't be had either, so a remote debugger keeps its name and no more.
namespace Produire.Debugger {
	public interface IDebugHost {
	}

	public class ConsoleDebugger : IDebugHost {
	}

	public class RemoteDebugger : IDebugHost {
		public string Name { get; }

		RemoteDebugger(string name) {
			Name = name;
		}

		public static RemoteDebugger GetRemoteDebugger(string name) {
			return new RemoteDebugger(name);
		}
	}
}
