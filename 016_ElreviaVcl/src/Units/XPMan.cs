namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The XPMan unit, which TXPManifest starts first. The unit's only work is the manifest that
	/// asks for the themed common controls, a resource of the program; it has no start of its own.
	/// </summary>
	public class XPMan
	{
	}
}

namespace Elrevia.Vcl.XPMan
{
	public partial class TXPManifest
	{
		public partial class ady
		{
			/// <summary>TXPManifest's class reference, as its class constructor names it.</summary>
			public static ady bks;
		}
	}
}
