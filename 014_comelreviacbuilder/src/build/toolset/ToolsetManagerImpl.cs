/*
 * Makes the static ToolsetManager available through an object. Every method passes its arguments
 * on unchanged and returns the static result, and the class keeps no state of its own. All methods
 * are virtual, so a subclass can intercept single calls while the rest still reach ToolsetManager.
 * Null handling is left to ToolsetManager everywhere except getActiveBuildToolset.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset
{
	
	using com.elrevia.cbuilder.build.explorer;
	using com.elrevia.cbuilder.build.platform;
	using com.elrevia.cbuilder.node;
	/// <summary>
	/// AutoDual and the fixed GUID describe a class interface, but ComVisible(false) keeps the type
	/// out of COM registration and type libraries.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.Guid("04E3226E-205E-4b0c-A27B-DAAF6B5D19AD")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ToolsetManagerImpl
	{
		virtual public SettingsManager getSettingsManager()
		{
			return ToolsetManager.getSettingsManager();
		}
		virtual public BuildToolset[] getToolsets()
		{
			return ToolsetManager.getToolsets();
		}
		virtual public BuildToolset[] getToolsets(TargetPlatform platform)
		{
			return ToolsetManager.getToolsets(platform);
		}
		virtual public int getToolsetCount()
		{
			return ToolsetManager.getToolsetCount();
		}
		virtual public BuildToolset getActiveBuildToolset(INode inode)
		{
			// The toolset is looked up from the node's project, not from the node itself. A null
			// node returns null here instead of reaching inode.getProject(), which would throw.
			return inode != null?ToolsetManager.getActiveBuildToolset(inode.getProject()):null;
		}
		virtual public System.String getDisplayNameOfToolset(System.String toolsetKey)
		{
			return ToolsetManager.getDisplayNameOfToolset(toolsetKey);
		}
		virtual public System.String getShortNameOfToolset(System.String toolsetKey)
		{
			return ToolsetManager.getShortNameOfToolset(toolsetKey);
		}
		virtual public BuildToolset getToolset(System.String key)
		{
			return ToolsetManager.getToolset(key);
		}
		virtual public void reloadTools()
		{
			ToolsetManager.reloadTools();
		}
		/// <summary>
		/// The four string keys select the tool, platform, build configuration and toolset whose
		/// stored argument is read for the node. setOptionArg and the string-key setOption and
		/// setParameter overloads take the same tuple, so a read matches a write only when the same
		/// keys are passed.
		/// </summary>
		virtual public System.String[] getOptionArg(INode node, System.String buildToolKey, System.String platformKey, System.String buildConfigKey, System.String buildToolsetKey, OptionInfo optionInfo)
		{
			return ToolsetManager.getOptionArg(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, optionInfo);
		}
		virtual public System.String[] getParameter(INode node, System.String buildToolKey, System.String platformKey, System.String buildConfigKey, System.String buildToolsetKey, ParamInfo paramInfo)
		{
			return ToolsetManager.getParameter(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, paramInfo);
		}
		/// <summary>
		/// The three setOption overloads differ only in how the scope is given: a tool alone, a
		/// tool plus an explicit toolset, or plain key strings. Each one is passed straight
		/// through.
		/// </summary>
		virtual public void setOption(INode node, BuildTool buildTool, Option option)
		{
			ToolsetManager.setOption(node, buildTool, option);
		}
		virtual public void setOption(INode node, BuildTool buildTool, BuildToolset toolset, Option option)
		{
			ToolsetManager.setOption(node, buildTool, toolset, option);
		}
		virtual public void setOption(INode node, System.String buildToolKey, System.String platformKey, System.String buildConfigKey, System.String buildToolsetKey, Option option)
		{
			ToolsetManager.setOption(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, option);
		}
		virtual public void setOptionArg(INode node, System.String buildToolKey, System.String platformKey, System.String buildConfigKey, System.String buildToolsetKey, Option option)
		{
			ToolsetManager.setOptionArg(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, option);
		}
		/// <summary>
		/// setParameter mirrors the setOption overloads, but for Param values.
		/// </summary>
		virtual public void setParameter(INode node, BuildTool buildTool, Param param)
		{
			ToolsetManager.setParameter(node, buildTool, param);
		}
		virtual public void setParameter(INode node, BuildTool buildTool, BuildToolset toolset, Param param)
		{
			ToolsetManager.setParameter(node, buildTool, toolset, param);
		}
		virtual public void setParameter(INode node, System.String buildToolKey, System.String platformKey, System.String buildConfigKey, System.String buildToolsetKey, Param param)
		{
			ToolsetManager.setParameter(node, buildToolKey, platformKey, buildConfigKey, buildToolsetKey, param);
		}
		/// <summary>
		/// This overload passes a caller-supplied SettingsManager through. The overload further
		/// down that takes the same four objects passes none.
		/// </summary>
		virtual public Settings getSettings(INode node, TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, BuildTool buildTool, SettingsManager manager)
		{
			return ToolsetManager.getSettings(node, platform, config, buildTool, manager);
		}
		/// <summary>
		/// The key-based getSettings overloads let a caller name the option and parameter as
		/// strings instead of objects.
		/// </summary>
		virtual public Settings getSettings(BuildContext context, System.String optionKey, System.String paramKey)
		{
			return ToolsetManager.getSettings(context, optionKey, paramKey);
		}
		virtual public Settings getSettings(BuildTool buildTool, INode node, System.String buildConfigKey, System.String targetPlatformKey, System.String optionKey, System.String paramKey)
		{
			return ToolsetManager.getSettings(buildTool, node, buildConfigKey, targetPlatformKey, optionKey, paramKey);
		}
		virtual public Settings getSettings(BuildTool buildTool, INode node, System.String buildConfigKey, System.String targetPlatformKey)
		{
			return ToolsetManager.getSettings(buildTool, node, buildConfigKey, targetPlatformKey);
		}
		virtual public Settings getSettings(INode node, TargetPlatform platform, com.elrevia.cbuilder.build.config.IBuildConfiguration config, BuildTool buildTool)
		{
			return ToolsetManager.getSettings(node, platform, config, buildTool);
		}
		/// <summary>
		/// This call is forwarded like the others, so any effect it has on what getSettingsManager
		/// later returns comes from ToolsetManager.
		/// </summary>
		virtual public void clearSettingsManager()
		{
			ToolsetManager.clearSettingsManager();
		}
    }
}
