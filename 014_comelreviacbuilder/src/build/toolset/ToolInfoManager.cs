/*
 * Stores and reads a build tool's options and params as properties on nodes, under category
 * strings built from a platform key, configuration key, toolset key and tool key. On the write
 * side, saveSettingsToNode goes through every option and param the tool declares. It saves those
 * present in a Settings object and clears the rest. On the read side, getNodeToolSetting scans one
 * node's properties across four categories in dominance order. getEffectiveNodeToolSetting layers
 * that read over the node's bases from farthest to nearest, then applies the node itself last.
 * Comparison and delta helpers compare Settings with list values treated as sets, and the static
 * key fields filled by processArgs steer the console dump routines.
 */
using System;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.basic;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.properties;
using System.Text.RegularExpressions;
using java.io;
using java.lang;
using java.util;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build;


namespace com.elrevia.cbuilder.build.toolset
{

	/**
	*  Utility class to help managing build tool information in an external storage media
	*  such as a node tree.
	*
	*  GENERAL
	*
	*    Much of the classes functionality are related to code factored out of various places
	*    in RTR: namely <code>getNodeOptions</code> from <code>PlatformBOEAdapter</code>.
	*    Generating a single <code>Settings</code> object is one task, from a set mapped out
	*    according to  a node, configuration, and target platform, however, this class generates
	*    the relevant <code>Settings</code> for any node, on behalf of the active configuration
	*    and target platform, all the while reaching up the node parent tree and basing child
	*    settings upon their ancestors.
	**/

	public class ToolInfoManager : com.elrevia.cbuilder.build.toolset.ToolSettingsStorageKeys, BuildIntf
	{
		/*
		* Command-Line args
		*      -toolset:
		*      -tool:
		*      -settings:
		*/
		private static java.util.Set infoIdSet;
		/// <summary>
		/// Built on the first call to getClassificationSet, in the same lazy way infoIdSet is built
		/// by getInfoIdSet.
		/// </summary>
		private static java.util.Set classificationSet;

		/// <summary>
		/// Shared static state written only by processArgs, always lowercased; toolKey also filters
		/// which tools dumpNodeSettings reports, with null meaning every tool. Locals named
		/// toolsetKey and toolKey in the methods below hide these fields.
		/// </summary>
		private static string toolsetKey;
		private static string toolKey;
		private static string settingsKey;

		/// <summary>
		/// processArgs lowercases each argument before testing these prefixes, so the prefixes must
		/// stay lowercase or they will never match.
		/// </summary>
		private const string TOOLSET_ARG= "-toolset:";
		private const string TOOL_ARG= "-tool:";
		private const string SETTINGS_ARG= "-settings:";

		/// <summary>
		/// Builds the set from BuildToolInfoIds.INFOIDS on the first call, collapsing any duplicate
		/// ids, and returns that same set instance on every later call.
		/// </summary>
		public static java.util.Set getInfoIdSet()
		{
			if (infoIdSet == null)
			{
				infoIdSet = new java.util.HashSet();
				for (int i = 0;i < BuildToolInfoIds.INFOIDS.Length;i++)
				{
					infoIdSet.add(BuildToolInfoIds.INFOIDS[i]);
				}
			}
			return infoIdSet;
		}

		/// <summary>
		/// Same lazy pattern as getInfoIdSet, over BuildToolClassifications.CLASSIFICATIONS; every
		/// caller shares one set instance.
		/// </summary>
		public static java.util.Set getClassificationSet()
		{
			if (classificationSet == null)
			{
				classificationSet = new java.util.HashSet();
				for (int i = 0;i < BuildToolClassifications.CLASSIFICATIONS.Length;i++)
				{
					classificationSet.add(BuildToolClassifications.CLASSIFICATIONS[i]);
				}
			}
			return classificationSet;
		}

		/**
		*   Save a particular option

		*   @param node
		*   @param platform
		*   @param config
		*   @param buildTool
		*   @param option
		*/

		public static void saveOptionToNode(com.elrevia.cbuilder.node.INode node, 
			com.elrevia.cbuilder.build.platform.TargetPlatform platform, 
			com.elrevia.cbuilder.build.config.IBuildConfiguration config, 
			com.elrevia.cbuilder.build.toolset.BuildTool buildTool, 
			com.elrevia.cbuilder.build.toolset.Option option)
		{
			// A null config or platform becomes a null key rather than an error, and the key-based
			// overload turns that into the category. buildTool and its toolset are dereferenced,
			// so neither may be null.
			string btKey = buildTool.getKey();
			com.elrevia.cbuilder.build.toolset.BuildToolset toolset = 
				buildTool.getToolset();
			string toolsetKey = toolset.getKey();
			string configKey = (config == null ? null : config.getKey());
			string platformKey = (platform == null ? null : platform.getKey());
			saveOptionToNode(node, 
				platformKey,
				configKey,
				toolsetKey,
				btKey,
				option);
		}

		/// <summary>
		/// Writes the enable flag first and the argument second, both under one category, so a
		/// later read finds the flag and its argument together.
		/// </summary>
		public static void saveOptionToNode(INode node, 
			string platformKey,
			string configKey,
			string toolsetKey,
			string buildToolKey, 
			Option option)
		{
			string category = getOptionParamCategory(
				platformKey,
				configKey,
				toolsetKey,
				buildToolKey);
			// The flag is stored as the string "1" or "0"; readOptionFromNode treats only "1" as
			// enabled.
			node.setProperty(category, getOptionEnableProperty(option),
				option.isEnabled() ? "1" : "0");
			// An option without an argument writes only its enable flag, so any argument values
			// stored earlier under this category stay on the node.
			OptionArg oArg = option.getOptionArg();
			if (oArg != null)
			{
				saveOptionArgToNode(node, category, oArg, option.getOptionInfo());
			}
		}

		/// <summary>
		/// Mirrors saveOptionToNode: passes null for the enable flag and, only when the option info
		/// declares an argument type, for the argument value and merge flag too.
		/// </summary>
		public static void clearOptionAtNode(INode node, 
			string platformKey,
			string configKey,
			string toolsetKey,
			string buildToolKey, 
			com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo)
		{
			string category = getOptionParamCategory(
				platformKey,
				configKey,
				toolsetKey,
				buildToolKey);
			node.setProperty(category, getOptionEnableProperty(optionInfo),
				null);

			com.elrevia.cbuilder.build.toolset.OptionArgInfo oArg = optionInfo
				.getOptionArgInfo();
			if (oArg != null)
			{
				clearOptionArgAtNode(node, category, optionInfo);
			}
		}

		/// <summary>
		/// Maps each File to its getPath string, keeping length and order; a null array throws.
		/// </summary>
		public static string[] fileListToStringList(java.io.File[] fileList)
		{
			string[] result = new string[fileList.Length];
			for (int i = 0;i < fileList.Length;i++)
			{
				result[i] = fileList[i].getPath();
			}
			return result;
		}

