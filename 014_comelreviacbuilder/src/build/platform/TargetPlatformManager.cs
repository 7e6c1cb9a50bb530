/*
 * Keeps a process-wide registry of target platforms and reads and writes each project's platform
 * and toolset settings. loadTargetPlatforms fills the registry from matching manifest resources
 * and from *.platform files in the search paths, and other code can add entries through
 * registerTargetPlatform, as WindowsTargetPlatform.initOpenTool does. platformList keeps
 * registration order and platformHash maps each key to its platform, and the first registration of
 * a key wins. Per-project settings are project properties in the "build.platform" category, with
 * keys built from format patterns. Changing the active platform or toolset clears the project's
 * active toolset cache and then refreshes the project.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.search;
using com.elrevia.cbuilder.build.platform.xml;
using Properties = com.elrevia.cbuilder.properties;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build.platform
{
	public partial class TargetPlatformManager : com.elrevia.cbuilder.build.BuildIntf
	{
		/// <summary>
		/// Wildcard platform exposed as ANY_PLATFORM: key "*", display name "(Any)", output segment
		/// "__" and no icon.
		/// </summary>
		public class PrivateTargetPlatform : com.elrevia.cbuilder.build.platform.TargetPlatform
		{
			public virtual string getKey() {
				return "*";
			}

			public virtual string getDisplayName() {
				return "(Any)";
			}

			public virtual string getDescription() {
				return "Generic platform that denotes any platform";
			}

			public virtual string getOutputDirectorySegment() {
				return "__";
			}

			public virtual System.Drawing.Icon getIcon() {
				return null;
			}
		} //class PrivateTargetPlatform


		/// <summary>
		/// String that reflects the current operating system.
		/// </summary>
		public const System.String OS_NAME = "windows";

		/// <summary>
		/// True if current platform is Win32/64.
		/// </summary>
		public static readonly bool WIN32 = System.Environment.OSVersion.ToString().IndexOf(InstallConstants.WIN32)!=-1;
		/// <summary>
		/// True if current platform is Linux.
		/// </summary>
		public static readonly bool LINUX = System.Environment.OSVersion.ToString().IndexOf(InstallConstants.LINUX)!=-1;
		/// <summary>
		/// True if current platform is Solaris.
		/// </summary>
		public static readonly bool SOLARIS = System.Environment.OSVersion.ToString().IndexOf(InstallConstants.SOLARIS)!=-1;
		/// <summary>
		/// True if current platform is MacOSX
		/// </summary>
		public static readonly bool MAC = System.Environment.OSVersion.ToString().IndexOf(InstallConstants.MAC)!=-1; 
		/// <summary>
		/// True if current platform is Unix in any form (eg: Linux, Solaris).
		/// </summary>
		public static readonly bool UNIX = LINUX || SOLARIS || MAC;
		/// <summary>
		/// True if Vendor is IBM
		/// </summary>
		public static readonly bool IBM_VENDOR = false;
		/// <summary>
		/// True if current platform is IBM Linux s390x
		/// </summary>
		public static readonly bool IBM_LINUX  = LINUX && IBM_VENDOR;

		/// <summary>
		/// Registration order is kept here, so lookups that scan it, such as the host platform
		/// search, prefer earlier registrations; it must hold a list before any platform is
		/// registered.
		/// </summary>
		public static java.util.List platformList;
		/// <summary>
		/// Maps platform key to platform and is kept in step with platformList by
		/// registerTargetPlatform, so a key appears at most once in either.
		/// </summary>
		public static java.util.Map platformHash;
		public static readonly com.elrevia.cbuilder.build.platform.TargetPlatform ANY_PLATFORM = (com.elrevia.cbuilder.build.platform.TargetPlatform)new TargetPlatformManager.PrivateTargetPlatform();

		public const System.String CATEGORY = "build.platform";
		/// <summary>
		/// Per-configuration active toolset key, e.g. platform "win32" and configuration "Debug"
		/// give "win32.Debug.toolset".
		/// </summary>
		public const System.String TOOLSET_ACTIVE_PATTERN = "{0}.{1}.toolset";
		private const System.String TOOLSET_ENABLED_PATTERN = "{0}.{1}.enabled";
		/// <summary>
		/// Per-platform default toolset key, e.g. "win32.default"; getActiveToolsetKey also reads
		/// it when no build configuration is given.
		/// </summary>
		private const System.String TOOLSET_DEFAULT_PATTERN = "{0}.default";
		private const System.String ENABLED_PATTERN = "{0}.enabled";
		/// <summary>
		/// Enabled flags are stored as "1" or "0", and readers treat anything other than "1",
		/// including a missing property, as disabled.
		/// </summary>
		private const System.String ENABLED_TRUE = "1";
		private const System.String ENABLED_FALSE = "0";
		public  const System.String  ACTIVE = "active";

		public const System.String PLATFORM_FILE_PATTERN = "*.platform";

		/// <summary>
		/// Active platform key stored on each project; a null value means none has been chosen.
		/// </summary>
		private static readonly com.elrevia.cbuilder.properties.NodeProperty PROP_ACTIVE_PLATFORM = new com.elrevia.cbuilder.properties.NodeProperty(CATEGORY, InstallConstants.ACTIVE_PLATFORM);
		private static readonly com.elrevia.cbuilder.build.platform.TargetPlatformManager INSTANCE = new com.elrevia.cbuilder.build.platform.TargetPlatformManager();

		/// <summary>
		/// The version arguments are ignored; it only loads the platforms.
		/// </summary>
		public static void  initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			initTargetPlatformManager();
		}
		
		public static void  initTargetPlatformManager()
		{
			loadTargetPlatforms();
		}
		
		private TargetPlatformManager()
		{
		}
		
		/// <summary>
		/// Registers the platform a platform definition file describes.
		/// </summary>
		private static bool registerTargetPlatform(System.IO.Stream platformStream, System.String filePath)
		{
			// The finally block closes the stream after registration, whether it succeeds or
			// throws.
			try
			{
				return registerTargetPlatform(new com.elrevia.cbuilder.build.platform.xml.XMLTargetPlatform(platformStream, filePath));
			}
			finally
			{
				platformStream.Close();
			}
		}
		
		public static bool registerTargetPlatform(com.elrevia.cbuilder.build.platform.TargetPlatform platform)
		{
			// Only a new key is added, to both collections together; a later platform with the
			// same key is logged and rejected with false, so the first registration wins.
			if (!platformHash.containsKey(platform.getKey()))
			{
				platformList.add(platform);
				platformHash.put(platform.getKey(), platform);
				return true;
			}
			DebugTraces.println(System.String.Format(GlobalResources.GetString("strDuplicatePlatform"), platform.getKey()));
			return false;
		}
		
		public static com.elrevia.cbuilder.build.platform.TargetPlatform[] getEnabledTargetPlatforms(com.elrevia.cbuilder.node.IProjectNode project)
		{
			java.util.List list = new java.util.ArrayList();
			// Walks platforms in registration order, so the result keeps that order and holds only
			// those whose "<key>.enabled" property is "1".
			for (int i = 0; i < platformList.size(); i++)
			{
				com.elrevia.cbuilder.build.platform.TargetPlatform platform = (com.elrevia.cbuilder.build.platform.TargetPlatform) platformList.get(i);
				if (isTargetPlatformEnabled(project, platform.getKey()))
				{
					list.add(platform);
				}
			}
			return (com.elrevia.cbuilder.build.platform.TargetPlatform[]) list.toArray(new com.elrevia.cbuilder.build.platform.TargetPlatform[list.size()]);
		}
		
		public static void  setTargetPlatformEnabled(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, bool enabled)
		{
			project.setProperty(CATEGORY, System.String.Format(ENABLED_PATTERN, platformKey), enabled?ENABLED_TRUE:ENABLED_FALSE);
		}
		
		public static bool isTargetPlatformEnabled(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey)
		{
			// The default "0" means a platform the project has never configured counts as
			// disabled.
			return ENABLED_TRUE.Equals((String) project.getProperty(CATEGORY, System.String.Format(ENABLED_PATTERN, platformKey), ENABLED_FALSE));
		}
		
		public static com.elrevia.cbuilder.build.platform.TargetPlatform[] getAllTargetPlatforms()
		{
			// Copies into a new array, so callers can change the result without touching the
			// registry.
			return (com.elrevia.cbuilder.build.platform.TargetPlatform[]) platformList.toArray(new com.elrevia.cbuilder.build.platform.TargetPlatform[platformList.size()]);
		}
		
		public static com.elrevia.cbuilder.build.platform.TargetPlatform getTargetPlatform(System.String platformKey)
		{
			return (com.elrevia.cbuilder.build.platform.TargetPlatform) platformHash.get(platformKey);
		}
		
		public static com.elrevia.cbuilder.build.platform.TargetPlatform getActiveTargetPlatform(com.elrevia.cbuilder.node.IProjectNode project)
		{
			// Goes through the defaulting overload, so this lookup can enable the host platform on
			// the project as a side effect; it returns null if the key is unknown.
			return getTargetPlatform(getActiveTargetPlatformKey(project));
		}
		
		public static System.String getActiveTargetPlatformKey(com.elrevia.cbuilder.node.IProjectNode project, bool defaultToHostPlatformIfNecessary)
		{
			System.String s = PROP_ACTIVE_PLATFORM.getValue(project);
			if (s == null)
			{
				if (defaultToHostPlatformIfNecessary)
				{
					// When no active platform is stored, the host platform's key is used and that
					// platform is marked enabled, but it is not saved as the active platform, so
					// later calls repeat this lookup.
					com.elrevia.cbuilder.build.platform.TargetPlatform hostPlatform = getTargetPlatformForHostPlatform();
					if (hostPlatform != null)
					{
						s = hostPlatform.getKey();
						if (!isTargetPlatformEnabled(project, s))
						{
							setTargetPlatformEnabled(project, s, true);
						}
					}
				}
			}
			// Null when nothing is stored and either defaulting is off or no registered platform
			// matches the host.
			return s;
		}

		/// <summary>
		/// Obtain key for active platform. If there no assigned active platform
		/// we assume that the project was built on the host platform so we return that one.
		/// </summary>
		/// <param name="project">Project being queried.</param>
		/// <returns>Active platform key.</returns>
		public static System.String getActiveTargetPlatformKey(com.elrevia.cbuilder.node.IProjectNode project)
		{
			return getActiveTargetPlatformKey(project, true);
		}
		
		public static void  setActiveTargetPlatformKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey)
		{
			System.String oldPlatform = PROP_ACTIVE_PLATFORM.getValue(project);
			PROP_ACTIVE_PLATFORM.setValue(project, platformKey);
			// Notifies when the key changes or nothing was stored before, so the first assignment
			// always refreshes the project.
			if (oldPlatform == null || !oldPlatform.Equals(platformKey))
			{
				projectBuildSettingsChanged(project, true, platformKey);
			}
		}
		
		private static void  projectBuildSettingsChanged(com.elrevia.cbuilder.node.IProjectNode project, bool platform, System.String newValue)
		{
			// Both the platform and toolset setters come here: the project's cached active toolset
			// is dropped before the project refreshes.
			com.elrevia.cbuilder.build.toolset.ToolsetManager.clearActiveToolsetCache(project);
			project.refresh();
		}
		
		public static System.String getActiveToolsetKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String buildConfigKey)
		{
			// A null configuration reads the per-platform default key instead of the
			// per-configuration key; both return "" when unset.
			if (buildConfigKey == null)
			{
				return project.getProperty(CATEGORY, System.String.Format(TOOLSET_DEFAULT_PATTERN, platformKey), "");
			}
			else
			{
				return (System.String) project.getProperty(CATEGORY, System.String.Format(TOOLSET_ACTIVE_PATTERN, platformKey, buildConfigKey), "");
			}
		}
		
		
		public static void setActiveToolsetKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String buildConfigKey, System.String toolsetKey)
		{
			// The old value is read before writing so that setting the same toolset again neither
			// clears the cache nor refreshes.
			System.String oldActiveToolsetKey = project.getProperty(CATEGORY, System.String.Format(TOOLSET_ACTIVE_PATTERN, platformKey, buildConfigKey), "");
			justSetActiveToolsetKey(project, platformKey, buildConfigKey, toolsetKey);
			if (oldActiveToolsetKey == null || !oldActiveToolsetKey.Equals(toolsetKey))
			{
				projectBuildSettingsChanged(project, false, toolsetKey);
			}
		}
		
		/// <summary>
		/// Writes the property with no cache clearing or refresh; setActiveToolsetKey adds those.
		/// </summary>
		public static void  justSetActiveToolsetKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String buildConfigKey, System.String toolsetKey)
		{
			project.setProperty(CATEGORY, System.String.Format(TOOLSET_ACTIVE_PATTERN, platformKey, buildConfigKey), toolsetKey);
		}
		
		public static void  setToolsetEnabled(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String toolsetKey, bool enabled)
		{
			project.setProperty(CATEGORY, System.String.Format(TOOLSET_ENABLED_PATTERN, platformKey, toolsetKey), enabled?ENABLED_TRUE:ENABLED_FALSE, ENABLED_FALSE);
		}
		
		public static bool getToolsetEnabled(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String toolsetKey)
		{
			return ENABLED_TRUE.Equals((String) project.getProperty(CATEGORY, System.String.Format(TOOLSET_ENABLED_PATTERN, platformKey, toolsetKey), ENABLED_FALSE));
		}
		
		public static void  setDefaultToolsetKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey, System.String toolsetKey)
		{
			project.setProperty(CATEGORY, System.String.Format(TOOLSET_DEFAULT_PATTERN, platformKey), toolsetKey);
		}
		
		public static System.String getDefaultToolsetKey(com.elrevia.cbuilder.node.IProjectNode project, System.String platformKey)
		{
			// Unlike getActiveToolsetKey, this returns null rather than "" when no default is
			// stored.
			return (System.String) project.getProperty(CATEGORY, System.String.Format(TOOLSET_DEFAULT_PATTERN, platformKey), null);
		}

        public static com.elrevia.cbuilder.build.toolset.BuildToolset[] getEnabledToolsets(com.elrevia.cbuilder.node.IProjectNode project, System.String platFormKey)
		{
            java.util.List list = new java.util.ArrayList();
            // Takes every toolset ToolsetManager lists for the platform and keeps those whose
            // "<platform>.<toolset>.enabled" flag is "1".
            com.elrevia.cbuilder.build.toolset.BuildToolset[] toolsets = com.elrevia.cbuilder.build.toolset.ToolsetManager.getToolsets(getTargetPlatform(platFormKey));
            for (int i = 0; i < toolsets.Length; ++i)
            {
                if (getToolsetEnabled(project, platFormKey, toolsets[i].getKey()))
                {
                    list.add(toolsets[i]);
                }
            }
            return (com.elrevia.cbuilder.build.toolset.BuildToolset[])list.toArray(new com.elrevia.cbuilder.build.toolset.BuildToolset[list.size()]);
 		}

        public static com.elrevia.cbuilder.build.toolset.BuildToolset[] getEnabledToolsets(com.elrevia.cbuilder.node.IProjectNode project)
        {
            // Keying by toolset key merges a toolset enabled on several platforms into one entry,
            // and a later platform's instance replaces an earlier one; the output follows HashMap
            // key order, which is unspecified.
            java.util.Map map = new java.util.HashMap();
            com.elrevia.cbuilder.build.platform.TargetPlatform[] platforms = getEnabledTargetPlatforms(project);
            for (int i = 0; i < platforms.Length; ++i)
            {
                com.elrevia.cbuilder.build.toolset.BuildToolset[] toolsets = getEnabledToolsets(project, platforms[i].getKey());
                for (int j = 0; j < toolsets.Length; ++j)
                {
                    map.put(toolsets[j].getKey(), toolsets[j]);
                }
            }

            java.util.List list = new java.util.ArrayList();
            java.util.Iterator it = map.keySet().iterator();
            while (it.hasNext())
            {
                list.add(map.get(it.next()));
            }

            return (com.elrevia.cbuilder.build.toolset.BuildToolset[])list.toArray(new com.elrevia.cbuilder.build.toolset.BuildToolset[list.size()]);
        }
		
		/// <summary>
		/// Get target platform associated with currently executing platform. May return null.
		/// </summary>
		/// <returns>Target platform associated with currently running platform.</returns>
		public static com.elrevia.cbuilder.build.platform.TargetPlatform getTargetPlatformForHostPlatform()
		{
			com.elrevia.cbuilder.build.platform.TargetPlatform[] array = getAllTargetPlatforms();
			{
				
				// Returns the first platform in registration order whose lower-cased key contains
				// the name for the detected OS, e.g. key "win32" on a Win32 host; for each
				// platform the tests run in the order Linux, Solaris, Win32, Mac.
				for (int i = 0; i < array.Length; i++)
				{
					if (LINUX && array[i].getKey().ToLower().IndexOf("linux") != - 1)
					{
						return array[i];
					}
					if (SOLARIS && array[i].getKey().ToLower().IndexOf("solaris") != - 1)
					{
						return array[i];
					}
					if (WIN32 && array[i].getKey().ToLower().IndexOf("win32") != - 1)
					{
						return array[i];
					}
					if (MAC && array[i].getKey().ToLower().IndexOf("mac") != - 1)
					{
						return array[i];
					}
				}
			}
			// Fallback used only when no OS flag is set: a platform matches if "windows" contains
			// its lower-cased key, so "win" would match but "win32" would not.
			if (!LINUX && !SOLARIS && !WIN32 && !MAC)
			{
				System.String osname = OS_NAME.ToLower();
				{
					
					for (int i = 0; i < array.Length; i++)
					{
						System.String key = array[i].getKey().ToLower();
						if (osname.IndexOf(key) != - 1)
						{
							return array[i];
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Convenience method to retrieve host platform key.
		/// </summary>
		/// <returns>Key describing host platform, or an empty string if there is none.</returns>
		public static System.String getHostPlatformKey()
        {
            com.elrevia.cbuilder.build.platform.TargetPlatform hostPlatform = TargetPlatformManager.getTargetPlatformForHostPlatform();
            // Maps a missing host platform to "" so callers can use the result without a null
            // check.
            return hostPlatform == null ? "" : hostPlatform.getKey();
        }

        /// <summary>
        /// Loads all the internal TargetPlatform objects from the resources in this
        /// assembly, and then looks for additional TargetPlatform objects on disk using
        /// the search paths saved in the PlatformSearchManager class.
        /// </summary>
        public static void loadTargetPlatforms()
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.String[] resources = assembly.GetManifestResourceNames();
			// Only manifest resources under com.elrevia.cbuilder.build whose names contain
			// ".platform" are treated as built-in platform definitions.
			Regex regex = new Regex("com\\.elrevia\\.cbuilder\\.build\\..*\\.platform");
			for (int i = 0; i < resources.Length; i++)
			{
				if (regex.IsMatch(resources[i]))
				{
					registerTargetPlatform(assembly.GetManifestResourceStream(resources[i]), resources[i]);
				}
			}

			// load additional platforms from the file system
			java.io.File[] searchPaths = PlatformSearchManager.getPlatformSearchPaths();
			// A null or empty list of search paths skips the disk scan; the built-in platforms are
			// already registered.
			if (searchPaths != null && searchPaths.Length > 0)
			{
				// One try wraps every path, so an exception on one file stops the scan of all
				// remaining files and paths; platforms registered before it stay registered.
				try
				{
					for (int i = 0; i < searchPaths.Length; i++)
					{
						java.io.File path = searchPaths[i];
						
						// make sure folder exists
						DirectoryInfo di = new DirectoryInfo(path.getAbsolutePath());
						// Missing search folders are skipped rather than treated as errors.
						if (di.Exists)
						{
							// Look for all files with the correct extension, and process each.
							String[] platformFiles = Directory.GetFiles(path.getAbsolutePath(), PLATFORM_FILE_PATTERN);
							if (platformFiles.Length > 0)
							{
								for (int j = 0; j < platformFiles.Length; j++)
								{
									// registerTargetPlatform closes this stream in its finally
									// block.
									FileStream fs = new System.IO.FileStream(platformFiles[j]
										, FileMode.Open);
									registerTargetPlatform(fs, platformFiles[j]);
								}
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					DebugTraces.printStackTrace(ex);
				}
			}
		}
		
		// convenience method for debugging from main()
		
		private static void  msg(System.String str)
		{
			java.lang.System.@out.println(str);
		}
		
		private static System.String getToolsetsString(com.elrevia.cbuilder.build.toolset.BuildToolset[] toolsets)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// Renders keys as bracketed runs, e.g. keys "a" and "b" give "[a][b]"; an empty array
			// gives "".
			for (int i = 0; i < toolsets.Length; i++)
			{
				com.elrevia.cbuilder.build.toolset.BuildToolset toolset = toolsets[i];
				result.Append('[');
				result.Append(toolset.getKey());
				result.Append(']');
			}
			return result.ToString();
		}
		
		public static void  dumpProjectTargetPlatformInfo(com.elrevia.cbuilder.node.IProjectNode project)
		{
			com.elrevia.cbuilder.build.platform.TargetPlatform[] platforms = getEnabledTargetPlatforms(project);
			// Prints how many platforms the project has enabled, then one numbered line per
			// platform with its enabled toolsets, then the merged toolset set.
			msg(System.String.Format("PLATFORM: {0}", new java.lang.Integer(platforms.Length)));
			for (int i = 0; i < platforms.Length; i++)
			{
				com.elrevia.cbuilder.build.platform.TargetPlatform platform = platforms[i];
				com.elrevia.cbuilder.build.toolset.BuildToolset[] toolsets = getEnabledToolsets(project, platform.getKey());
				// Numbering is 1-based for display.
				msg(System.String.Format("{0} - \"{1}\" - {2}", new java.lang.Integer((i + 1)), platform.getKey(), getToolsetsString(toolsets)));
			}
			com.elrevia.cbuilder.build.toolset.BuildToolset[] allToolsets = getEnabledToolsets(project);
			msg("");
			msg(System.String.Format("TOOLSETS: {0}, \"{1}\"", new java.lang.Integer(allToolsets.Length), getToolsetsString(allToolsets)));
		}
		
		public static void  main(System.String[] args)
		{
			try
			{
                // The build tools are initialized first so the platform registry is loaded before
                // the project is queried.
                CBuilder.initBuildOpenTools();
				com.elrevia.cbuilder.node.IProjectNode project = null;
				if (args.Length > 0)
				{
					// Each argument replaces the previous project, so only the last argument's
					// project is dumped.
					for (int i = 0; i < args.Length; i++)
					{
						project = com.elrevia.cbuilder.node.Project.getProject(args[i]);
					}
				}
				dumpProjectTargetPlatformInfo(project);
			}
			catch (System.Exception x)
			{
				java.lang.System.@out.print(x.StackTrace);
			}
			java.lang.System.exit(0);				//necessary for CBuilder.initBuildOpenTools()
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();	//necessary for CBuilder.initBuildOpenTools()
		}
    }
}
