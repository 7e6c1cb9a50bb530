/*
 * Static helpers for the build options explorer. The main path is canExploreNode: it resolves the
 * target platform, build configuration and toolset for a node's project, each with its own
 * fallback, and returns one numeric code. getExplorerErrorMessage turns that code into text for
 * the user. The other helpers list the build tools enabled for a node, test options and their
 * argument limits, build option display names and attach tooltips to controls.
 */
using System;
using System.Windows.Forms;
using java.util;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset.ui;
namespace com.elrevia.cbuilder.build.explorer
{
	public class BOEUtil
	{
		
		/// <summary>
		/// The error codes are powers of two, but isNodeExploreable returns only one of them at a
		/// time, never a combination.
		/// </summary>
		public const int PROJECT_EXPLORER_NO_ERROR = 0;
		
		public const int PROJECT_EXPLORER_ERROR_NULL_PROJECT = 1;
		
		public const int PROJECT_EXPLORER_ERROR_NO_TOOLSET_FOUND = 2;
		
		public const int PROJECT_EXPLORER_ERROR_NO_BUILD_CONFIGURATION = 4;
		
		public const int PROJECT_EXPLORER_ERROR_NO_ACTIVE_TARGET_PLATFORM = 8;
		
		public const int PROJECT_EXPLORER_ERROR_ACTIVE_TARGET_PLATFORM_DISABLED = 16;
		
		public const int PROJECT_EXPLORER_ERROR_INVALID_PROJECT_TYPE = 32;
		
		private static bool PROFILE_BOE_ACTION_UPDATE = false;
		
		private static int PROFILE_BOE_THRESHOLD = 500;
		
		private const System.String BOE_ACTION_UPDATE = "BOE.Action.update";
		
		public static int canExploreNode(INode n)
		{
			int result = isNodeExploreable(n);
			return result;
		}
		
		/// <summary>
		/// The checks run in a fixed order and the first failure wins. For example, a project whose
		/// platform is disabled and that also has no configuration gets 16, not 20. The toolset
		/// lookup depends on both the platform and the configuration key, so it has to come last.
		/// </summary>
		private static int isNodeExploreable(INode n)
		{
			//Find Active Platform, if an active platform is not found, find the
			//first enabled platform.
			
			TargetPlatform targetPlatform = getBOETargetPlatform(n.getProject());
			if (targetPlatform == null)
			{
				return PROJECT_EXPLORER_ERROR_NO_ACTIVE_TARGET_PLATFORM;
			}
			else if ((!TargetPlatformManager.isTargetPlatformEnabled(n.getProject(), targetPlatform.getKey())))
			{
				return PROJECT_EXPLORER_ERROR_ACTIVE_TARGET_PLATFORM_DISABLED;
			}
			
			
			IBuildConfiguration activeConfig = getBOEBuildConfiguration(n.getProject());
			if (activeConfig == null)
			{
				return PROJECT_EXPLORER_ERROR_NO_BUILD_CONFIGURATION;
			}
			
			BuildToolset toolset = getBOEBuildToolset(n.getProject(), targetPlatform, activeConfig.getKey());
			
			if (toolset == null)
			{
				return PROJECT_EXPLORER_ERROR_NO_TOOLSET_FOUND;
			}
			
			return PROJECT_EXPLORER_NO_ERROR;
		}
		
		public static System.String getExplorerErrorMessage(int error)
		{
			// Only single codes are matched. A combined value such as 12 falls through to the
			// default text.
			switch (error)
			{
				
				case PROJECT_EXPLORER_NO_ERROR: 
					return "";
				
				case PROJECT_EXPLORER_ERROR_NULL_PROJECT: 
					return "Build Option Explorer requires a valid project!";
				
				case PROJECT_EXPLORER_ERROR_NO_ACTIVE_TARGET_PLATFORM: 
					return "No TargetPlatform is active for this project!";
				
				case PROJECT_EXPLORER_ERROR_NO_BUILD_CONFIGURATION: 
					return "No Build Configuration have been created for this project!";
				
				case PROJECT_EXPLORER_ERROR_NO_TOOLSET_FOUND: 
					return "No active toolset was found for this project!";
				
				case PROJECT_EXPLORER_ERROR_ACTIVE_TARGET_PLATFORM_DISABLED: 
					return "The active TargetPlatform is disabled for this project!";
				
				case PROJECT_EXPLORER_ERROR_INVALID_PROJECT_TYPE: 
					return "This project type does not support the Build Options Explorer!";
				
				default: 
					return "(Unknown error)";
				
			}
		}
		
