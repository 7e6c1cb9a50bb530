/*
 * Built-in platform with key "win32" that adds itself to TargetPlatformManager when its
 * initOpenTool runs. Its display name and description come from global resources, and its output
 * directory segment is "windows". The key contains "win32", which getTargetPlatformForHostPlatform
 * matches on a Win32 host.
 */
using System.Drawing;
using com.elrevia.cbuilder.build.platform;

namespace com.elrevia.cbuilder.build.platform.win32
{
	public class WindowsTargetPlatform : com.elrevia.cbuilder.build.platform.TargetPlatform
	{
		public const System.String PLATFORM_KEY = "win32";
		/// <summary>
		/// The icon is loaded when each instance is built, from a file name resolved against the
		/// process's current directory.
		/// </summary>
		protected System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap("win32_platform.gif").GetHicon());
		
		public static void  initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			TargetPlatformManager.registerTargetPlatform(new WindowsTargetPlatform());
		}

		public virtual System.String getKey()
        {
            return PLATFORM_KEY;
        }
		public virtual System.String getDisplayName()
        {
            return GlobalResources.GetString("strWindows");
        }
		public virtual System.String getDescription()
        {
            return GlobalResources.GetString("strWindowsOS");
        }
		public virtual System.String getOutputDirectorySegment()
        {
            return "windows";
        }
		public virtual System.Drawing.Icon getIcon()
        {
            return icon;
        }
	}
}