		/// <summary>
		/// The kind of the argument instance picks the storage shape. File lists become an array
		/// property of paths, string lists become an array property, and anything else becomes a
		/// single scalar property.
		/// </summary>
		public static void saveOptionArgToNode(INode node, string category, 
			OptionArg oArg, com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo)
		{
			string key = getOptionArgProperty(optionInfo);

			if (oArg is FileListOptionArg)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty 
					fileListProp = 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(
					category, key);
				FileListOptionArg flOpt = (FileListOptionArg)oArg;
				java.io.File[] fileList = flOpt.getFileList();
				fileListProp.setValues(node, fileListToStringList(fileList));			
			}
			else if (oArg is com.elrevia.cbuilder.build.toolset.StringListOptionArg)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty slProp = new 
					com.elrevia.cbuilder.properties.NodeArrayProperty(category, key);
				com.elrevia.cbuilder.build.toolset.StringListOptionArg slOpt 
					= (com.elrevia.cbuilder.build.toolset.StringListOptionArg)
					oArg;
				slProp.setValues(node, slOpt.getStringList());

			}
				// handle simple value options
			else if (oArg.getValue() != null)
			{
				node.setProperty(category, key, oArg.getValue());
			}

			// The merge flag is written on every path, as "1" or "0", next to the value under the
			// same category.
			node.setProperty(category, getOptionArgMergeProperty(optionInfo),
				oArg.getMerge() ? "1": "0");
		}

		/// <summary>
		/// Picks array or scalar clearing from the option's declared arg info, not from an argument
		/// instance, since no instance exists when clearing. Any ListOptionArgInfo is treated as an
		/// array property, matching how list arguments are saved.
		/// </summary>
		public static void clearOptionArgAtNode(INode node, string category, 
			OptionInfo optionInfo)
		{
			string key = getOptionArgProperty(optionInfo);
			com.elrevia.cbuilder.build.toolset.OptionArgInfo oiInfo = optionInfo
				.getOptionArgInfo();
			if (oiInfo is com.elrevia.cbuilder.build.toolset.ListOptionArgInfo)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty fileListProp = 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(
					category, key);
				fileListProp.setValues(node, null);

			}
			else
			{
				node.setProperty(category, key, null);
			}
			node.setProperty(category, getOptionArgMergeProperty(optionInfo),
				null);
		}

		/*
		*   Asks the node to read the node values for an option argument
		*/
		public static string[] readOptionArgFromNode(INode node, 
			string platformKey,
			string configKey, 
			string toolsetKey, 
			string buildToolKey, 
			com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo)
		{
			// Builds the same category as the save methods, so reading with identical keys returns
			// what was saved there.
			string category = getOptionParamCategory(
				platformKey,
				configKey,
				toolsetKey,
				buildToolKey);
			string key = getOptionArgProperty(optionInfo);
			com.elrevia.cbuilder.build.toolset.OptionArgInfo oAl = optionInfo
				.getOptionArgInfo();

			// File-list and string-list infos return the stored array as is. Every other info
			// yields a one-element array holding the scalar, which may be null when nothing is
			// stored.
			if (oAl is com.elrevia.cbuilder.build.toolset.FileListOptionArgInfo)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty fileListProp= 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(
					category, key);
				return ((string[])(fileListProp.getValues(node)));
			}
			if (oAl is com.elrevia.cbuilder.build.toolset.StringListOptionArgInfo)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty slProp = 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(category, key);
				return ((string[])(slProp.getValues(node)));
			}
			else
			{
				com.elrevia.cbuilder.properties.NodeProperty bProp = new 
					com.elrevia.cbuilder.properties.NodeProperty(category, key);
				string[] result = {bProp.getValue(node)};
				return result;
			}
		}

		/**
		*   Save a particlar Param
		*/
		public static void saveParamToNode(INode node, 
			com.elrevia.cbuilder.build.platform.TargetPlatform platform, 
			com.elrevia.cbuilder.build.config.IBuildConfiguration config, 
			com.elrevia.cbuilder.build.toolset.BuildTool buildTool, 
			com.elrevia.cbuilder.build.toolset.Param param)
		{
			// Same key resolution as the option overload: null config or platform pass on as null
			// keys, while buildTool and its toolset must be present.
			string btKey = buildTool.getKey();
			com.elrevia.cbuilder.build.toolset.BuildToolset toolset = buildTool.getToolset();
			string toolsetKey = toolset.getKey();
			string configKey = (config == null ? null : config.getKey());
			string platformKey = (platform == null ? null : platform.getKey());
			saveParamToNode(node, 
				platformKey,
				configKey,
				toolsetKey,
				btKey,
				param);
		}

		/// <summary>
		/// Storage mirrors saveOptionArgToNode, but the branch is chosen by the param's own type.
		/// The scalar path and the merge flag cast the param to MergeableValue, so a param not
		/// implementing it throws.
		/// </summary>
		public static void saveParamToNode(INode node, 
			string platformKey,
			string configKey, 
			string toolsetKey, 
			string toolKey, 
			com.elrevia.cbuilder.build.toolset.Param param)
		{
			string category = getOptionParamCategory(platformKey,
				configKey, toolsetKey, toolKey);
			string key = getParamProperty(param);
		
			if (param is com.elrevia.cbuilder.build.toolset.FileListParam)
			{
				NodeArrayProperty fileListProp = 
					new NodeArrayProperty(category, key);
				java.io.File[] fileList = ((com.elrevia.cbuilder.build.toolset.FileListParam)param).getFileList();
				// Converts the files to their paths, giving the same result as
				// fileListToStringList.
				java.util.ArrayList list = new java.util.ArrayList();
				for (int i = 0;i < fileList.Length;i++)
				{
					list.add(fileList[i].getPath());
				}
				fileListProp.setValues(node, (string[])list.toArray(new string[list.size()]));
			}
			else if (param is com.elrevia.cbuilder.build.toolset.StringListParam)
			{
				NodeArrayProperty slProp = new NodeArrayProperty(category, key);
				slProp.setValues(node, ((com.elrevia.cbuilder.build.toolset.StringListParam)param).getStringList());
			}
				// handle simple value params
			else if (((com.elrevia.cbuilder.build.toolset.MergeableValue)param).getValue() != null)
			{
				node.setProperty(category, key, ((com.elrevia.cbuilder.build.toolset.MergeableValue)param).getValue());
			}

			node.setProperty(category, getParamMergeProperty(param),
				((com.elrevia.cbuilder.build.toolset.MergeableValue)param).getMerge() ? "1": "0");
		}

		/// <summary>
		/// Clears the value and merge flag under the category for these keys; any ListParamInfo is
		/// cleared as an array property, anything else as a scalar.
		/// </summary>
		public static void clearParamAtNode(INode node, 
			string platformKey,
			string configKey, 
			string toolsetKey, 
			string buildToolKey, 
			ParamInfo paramInfo)
		{
			string category = getOptionParamCategory(
				platformKey,
				configKey,
				toolsetKey,
				buildToolKey);
			string key = getParamProperty(paramInfo);
			if (paramInfo is ListParamInfo)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty prop = 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(
					category, key);
				prop.setValues(node, null);
			}
			else
			{
				node.setProperty(category, key, null);
			}
			node.setProperty(category, getParamMergeProperty(paramInfo),
				null);
		}

		/// <summary>
		/// Returns the stored array for list params, otherwise a one-element array holding the
		/// scalar read through a NodeProperty built with "" as its third argument.
		/// </summary>
		public static string[] readParamValueFromNode(INode node, 
			string platformKey,
			string configKey, 
			string toolsetKey, 
			string toolKey, 
			com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo)
		{
			string category = getOptionParamCategory(platformKey,
				configKey, toolsetKey, toolKey);
			string key = getParamProperty(paramInfo);

			if (paramInfo is ListParamInfo)
			{
				com.elrevia.cbuilder.properties.NodeArrayProperty fileListProp = 
					new com.elrevia.cbuilder.properties.NodeArrayProperty(category, key);
				return ((string[])(fileListProp.getValues(node)));
			}
			else
			{
				com.elrevia.cbuilder.properties.NodeProperty prop = new com.elrevia.cbuilder.properties.NodeProperty(category, key, "");
				string[] result = {prop.getValue(node)};
				return result;
			}
		}

		/// <summary>
		/// A node can match both checks. An optionset node lets itself fill the list through its
		/// own readOptionsetNodes, and a file node then appends the optionset nodes it holds.
		/// </summary>
		private static void readOptionsetNodes(ArrayList nodeList, INode node)
		{
			if (node is IOptionsetNode)
			{
				((IOptionsetNode)node).readOptionsetNodes(nodeList);
			}

			if (node is IFileNode)
			{
				nodeList.addAll(((IFileNode)node).getOptionsetNodes());
			}
		}

		/// <summary>
		/// Walks from the node up to the root, adding each node and, for any node that is not
		/// itself an IOptionset, its optionset nodes. The result is nearest-first with the node at
		/// index 0; a null node gives an empty array.
		/// </summary>
		public static INode[] getBaseOptionNodes(INode node)
		{
			ArrayList nodeList = new ArrayList();

			for (; node != null; node = node.getParent())
			{

				nodeList.add(node);

				if (!(node is IOptionset))
				{
					readOptionsetNodes(nodeList, node);
				}
			}
			return ((INode[])(nodeList.toArray(new INode[nodeList.size()])));
		}

		/// <summary>
		/// Unlike the one-argument overload, the node itself is never added. For a non-optionset
		/// node the list starts with its own optionset nodes, then each ancestor (unless
		/// optionsetsOnly) followed by that ancestor's optionset nodes. A node that is itself an
		/// IOptionset instead yields its transitive optionsets. node must not be null, since
		/// getParent is called on it.
		/// </summary>
		public static INode[] getBaseOptionNodes(INode node, 
			bool immediateBaseFirst, bool optionsetsOnly)
		{
			ArrayList nodeList = new ArrayList();
			if (!(node is IOptionset))
			{
				readOptionsetNodes(nodeList, node);

				INode currNode;

				for (currNode = node.getParent(); currNode != null; currNode = 
					currNode.getParent())
				{
					if (!optionsetsOnly)
					{
						nodeList.add(currNode);
					}						
					// When the starting node is an IOptionsetNode, the optionset nodes of its
					// direct parent are not read; every other ancestor's are.
					if (!(node is IOptionsetNode) || (node.getParent() != currNode))
					{
						readOptionsetNodes(nodeList, currNode);
					}
				}
			}
			else
			{
				readOptionsets(nodeList, node);
			}
			
			// The list is gathered nearest-first; reversing it gives the farthest base first, the
			// order getEffectiveNodeToolSetting layers in.
			if (!immediateBaseFirst)
			{
				Collections.reverse(nodeList);
			}
			return ((INode[])(nodeList.toArray(new INode[nodeList.size()])));
		}


		/// <summary>
		/// Depth-first walk over the optionsets of a node, taking each array from its last entry to
		/// its first. It gives an optionset that has no project the node's project.
		/// </summary>
		private static void readOptionsets(ArrayList nodeList, INode node)
		{
			CBuilderOptionset[] optionsets = CBuilderOptionsetManager.getOptionsetsOfNode(node);

			for (int i = optionsets.Length; --i >= 0;)
			{
				INode currOptionset = optionsets[i];
				if (currOptionset.getProject() == null &&
					currOptionset is CBuilderOptionset)
				{
					((CBuilderOptionset)currOptionset).setProject(node.getProject());

				}

				// The contains check keeps each optionset in the list once and stops recursion on
				// optionsets that refer back to ones already visited.
				if (!nodeList.contains(currOptionset))
				{

					nodeList.add(currOptionset);
					readOptionsets(nodeList, currOptionset);
				}
			}
		}

		/**
		*   Return categories in dominance order to be used in retrieval routine
		*
		*   Note target platform / config categories are inclusive: a given
		*   null key will instantiate the merged dominance
		*/
		public static String[] getCategories(String platformKey, String configKey, 
			String toolsetKey, String toolKey)
		{
			// Index in the result is dominance: 0 wins over 1, and so on. For platform "p" and
			// config "c" the four categories come from the key pairs (p, c), (*, c), (p, *) and
			// (null, null), each with the same toolset and tool keys.
			ArrayList alist = new ArrayList();

			alist.add(getOptionParamCategory(platformKey, configKey, toolsetKey, toolKey));
			alist.add(getOptionParamCategory("*", configKey, toolsetKey, toolKey));
			alist.add(getOptionParamCategory(platformKey, "*", toolsetKey, toolKey));
			alist.add(getOptionParamCategory(null, null, toolsetKey, toolKey));

			return ((String[])(alist.toArray(new String[alist.size()])));
		}

		public static void mergeSettings(com.elrevia.cbuilder.build.toolset.Settings mergeTo, 
			com.elrevia.cbuilder.build.toolset.Settings valuesToMerge)
		{
			// Passes every param and then every option of valuesToMerge to mergeTo's setParam and
			// setOption; the merge flags on those values are not consulted here.
			com.elrevia.cbuilder.build.toolset.Param[] @params = valuesToMerge.getParams();
			int i;
			for (i = 0; i < @params.Length; i++)
			{
				mergeTo.setParam(@params[i]);
			}

			com.elrevia.cbuilder.build.toolset.Option[] options = valuesToMerge.getOptions();
			for (i = 0; i < options.Length; i++)
			{
				mergeTo.setOption(options[i]);
			}
		}

		/**
		*   Gets the <code>Settings</code> for the designated node returning a new object,
		*   not considering the configuration or platform-driven effective settings.
		*
		*   @param buildTool the buildtool for which Settings are sought, establishing
		*				the parameters and options sought
		*
		*   @param node the target node to read from
		*
		*   @param configKey the configuration for the effective settings -
		*             may be "*" to read the default, null to ignore
		*
		*   @param platformKey
		*				Optionally can be null to ignore retrieving information with
		*             specific target context - providing only default settings
		*/

		public static com.elrevia.cbuilder.build.toolset.Settings getNodeToolSetting(
			BuildTool buildTool,
			com.elrevia.cbuilder.node.INode node, 
			String configKey, String platformKey)
		{
			// Starts from a fresh Settings tagged "$NS" and asks for no input/output setup and no
			// param creation, so only values actually stored on the node appear.
			Settings settings = SettingsFactory.newSettings(buildTool, "$NS");
			return getNodeToolSetting(buildTool, node, configKey, 
				platformKey, settings, false, false);
		}

		public static com.elrevia.cbuilder.build.toolset.Settings initToolSetting(
			com.elrevia.cbuilder.build.toolset.BuildTool buildTool, 
			com.elrevia.cbuilder.build.toolset.Settings settings, bool getInputOutput, 
			bool addParams)
		{

			// The tool's "input" and "output" info settings, when present, are added through
			// storeOption as enabled options with empty arguments, or as empty params if they are
			// ParamInfo.
			if (getInputOutput)
			{
				Object infoObj = buildTool.getInfoSetting("input");
				if (infoObj != null)
				{
					storeOption(settings, infoObj);
				}
				infoObj = buildTool.getInfoSetting("output");
				if (infoObj != null)
				{
					storeOption(settings, infoObj);
				}
			}

			// Adds one empty param per declared ParamInfo, choosing the file-list, string-list or
			// basic class from the info's type; stored values read later can then replace these.
			if (addParams)
			{
				com.elrevia.cbuilder.build.toolset.ParamInfo[] paramInfos = 
					buildTool.getParamInfos();
				foreach (com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo in paramInfos)
				{
					com.elrevia.cbuilder.build.toolset.Param nParam = null;
					if (paramInfo is FileListParamInfo)
					{
						nParam = new BasicFileListParam(paramInfo);
					}
					else if (paramInfo is StringListParamInfo)
					{
						nParam = new BasicStringListParam(paramInfo);
					}
					else
					{
						nParam = new BasicParam(paramInfo);
					}
					settings.setParam(nParam);
				}
			}

			return settings;
		}

		public static com.elrevia.cbuilder.build.toolset.Settings initToolSetting(
			com.elrevia.cbuilder.build.toolset.BuildTool buildTool, 
			com.elrevia.cbuilder.node.INode node, 
			String platformKey, com.elrevia.cbuilder.build.toolset.Settings settings, bool getInputOutput, 
			bool addParams)
		{
			// The base initialisation runs first, then the output extension step, which needs a
			// node to find its node type.
			if (getInputOutput || addParams)
			{
				initToolSetting(buildTool, settings, getInputOutput, addParams);
			}

			if (getInputOutput && node != null)
			{
				// The cast means an "outputext" info setting must be an OptionInfo, or this
				// throws.
				OptionInfo outputInfo = 
					(OptionInfo)buildTool.getInfoSetting("outputext");
				if (outputInfo != null)
				{
					// This changes the value list of the tool's own "outputext" argument info, not
					// anything in settings.
					storeOutputExtension(buildTool, node, platformKey, outputInfo);
				}
			}

			return settings;
		}

		/**
		*   Gets the <code>Settings</code> for the designated node returning a new object,
		*   not considering the configuration or platform-driven effective settings.
		*
		*   @param buildTool the buildtool for which Settings are sought, establishing
		*				the parameters and options sought
		*
		*   @param node the target node to read from
		*
		*   @param configKey the configuration for the effective settings -
		*              default is "*", can be null to read the hardcoded defaults only
		*
		*   @param platformKey
		*				Can be null to read the hardcoded defaults only
		*
		*   @param settings - to be updated and returned at the return point
		*   @param getInputOutput - if this value is true, the input and output options
		*							and the output extension are also set up
		*   @param addParams - if set to true, all the params for the buildTool will be created
		*			and set to either the value saved @ the context node, or the empty value
		*
		*   @return - the updated Settings object possibly with the output extension
		*/
		public static Settings getNodeToolSetting(BuildTool buildTool, INode node, 
			string configKey, string platformKey, Settings settings, 
			bool getInputOutput, bool addParams)
		{

			// Defaults are set up before reading the node, so stored values found below are
			// applied after them.
			if (getInputOutput || addParams)
			{
				initToolSetting(buildTool, node, platformKey, settings, 
					getInputOutput, addParams);
			}

			BuildToolset toolset = buildTool.getToolset();
			string toolsetKey = toolset.getKey();
			string toolKey = buildTool.getKey();

			String[] categories = getCategories(platformKey, configKey, toolsetKey, toolKey);
			// Property map keyed by NodePropertyDescriptor; node must not be null here, even
			// though initToolSetting accepts a null node.
			java.util.SortedMap nodePropertyMap = node
				.getProperties();
			java.util.Map returnMap =  new java.util.HashMap();

			java.util.Iterator it = nodePropertyMap.keySet().iterator();

			// First pass: for each option the tool knows, find the enable-flag property in the
			// most dominant of the four categories. Property keys are matched against
			// optionEnabledPattern, whose single capture group yields the option key.
			while (it.hasNext())
			{
				com.elrevia.cbuilder.node.NodePropertyDescriptor propertyDesc = 
					(com.elrevia.cbuilder.node.NodePropertyDescriptor)it.next();
				String propCategory = propertyDesc.getCategory();
				for (int i = 0; i < categories.Length; i++)
				{
					String category = categories[i];
					if (propCategory.Equals(category))
					{
						String key = propertyDesc.getProperty();
						Match m = optionEnabledPattern.Match(key);
						// Requiring exactly two groups means the whole match plus one capture; a
						// pattern with other groups would never select anything here.
						if (m.Success && m.Groups.Count == 2)
						{

							GroupCollection groups = m.Groups;
							string optionKey = groups[1].Value;

							com.elrevia.cbuilder.build.toolset.OptionInfo oi;
							oi = buildTool.getOptionInfo(optionKey);
							if (oi != null)
							{
								Object nEnabled = nodePropertyMap.get(propertyDesc);
								if (nEnabled != null)
								{
									com.elrevia.cbuilder.node.NodePropertyDescriptor prevDesc = 
										(com.elrevia.cbuilder.node.NodePropertyDescriptor)returnMap.get(oi);
									// A descriptor replaces the remembered one only when its
									// category index is lower. For example, with flags for the
									// same option under indices 3 and 1, the index-1 descriptor is
									// kept whichever is seen first.
									if (prevDesc == null || 
										System.Array.IndexOf(categories, prevDesc.getCategory()) > i)
									{
										returnMap.put(oi, propertyDesc);
									}
									// Stops checking further categories for this property once its
									// category has matched and the value is non-null.
									break;
								}
							}
						}
					}
				}
			}
			
			// Second pass: each chosen option is read from the category that held its winning
			// flag, so flag, argument and merge flag come from one category.
			java.util.Iterator optionIterator = returnMap.keySet().iterator();
			
			while (optionIterator.hasNext())
			{
				com.elrevia.cbuilder.build.toolset.OptionInfo opInfo = 
					(com.elrevia.cbuilder.build.toolset.OptionInfo)
					optionIterator.next();
				com.elrevia.cbuilder.node.NodePropertyDescriptor propDesc = 
					(com.elrevia.cbuilder.node.NodePropertyDescriptor)
					returnMap.get(opInfo);
				Object nEnabled = nodePropertyMap.get(propDesc);
				Option nOption = readOptionFromNode(node, opInfo, propDesc.getCategory(),  nEnabled);
				// Options with no enable flag on this node are not touched, so values placed in
				// settings by earlier calls remain. getEffectiveNodeToolSetting relies on this.
				if (nOption != null)
				{
					settings.setOption(nOption);
				}
			}

			com.elrevia.cbuilder.build.toolset.ParamInfo[] paramInfos = 
				buildTool.getParamInfos();
			// Each declared param is read independently of the options, taking the first category
			// in dominance order that has a value; a null result leaves settings unchanged for
			// that param.
			foreach (com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo in paramInfos)
			{
					com.elrevia.cbuilder.build.toolset.Param param = readParamFromNode(node, 
					paramInfo, categories);
				if (param != null)
				{
					settings.setParam(param);
				}
			}

			return settings;
		}

		public static com.elrevia.cbuilder.build.toolset.Settings getEffectiveNodeToolSetting(
			com.elrevia.cbuilder.build.toolset.BuildTool buildTool,
			com.elrevia.cbuilder.node.INode node, 
			String configKey, String platformKey)
		{
			// Bases come farthest-first, and the node itself is not among them.
			com.elrevia.cbuilder.node.INode[] baseNodes = getBaseOptionNodes(node, 
				false, false);
			Settings settings  = SettingsFactory.newSettings(buildTool, "$NS");
			// Every base writes into the same settings object, so values found on nearer bases are
			// applied after those of farther ones.
			for (int i = 0;i < baseNodes.Length;i++)
			{
				com.elrevia.cbuilder.node.INode baseNode = baseNodes[i];
				getNodeToolSetting(buildTool, baseNode, configKey, platformKey, settings,
					false, false);
			}

			// The node itself is read last, and only this step sets up input, output and the
			// output extension, just before the node's own stored values are applied.
			getNodeToolSetting(buildTool, node, configKey, 
				platformKey, settings, true, false);

			return settings;
		
		}

		/// <summary>
		/// Returns the param from the first category in dominance order that holds a value, or null
		/// when none does.
		/// </summary>
		private static Param readParamFromNode(INode node, ParamInfo paramInfo, String[] categories)
		{
			Param nValue = null;
			String key = getParamProperty(paramInfo);
			
			for (int i = 0; i < categories.Length; i++)
			{
				String category = categories[i];
				Object ss = null;

				if (paramInfo is ListParamInfo)
				{
					NodeArrayProperty slProp = new NodeArrayProperty(	category, key);
					string[] values = slProp.getValues(node);
					// An empty stored list counts as absent, so the search moves on to the next,
					// less dominant category.
					ss = (values.Length > 0) ? (object)values : null;
				}
				else
				{
					ss = node.getProperty(category, key, null);
				}

				if (ss != null)
				{
					// The merge flag is read from the same category as the value; only the string
					// "1" gives true, so a missing flag means no merge.
					string mergeKey = getParamMergeProperty(paramInfo);
					String sMerge = node.getProperty(category, mergeKey, null);

					if (paramInfo is FileListParamInfo)
					{
						FileListParam pValue = new BasicFileListParam(paramInfo);

						if (ss is string[])
						{
							pValue.setFileList((string [])ss);
						}
						nValue = pValue;
					}
					else if (paramInfo is StringListParamInfo)
					{

						StringListParam sl = new BasicStringListParam(paramInfo);
						if (ss is string[])
						{
							sl.setStringList((string [])ss);
						}
						nValue = sl;
					}
					else
					{
						nValue = new com.elrevia.cbuilder.build.toolset.basic.BasicParam(paramInfo);
						nValue.setValue(ss.ToString());
					}
					nValue.setMerge(("1".Equals(sMerge)));
					break;
				}
			}
			return nValue;
		}

		/// <summary>
		/// Always returns a BasicOption. It is enabled only when the stored flag is "1", and it has
		/// a null argument when no value is stored under its category.
		/// </summary>
		private static Option readOptionFromNode(INode node, OptionInfo optionInfo, 
			string category, Object nEnabled)
		{
			Option nOption = null;	

			Object nValue = null;
			String key = getOptionArgProperty(optionInfo);
			OptionArgInfo oAl = optionInfo
				.getOptionArgInfo();
			// List-typed argument infos are read as array properties, the rest as one scalar,
			// matching the save path.
			if (oAl is ListOptionArgInfo)
			{
				NodeArrayProperty slProp = new NodeArrayProperty(
					category, key);
				string[] values = slProp.getValues(node);
				nValue = values;
			}
			else
			{
				nValue = node.getProperty(category, key, null);
			}

			OptionArg oArg = null; 

			if (nValue != null)
			{
				oAl = optionInfo
					.getOptionArgInfo(); 

				if (oAl is StringListOptionArgInfo)
				{
					StringListOptionArg sl = new BasicStringListOptionArg(oAl);
					if (nValue is string[])
					{
						sl.setStringList((string [])nValue);
					}
					oArg = sl;
				}
				else if (oAl is FileListOptionArgInfo)
				{
					FileListOptionArg fl = new BasicFileListOptionArg(oAl);
					if (nValue is string[])
					{
						fl.setFileList((string [])nValue);
					}
					oArg = fl;
				}
				else
				{
					oArg = new BasicOptionArg(oAl);
					oArg.setValue(nValue.ToString());
				}
				string mergeKey = getOptionArgMergeProperty(optionInfo);
				String sMerge = node.getProperty(category, mergeKey, null);
				// The merge flag is applied only when one is stored; otherwise the new argument
				// keeps the merge state its constructor gives it.
				if (sMerge != null)
				{
					oArg.setMerge(("1".Equals(sMerge)));
				}
			}

			nOption = new BasicOption(optionInfo, ("1".Equals(nEnabled)), oArg);
			return nOption;

		}

		/// <summary>
		/// Finds the node's type, looks it up among the tool's registered node types, and for a
		/// platform entry matching targetPlatformKey copies its output extension into the
		/// "outputext" argument info's value list.
		/// </summary>
		private static void storeOutputExtension(BuildTool buildTool, INode node, 
			string targetPlatformKey, OptionInfo outExtInfo)
		{
			// The arg info is cast to StringListOptionArgInfo here, so another arg info type
			// throws.
			StringListOptionArgInfo slExtInfo = 
				(StringListOptionArgInfo)outExtInfo.getOptionArgInfo();
			if (outExtInfo != null)
			{
				BuildToolNodeType[] nodeTypes = buildTool.getRegNodeTypes();
				if (nodeTypes != null)
				{
					string nodeType = null;
					// Project nodes use their type and file nodes use their file extension; other
					// nodes, or an empty result, leave the value list unchanged.
					if (node is IProjectNode)
					{
						nodeType = ((IProjectNode)node).getType();
					}
					else if (node is FileNode)
					{
						nodeType = ((FileNode)node).getFileExtension();
					}
					if (nodeType != null && !"".Equals(nodeType))
					{
						for (int i = 0; i < nodeTypes.Length; i++)
						{
							BuildToolNodeType nt = nodeTypes[i];
							// Node type keys match without regard to case, e.g. extension "cpp"
							// matches key "CPP". Platform keys below compare exactly, so a null
							// platform key matches no entry.
							if (nt.getKey().Equals(nodeType, StringComparison.OrdinalIgnoreCase))
							{
								BuildToolNodeTypePlatformOutput[] plats = 
									nt.getPlatformOutput();
								if (plats != null)
								{
									for (int j = 0;j < plats.Length;j++)
									{
										BuildToolNodeTypePlatformOutput bplat = plats[j];
										if (bplat.getPlatform().Equals(targetPlatformKey))
										{
											((OptionArgInfo)slExtInfo).setValueList(bplat.getOutputExtension());
											break;
										}
									}
								}
								// Only the first node type whose key matches is examined, whether
								// or not a platform entry was found in it.
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// An OptionInfo becomes an enabled option whose empty argument is of the matching list or
		/// scalar kind. A ParamInfo becomes an empty param, and any other object is ignored.
		/// </summary>
		private static void storeOption(Settings resultSettings, Object obj)
		{
			if (obj is OptionInfo)
			{
				OptionInfo oi = (OptionInfo)obj;
				OptionArgInfo sli= (OptionArgInfo)oi.getOptionArgInfo();
				OptionArg sl = null;
				if (sli is StringListOptionArgInfo)
				{
					sl = new BasicStringListOptionArg(sli);
				}
				else if (sli is FileListOptionArgInfo)
				{
					sl = new BasicFileListOptionArg(sli);
				}
				else
				{
					sl = new BasicOptionArg(sli);
				}
					
				Option nOption = new BasicOption(oi, true, sl);
				resultSettings.setOption(nOption);
			}
			else if (obj is ParamInfo)
			{
				ParamInfo pInfo = (ParamInfo)obj;
				Param p = null;
				if (pInfo is FileListParamInfo)
				{
					p = new BasicFileListParam(pInfo);
				}
				else if (pInfo is StringListParamInfo)
				{
					p = new BasicStringListParam(pInfo);
				}
				else
				{
					p = new BasicParam(pInfo);
				}
				resultSettings.setParam(p);
			}
		}

		/*
		* Save the settings to the node, clearing the options and params
		* that the settings do not hold
		*/
		public static void saveSettingsToNode(INode node, Settings settings, 
			BuildContext context)
		{
			// The build tool's declared options and params drive the loops, not the contents of
			// settings. Declared items absent from settings are cleared, and entries in settings
			// that the tool does not declare are not written.
			BuildTool buildTool = context.getBuildTool();
			String buildToolKey = buildTool.getKey();
			String toolSetKey = buildTool.getToolset().getKey();
			// A missing platform or configuration in the context becomes a null key, giving the
			// same category the reads use for those nulls.
			string targetPlatformKey =  context.getTargetPlatform() == null ?
				null : context.getTargetPlatform().getKey();
			string buildConfigKey = context.getBuildConfiguration() == null ? 
				null : context.getBuildConfiguration().getKey();
				
			OptionInfo[] optionInfos = buildTool.getOptionInfos();
			foreach (OptionInfo optionInfo in optionInfos)
			{
				String key = optionInfo.getKey();
				Option option = settings.getOption(key);

				if (option != null)
				{
					saveOptionToNode(node, targetPlatformKey, 
						buildConfigKey, toolSetKey, buildToolKey, option);
				}
				else
				{
					clearOptionAtNode(node, targetPlatformKey, 
						buildConfigKey, toolSetKey, buildToolKey, 
						optionInfo);
				}
			}
			ParamInfo[] paramInfos = buildTool.getParamInfos();
			foreach (ParamInfo paramInfo in paramInfos)
			{
				String key = paramInfo.getKey();
				Param param = settings.getParam(key);
				if (param != null)
				{
					saveParamToNode(node, targetPlatformKey, 
						buildConfigKey, toolSetKey, buildToolKey, param);
				}
				else
				{
					clearParamAtNode(node, targetPlatformKey, 
						buildConfigKey, toolSetKey, buildToolKey, 
						paramInfo);
				}
			}
		}

		/**
		*   Save an object map as String properties to the given
		*   node map category
		*/
		public static void saveMapToNode(INode node, String category, java.util.Map map)
		{
			// Each key and value is stored through ToString under the one category; a null value
			// throws.
			java.util.Iterator it = map.keySet().iterator();
			while (it.hasNext())
			{
				Object key = it.next();
				Object value = map.get(key);
				node.setProperty(category, key.ToString(), value.ToString());
			}
		}

		/// <summary>
		/// Maps "" to null and leaves everything else, including null, as is, so empty and missing
		/// values compare equal.
		/// </summary>
		private static String emptyIsNull(String @in)
		{
			return !(("".Equals(@in))) ? @in : null;
		}

		/// <summary>
		/// Compares enable flags first, then arguments. When both argument values are non-empty,
		/// the result comes from a set comparison for matching collection kinds or from string
		/// equality, and is returned before the merge flag is reached. Two null arguments are the
		/// same; exactly one null argument is not.
		/// </summary>
		public static bool sameOption(Option sOption, Option cOption,
			bool compareMerge)
		{
			if (sOption.isEnabled() != cOption.isEnabled())
			{
				return false;
			}
			com.elrevia.cbuilder.build.toolset.OptionArg sOArg = sOption.getOptionArg();
			com.elrevia.cbuilder.build.toolset.OptionArg cOArg = cOption.getOptionArg();

			if (sOArg != null && cOArg != null)
			{
				string v1 = emptyIsNull(sOArg.getValue());
				string v2 = emptyIsNull(cOArg.getValue());
				if (v1 != null && v2 != null)
				{
					if (sOArg is FileColl && cOArg is FileColl)
					{
						FileColl fl1 = (FileColl)sOArg;
						FileColl fl2 = (FileColl)cOArg;
						return compare(fl1.getFileList(), fl2.getFileList());
					}
					else if (sOArg is StringColl && cOArg is StringColl)
					{
						StringColl sl1 = (StringColl)sOArg;
						StringColl sl2 = (StringColl)cOArg;
						return compare(sl1.getStringList(), sl2.getStringList());
					}
					else
					{
						return(v1.Equals(v2));
					}
				}
				else if (v1 != v2)
				{
					return false;
				}
				// The merge flag is compared only when both values are empty or null.
				if (compareMerge)
				{
					if (sOArg.getMerge() != cOArg.getMerge())
					{
						return false;
					}
				}
			}
			else if (sOArg != cOArg)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Set equality that ignores order and duplicates: ["a","a","b"] and ["b","a"] compare
		/// equal, while ["a"] and ["a","c"] do not.
		/// </summary>
		private static bool compare(String[] list1, String[] list2)
		{
			Set set1 = new HashSet(list1.Length);
			Set set2 = new HashSet(list2.Length);
			for (int i = 0; i < list1.Length; i++)
			{
				set1.add(list1[i]);
			}
			for (int i = 0; i < list2.Length; i++)
			{
				set2.add(list2[i]);
			}
			for (int i = 0; i < list1.Length; i++)
			{
				if (!(set2.contains(list1[i])))
				{
					return false;
				}
			}
			for (int i = 0; i < list2.Length; i++)
			{
				if (!(set1.contains(list2[i])))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Compares file lists through their getPath strings, so two File objects with the same
		/// path are the same entry.
		/// </summary>
		private static bool compare(File [] fl1, File[] fl2)
		{
			String[] l1 = new String[fl1.Length];
			String[] l2 = new String[fl2.Length];
			for (int i = 0; i < fl1.Length; i++)
			{
				l1[i] = fl1[i].getPath();
			}
			for (int i = 0; i < fl2.Length; i++)
			{
				l2[i] = fl2[i].getPath();
			}

			return compare(l1, l2);
		}

		/// <summary>
		/// Keeps the items of net that do not appear in inherited, preserving net's order and
		/// duplicates. For example, net [a,b,c] with inherited [b] gives [a,c].
		/// </summary>
		public static String[] getDelta(String[] net, String[] inherited)
		{
			Set s = new HashSet();
			for (int i = 0; i < inherited.Length; i++)
			{
				s.add(inherited[i]);
			}

			ArrayList categories = new ArrayList();
			for (int i = 0; i < net.Length; i++)
			{
				String item = net[i];
				if (!(s.contains(item)))
				{
					categories.add(item);
				}
			}
			return ((String[])(categories.toArray(new String[categories.size()])));
		}

		/// <summary>
		/// Computes the delta on paths, then builds new File objects from the remaining paths.
		/// </summary>
		public static File [] getDelta(File [] net, File [] inherited)
		{
			String[] l1 = new String[net.Length];
			String[] l2 = new String[inherited.Length];
			for (int i = 0; i < net.Length; i++)
			{
				l1[i] = net[i].getPath();
			}
			for (int i = 0; i < inherited.Length; i++)
			{
				l2[i] = inherited[i].getPath();
			}
			String[] result = getDelta(l1, l2);

			File [] fResult = new File[result.Length];
			for (int i = 0; i < result.Length; i++)
			{
				fResult[i] = new File(result[i]);
			}
			return fResult;
		}


		/// <summary>
		/// The merge flag is compared before the values here, unlike sameOption, so a merge
		/// mismatch always makes the params differ when compareMerge is set.
		/// </summary>
		public static bool sameParam(Param sParam, Param cParam, bool compareMerge)
		{
			if (compareMerge)
			{
				if (sParam.getMerge() != cParam.getMerge())
				{
					return false;
				}
			}
			String v1 = emptyIsNull(sParam.getValue());
			String v2 = emptyIsNull(cParam.getValue());
			// With both values non-empty, lists compare as sets and scalars as strings; with one
			// empty or null and the other not, the params differ.
			if (v1 != null && v2 != null)
			{
				if ((sParam is FileListParam) && (cParam is FileListParam))
				{
					FileListParam fl1 = (FileListParam)sParam;
					FileListParam fl2 = (FileListParam)cParam;
					return compare(fl1.getFileList(), fl2.getFileList());
				}
				else if ((sParam is StringListParam) && (cParam is StringListParam))
				{
					StringListParam fl1 = (StringListParam)sParam;
					StringListParam fl2 = (StringListParam)cParam;
					return compare(fl1.getStringList(), fl2.getStringList());
				}
				else
				{
					return (sParam.getValue().Equals(cParam.getValue()));
				}
			}
			else if (v1 != v2)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// An option whose info requires an argument is invalid when the argument, or its value, is
		/// null or empty; options needing no argument are always valid.
		/// </summary>
		public static bool isValidOption(Option option)
		{
			OptionInfo oi = option.getOptionInfo();
			OptionArg opArg = option.getOptionArg();
			if (oi.getArgRequired())
			{
				if (opArg == null || opArg.getValue() == null ||
					"".Equals(opArg.getValue()))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Removes the inherited entries from the option's own list and returns the same option
		/// object. It acts only when both arguments are file collections or both are string
		/// collections; otherwise the option is returned unchanged.
		/// </summary>
		public static Option loseInheritance(Option option, Option inheritedOption)
		{
			OptionArg value = option.getOptionArg();
			OptionArg inheritedVal = inheritedOption.getOptionArg();
			if (inheritedVal != null)
			{
				if ((value is FileColl) && (inheritedVal is FileColl))
				{
					FileColl v = (FileColl)value;
					FileColl iv = (FileColl)inheritedVal;
					v.setFileList(getDelta(v.getFileList(), iv.getFileList()));
				}
				else if ((value is StringColl) && (inheritedVal is StringColl))
				{
					StringColl v = (StringColl)value;
					StringColl iv = (StringColl)inheritedVal;
					v.setStringList(getDelta(v.getStringList(), iv.getStringList()));
				}
			}
			return option;
		}

		/// <summary>
		/// Same as the option form for params: the param's list keeps only entries not in the
		/// inherited list, and the same param is returned.
		/// </summary>
		public static Param loseInheritance(Param param, Param inheritedParam)
		{
			if ((inheritedParam is FileColl) && (param is FileColl))
			{
				FileColl v = (FileColl)param;
				FileColl iv = (FileColl)inheritedParam;
				v.setFileList(getDelta(v.getFileList(), iv.getFileList()));
			}
			else if ((inheritedParam is StringColl) && (param is StringColl))
			{
				StringColl v = (StringColl)param;
				StringColl iv = (StringColl)inheritedParam;
				v.setStringList(getDelta(v.getStringList(), iv.getStringList()));
			}
			return param;
		}

		public static Settings getSettingsDelta(Settings
			baseSettings, Settings
			netSettings, bool stripInheritance)
		{
			// The build tool for the new Settings comes from the base settings, or from the net
			// settings when the base has none.
			BuildTool buildTool = baseSettings.getBuildTool();
			if (buildTool == null)
			{
				buildTool = netSettings.getBuildTool();
			}
			Settings deltaSettings =
				SettingsFactory.newSettings(buildTool, "$SD");
			// An option goes into the delta when the base lacks it or differs, merge flag
			// included. Options present only in the base are not represented in the delta.
			Option[] nOptions = netSettings.getOptions();
			foreach (Option nOption in nOptions)
			{
				String key = nOption.getOptionInfo().getKey();
				Option iOption = baseSettings.getOption(key);
				if (iOption == null ||
					!sameOption(nOption, iOption, true))
				{

					// The delta receives a clone, and any stripping below is done through that
					// clone rather than through nOption.
					Option deltac = (Option)(nOption.Clone());
					if (iOption != null)
					{
						if (stripInheritance)
						{
							OptionArg val = deltac.getOptionArg();
							// With merging on, only the entries added beyond the inherited ones
							// are kept: base list [a,b] and net list [a,b,c] give a delta list
							// [c].
							if (val != null && val.getMerge())
							{
								deltac = loseInheritance(deltac, iOption);
							}
						}
					}
					deltaSettings.setOption(deltac);
				}
			}
			// Params follow the same rule as options: include when absent from base or different,
			// and strip inherited entries only when stripInheritance and the param's merge flag
			// are both set.
			Param[] nParams = netSettings.getParams();
			foreach (Param nParam in nParams)
			{
				String key = nParam.getParamInfo().getKey();
				Param iParam = baseSettings.getParam(key);
				if (iParam == null ||
					!sameParam(nParam, iParam, true))
				{

					Param deltac = (Param)(nParam.Clone());
					if (iParam != null)
					{
						if (stripInheritance)
						{
							{
								if (deltac.getMerge())
								{
									deltac = loseInheritance(deltac, iParam);
								}
							}
						}
					}
					DebugTraces.assert(deltac != null);
					deltaSettings.setParam(deltac);
				}
			}

			return deltaSettings;
		}


		/// <summary>
		/// One-directional check: every param and option of s1 must exist in s2 and match, merge
		/// flag included. Returns a message for the first difference or null when none is found.
		/// </summary>
		private static String internalCompareSettings(Settings s1, Settings s2)
		{
			Param[] s1Params = s1.getParams();

			foreach (Param p1 in s1Params)
			{
				String key1 = p1.getParamInfo().getKey();
				Param p2 = s2.getParam(key1);
				if (p2 == null)
				{

					return  string.Format(
						"Param \"{0}\" missing from Settings {1}", 
						key1, 
						s2.getKey());
				}
				if (!(sameParam(p1, p2, true)))
				{

					return string.Format(
						"Param mismatch: \"{0}\" - \"{1}\" \"{2}\"", 
						key1, (object)p1, (object)p2);
				}
			}

			Option[] s1Options = s1.getOptions();

			foreach (Option o1 in s1Options)
			{
				String key1 = o1.getOptionInfo().getKey();
				Option o2 = s2.getOption(key1);
				if (o2 == null)
				{
					return string.Format(
						"Option \"{0}\" missing from Settings {1}", 
						key1, s2.getKey());
				}
				if (!(sameOption(o1, o2, true)))
				{

					return string.Format(
						"Option mismatch: \"{0}\"- \"{1}\" \"{2}\"", 
						key1, (object)o1, (object)o2);
				}
			}
			return null;

		}

		/// <summary>
		/// Runs the check from s1 and, if no difference turned up, from s2, so items present only
		/// in s2 are also reported.
		/// </summary>
		public static string compareSettings(Settings s1, Settings s2)
		{
			string returnValue = internalCompareSettings(s1, s2);
			return returnValue == null ? internalCompareSettings(s2, s1) : returnValue;
		}

		/// <summary>
		/// Writes to Java's standard output stream, with a line ending after each message.
		/// </summary>
		public static void msg(String msg)
		{
			java.lang.System.@out.println(msg);
		}

		/// <summary>
		/// "M+" or "M-" shows whether the param info allows merging.
		/// </summary>
		public static String getParamInfoDesc(ParamInfo paramInfo)
		{
			return string.Format(
				"[{0}, {1}]"
				, paramInfo.getKey(), 
				(paramInfo.getMergeAllowed() ? "M+" : "M-"));

		}

		/// <summary>
		/// "M" marks a param with its merge flag set and "o" one without.
		/// </summary>
		public static String getParamDesc(Param param)
		{
			return string.Format(
				"[{0}] \"{1}\"", 
				(param.getMerge() ? "M" : "o"), param.getValue());
		}

		/// <summary>
		/// "OK" or "??" comes from BOEUtil.isValidOption, not from isValidOption in this class.
		/// </summary>
		public static String getOptionInfoDesc(Option option)
		{
			String key = option.getOptionInfo().getKey();
			bool enabled = option.isEnabled();
			bool valid = BOEUtil.isValidOption(option);
			return string.Format(
				"[{0}][{1}] \"{2}\"",
				(enabled ? "ON" : "OFF"),
				(valid ? "OK" : "??"), key); 

		}

		/// <summary>
		/// Returns "(NULL)" for an option without an argument, otherwise the merge marker and the
		/// raw value.
		/// </summary>
		public static String getOptionArgDesc(Option option)
		{
			OptionArg oArg = option.getOptionArg();
			if (oArg != null)
			{
				bool merge = oArg.getMerge();
				String value = oArg.getValue();

				return string.Format(
					"[{0}] \"{1}\"", 
					(merge ? "M" : "o"), value);
			}
			return "(NULL)";
		}

		/// <summary>
		/// The context's node and build tool must be present; a missing configuration or platform
		/// prints as "*".
		/// </summary>
		public static void dumpSettings(BuildContext context, Settings settings)
		{
			Option[] options = settings.getOptions();
			Param[] parameters = settings.getParams();
			String ctx = string.Format("{0}, {1}, {2}, {3}", (object[])new string[]{
				context.getNode().getDisplayName(),
				context.getBuildTool().getKey(),
				context.getBuildConfiguration() == null ? 
				"*": context.getBuildConfiguration().getKey(),
				context.getTargetPlatform() == null ? 
				"*" : context.getTargetPlatform().getKey()});
			msg(string.Format(
				"{0}, OPTIONS:{1}, PARAMS:{2}", 
				ctx, new Integer(options.Length), new Integer(parameters.Length)));

			for (int i = 0; i < options.Length; i++)
			{
				Option o = options[i];
				msg(string.Format(
					"{0} - {1}", 
					ToolInfoManager.getOptionInfoDesc(o), 
					ToolInfoManager.getOptionArgDesc(o)));
			}
			for (int j = 0; j < parameters.Length; j++)
			{
				Param param = parameters[j];
				msg(string.Format(
					"{0} - {1}", 
					ToolInfoManager.getParamInfoDesc(param.getParamInfo()), 
					ToolInfoManager.getParamDesc(param)));
			}
			msg("");
		}


		/// <summary>
		/// Uses the active platform, configuration and toolset of the node's project. When toolKey
		/// is set, only tools with that exact key are dumped.
		/// </summary>
		public static void dumpNodeSettings(INode node, bool configure)
		{
			TargetPlatform platform = TargetPlatformManager.getActiveTargetPlatform(node.getProject());
			IBuildConfiguration buildConfig = BuildConfigurationManager.getActiveBuildConfiguration(node.getProject());
			BuildToolset toolset = ToolsetManager.getActiveBuildToolset(node.getProject());

			if (toolset != null)
			{
				BuildTool[] buildTools = toolset.getBuildTools(node);
				for (int i = 0; i < buildTools.Length; i++)
				{
					BuildTool bt = buildTools[i];
					if (toolKey == null || toolKey.Equals(bt.getKey()))
					{
						dumpNodeSettings(node, platform, buildConfig, bt);
					}
				}
				if (buildTools.Length < 1)
				{
					msg("Active toolset has no tools!");
				}
			}
			else
			{
				msg("No active build toolset found!");
			}
		}

		/// <summary>
		/// Dumps the effective settings for this node, then repeats for each ancestor up to the
		/// root, one block per node.
		/// </summary>
		private static void dumpNodeSettings(INode node, 
			TargetPlatform platform,
			IBuildConfiguration buildConfig,  
			BuildTool tool)
		{
			BuildContext context = new BuildContext.Basic(node,
				buildConfig, platform, tool);
			Settings eSettings = 
				ToolsetManager.getSettings(context, null, null);
			dumpSettings(context, eSettings);
			if (node.getParent() != null)
			{
				dumpNodeSettings(node.getParent(), platform, buildConfig, tool);

			}
		}

		public static void dumpSettings(IProjectNode project, bool defaultProject)
		{
		}

		/// <summary>
		/// Lowercases every argument first, so stored keys and passed-through arguments are
		/// lowercase, e.g. "-Tool:CC" sets toolKey to "cc". A later repeat of a prefix overwrites
		/// the earlier value, and arguments without a known prefix are returned in order.
		/// </summary>
		private static string[] processArgs(string[] args)
		{
			ArrayList expandedArgs = new ArrayList();
			for (int i = 0; i < args.Length; i++)
			{
				string arg = args[i].ToLower();

				if (arg.StartsWith(TOOLSET_ARG))
				{
					toolsetKey = arg.Substring(TOOLSET_ARG.Length);
				}
				else if (arg.StartsWith(TOOL_ARG))
				{
					toolKey = arg.Substring(TOOL_ARG.Length);
				}
				else if (arg.StartsWith(SETTINGS_ARG))
				{
					settingsKey = arg.Substring(SETTINGS_ARG.Length);
				}
				else
				{
					expandedArgs.add(arg);
				}
			}
			return ((string[])(expandedArgs.toArray(new string[expandedArgs.size()])));
		}

	}
}