		/// <summary>
		/// The active platform key is tried first. If it is missing or does not resolve, the first
		/// enabled platform is used. The result is null only when the project has no enabled
		/// platform, which canExploreNode reports as code 8.
		/// </summary>
		public static TargetPlatform getBOETargetPlatform(INode node)
		{
			TargetPlatform platform = null;
			System.String activePlatform = TargetPlatformManager.getActiveTargetPlatformKey(node.getProject());
			if (activePlatform != null)
			{
				platform = TargetPlatformManager.getTargetPlatform(activePlatform);
			}
			if (platform == null)
			{
				TargetPlatform[] platforms = TargetPlatformManager.getEnabledTargetPlatforms(node.getProject());
				if (platforms.Length > 0)
				{
					platform = platforms[0];
				}
			}
			return platform;
		}
		
		public static IBuildConfiguration getBOEBuildConfiguration(INode node)
		{
			IProjectNode project = node.getProject();
			IBuildConfiguration[] buildConfigurations = BuildConfigurationPropertyGroup.getConfigurations(project);
			
			IBuildConfiguration activeConfig = null;
			int selectedConfiguration = BuildConfigurationPropertyGroup.getActiveConfigurationID(project);
			// The active ID is used as an index only when it is not -1 and lies inside the array.
			// For example, with 3 configurations and an active ID of 5, this falls back to
			// configurations[0].
			if (selectedConfiguration != -1 && buildConfigurations.Length > selectedConfiguration)
			{
				activeConfig = buildConfigurations[selectedConfiguration];
			}
			else
			{
				// This is null when the project has no configurations, which isNodeExploreable
				// reports as code 4.
				activeConfig = (buildConfigurations.Length > 0)?buildConfigurations[0]:null;
			}
			return activeConfig;
		}
		
		public static BuildToolset getBOEBuildToolset(INode node, TargetPlatform platform, System.String buildConfigurationKey)
		{
			//edit for PTR D14770 and D16139
			//For an OptionsetNode use the default toolset of the project
			IProjectNode proj = node.getProject();
			// A null platform gives a null target key, which is passed to the manager lookups as
			// is.
			System.String target = platform == null?null:platform.getKey();

			//check for OptionsetNode
			System.String toolsetKey = (node is OptionsetNode)?TargetPlatformManager.getDefaultToolsetKey(proj, target):TargetPlatformManager.getActiveToolsetKey(proj, target, buildConfigurationKey);
			// An empty key from the first lookup is retried against the platform's default toolset
			// key.
			if ("".Equals(toolsetKey))
			{
				// If the selected config is "none" (and the platform was specified) sync
				// the tool with the default toolset
				// This can happen if you have two configurations, but no build tools...
				// which is the case if the platform has been disabled.
				toolsetKey = TargetPlatformManager.getDefaultToolsetKey(proj, target);
			}
			BuildToolset toolset = ToolsetManager.getToolset(toolsetKey);
			// If the key does not resolve to a toolset, the first enabled toolset for the target
			// is used. If there is none, the result stays null.
			if (toolset == null)
			{
				BuildToolset[] toolsets = TargetPlatformManager.getEnabledToolsets(node.getProject(), target);
				toolset = (toolsets.Length > 0)?toolsets[0]:null;
			}
			return toolset;
		}
		
