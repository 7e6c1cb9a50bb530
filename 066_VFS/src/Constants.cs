/*
 * Names two framework assemblies: the core library and the Visual Basic runtime.
 */
namespace VFS
{
	public class Constants
	{
		public const string MSCORELIB			= "mscorlib";
		public const string MSVBCORELIB			= "Microsoft.VisualBasic";
	}
}
