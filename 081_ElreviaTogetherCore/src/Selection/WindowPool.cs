using System.Collections;

namespace Elrevia.Together.Core.Selection {
	/// <summary>
	/// The IDE's windows of the modeling feature by their key (the model view by its caption):
	/// each window registers itself when it is made.
	/// </summary>
	public class WindowPool {
		private static WindowPool instance = new WindowPool();

		private Hashtable windows = new Hashtable();

		public static WindowPool getInstance() {
			return instance;
		}

		/// <summary>
		/// Registers the window under the key; a window registered again under the same key
		/// replaces the one before.
		/// </summary>
		public void Register(string key, object window) {
			windows[key] = window;
		}
	}
}
