namespace com.elrevia.cbuilder
{
	/// <summary>
	/// Names of the install: the host systems as the runtime's OS version text names them, and
	/// the key of a project's active target platform.
	/// </summary>
	public class InstallConstants
	{
		public const string WIN32 = "Windows";
		public const string LINUX = "Unix";
		public const string SOLARIS = "SunOS";
		public const string MAC = "MacOSX";
		public const string ACTIVE_PLATFORM = "activeplatform";
	}
}
