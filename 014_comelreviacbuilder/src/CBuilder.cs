/*
 * Builds the toolset's directory paths and brings its open tools online. Directories come from the
 * IDE's template directory when the IDE service is available, otherwise from the expanded %TP%
 * root, and the toolset, platform and option-set folders sit beneath that template directory. A
 * default project is loaded from a template project file on first request and kept for later
 * calls. initBuildOpenTools passes a fixed list of manager and page-factory classes to
 * initOpenTools, which calls each one's static initOpenTool(byte, byte) by reflection, in list
 * order, once per run.
 */
namespace com.elrevia.cbuilder {
	
	using com.elrevia.cbuilder.build.platform;
	using com.elrevia.cbuilder.build.toolset;
	using com.elrevia.cbuilder.build.toolset.explorer;
	using com.elrevia.cbuilder.build.toolset.search;
	using com.elrevia.cbuilder.build.toolset.ui;
	using com.elrevia.cbuilder.env;
	using com.elrevia.cbuilder.node;
	using com.elrevia.cbuilder.properties;
	using System;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.lang.reflect;
	using java.util;
	
	/// <summary>
	/// 	CBuilder is the main class for the C++Builder toolset. It is responsible for
	///     intitializing all open tools for this toolset.
	/// 	
	/// </summary>
	public class CBuilder {
		public const System.String CBUILDER_NAME = "Elrevia C++Builder 2006";
		private static System.String TEMPLATE_DIR = "Templates";

		private static System.String TOOLSET_DIR = "toolsets";

		private static System.String PLATFORM_DIR = "platforms";

		private const System.String OPTIONSET_DIR = "\\optionsets";

		private static System.String DEFAULT_PROJECT_URL = "%TP%\\Templates\\cpp\\toolsets\\Cpp Builder\\Application.bdsproj";

		/// <summary>
		/// Cached default project; stays null until a load in getDefaultProject succeeds.
		/// </summary>
		private static IProjectNode defaultProject = null;

		public static java.io.File getRootDir() {
			return new java.io.File(com.elrevia.cbuilder.env.EnvironmentManager.expandMacro("%TP%", null));
		}

		public static java.io.File getTemplateDir() {
			// With the IDE service present, its template directory plus "\cpp" replaces the
			// root-based Templates folder.
			if (Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService != null) {
				return new java.io.File(Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService.TemplateDirectory + "\\cpp");
			}
			return new java.io.File(getRootDir(), TEMPLATE_DIR);
		}

		public static java.io.File getToolsetDir() {
			return new java.io.File(getTemplateDir(), TOOLSET_DIR);
		}

		public static java.io.File getPlatformDir() {
			return new java.io.File(getTemplateDir(), PLATFORM_DIR);
		}

		public static java.io.File getOptionSetDir() {
			return new java.io.File(getToolsetDir(), OPTIONSET_DIR);
		}

		public static IProjectNode getDefaultProject() {
			// A failed load leaves the field null, so each later call tries the load again.
			if (defaultProject == null) {
				try {
					// The expanded macro path is absolute, so it is used on its own rather than
					// being appended to the template directory.
					java.io.File defaultProjectFile = new java.io.File(com.elrevia.cbuilder.env.EnvironmentManager.expandMacro(DEFAULT_PROJECT_URL));
					defaultProject = com.elrevia.cbuilder.node.Project.getProject(defaultProjectFile.getAbsolutePath());
				} catch (System.Exception e) {
					// Any load failure is written only to debug output, and the caller gets null.
					System.Diagnostics.Debug.Write(e.StackTrace);
				}
			}
			return defaultProject;
		}

		public static bool isDefaultProject(IProjectNode project) {
			IProjectNode defaultProject = getDefaultProject();
			// A null default project matches nothing, so every project gives false.
			if (defaultProject != null && defaultProject.Equals(project)) {
				return true;
			}
			return false;
		}

		public static void  main(System.String[] args) {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
		private static System.Boolean init = false;

		private static java.util.HashMap openTools;

		/// <summary>
		///     Performs the initialization for open tools. This includes instantiating and
		///     registering each build toolset tool manger with the IDE.
		/// 	<p>Lists out the OpenTools managers so that in case someone decides to comment out static
		///     initialization then this initialization method can still bring the open tools online.</p>
		/// 	
		/// </summary>
		private static void  initOpenTools(java.util.ArrayList openTools) {
			java.util.Iterator openTool = openTools.iterator();
			java.lang.Class toInitialize;
			while (openTool.hasNext()) {
				toInitialize = (java.lang.Class) openTool.next();
				
				try {
					// Only a public method taking exactly two primitive bytes matches. A class
					// without it throws NoSuchMethodException, which is printed, and the loop goes
					// on to the next class.
					java.lang.Class[] parameterTypes = new java.lang.Class[] { java.lang.Byte.TYPE, java.lang.Byte.TYPE };
					Method initOpenToolMethod = toInitialize.getMethod("initOpenTool", parameterTypes);
					if (initOpenToolMethod != null) {
						object[] arguments = new object[] { new java.lang.Byte((sbyte) 10), new java.lang.Byte((sbyte) 0) };
						// The null receiver means initOpenTool is expected to be static.
						initOpenToolMethod.invoke(null, arguments);
					}
				} catch (NoSuchMethodException nsme) {
					nsme.printStackTrace();
				} catch (IllegalAccessException iae) {
					iae.printStackTrace();
				} catch (InvocationTargetException ite) {
					ite.printStackTrace();
				}
			}
		}

		/// <summary>
		///     Initializes the build tools open tools.
		/// 	
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static void  initBuildOpenTools() {
			// The flag keeps repeat calls from registering the tools twice. It is set below even
			// if some tools failed, so failed tools are not retried.
			if (!init) {
				DebugTraces.initDebugTraces();
				java.util.ArrayList openTools = new java.util.ArrayList();
				// The tools are initialized in this order, and the later entries in the list are
				// the settings page factories.
				openTools.add(java.lang.Class.FromType(typeof(DefaultSearchPath)));
				openTools.add(java.lang.Class.FromType(typeof(BuildToolCategoryManager)));
				openTools.add(java.lang.Class.FromType(typeof(TargetPlatformManager)));
				openTools.add(java.lang.Class.FromType(typeof(ToolsetManager)));
				openTools.add(java.lang.Class.FromType(typeof(StandardSettingsPageFactory)));
				openTools.add(java.lang.Class.FromType(typeof(OutputSettingsPageFactory)));
				openTools.add(java.lang.Class.FromType(typeof(BaseSettingsPageFactory)));
				openTools.add(java.lang.Class.FromType(typeof(LayoutGroupPropertyPageFactory)));
				openTools.add(java.lang.Class.FromType(typeof(MiscellaneousSettingsPageFactory)));
				openTools.add(java.lang.Class.FromType(typeof(com.elrevia.cbuilder.build.toolset.explorer.CmdLinePageFactory)));
				initOpenTools(openTools);
			}
			init = true;
		}
	}
}
