using Elrevia.SCI;

namespace Elrevia.SCI
{
	/// <summary>
	/// Initializer for the Elrevia.SCI package.<br>Used to initialize the SciGate object.
	/// </summary>
	public class Initializer
	{
		/// <summary>
		/// Optionally called when Studio IDE starts to initialize Elrevia.SCI. 
		/// </summary>
		public static void IDERegister()
		{
			// InitVFS must run first so IDE notifications are hooked; SciGate.Init must run before
			// sg is read, or a null listener would be registered.
			VFS.VFSListener.InitVFS();
			Elrevia.SCI.SciGate.Init();
			VFS.VFSListener.RegisterListener(SciGate.sg);
		}
	}
}
