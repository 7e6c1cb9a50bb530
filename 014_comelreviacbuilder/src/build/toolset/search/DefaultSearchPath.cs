/*
 * When initOpenTool runs, the toolset directory is registered with ToolsetSearchManager and the
 * platform directory with PlatformSearchManager. The install root directory is fetched from
 * CBuilder on first request and kept in a static field.
 */
using java.io;

namespace com.elrevia.cbuilder.build.toolset.search
{
	public class DefaultSearchPath
	{
		public const string TOOLSETS_DIRECTORY = "toolsets";
		public const string PLATFORMS_DIRECTORY = "platforms";
		public const string LIB_DIRECTORY = "lib";
		public const string EXT_DIRECTORY = "ext";
	
		static internal File installRootUrl = null;
    
        public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
        {
            initDefaultSearchPaths();
        }

        public static void initDefaultSearchPaths()
        {
            File platformDir = CBuilder.getToolsetDir();
            ToolsetSearchManager.registerToolsetSearchPath(platformDir);
            
            File dir = CBuilder.getPlatformDir();
            PlatformSearchManager.registerPlatformSearchPath(dir);
        }

		public static File getCBuilderInstallRootUrl()
		{
			// A null result from CBuilder.getRootDir is not cached, so the lookup repeats on later
			// calls until it returns a directory.
			if (installRootUrl == null)
			{
				installRootUrl = CBuilder.getRootDir();
			}
			return installRootUrl;
		}
	}
}
