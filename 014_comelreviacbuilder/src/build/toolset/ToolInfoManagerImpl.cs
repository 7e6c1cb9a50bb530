/*
 * Exposes the static ToolInfoManager operations as overridable instance methods, so callers can
 * hold and substitute an object instead of calling the static class directly. Most methods forward
 * their arguments unchanged. The clear, read and get methods first reduce the platform and
 * configuration objects to their keys, with null becoming a null key, and take the toolset and
 * tool keys from the build tool. The class holds no state, so calls can be made in any order.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build.toolset
{
	/**
	 * Instance wrapper around the static ToolInfoManager methods.
	*/
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.GuidAttribute("F8C11C67-16E1-4633-9F0A-3C67C606DAAC")]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ToolInfoManagerImpl
	{
	/*
		 * Creates a new {@link BuildContext}. This method has been added to make it possible for other platforms to have
		 * their own build context implementation. Because of that this method creates an instance of 
		 * {@link BuildContext.Basic} which is the only build context Win32 compiler offers at the moment.
		 *
		 * @param node The build target node (may be null).
		 * @param platform The target platform (may be null).
		 * @param buildConfig The build configuration to use (may be null).
	 	 * @param buildTool The current build tool (may not be null).
		 * 
		 * @return The build context.
		 */
		public virtual BuildContext newBuildContext(INode node, IBuildConfiguration buildConfig, TargetPlatform platform,
		                                           BuildTool buildTool)
		{
			// A new BuildContext.Basic is built on every call and nothing is cached, so two calls
			// with the same arguments return distinct objects.
			return new BuildContext.Basic(node, buildConfig, platform, buildTool);
		}

		public virtual void saveOptionToNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, Option option)
		{
			// The platform, configuration and tool objects are forwarded themselves, whereas
			// clearOptionAtNode below reduces them to keys first.
			ToolInfoManager.saveOptionToNode(node, platform, config, buildTool, option);
		}



		public virtual void clearOptionAtNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, OptionInfo optionInfo)
		{
			// A null platform or configuration becomes a null key. buildTool is dereferenced
			// without a check here and again for its toolset, so a null tool throws
			// NullReferenceException before ToolInfoManager is reached.
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			ToolInfoManager.clearOptionAtNode(node, platformKey, configKey, buildTool.getToolset().getKey(), buildTool.getKey(), optionInfo);
		}



		public virtual void saveOptionArgToNode(INode node, String category, OptionArg oArg, OptionInfo optionInfo)
		{
			// The category string and option argument go through as given, with no platform,
			// configuration or tool keys involved.
			ToolInfoManager.saveOptionArgToNode(node, category, oArg, optionInfo);
		}


		public virtual void clearOptionArgAtNode(INode node, String category, OptionInfo optionInfo)
		{
			// Clearing here is addressed only by node, category and option info, matching
			// saveOptionArgToNode above.
			ToolInfoManager.clearOptionArgAtNode(node, category, optionInfo);
		}



		public virtual String[] readOptionArgFromNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, OptionInfo optionInfo)
		{
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			// Uses the same key conversion as clearOptionAtNode, so a null platform and
			// configuration read with null keys in both positions.
			return ToolInfoManager.readOptionArgFromNode(node, platformKey, configKey, buildTool.getToolset().getKey(), buildTool.getKey(), optionInfo);
		}


		public virtual void saveParamToNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, Param param)
		{
			// Like saveOptionToNode, this passes whole objects while the clear and read
			// counterparts pass keys.
			ToolInfoManager.saveParamToNode(node, platform, config, buildTool, param);
		}


		public virtual void clearParamAtNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, ParamInfo paramInfo)
		{
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			ToolInfoManager.clearParamAtNode(node, platformKey, configKey, buildTool.getToolset().getKey(), buildTool.getKey(), paramInfo);
		}


		public virtual String[] readParamValueFromNode(INode node, TargetPlatform platform, IBuildConfiguration config, BuildTool buildTool, ParamInfo paramInfo)
		{
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			return ToolInfoManager.readParamValueFromNode(node, platformKey, configKey, buildTool.getToolset().getKey(), buildTool.getKey(), paramInfo);
		}


		/// <summary>
		/// Being static, this is the only member that subclasses cannot override; it works without
		/// an instance.
		/// </summary>
		public static void mergeSettings(Settings mergeTo, Settings valuesToMerge)
		{
			ToolInfoManager.mergeSettings(mergeTo, valuesToMerge);
		}


		public virtual Settings getNodeToolSetting(BuildTool buildTool, INode node, TargetPlatform platform, IBuildConfiguration config)
		{
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			// The keys are passed configuration first and platform second, which is the reverse of
			// the order used in the clear and read calls above.
			return ToolInfoManager.getNodeToolSetting(buildTool, node, configKey, platformKey);
		}


		public virtual Settings getEffectiveNodeToolSetting(BuildTool buildTool, INode node, TargetPlatform platform, IBuildConfiguration config)
		{
			String platformKey = platform == null ? null : platform.getKey();
			String configKey = config == null ? null : config.getKey();
			// Uses the same key conversion and the same configuration-before-platform order as
			// getNodeToolSetting.
			return ToolInfoManager.getEffectiveNodeToolSetting(buildTool, node, configKey, platformKey);
		}


		public virtual void saveSettingsToNode(INode node, Settings settings, BuildContext context) 
		{
			// The BuildContext is passed as is, for example one created by newBuildContext.
			ToolInfoManager.saveSettingsToNode(node, settings, context);
		}


		public virtual Option loseInheritance(Option option, Option inheritedOption)
		{
			// The compiler picks this overload or the Param one by the static argument types, so a
			// null literal argument needs a cast to choose between them.
			return ToolInfoManager.loseInheritance(option, inheritedOption);
		}


		public virtual Param loseInheritance(Param param, Param inheritedParam)
		{
			return ToolInfoManager.loseInheritance(param, inheritedParam);
		}

	}
}
