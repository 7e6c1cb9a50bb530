/*
 * Creates the empty platform list and hash map once, before the type is first used.
 */
namespace com.elrevia.cbuilder.build.platform
{
	public partial class TargetPlatformManager
	{
		static TargetPlatformManager()
		{
			platformList = new java.util.ArrayList();
			platformHash = new java.util.HashMap();
		}
	}
}
