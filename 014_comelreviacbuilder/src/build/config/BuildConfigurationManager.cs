namespace com.elrevia.cbuilder.build.config {
	
	using com.elrevia.cbuilder.node;
	using System;
	using java.lang;
	using System = global::System;
	using java.util;
	
	/// <summary>
	/// 	This class is used to configure and manage the number of configurations specified
	///     for a given project.
	///     
	///     Configurations in this project are stored in the .bdsproj file via the PropertyGroup
	///     xml tags and are read/modified via this manager class.
	/// 	
	/// </summary>
	public class BuildConfigurationManager {
		private BuildConfigurationManager() {
		}

		/// <summary>
		/// 	Returns This IBuildConfiguration, or null if not found.
		/// 	<p>This IBuildConfiguration's configurationName set to buildConfigKey</p>
		/// 	
		/// </summary>
		public static IBuildConfiguration getBuildConfiguration(IProjectNode proj, System.String buildConfigKey) {
			if (proj == null || buildConfigKey == null || "".Equals(buildConfigKey)) {
				return null;
			}
			IBuildConfiguration[] bcs = getBuildConfigurations(proj);
			for (int i = 0;  i < bcs.Length; i++) {
				if (bcs[i].getKey().Equals(buildConfigKey)) {
					return bcs[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 	Returns the number of BuildConfigurationPropertyGroup nodes found under this projectnode
		/// 	
		/// </summary>
		public static int getBuildConfigurationCount(IProjectNode proj) {
			IBuildConfiguration[] bcs = getBuildConfigurations(proj);
			return bcs == null?0:bcs.Length;
		}

		public static IBuildConfiguration getBuildConfiguration(IProjectNode proj, int index) {
			IBuildConfiguration[] bcs = getBuildConfigurations(proj);
			// Out-of-range indexes, including negatives, give null rather than throwing.
			if (index >= 0 && index < bcs.Length) {
				return bcs[index];
			}
			return null;
		}

		/// <summary>
		/// Returns all of the configurations of the specified project.  The returned 
		/// configurations have been populated with the existing data of a
		/// project.
		/// </summary>
		public static IBuildConfiguration[] getBuildConfigurations(IProjectNode proj) {
			return BuildConfigurationPropertyGroup.getConfigurations(proj);
		}

		/// <summary>
		/// Returns the active configuration in the specified project.
		/// </summary>
		public static IBuildConfiguration getActiveBuildConfiguration(IProjectNode proj) {
			IBuildConfiguration config = null;
			
			if (activeCache != null) {
				if (activeCache.size() > 0) {
					config = (IBuildConfiguration) activeCache.get(proj);
				}
			}
			
			if (config == null) {
				int ID = BuildConfigurationPropertyGroup.getActiveConfigurationID(proj);
				if (ID != - 1) {
					config = new BuildConfiguration(proj, ID);
					config.readProperties();
					putConfigInCache(proj, config);
				}
			}
			return config;
		}
		
		public static System.String getActiveConfigurationKey(IProjectNode project) {
			IBuildConfiguration active_config = getActiveBuildConfiguration(project);
			if (active_config != null) {
				return active_config.getKey();
			}
			return null;
		}

		/// <summary>
		/// Sets the active configuration in the specified project.
		/// </summary>
		public static void  setActiveBuildConfiguration(IProjectNode proj, IBuildConfiguration buildConfig) {
			if (proj == null) {
				return ;
			}
			if (buildConfig == null) {
				return ;
			}
			IBuildConfiguration active = getActiveBuildConfiguration(proj);
			// Nothing is written or cached when the same id is already active. When it is not, the
			// caller's instance itself is cached, so changes made later to that object are what
			// callers see.
			if (active == null || active.getID() != buildConfig.getID())
			{
				BuildConfigurationPropertyGroup.setActiveConfigurationID(proj, buildConfig.getID());
				putConfigInCache(proj, buildConfig);
			}
		}

		/// <summary>
		/// Sets the active configuration in the specified project from a specificed configuration's ID.
		/// </summary>
		public static void  setActiveBuildConfiguration(IProjectNode proj, int ID) {
			if (proj == null) {
				return ;
			}
			// The cache is dropped rather than filled, so the next lookup rebuilds the
			// configuration from the project.
			BuildConfigurationPropertyGroup.setActiveConfigurationID(proj, ID);
			removeFromConfigCache(proj);
		}


		/// <summary>
		/// Returns the lowest number available for a build configuration's ID.
		/// </summary>
		public static int getNextAvailableConfigurationID(IProjectNode proj) {
			return BuildConfigurationPropertyGroup.getNextConfigurationID(proj);
		}
		
		/// <summary>
		/// Keyed by project node and created on first use. It is not synchronized.
		/// </summary>
		private static java.util.Map activeCache;
		
		private static void  putConfigInCache(IProjectNode proj, IBuildConfiguration config) {
			if (activeCache == null) {
				activeCache = new java.util.HashMap();
			}
			activeCache.put(proj, config);
		}
		
		public static void  removeFromConfigCache(IProjectNode proj) {
			if (proj != null) {
				if (activeCache != null) {
					activeCache.remove(proj);
				}
			}
		}
		
		private static readonly BuildConfigurationManager INSTANCE = new BuildConfigurationManager();
	}
}
