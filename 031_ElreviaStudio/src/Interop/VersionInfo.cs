/*
 * Holds a single version string constant used by the interop code.
 */
namespace Elrevia.Studio.Interop
{
	class VersionInfo
	{
		#region Static
		public const string version = "280"; 
		#endregion
	}
}