		public static BuildTool[] getBOEBuildTools(INode node, BuildToolset toolset)
		{
			// A null input gives null, not an empty array. Callers must tell this case apart from
			// a toolset that has no enabled tools.
			if (toolset == null || node == null)
			{
				return null;
			}
			
			ArrayList visibleBuildTools = new ArrayList();
			BuildTool[] buildTools = toolset.getBuildTools();
			
			if (buildTools != null)
			{
				for (int i = 0; i < buildTools.Length; i++)
				{
					// Whether a tool is enabled is decided per node, so the same toolset can give
					// different lists for different nodes.
					if (buildTools[i].getEnabled(node))
					{
						
						visibleBuildTools.add(buildTools[i]);
					}
				}
			}
			
			BuildTool[] returnArray = (BuildTool[]) visibleBuildTools.toArray(new BuildTool[visibleBuildTools.size()]);
			return returnArray;
		}
		
		public static System.String getParamOptionInfoTooltip(System.Object @object)
		{
			System.String tip = null;
			return tip;
		}
		
		/// <summary>
		/// Only options that require an argument can fail. They must be enabled and have a
		/// non-null, non-empty argument value. All other options count as valid.
		/// </summary>
		public static bool isValidOption(Option option)
		{
			if (option.getOptionInfo().getArgRequired())
			{
				// make sure the option is enabled...
				if (!(option.isEnabled()))
				{
					return false;
				}
				// make sure value is non trivial
				OptionArg optArg = option.getOptionArg();
				if (optArg == null || optArg.getValue() == null || "".Equals(optArg.getValue()))
				{
					return false;
				}
			}
			return true;
		}
		
		public static bool isOutputOption(Option option)
		{
			// The IDs are matched exactly and case-sensitively against the two output IDs. The
			// first match returns true.
			System.String[] infoIDs = option.getOptionInfo().getInfoIDs();
			for (int i = 0; i < infoIDs.Length; i++)
			{
				if ("output".Equals(infoIDs[i]))
				{
					return true;
				}
				if ("outputdirectory".Equals(infoIDs[i]))
				{
					return true;
				}
			}
			return false;
		}
		
		public static bool isLimitedToOne(OptionInfo optionInfo)
		{
			OptionArgInfo optArgInfo = optionInfo.getOptionArgInfo();
			return isLimitedToOne(optArgInfo);
		}
		
		public static bool isLimitedToOne(OptionArgInfo optionArgInfo)
		{
			// This is true only for list argument infos whose limit is exactly 1. Any other
			// argument info type gives false.
			return ((optionArgInfo is ListOptionArgInfo)?(((ListOptionArgInfo) (optionArgInfo)).getLimit() == 1):false);
		}
		
		public static bool isLimitedToOne(ParamInfo paramInfo)
		{
			return ((paramInfo is ListParamInfo)?((ListParamInfo) (paramInfo)).getLimit() == 1:false);
		}
		
		//PTR D14512
		public static bool displayOptionCheckbox(OptionInfo optionInfo)
		{
			return true;
		}
		
		/// <summary>
		/// For example, the display name "Optimize" with enabled text "O2" and enabled by default
		/// gives "Optimize (O2)*". Empty or null enabled text leaves out the parentheses.
		/// </summary>
		public static System.String getOptionDisplayName(OptionInfo oInfo)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(oInfo.getDisplayName());
			System.String enableText = oInfo.getEnabledText();
			if (enableText != null && !"".Equals(enableText))
			{
				sb.Append(" (");
				sb.Append(enableText);
				sb.Append(")");
			}
			if (oInfo.isEnabledByDefault())
			{
				sb.Append('*');
			}
			return sb.ToString();
		}
		
		public static void  createToolTip(System.Windows.Forms.Control control, System.String text)
		{
			// Each call creates a new ToolTip. The delays are in milliseconds: the tip appears
			// after 1 second, stays for 5 seconds, and takes 0.5 seconds to reappear when moving
			// between controls. ShowAlways also shows it while the form is inactive.
			ToolTip toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(control, text);
		}
	}
}
