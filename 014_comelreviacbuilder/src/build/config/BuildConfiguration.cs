namespace com.elrevia.cbuilder.build.config {
	
	using com.elrevia.cbuilder.build.platform;
	using com.elrevia.cbuilder.build.toolset;
	using com.elrevia.cbuilder.env;
	using com.elrevia.cbuilder.node;
	using com.elrevia.cbuilder.properties;
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.util;
	
	/// <summary>
	/// Provides a java object representation of a build configuration.
	/// This java object does not need to persist its configuration
	/// like other nodes.
	/// </summary>
	public class BuildConfiguration : IBuildConfiguration {
		public const System.String BUILD_DIR_MACRO = "$(BUILD_DIR)";

		/// <summary>
		/// Each toolset's settings list is stored under "settings.&lt;toolsetKey&gt;" in the
		/// build.config category, as a semicolon-separated string.
		/// </summary>
		private const System.String SETTINGS_TOOLSET = "settings.{0}";

		public static readonly MapProperty CONFIG_TYPE = new MapProperty("build.config", "configType", "");

		public static readonly MapProperty CONFIGURATION_NAME = new MapProperty("build.config", "configurationName", "");

		public static readonly MapProperty CONFIGURATION_KEY = new MapProperty("build.config", "key", "");

		/// <summary>
		/// The build folder key per platform and toolset. For example, platform "Win32" with
		/// toolset "bcc" gives "Win32.bcc.builddir".
		/// </summary>
		private const System.String BUILDDIR_DEFAULT_PATTERN = "{0}.{1}.builddir";

		private const int CONFIG_NODE_FILTER = 2;

		/// <summary>
		/// Ids below zero mark a configuration that is never written back; see writeProperties and
		/// getCategory.
		/// </summary>
		private const int TEMP_ID = - 1;

		private static System.String[] defaultCategories;

		private int id = 0;

		private java.util.Map map = new java.util.HashMap();

		private java.util.Map projectPropertyMap = new java.util.HashMap();

		private IProjectNode project;

		private System.String[] categories;

		/// <summary>
		/// Uses build.config followed by every PropertyManager category, so reads and writes cover
		/// all known categories.
		/// </summary>
		public BuildConfiguration(IProjectNode project, int id):this(project, id, getDefaultCategories()) {
		}

		public BuildConfiguration(IProjectNode project, int id, System.String[] categories) {
			this.project = project;
			this.id = id;
			// A null category list becomes empty, which turns readProperties and writeProperties
			// into no-ops.
			this.categories = categories == null?new System.String[0]:categories;
		}

		/// <summary>
		/// Only ? * \ and / are replaced with '_'. Other characters pass through unchanged.
		/// </summary>
		public static System.String getValidDirName(System.String name) {
			return name.Replace('?', '_').Replace('*', '_').Replace('\\', '_').Replace('/', '_');
		}

		/// <summary>
		/// Built once and shared by all instances. Categories that PropertyManager adds later are
		/// not picked up.
		/// </summary>
		private static System.String[] getDefaultCategories() {
			if (defaultCategories == null) {
				System.String[] cats = com.elrevia.cbuilder.properties.PropertyManager.getCategories();
				int length = cats.Length;
				defaultCategories = new System.String[length + 1];
				defaultCategories[0] = "build.config";
				for (int i = 0;  i < length; i++) {
					defaultCategories[i + 1] = cats[i];
				}
			}
			return defaultCategories;
		}

		/* (non-Javadoc)
		* @see com.elrevia.cbuilder.build.config.IBuildConfiguration#getProject()
		*/
		public virtual IProjectNode getProject() {
			return project;
		}
		public virtual IProjectNode get_Project() {
			return project;
		}

		/* (non-Javadoc)
		* @see com.elrevia.cbuilder.build.config.IBuildConfiguration#getID()
		*/
		public virtual int getID() {
			return id;
		}

		/* (non-Javadoc)
		* @see com.elrevia.cbuilder.build.config.IBuildConfiguration#setID(int)
		*/
		public virtual void  setID(int id) {
			this.id = id;
		}

		/// <summary>
		/// Copies all properties from source's project/config to
		/// dest's project/config.
		/// </summary>
		public static void  duplicateProjectProperties(IBuildConfiguration source, BuildConfiguration dest) {
			System.String pattern = System.String.Format("(.*)\\.{0}\\.(.*)", source.getKey());
			Regex renameCatPattern = new Regex(pattern);
			java.util.SortedMap properties = source.getProject().getProperties();
			java.util.Iterator key_enumerator = properties.keySet().iterator();
			while (key_enumerator.hasNext()) {
				NodePropertyDescriptor key = (NodePropertyDescriptor) key_enumerator.next();
				System.String cat = key.getCategory();
				System.Text.RegularExpressions.Match renameCat = renameCatPattern.Match(cat);
				if (renameCat.Success) {
					System.String propName = key.getProperty();
					System.Text.RegularExpressions.GroupCollection groups = renameCat.Groups;
					System.String group1 = groups[1].Value;
					System.String group2 = groups[2].Value;
					System.String oldProp = System.String.Format("{0}.{1}.{2}", group1, dest.getKey(), group2);
					source.getProject().setProperty(oldProp, propName, source.getProject().getProperty(cat, propName));
				}
			}
		}

		/// <summary>
		/// Duplicates this configuration placing it into a new java object.
		/// </summary>
		/// <returns>If duplicated not null</returns>
		public virtual IBuildConfiguration duplicate() {
			BuildConfiguration config = new BuildConfiguration(project, id, categories);
			config.copy(this);
			return config;
		}

		/// <summary>
		/// Copies the build properties of source into this objects build properties.
		/// </summary>
		/// <param name="source">BuildConfiguration to make a copy of</param>
		public virtual void  copy(IBuildConfiguration source) {
			// Clears first, so keys that exist only in this map do not survive the copy. Only the
			// map entries are shared; projectPropertyMap is left untouched.
			getMap().clear();
			getMap().putAll(source.getMap());
		}

		/// <summary>
		/// Provides access to the maps containing the properties of this configuration.
		/// This map also provides a mechanism to view the categories being used and
		/// the pertainent properties of each category.
		/// </summary>
		public virtual java.util.Map getMap() {
			return map;
		}

		public virtual System.String getDisplayName() {
			return CONFIGURATION_NAME.getValue(map);
		}

		public virtual void  setDisplayName(System.String name) {
			CONFIGURATION_NAME.setValue(map, name);
		}

		public virtual System.String getKey() {
			return CONFIGURATION_KEY.getValue(map);
		}

		/// <summary>
		/// The key cannot contain spaces and special characters.
		/// No listeners are notified after a set; therefore the project
		/// will need to be saved using an update/write.
		/// </summary>
		public virtual void  setKey(System.String key) {
			CONFIGURATION_KEY.setValue(map, key);
		}

		/// <summary>
		/// Getter for Build folder for the supplied platform and active toolset.
		/// </summary>
		public virtual java.io.File getBuildDir(IProjectNode node, System.String platformKey, System.String toolsetKey) {
			System.String build_dir = getBuildDir(platformKey, toolsetKey);
			build_dir = EnvironmentManager.expandMacro(build_dir, node);
			java.io.File p = new java.io.File(build_dir);
			if (p.isAbsolute()) {
				return p;
			}
			return new java.io.File(node.getProjectPath(), build_dir);
		}

		/// <summary>
		/// Getter for Build folder for the supplied platform and active toolset.
		/// </summary>
		public virtual System.String getBuildDirectory(IProjectNode node, System.String platformKey, System.String toolsetKey) {
			System.String build_dir = getBuildDir(platformKey, toolsetKey);
			build_dir = EnvironmentManager.expandMacro(build_dir, node);
			java.io.File p = new java.io.File(build_dir);
			// An empty project path leaves relative values relative. If canonicalization fails, an
			// empty string is returned rather than an exception.
			if (p.isAbsolute() || node.getProjectPath().Equals("")) {
				return build_dir;
			}
			java.io.File buildDir = new java.io.File(node.getProjectPath(), build_dir);
			try {
				return buildDir.getCanonicalPath();
			}
			catch (java.io.IOException) {
				return "";
			}
		}

		/// <summary>	
		/// Getter method for the Build directory of the supplied project node for the
		/// current target platform and active toolset.  Since this
		/// config must be targeted to a proejct, the active platform of the projec is used
		/// as well as the active toolset (which falls back to the default toolset if the
		/// current active toolset is not valid for the current platform/configuration).
		/// </summary>
		/// <returns>the build directory</returns>
		public virtual System.String getBuildDirectory(IProjectNode node) {
			System.String platformKey = TargetPlatformManager.getActiveTargetPlatformKey(node);
			System.String toolsetKey = TargetPlatformManager.getActiveToolsetKey(node, platformKey, getKey());
			if (toolsetKey == null || toolsetKey.Equals("")) {
				toolsetKey = TargetPlatformManager.getDefaultToolsetKey(node, platformKey);
			}
			return getBuildDirectory(node, platformKey, toolsetKey);
		}

		/// <summary>	
		/// Getter method for the Build directory of the supplied project node for the
		/// current target platform and active toolset.  Since this
		/// config must be targeted to a proejct, the active platform of the projec is used
		/// as well as the active toolset (which falls back to the default toolset if the
		/// current active toolset is not valid for the current platform/configuration).
		/// </summary>
		/// <returns>the build directory</returns>
		public virtual java.io.File getBuildDir(IProjectNode node) {
			System.String platformKey = TargetPlatformManager.getActiveTargetPlatformKey(node);
			System.String toolsetKey = TargetPlatformManager.getActiveToolsetKey(node, platformKey, getKey());
			if (toolsetKey == null || toolsetKey.Equals("")) {
				toolsetKey = TargetPlatformManager.getDefaultToolsetKey(node, platformKey);
			}
			// Returns null when no active platform exists. The string variant above does not make
			// this check.
			return platformKey == null?null:getBuildDir(node, platformKey, toolsetKey);
		}

		private System.String getBuildKey(System.String platformKey, System.String toolsetKey) {
			return System.String.Format(BUILDDIR_DEFAULT_PATTERN, platformKey, toolsetKey);
		}

		/// <summary>
		/// Getter for Build folder for the supplied platform and active toolset.
		/// </summary>
		private System.String getBuildDir(System.String platformKey, System.String toolsetKey) {
			System.String key = getBuildKey(platformKey, toolsetKey);
			MapProperty prop = new MapProperty("build.config", key, "");
			System.String dir = prop.getValue(map);
			if (dir == null || "".Equals(dir)) {
				java.lang.StringBuffer sb = new java.lang.StringBuffer();
				sb.append(CONFIGURATION_KEY.getValue(map));
				dir = sb.ToString();
				prop.setValue(map, dir);
				BuildConfigurationManager.removeFromConfigCache(project);
			}
			return dir;
		}

		/// <summary>
		/// Setter for Build folder for the supplied platform and active toolset.
		/// </summary>
		public virtual void  setBuildDir(IProjectNode node, System.String platformKey, System.String toolsetKey, System.String dir) {
			System.String key = getBuildKey(platformKey, toolsetKey);
			MapProperty prop = new MapProperty("build.config", key, "");
			prop.setValue(map, dir);
		}

		public virtual System.String getConfigurationType() {
			return CONFIG_TYPE.getValue(map);
		}

		public virtual void  setConfigurationType(System.String name) {
			CONFIG_TYPE.setValue(map, name);
		}

		/// <summary>
		/// Getter for Settings for the currently active build toolset.
		/// </summary>
		public virtual System.String getSettings() {
			System.String activeToolsetKey = ToolsetManager.getActiveBuildToolsetKey();
			if (activeToolsetKey != null && !"".Equals(activeToolsetKey)) {
				return getSettings(activeToolsetKey);
			}
			return null;
		}

		/// <summary>
		/// Getter for Settings for a given toolsetKey.
		/// </summary>
		public virtual System.String getSettings(System.String buildToolsetKey) {
			MapProperty prop = new MapProperty("build.config", System.String.Format(SETTINGS_TOOLSET, buildToolsetKey), "");
			return prop.getValue(map);
		}

		/// <summary>
		/// Setter for adding a settings key to an already existing
		/// list of settings keys, it is assumed the settingsKey does
		/// not already exist in the string of settings keys.  The active
		/// build toolset key will be used.
		/// </summary>
		public virtual void  addSettings(System.String settingsKey) {
			System.String activeToolsetKey = ToolsetManager.getActiveBuildToolsetKey();
			if (activeToolsetKey != null && !"".Equals(activeToolsetKey)) {
				// The active toolset key is fetched a second time here, so it could differ from
				// the value that was checked.
				addSettings(settingsKey, ToolsetManager.getActiveBuildToolsetKey());
			}
		}
		/// <summary>
		/// Setter for adding a settings key to an already existing
		/// list of settings keys, it is assumed the settingsKey does
		/// not already exist in the string of settings keys.  The given
		/// build toolset key will be used.
		/// </summary>
		public virtual void  addSettings(System.String settingsKey, System.String buildToolsetKey) {
			System.String settings = getSettings(buildToolsetKey);
			java.util.StringTokenizer st = new java.util.StringTokenizer(settings, ";");
			System.Boolean found = false;
			while (st.hasMoreElements()) {
				System.String template = st.nextToken();
				if (settingsKey.Equals(template)) {
					found = true;
					break;
				}
			}
			if (!found) {
				settings = settings + ";" + settingsKey;
			}
			if (settings.IndexOf(';') == 0) {
				settings = settings.Substring(1);
			}
			MapProperty prop = new MapProperty("build.config", System.String.Format(SETTINGS_TOOLSET, buildToolsetKey), "");
			prop.setValue(map, settings);
		}

		/// <summary>
		/// Setter for removing a settings key to an already existing
		/// list of settings keys, it is assumed the settingsKey does
		/// not already exist in the string of settings keys.  The given
		/// build toolset key will be used.
		/// </summary>
		public virtual void  removeSettings(System.String settingsKey, System.String buildToolsetKey) {
			System.String settings = getSettings(buildToolsetKey);
			java.util.StringTokenizer st = new java.util.StringTokenizer(settings, ";");
			StringBuilder newsettings = new StringBuilder();
			while (st.hasMoreElements()) {
				System.String template = st.nextToken();
				if (!settingsKey.Equals(template)) {
					newsettings.Append(template);
					newsettings.Append(';');
				}
			}
			settings = newsettings.ToString();
			if (settings.LastIndexOf(';') != - 1 && settings.LastIndexOf(';') == settings.Length - 1) {
				settings = settings.Substring(0, settings.Length - 1);
			}
			MapProperty prop = new MapProperty("build.config", System.String.Format(SETTINGS_TOOLSET, buildToolsetKey), "");
			prop.setValue(map, settings);
		}

		public virtual System.String getCategory() {
			// Negative (temporary) ids share category suffix 0 with configuration 0.
			int number = id >= 0?id:0;
			return "build.config" + "." + number;
		}

		/// <summary>
		/// Each base category gets ".&lt;id&gt;" appended, so index i in this result lines up with
		/// categories[i]. readProperties and writeProperties depend on that alignment.
		/// </summary>
		public virtual System.String[] getCategories() {
			int size = categories.Length;
			if (size == 0) {
				return categories;
			}
			int number = id >= 0?id:0;
			System.String[] dup = ((System.String[]) categories.Clone());
			for (int i = 0;  i < size; i++) {
				dup[i] = dup[i] + "." + number;
			}
			return dup;
		}

		/// <summary>
		/// Uses the project to set the values of this object's properties.
		/// If the configuration type of this object is null then the
		/// read properties will be ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  readProperties() {
			// Always clears the map first, so properties no longer in the project disappear.
			// Matched values are stored under the unsuffixed base category.
			if (categories.Length == 0) {
				return ;
			}
			map.clear();
			if (project != null) {
				System.String[] cats = getCategories();
				int length = cats.Length;
				java.util.Map projectProps = project.getProperties();
				java.util.Iterator key_enumerator = projectProps.keySet().iterator();
				while (key_enumerator.hasNext()) {
					NodePropertyDescriptor key = (NodePropertyDescriptor) key_enumerator.next();
					for (int i = 0;  i < length; i++) {
						if (key.getCategory().Equals(cats[i])) {
							// The suffixed category from the project is mapped back to the base
							// name at the same index.
							MapProperty prop = new MapProperty(categories[i], key.getProperty());
							prop.setValue(map, (System.String) projectProps.get(key));
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the values found in the properties of this object to the
		/// project; however, if the configuration type is null then the
		/// project will not be written to.  CLEAR IS CALLED ON ALL VALUES
		/// IN THE MAPS THAT ARE NOT PART OF THE CONFIGURATION -- USE 
		/// ORSTATEMENTS BASED ON THE MAP RETURNED BY THE GET MAP METOD TO CHECK
		/// FOR EXISTENCE OF PROPERTIES THAT ARE NOT PART OF THE CONFIGURATION.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  writeProperties() {
			// Temporary (negative) ids and empty category lists never write to the project.
			if (id < 0 || categories.Length == 0) {
				return ;
			}
			System.String[] cats = getCategories();
			int length = cats.Length;
			java.util.HashSet[] configProperties = new java.util.HashSet[length];
			for (int i = 0;  i < length; i++) {
				configProperties[i] = new java.util.HashSet();
			}
			java.util.Iterator keys = map.keySet().iterator();
			while (keys.hasNext()) {
				System.Object key = keys.next();
				if (key is MapProperty) {
					MapProperty prop = (MapProperty) key;
					System.String propCat = prop.getPropertyCategory();
					for (int j = 0;  j < length; j++) {
						// Map properties whose category is not one of this configuration's
						// categories are skipped.
						if (propCat.Equals(categories[j])) {
							project.setProperty(cats[j], prop.getPropertyName(), prop.getValue(map));
							configProperties[j].add(prop.getPropertyName());
							break;
						}
					}
				}
				BuildConfigurationManager.removeFromConfigCache(project);
			}
			// projectPropertyMap entries are written under their own category names, without the
			// id suffix.
			keys = projectPropertyMap.keySet().iterator();
			while (keys.hasNext()) {
				System.Object key = keys.next();
				if (key is MapProperty) {
					MapProperty prop = (MapProperty) key;
					project.setProperty(prop.getPropertyCategory(), prop.getPropertyName(), prop.getValue(projectPropertyMap));
				}
			}
			// Removes project values in this configuration's categories that were not just
			// written, by setting them to null. After this, the project holds exactly what the map
			// held for these categories.
			java.util.Map projectProps = project.getProperties();
			keys = projectProps.keySet().iterator();
			while (keys.hasNext()) {
				NodePropertyDescriptor key = (NodePropertyDescriptor) keys.next();
				for (int j = 0;  j < length; j++) {
					if (key.getCategory().Equals(cats[j])) {
						if (!configProperties[j].contains(key.getProperty()))
							project.setProperty(cats[j], key.getProperty(), null);
						break;
					}
				}
			}
		}

		///	<summary>
		///	Returns a config key unique among the configurations of project.
		///	If no duplicate, returns name. If duplicate key, returns name with any
		///	spaces and dashes replaced with '_' followed by a number.
		///	</summary>
		public virtual System.String getUniqueKey(System.String name) {
			System.String modName = name.Replace(' ', '_').Replace('-', '_');
			if (project != null) {
				IBuildConfiguration[] configs = BuildConfigurationManager.getBuildConfigurations(project);
				System.Boolean gotIt = false;
				System.String uniqueName = name;
				int i = 0;
				while (!gotIt) {
					System.Boolean found = false;
					for (int config_idx = 0;  config_idx < configs.Length; config_idx++) {
						IBuildConfiguration config = configs[config_idx];
						if (config.getKey().Equals(uniqueName)) {
							found = true;
							break;
						}
					}
					if (found) {
						i++;
						uniqueName = modName + i;
					}
					else {
						gotIt = true;
					}
				}
				return uniqueName;
			}
			return null;
		}

		public override System.String ToString() {
			System.String name = getDisplayName();
			// Only an unnamed configuration 0 whose project has a URL is shown as the project file
			// name without its extension. Any other unnamed configuration uses the default object
			// text instead; a named one shows its display name.
			if ("".Equals(name) && id == 0 && (project.getUrl() != null)) {
				name = project.getUrl().getName();
				System.String extension = NodeUtil.getFileExtension(project.getUrl());
				if (name.EndsWith(extension)) {
					// The extra -1 also drops the dot before the extension, turning "App.bdsproj"
					// into "App".
					return name.Substring(0, name.Length - extension.Length - 1);
				}
			}
			else if ("".Equals(name)) {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			return name;
		}
	}
}
