/*
 * Defines a configurable build tool that records which node types it handles, its base commands,
 * its option and param descriptions, its default settings and its callbacks, and turns a Settings
 * object into a command line. Base command overrides and the active command choice are node
 * properties, found by walking from a node up through its parents. The enabled flag is a node
 * property stored relative to a default. Command lines are built by appendOption and appendParam
 * in the order of optionAndParamInfo, then passed through the project's callback and this tool's
 * callbacks. Output paths come from the "output" and "outputdirectory" info settings, with a
 * fallback to a name derived from the node inside the build directory.
 */
using System;
using com.elrevia.cbuilder.env;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset.ui;
using com.elrevia.cbuilder.paths;
using com.elrevia.cbuilder.properties;
using System.Drawing;
namespace com.elrevia.cbuilder.build.toolset.basic
{
	
	
	/// <summary>
	/// Most collections start as null and are created on their first add. Getters return the shared
	/// EMPTY_* arrays instead of null when nothing is registered, so callers can loop over results
	/// without a null check.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/BuildTool;")]
	public class BasicBuildTool:BuildTool
	{
		/// <summary>
		/// Owning toolset. Its key is part of every base command property name and of the enabled
		/// flag's property category, so replacing the toolset changes which stored values are
		/// found.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public BuildToolset toolSet;
		/// <summary>
		/// Unique name of the tool. Equals, the active base command property, the enabled property
		/// and the project callback lookup in the command-line builders all use it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String key;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String displayName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String description;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.Drawing.Icon icon;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.io.File iconFile;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public BuildToolCategory toolCategory;
		/// <summary>
		/// Base commands keyed by their own key. Adding one with an existing key replaces it, and
		/// HashMap order, not insertion order, decides the order of iteration in getBaseCommands
		/// and getActiveBaseCommand.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map baseCommands;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String optionDelimiter;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String optionSpecifier;
		/// <summary> key is node type key, value is <code>BuildToolNodeType</code> object
		/// 
		/// </summary>
		private java.util.Map regNodeTypes;
		/// <summary>
		/// Both order arrays start as the shared empty array rather than null. This class only
		/// stores and returns them and does not consult them when it builds command lines, which
		/// follow optionAndParamInfo instead.
		/// </summary>
		private System.String[] optionKeyOrder = EMPTY_STRING_ARRAY;
		private System.String[] paramKeyOrder = EMPTY_STRING_ARRAY;
		/// <summary> list of <code>OptionInfo</code> and <code>ParamInfo</code> elements</summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List optionAndParamInfo;
		/// <summary>
		/// Settings registered through addSettings, kept without duplicates in insertion order.
		/// getSettings(String) returns the first one whose key matches exactly.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List settings;
		/// <summary>
		/// When false, setting an active command on a project node queues the whole project for
		/// rebuild, and output naming for a project node takes its type from the registered node
		/// types instead of from the node.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool projectBuildTool;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List iDefines;
		/// <summary>
		/// Holds three kinds of entries under lowercased keys: the Settings[] lists added per
		/// configuration name ("*" applies to every configuration), cached per-platform Settings[]
		/// under "name-platform[]", and cached merged Settings under "name-platform".
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map defSettings;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map defPlatformSettings;
		/// <summary>
		/// Default for getEnabled. setEnabled stores a node property only when the requested state
		/// differs from this value, so changing the default later changes the state of every node
		/// without a stored value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool defaultEnabled = true;
		/// <summary>
		/// Created eagerly, unlike the other lists, so the callback loops in appendOption,
		/// appendParam and getCompleteCommandLineInternal never meet a null list.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List buildCommandCallbacks = new java.util.ArrayList();
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List outputProcessors;
		/// <summary>
		/// Cache from a classification name to the OptParamInfo[] built by getInfoClassifiedAs. It
		/// is filled on the first query for each name and is not cleared when infos are added
		/// later.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map classificationMap;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public BuildToolLayout buildToolLayout;
		/// <summary>
		/// Passed to PathUtil.quoteFileName in setInputSetting when a new path is merged into a
		/// single-string option or param value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public const System.String SPACE = " ";
		/// <summary>
		/// Shared zero-length arrays returned by the getters when nothing is registered. They have
		/// no elements, so handing the same instance to every caller lets no caller change what
		/// another sees.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly BuildToolNodeType[] EMPTY_TYPE = new BuildToolNodeType[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly ParamInfo[] EMPTY_PARAMINFO = new ParamInfo[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly OptionInfo[] EMPTY_OPTIONINFO = new OptionInfo[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly BuildBaseCommand[] EMPTY_BASE_CMD = new BuildBaseCommand[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly Settings[] EMPTY_SETTINGS = new Settings[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly System.String[] EMPTY_STRING_ARRAY = new System.String[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly InternalToolDefine[] EMPTY_TOOL_DEFINES = new InternalToolDefine[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly BuildCommandCallback[] EMPTY_CALLBACK = new BuildCommandCallback[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly OptParamInfo[] EMPTY_OPTPARAMINFO = new OptParamInfo[0];
		[com.ms.vjsharp.cor.JavaFlags(28)]
		public static readonly BuildToolOutputProcessor[] EMPTY_OUT = new BuildToolOutputProcessor[0];
		
		/// <summary>
		/// Only the toolset and key are set here. Every collection except buildCommandCallbacks
		/// stays null until its first add. The asserts are the only check on null arguments.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public BasicBuildTool(BuildToolset toolSet, System.String key)
		{
			DebugTraces.assert(toolSet != null);
			DebugTraces.assert(key != null);
			this.toolSet = toolSet;
			this.key = key;
		}
		
		/// <summary> Get the tool set.
		/// 
		/// </summary>
		public virtual BuildToolset getToolset()
		{
			return toolSet;
		}
		
		/// <summary> Set the tool set.
		/// 
		/// </summary>
		public virtual void  setToolset(BuildToolset toolset)
		{
			// No null check here, unlike the constructor. Later property lookups call
			// toolSet.getKey() and need a non-null toolset.
			toolSet = toolset;
		}
		
		/// <summary> Get a unique name for this <code>BuildTool</code>.
		/// 
		/// </summary>
		public virtual System.String getKey()
		{
			return key;
		}
		
		/// <summary> Set a unique name for this <code>BuildTool</code>.
		/// 
		/// </summary>
		public virtual void  setKey(System.String key)
		{
			// Changing the key changes the property names under which the enabled flag and the
			// active base command are read, so values stored under the old key are no longer
			// found.
			this.key = key;
		}
		
		/// <summary> Get the displayable name for this <code>BuildTool</code>.
		/// 
		/// </summary>
		public virtual System.String getDisplayName()
		{
			return displayName;
		}
		
		/// <summary> Get the description for this <code>BuildTool</code>.
		/// 
		/// </summary>
		public virtual System.String getDescription()
		{
			return description;
		}
		
		/// <summary> Set the description for this <code>BuildTool</code>.
		/// 
		/// </summary>
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
		}
		
		/// <summary> Get the icon.
		/// 
		/// </summary>
		public virtual System.Drawing.Icon getIcon()
		{
			// A set icon file takes precedence over the icon field. Each call loads a new Icon
			// from the file's path, and the System.Drawing constructor throws if that file is
			// missing or cannot be read as an icon.
			if (iconFile != null)
			{
				System.Drawing.Icon iconFromFile = new System.Drawing.Icon(iconFile.getPath());
				
				return iconFromFile;
			}
			return icon;
		}
		
		/// <summary> Set the icon.
		/// 
		/// </summary>
		public virtual void  setIcon(System.Drawing.Icon icon)
		{
			this.icon = icon;
		}
		
		/// <summary> Get the icon file.
		/// 
		/// </summary>
		public virtual java.io.File getIconFile()
		{
			return iconFile;
		}
		
		/// <summary> Set the icon file.
		/// 
		/// </summary>
		public virtual void  setIconFile(java.io.File iconFile)
		{
			this.iconFile = iconFile;
		}
		
		
		/// <summary> Get the tool category.
		/// 
		/// </summary>
		public virtual BuildToolCategory getToolCategory()
		{
			return toolCategory;
		}
		
		/// <summary> Set the tool category.
		/// 
		/// </summary>
		public virtual void  setToolCategory(BuildToolCategory toolCategory)
		{
			this.toolCategory = toolCategory;
		}
		
		/// <summary> Whether this tool is the project build tool.
		/// 
		/// </summary>
		public virtual bool isProjectBuildTool()
		{
			return projectBuildTool;
		}
		
		/// <summary> Set whether this tool is the project build tool.
		/// 
		/// </summary> <param name="isProjectBuildTool">true if the project build tool.
		/// 
		/// </param>
		public virtual void  setProjectBuildTool(bool isProjectBuildTool)
		{
			projectBuildTool = isProjectBuildTool;
		}
		
		/// <summary> Gets the registered node types for this build tool.
		/// 
		/// </summary>
		/// <returns> array containing all registered node types
		/// 
		/// </returns>
		public virtual BuildToolNodeType[] getRegNodeTypes()
		{
			// A null map and an empty map both give the shared EMPTY_TYPE array.
			if (regNodeTypes == null || regNodeTypes.size() < 1)
			{
				return EMPTY_TYPE;
			}
			
			// The values come out in HashMap order, which need not be the order of registration.
			java.util.Collection c = regNodeTypes.values();
			
			return (BuildToolNodeType[])c.toArray(new BuildToolNodeType[c.size()]);
		}
		
		/// <summary> Gets a value indicating whether this build tool can handle a file (by extension).
		/// 
		/// </summary>
		public virtual bool canHandleFile(System.String filename)
		{
			// One leading dot is stripped from the extension before it is compared, ignoring case,
			// with each registered type's key. Example: "main.CPP" gives "CPP" (a leading dot, if
			// returned, is removed), which matches a type keyed "cpp".
			System.String fileExt = com.elrevia.cbuilder.node.NodeUtil.getFileExtension(new java.io.File(filename));
			if (fileExt.IndexOf(".") == 0)
			{
				fileExt = fileExt.Remove(0, 1);
			}

			// The loop stops at the first matching type. Without registrations it runs over the
			// empty array and the result is false.
			foreach (BuildToolNodeType nodeType in getRegNodeTypes())
			{
				if (nodeType.getKey().Equals(fileExt, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary> Gets the output extension for a given input file.
		/// 
		/// </summary>
		/// <param name="inputFilename">name of the input file.
		/// 
		/// </param>
		/// <param name="platform">target platform.
		/// 
		/// </param>
		public virtual System.String getOutputExtension(System.String inputFilename, com.elrevia.cbuilder.build.platform.TargetPlatform platform)
		{
			// Uses the same dot stripping and case-insensitive key match as canHandleFile, but
			// then compares the platform key case-sensitively.
			System.String fileExt = com.elrevia.cbuilder.node.NodeUtil.getFileExtension(new java.io.File(inputFilename));
			if (fileExt.IndexOf(".") == 0)
			{
				fileExt = fileExt.Remove(0, 1);
			}
			// platform must be non-null, since its key is read before any type is checked.
			System.String platformKey = platform.getKey();
			BuildToolNodeType[] nodeTypes = getRegNodeTypes();
			for (int i = 0; i < nodeTypes.Length; i++)
			{
				if (nodeTypes[i].getKey().Equals(fileExt, StringComparison.OrdinalIgnoreCase))
				{
					BuildToolNodeTypePlatformOutput[] platformOutput = nodeTypes[i].getPlatformOutput();
					for (int j = 0; j < platformOutput.Length; j++)
					{
						// Platform entries that list no extensions are passed over. The first
						// extension of the first entry that matches both the type and the platform
						// is the result.
						if (platformOutput[j].getPlatform().Equals(platformKey) && platformOutput[j].getOutputExtension().Length > 0)
						{
							return platformOutput[j].getOutputExtension()[0];
						}
					}
				}
			}
			// An empty string, never null, when no registered type and platform entry match.
			return "";
		}
		
		/// <summary> Gets a node type for this build tool by unique name.
		/// 
		/// </summary>
		/// <param name="key">key to find a unique node type.
		/// 
		/// </param>
		public virtual BuildToolNodeType getRegNodeType(System.String key)
		{
			// Keys are stored lowercased by addRegNodeType, so lowering the query makes the lookup
			// case-insensitive. A null or empty key, or no registrations at all, give null.
			if (key != null && !"".Equals(key) && regNodeTypes != null)
			{
				key = key.ToLower();
				return (BuildToolNodeType) regNodeTypes.get(key);
			}
			
			return null;
		}
		
		/// <summary> Adds a registered node type to this build tool
		/// 
		/// </summary>
		/// <param name="regNodeType">the new <code>BuildToolNodeType</code>
		/// 
		/// </param>
		public virtual void  addRegNodeType(BuildToolNodeType regNodeType)
		{
			if (regNodeType != null)
			{
				if (regNodeTypes == null)
					regNodeTypes = new java.util.HashMap();
				// The lowercased key is the map key, so two types whose keys differ only by case
				// replace one another, and the later one stays.
				System.String key = regNodeType.getKey().ToLower();
				regNodeTypes.put(key, regNodeType);
			}
		}
		
		/// <summary> Removes a registered node type from this build tool
		/// 
		/// </summary>
		/// <param name="regNodeType">the <code>BuildToolNodeType</code> to remove
		/// 
		/// </param>
		public virtual void  removeRegNodeType(BuildToolNodeType regNodeType)
		{
			// Removal goes by lowercased key, so whatever type is registered under the same key,
			// ignoring case, is removed, not only this instance.
			if (regNodeType != null && regNodeTypes != null && regNodeTypes.size() > 0)
			{
				System.String key = regNodeType.getKey().ToLower();
				regNodeTypes.remove(key);
			}
		}
		/// <summary>	Whether this build tool handles this kind of node.
		///
		///	</summary>
		/// <param name="node">node to be checked whether be built by this build tool.
		///
		///	</param>
		public virtual bool validBuildTool(com.elrevia.cbuilder.node.INode node)
		{
			// A project node matches first by its project type and otherwise by the extension of
			// its output file. A file node matches by the extension of its URL. Any other kind of
			// node gives false.
			if (node is com.elrevia.cbuilder.node.IProjectNode)
			{
				com.elrevia.cbuilder.node.IProjectNode project = (com.elrevia.cbuilder.node.IProjectNode) node;
				System.String nodetype = project.getType();
				if (this.getRegNodeType(nodetype) != null)
					return true;
				else
				{
					//got the node filename, and then get the file extension.
					java.io.File outputFile = com.elrevia.cbuilder.node.NodeUtil.getOutputUrl(null, node);
					// When no output file is known for the project, only the type check above
					// decides.
					if (outputFile != null)
					{
						System.String filename = com.elrevia.cbuilder.node.NodeUtil.getFileExtension(outputFile);
						if (this.getRegNodeType(filename) != null)
							return true;
					}
				}
			}
			else if (node is com.elrevia.cbuilder.node.FileNode)
			{
				com.elrevia.cbuilder.node.FileNode aNode = (com.elrevia.cbuilder.node.FileNode) node;
				// The extension text goes straight to getRegNodeType, which lowercases it, so the
				// match ignores case.
				System.String filename = com.elrevia.cbuilder.node.NodeUtil.getFileExtension(aNode.getUrl());
				if (this.getRegNodeType(filename) != null)
					return true;
			}
			return false;
		}
		
		/// <summary> Gets a base command object for this build tool by unique name, reading
		/// a project override if set.
		/// 
		/// </summary>
		/// <param name="baseCommandKey">the unique key for this build tool
		/// 
		/// </param>
		/// <param name="node">includes the node that is used to seek the node properties. 
		/// 
		/// </param>
		/// <param name="targetPlatform">the <code>TargetPlatform</code> to get the base
		/// command for.
		/// 
		/// </param>
		/// <param name="buildConfig">BuildConfiguration to be used to get the base command.
		/// 
		/// </param>
		/// <seealso cref="#setBaseCommand">
		/// </seealso>
		public virtual BuildBaseCommand getBaseCommand(System.String baseCommandKey, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig)
		{
			// Every argument and a non-empty command map are required, otherwise the result is
			// null. The command is found by its registered key, case-sensitively.
			if (baseCommandKey != null && !"".Equals(baseCommandKey) && node != null && targetPlatform != null && buildConfig != null && baseCommands != null && baseCommands.size() > 0)
			{
				
				// An unknown key also gives null, whatever overrides are stored on the nodes.
				BuildBaseCommand baseCommand = (BuildBaseCommand) baseCommands.get(baseCommandKey);
				if (baseCommand != null)
				{
					// Walks from the node up through its parents and stops at the first non-empty
					// override. Example: platform key "p", toolset "t", configuration "c" and
					// command "cc" read property "p.t.c.cc" in category "build.basecmd" on the
					// node, then on its parent, and so on up to the root.
					com.elrevia.cbuilder.node.INode nodePrivateVar = node;
					System.String projectOverride = "";
					while (nodePrivateVar != null)
					{
						projectOverride = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommandKey, "");
						if (!"".Equals(projectOverride))
						{
							break;
						}
						else
						{
							nodePrivateVar = nodePrivateVar.getParent();
						}
					}
					// An override yields a new command that carries the original key and name with
					// the override text. The registered command object itself is never changed.
					if (!"".Equals(projectOverride))
					{
						BasicBuildBaseCommand overrideCommand = new BasicBuildBaseCommand(baseCommand.getKey(), projectOverride, baseCommand.getName());
						return overrideCommand;
					}
					return baseCommand;
				}
			}
			return null;
		}
		
		/// <summary> Sets a override for a base command for this build tool.
		/// 
		/// </summary>
		/// <param name="buildBaseCommand">the base command to override.
		/// 
		/// </param>
		/// <param name="node">includes the node that is used to seek the node properties.
		/// 
		/// </param>
		/// <param name="targetPlatform">the target platform id to set the override on.
		/// 
		/// </param>
		/// <param name="buildConfig">the build configuration to use to set the command.
		/// 
		/// </param>
		/// <param name="newBaseCommand">the new override value. 
		/// 
		/// </param>
		/// <seealso cref="#getBaseCommand">
		/// </seealso>
		public virtual void  setBaseCommand(BuildBaseCommand buildBaseCommand, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig, System.String newBaseCommand)
		{
			// Writes the override on the given node only, through a NodeProperty whose default is
			// the registered command text. getBaseCommand reads the same property name when it
			// walks up from a node, so a value set on a project is seen by all of its descendants
			// that have none of their own.
			if (buildBaseCommand != null && node != null && targetPlatform != null && buildConfig != null)
			{
				NodeProperty property = new NodeProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + buildBaseCommand.getKey(), buildBaseCommand.getCommand());
				property.setValue(node, newBaseCommand);
			}
		}
		
		/// <summary> Gets the active base command for this build tool.
		/// 
		/// </summary>
		/// <param name="node">used to get the project to check for override.
		/// 
		/// </param>
		/// <param name="buildConfig">the config to check for override.
		/// 
		/// </param>
		public virtual BuildBaseCommand getActiveBaseCommand(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig)
		{
			// With more than one command, the active one is the command whose key equals the key
			// stored under the ".active" property for this tool, found by walking up the parents.
			// With exactly one command, that command is used whatever is stored. Null arguments,
			// no commands, or no command matching the stored active key all give null.
			if (node != null && targetPlatform != null && buildConfig != null && baseCommands != null)
			{
				if (baseCommands.size() > 1)
				{
					java.util.Iterator keys = baseCommands.keySet().iterator();
					while (keys.hasNext())
					{
						System.String baseCommandKey = (System.String) keys.next();
						BuildBaseCommand baseCommand = (BuildBaseCommand) baseCommands.get(baseCommandKey);
						
						//get the active command checking up the tree to the root
						com.elrevia.cbuilder.node.INode nodePrivateVar = node;
						System.String activeCmdKey = "";
						while (nodePrivateVar != null)
						{
							// The active key depends only on the node, platform, configuration and
							// tool key, so each pass of the outer loop finds the same value.
							activeCmdKey = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + key + ".active", "");
							if (!"".Equals(activeCmdKey))
							{
								break;
							}
							else
							{
								nodePrivateVar = nodePrivateVar.getParent();
							}
						}
						
						// Case-sensitive comparison. When no active key is stored anywhere up the
						// chain, no command matches and the method ends with null.
						if (baseCommand.getKey().Equals(activeCmdKey))
						{
							nodePrivateVar = node;
							System.String activeCommand = "";
							while (nodePrivateVar != null)
							{
								activeCommand = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommand.getKey(), "");
								if (!"".Equals(activeCommand))
								{
									break;
								}
								else
								{
									nodePrivateVar = nodePrivateVar.getParent();
								}
							}
							
							// The result holds only the override text found on the node chain.
							// When no override exists its command is an empty string, not the
							// registered text, unlike getActiveBaseCommandStr.
							BasicBuildBaseCommand cmd = new BasicBuildBaseCommand(baseCommand.getKey(), activeCommand, baseCommand.getName());
							cmd.setCommand(activeCommand);
							
							return cmd;
						}
					}
				}
				else if (baseCommands.size() > 0)
				{
					// The single command is taken from the values without reading the active key.
					BuildBaseCommand baseCommand = (BuildBaseCommand) baseCommands.values().toArray()[0];
					com.elrevia.cbuilder.node.INode nodePrivateVar = node;
					System.String activeCommand = "";
					while (nodePrivateVar != null)
					{
						activeCommand = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommand.getKey(), "");
						if (!"".Equals(activeCommand))
						{
							break;
						}
						else
						{
							nodePrivateVar = nodePrivateVar.getParent();
						}
					}
					BasicBuildBaseCommand cmd = new BasicBuildBaseCommand(baseCommand.getKey(), activeCommand, baseCommand.getName());
					cmd.setCommand(activeCommand);
					
					return cmd;
				}
			}
			return null;
		}
		
		/// <summary> Gets the active base command for this build tool.
		/// 
		/// </summary>
		/// <param name="node">used to get the project to check for override.
		/// 
		/// </param>
		/// <param name="buildConfig">the config to check for override.
		/// 
		/// </param>
		public virtual System.String getActiveBaseCommandStr(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig)
		{
			// Makes the same choice as getActiveBaseCommand but returns text: the override found
			// up the node chain if there is one, otherwise the registered command text. Null
			// arguments, no commands, or no command matching the active key give an empty string.
			if (node != null && targetPlatform != null && buildConfig != null && baseCommands != null)
			{
				if (baseCommands.size() > 1)
				{
					java.util.Iterator keys = baseCommands.keySet().iterator();
					while (keys.hasNext())
					{
						System.String baseCommandKey = (System.String) keys.next();
						BuildBaseCommand baseCommand = (BuildBaseCommand) baseCommands.get(baseCommandKey);
						
						//get the active command checking up the tree to the root
						com.elrevia.cbuilder.node.INode nodePrivateVar = node;
						System.String activeCmdKey = "";
						while (nodePrivateVar != null)
						{
							activeCmdKey = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + key + ".active", "");
							if (!"".Equals(activeCmdKey))
							{ // then it has a valid build command.
								break;
							}
							else
							{
								nodePrivateVar = nodePrivateVar.getParent();
							}
						}
						if (baseCommand.getKey().Equals(activeCmdKey))
						{
							nodePrivateVar = node;
							System.String commandValue = "";
							while (nodePrivateVar != null)
							{
								commandValue = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommand.getKey(), "");
								if (!"".Equals(commandValue))
								{ // then it has a valid build command.
									break;
								}
								else
								{
									nodePrivateVar = nodePrivateVar.getParent();
								}
							}
							
							// Falling back to the registered text means the result is empty only
							// if that text is empty itself.
							if (!"".Equals(commandValue))
							{
								return commandValue;
							}
							else
							{
								return baseCommand.getCommand();
							}
						}
					}
				}
				else if (baseCommands.size() > 0)
				{
					BuildBaseCommand baseCommand = (BuildBaseCommand) baseCommands.values().toArray()[0];
					com.elrevia.cbuilder.node.INode nodePrivateVar = node;
					System.String commandValue = "";
					while (nodePrivateVar != null)
					{
						commandValue = nodePrivateVar.getProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommand.getKey(), "");
						if (!"".Equals(commandValue))
						{ // then it has a valid build command.
							break;
						}
						else
						{
							nodePrivateVar = nodePrivateVar.getParent();
						}
					}
					if (!"".Equals(commandValue))
					{
						return commandValue;
					}
					else
					{
						return baseCommand.getCommand();
					}
				}
			}
			return "";
		}
		
		/// <summary> Sets the active base command for this build tool.
		/// 
		/// </summary>
		/// <param name="node">the project to set the command in.
		/// 
		/// </param>
		/// <param name="targetPlatform">the platform for this build.
		/// 
		/// </param>
		/// <param name="buildConfig">the build config for this build.
		/// 
		/// </param>
		/// <param name="baseCommand">the build command to make active.
		/// 
		/// </param>
		/// <seealso cref="#setBaseCommand">
		/// </seealso>
		public virtual void  setActiveBaseCommand(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig, BuildBaseCommand baseCommand, System.String newBaseCommand)
		{
			// Stores the new command text as this command's override, then records its key as the
			// tool's active command on the node. All arguments must be non-null, otherwise nothing
			// is written.
			if (newBaseCommand != null && node != null && targetPlatform != null && buildConfig != null && baseCommand != null)
			{
				NodeProperty property = new NodeProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + baseCommand.getKey(), baseCommand.getCommand());
				property.setValue(node, newBaseCommand);
				
				// A rebuild is queued only when the new text differs, case-sensitively, from the
				// registered default text. A project node whose tool is not the project build tool
				// is queued with the flag true; any other node is queued together with this tool.
				if (!baseCommand.getCommand().Equals(newBaseCommand))
				{
					if (node is com.elrevia.cbuilder.node.IProjectNode && !isProjectBuildTool())
					{
						RebuildListener.addNodeToRebuildList(node, true);
					}
					else
					{
						RebuildListener.addNodeToRebuildList(node, (BuildTool) this);
					}
				}
				// The active key is written on the given node itself, so getActiveBaseCommand
				// called on this node or on a descendant without its own value finds it.
				node.setProperty("build.basecmd", targetPlatform.getKey() + "." + toolSet.getKey() + "." + buildConfig.getKey() + "." + key + ".active", baseCommand.getKey());
			}
		}
		
		/// <summary> Gets all the registered base commands for this build tool.
		/// 
		/// </summary>
		/// <returns> array containing all registered base commands
		/// 
		/// </returns>
		public virtual BuildBaseCommand[] getBaseCommands()
		{
			// Null or empty maps give the shared empty array; otherwise the values are copied in
			// key-set order into a new array, so changing the array does not change the registered
			// commands.
			if (baseCommands == null)
			{
				return EMPTY_BASE_CMD;
			}
			if (baseCommands.size() <= 0)
			{
				return EMPTY_BASE_CMD;
			}
			java.util.List l = new java.util.ArrayList();
			java.util.Iterator e = baseCommands.keySet().iterator();
			while (e.hasNext())
			{
				System.Object obj = e.next();
				l.add(baseCommands.get(obj));
			}
			
			return (BuildBaseCommand[])l.toArray(new BuildBaseCommand[l.size()]);
		}
		
		/// <summary> Adds a base command for this build tool.
		/// 
		/// </summary>
		public virtual void  addBaseCommand(BuildBaseCommand baseCommand)
		{
			if (baseCommand != null)
			{
				if (baseCommands == null)
					baseCommands = new java.util.HashMap();
				// A command with an existing key replaces the earlier one, and null is ignored.
				baseCommands.put(baseCommand.getKey(), baseCommand);
			}
		}
		
		/// <summary> Remove a base command from this build tool.
		/// 
		/// </summary>
		/// <param name="baseCommand">the base command to be removed.
		/// 
		/// </param>
		public virtual void  removeBaseCommand(BuildBaseCommand baseCommand)
		{
			if (baseCommand != null && baseCommands != null && baseCommands.size() > 0)
			{
				baseCommands.remove(baseCommand.getKey());
			}
		}
		
		/// <summary> Gets the option infos for this build tool.
		/// 
		/// </summary>
		public virtual OptionInfo[] getOptionInfos()
		{
			// Filters the mixed list, keeping the OptionInfo entries in their list order.
			if (optionAndParamInfo == null || optionAndParamInfo.size() <= 0)
			{
				return EMPTY_OPTIONINFO;
			}
			java.util.List list = new java.util.ArrayList();
			for (int i = 0; i < optionAndParamInfo.size(); ++i)
			{
				System.Object t = optionAndParamInfo.get(i);
				if (t is OptionInfo)
				{
					list.add(t);
				}
			}
			
			return (OptionInfo[])list.toArray(new OptionInfo[list.size()]);
		}
		
		/// <summary> Gets an option info for this build tool by unique name.
		/// 
		/// </summary>
		/// <param name="key">key to find a unique option info.
		/// 
		/// </param>
		public virtual OptionInfo getOptionInfo(System.String key)
		{
			// Linear search for the first OptionInfo whose key matches exactly, case included.
			// ParamInfo entries with the same key are passed over.
			if (key == null || "".Equals(key))
				return null;
			if (optionAndParamInfo == null || optionAndParamInfo.size() <= 0)
				return null;
			for (int i = 0; i < optionAndParamInfo.size(); ++i)
			{
				System.Object t = optionAndParamInfo.get(i);
				if (t is OptionInfo)
				{
					OptionInfo info = (OptionInfo) t;
					if (key.Equals(info.getKey()))
					{
						return info;
					}
				}
			}
			return null;
		}
		
		/// <summary> Adds an option info to this build tool
		/// 
		/// </summary>
		/// <param name="optionInfo">the new <code>OptionInfo</code>
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  addOptionInfo(OptionInfo optionInfo)
		{
			// Null is only asserted against here, while addParamInfo silently ignores null. An
			// entry already present by equals is not added again, so its first position in the
			// list is kept, and that position decides where the option lands on the command line.
			DebugTraces.assert(optionInfo != null);
			if (optionAndParamInfo == null)
			{
				optionAndParamInfo = new java.util.ArrayList();
			}
			
			if (!optionAndParamInfo.contains(optionInfo))
			{
				optionAndParamInfo.add(optionInfo);
			}
		}
		
		/// <summary> Gets the param infos for this build tool.
		/// 
		/// </summary>
		public virtual ParamInfo[] getParamInfos()
		{
			if (optionAndParamInfo == null || optionAndParamInfo.size() <= 0)
			{
				return EMPTY_PARAMINFO;
			}
			java.util.ArrayList list = new java.util.ArrayList();
			for (int i = 0; i < optionAndParamInfo.size(); ++i)
			{
				System.Object t = optionAndParamInfo.get(i);
				if (t is ParamInfo)
				{
					list.add(t);
				}
			}
			
			return (ParamInfo[])list.toArray(new ParamInfo[list.size()]);
		}
		
		/// <summary> Gets a param info for this build tool by unique name.
		/// 
		/// </summary>
		/// <param name="key">key to find a unique param info.
		/// 
		/// </param>
		public virtual ParamInfo getParamInfo(System.String key)
		{
			if (key == null || "".Equals(key))
				return null;
			if (optionAndParamInfo == null || optionAndParamInfo.size() <= 0)
				return null;
			for (int i = 0; i < optionAndParamInfo.size(); ++i)
			{
				System.Object t = optionAndParamInfo.get(i);
				if (t is ParamInfo)
				{
					ParamInfo info = (ParamInfo) t;
					if (key.Equals(info.getKey()))
					{
						return info;
					}
				}
			}
			return null;
		}
		
		/// <summary> Adds a param info to this build tool
		/// 
		/// </summary>
		/// <param name="paramInfo">the new <code>ParamInfo</code>
		/// 
		/// </param>
		public virtual void  addParamInfo(ParamInfo paramInfo)
		{
			// Ignores null and entries already present by equals. The position in the shared list
			// sets where the param appears relative to the options on the command line.
			if (paramInfo != null)
			{
				if (optionAndParamInfo == null)
				{
					optionAndParamInfo = new java.util.ArrayList();
				}
				
				if (!optionAndParamInfo.contains(paramInfo))
				{
					optionAndParamInfo.add(paramInfo);
				}
			}
		}
		
		/// <summary> Returns all <code>Settings</code> of this build tool.
		/// 
		/// </summary>
		public virtual Settings[] getSettings()
		{
			// A null list gives EMPTY_SETTINGS. A non-null list gives a new array copied in
			// insertion order, of length zero if the list is empty.
			if (settings == null)
			{
				return EMPTY_SETTINGS;
			}
			
			return (Settings[])settings.toArray(new Settings[settings.size()]);
		}
		
		/// <summary> Adds a <code>Settings</code> to this build tool.
		/// 
		/// </summary>
		/// <param name="oSet">new <code>Settings</code> object
		/// 
		/// </param>
		public virtual void  addSettings(Settings oSet)
		{
			if (oSet != null)
			{
				if (settings == null)
				{
					settings = new java.util.ArrayList();
				}
				
				if (!settings.contains(oSet))
				{
					settings.add(oSet);
				}
			}
		}
		
		/// <summary> Removes a <code>Settings</code> from this build tool
		/// 
		/// </summary>
		/// <param name="oSet">delete the element.
		/// 
		/// </param>
		public virtual void  removeSettings(Settings oSet)
		{
			if (oSet != null && settings != null && settings.size() > 0)
			{
				settings.remove(oSet);
			}
		}
		
		/// <summary> Gets a <code>Settings</code> by unique name.
		/// 
		/// </summary>
		/// <param name="settingsKey">key to find a unique <code>Settings</code>.
		/// 
		/// </param>
		public virtual Settings getSettings(System.String settingsKey)
		{
			// Exact, case-sensitive key match; the first match in insertion order wins, and a null
			// key gives null.
			if (settingsKey == null || settings == null || settings.size() <= 0)
				return null;
			for (int i = 0; i < settings.size(); ++i)
			{
				Settings s = (Settings) settings.get(i);
				if (settingsKey.Equals(s.getKey()))
				{
					return s;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Case-sensitive comparison. Every element of array must be non-null, while a null str
		/// simply matches nothing.
		/// </summary>
		private static bool isInArray(System.String str, System.String[] array)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].Equals(str))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Builds the defSettings cache key. ("Debug", "x", true) gives "Debug-x[]" and ("Debug",
		/// null, false) gives "Debug-". The "[]" suffix keeps the array cached by
		/// getDefaultEnabledSettings apart from the merged Settings cached by
		/// getDefaultEnabledSetting. Callers lowercase the result.
		/// </summary>
		private System.String getConfigNamePlatformKey(System.String buildConfigName, System.String platformKey, bool array)
		{
			return System.String.Format("{0}-{1}{2}", (object)buildConfigName, platformKey == null ? "" : platformKey,
														!array ? "" : "[]");
		}
		
		/// <summary>
		/// Appends the Settings registered for configName, looked up lowercased, that apply to
		/// platformKey. Entries with no platform keys apply to every platform. Others apply only if
		/// platformKey is listed exactly, so a null platformKey matches only the unrestricted
		/// entries.
		/// </summary>
		private void  getSettingsOfConfigName(System.String configName, System.String platformKey, java.util.List list)
		{
			System.String configNameLower = configName.ToLower();
			if (defSettings != null && defSettings.containsKey(configNameLower))
			{
				Settings[] settings = (Settings[]) defSettings.get(configNameLower);
				for (int i = 0; i < settings.Length; ++i)
				{
					System.String[] keys = settings[i].getPlatformKeys();
					if (keys != null && !isInArray(platformKey, keys))
						continue;
					list.add(settings[i]);
				}
			}
		}
		
		/// <summary> Returns default enabled settings for given configuration name and platform.
		/// 
		/// </summary>
		/// <param name="buildConfigName">configuration name for which default settings are queried.
		/// 
		/// </param>
		/// <param name="platformKey">build platform in the case of cross platform build
		/// 
		/// </param>
		public virtual Settings[] getDefaultEnabledSettings(System.String buildConfigName, System.String platformKey)
		{
			// The first query for a configuration and platform builds the list and caches it in
			// defSettings, and later queries return the cached array. All defaults must be added
			// before the first query, since addDefaultEnabledSettings does not update cached
			// entries.
			BasicBuildTool oTool = this;
			if (buildConfigName != null && defSettings != null)
			{
				Settings[] settings;
				System.String configNamePlatformKey = oTool.getConfigNamePlatformKey(buildConfigName, platformKey, true).ToLower();
				if (defSettings.containsKey(configNamePlatformKey))
				{
					settings = (Settings[]) defSettings.get(configNamePlatformKey);
				}
				else
				{
					java.util.List list = new java.util.ArrayList();
					// Wildcard defaults come first, then those for the named configuration, so
					// merging in getDefaultEnabledSetting applies the specific ones after the
					// general ones. A query for "*" itself adds the wildcard list only once.
					if (!"*".Equals(buildConfigName))
						oTool.getSettingsOfConfigName("*", platformKey, list);
					oTool.getSettingsOfConfigName(buildConfigName, platformKey, list);
					
					settings = (Settings[])list.toArray(new Settings[list.size()]);
					defSettings.put(configNamePlatformKey, settings);
				}
				return settings;
			}
			
			// A null name or no registered defaults give the shared empty array, and nothing is
			// cached.
			return EMPTY_SETTINGS;
		}
		
		/// <summary> Returns merged default enabled settings for a configuration.
		/// 
		/// </summary>
		/// <param name="buildConfigName">configuration name for which merged default settings are
		/// queried.
		/// 
		/// </param>
		/// <param name="platformKey">build platform in the case of cross platform build
		/// 
		/// </param>
		public virtual Settings getDefaultEnabledSetting(System.String buildConfigName, System.String platformKey)
		{
			// Merges the per-platform list, in order, into one new Settings through
			// ToolsetManager.applySettingsTo, and caches it under the key without "[]". Later
			// calls return the same cached object, so a change a caller makes to it is seen by
			// every later caller. Null name or no defaults give null.
			BasicBuildTool oTool = this;
			if (buildConfigName != null && defSettings != null)
			{
				System.String configNamePlatformKey = oTool.getConfigNamePlatformKey(buildConfigName, platformKey, false).ToLower();
				if (!defSettings.containsKey(configNamePlatformKey))
				{
					Settings[] settings = getDefaultEnabledSettings(buildConfigName, platformKey);
					Settings mergedSettings = SettingsFactory.newSettings(this, "$DEF_TOOL_SETTINGS");
					for (int i = 0; i < settings.Length; ++i)
					{
						Settings eachSettings = settings[i];
						ToolsetManager.applySettingsTo(mergedSettings, eachSettings);
					}
					// The merged object is cached even when the list was empty, in which case it
					// holds only what SettingsFactory.newSettings put in it.
					defSettings.put(configNamePlatformKey, mergedSettings);
				}
				return (Settings) defSettings.get(configNamePlatformKey);
			}
			return null;
		}
		
		/// <summary> Adds an array of default enabled <code>Settings</code> for a configuration
		/// to this build tool.
		/// 
		/// </summary>
		/// <param name="buildConfigKey">configuration key to be set to this settings
		/// 
		/// </param>
		public virtual void  addDefaultEnabledSettings(System.String buildConfigKey, Settings settings)
		{
			// Null or empty key, or null settings, are ignored. Keys are lowercased, so "Debug"
			// and "DEBUG" add to the same list.
			if (buildConfigKey != null && !"".Equals(buildConfigKey) && settings != null)
			{
				if (defSettings == null)
				{
					defSettings = new java.util.HashMap();
				}
				
				System.String configNameLower = buildConfigKey.ToLower();
				Settings[] existingArray = (Settings[]) defSettings.get(configNameLower);
				Settings[] newArray;
				int numIntoNewArray;
				// The array grows by copying into one of length n + 1. Example: with two existing
				// entries the new array has length 3, and the new settings go at index 2, after
				// the earlier ones.
				newArray = new Settings[existingArray == null ? 1 : existingArray.Length + 1];
				numIntoNewArray = 0;
				if (existingArray != null)
				{
					for (; numIntoNewArray < existingArray.Length;)
					{
						newArray[numIntoNewArray] = existingArray[numIntoNewArray];
						numIntoNewArray++;
					}
				}
				
				newArray[numIntoNewArray] = settings;
				defSettings.put(configNameLower, newArray);
			}
		}
		
		/// <summary> Gets all registered build config keys for default settings set.
		/// 
		/// </summary>
		/// <returns> registered build config keys
		/// 
		/// </returns>
		public virtual System.String[] getBuildConfigKeyOfDefaultSettings()
		{
			// Returns every key in defSettings, which includes the cache keys written by the two
			// default-settings getters, not only the configuration keys that were added.
			if (defSettings != null)
			{
				java.util.Set keys = defSettings.keySet();
				return (System.String[])keys.toArray(new System.String[keys.size()]);
			}
			return EMPTY_STRING_ARRAY;
		}
		
		/// <summary>
		/// Returns false only when the option's classification equals optionClass, ignoring case,
		/// and some option classified as parentClass is present and enabled in settings. Example:
		/// an option classified "select_warning_option" is left out while any
		/// "exclusive_warning_option" option is enabled.
		/// </summary>
		private bool shouldAppendOptionWithClassification(Option option, Settings settings, System.String optionClass, System.String parentClass)
		{
			OptionInfo optionInfo = option.getOptionInfo();
			System.String classification = optionInfo.getClassification();
			if (classification != null && classification.Equals(optionClass, StringComparison.OrdinalIgnoreCase))
			{
				// Relies on the cached lookup of getInfoClassifiedAs, which matches parentClass
				// case-sensitively.
				OptParamInfo[] others = this.getInfoClassifiedAs(parentClass);
				if (others != null)
				{
					for (int i = 0; i < others.Length; i++)
					{
						if (others[i] is OptionInfo)
						{
							Option others_option = settings.getOption(others[i].getKey());
							if (others_option != null && others_option.isEnabled())
								return false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// An option with a non-empty dependentOf key is left out only when that other option
		/// exists in settings and is disabled. A dependency missing from settings counts as met.
		/// </summary>
		private bool checkDependent(Option option, Settings settings)
		{
			System.String dependentKey = option.getOptionInfo().getDependentOf();
			if (dependentKey != null && !"".Equals(dependentKey))
			{
				Option doption = settings.getOption(dependentKey);
				return !(doption != null && !doption.isEnabled());
			}
			return true;
		}
		
		/// <summary>
		/// Classified options go through both exclusivity checks and skip the dependency check.
		/// Unclassified options go through the dependency check only.
		/// </summary>
		private bool shouldAppendOption(Option option, Settings settings)
		{
			BasicBuildTool oTool = this;
			if (option.getOptionInfo().getClassification() != null)
				return oTool.shouldAppendOptionWithClassification(option, settings, "select_warning_option", "exclusive_warning_option") && oTool.shouldAppendOptionWithClassification(option, settings, "select_optimization_option", "exclusive_optimization_option");
			else
				return oTool.checkDependent(option, settings);
		}
		
		/// <summary> Append <code>Option</code> to command line.
		///
		///	</summary>
		///	<param name="cmd">command line output to which the option is appended.
		///
		///	</param>
		///	<param name="opt">option to append to the command line.
		///
		///	</param>
		///	<param name="expandEnvVars">true if forced to expand environment variables.
		///
		///	</param>
		///	<param name="exportToMakefile">true if exporting to Makefile.
		///
		///	</param>
		public virtual void  appendOption(java.lang.StringBuffer cmd, Option opt, System.String filename, com.elrevia.cbuilder.node.INode node, IBuildConfiguration buildConfig, bool expandEnvVars, bool exportToMakefile)
		{
			// Builds the option's text in a local buffer, lets the callbacks rewrite it, then
			// appends the result to cmd. node must be non-null, since its project is read for the
			// callback.
			OptionInfo optInfo = opt.getOptionInfo();
			bool continueBuilding = false,
				 appendDataValue = false;
			java.lang.StringBuffer builtCommandOption = new java.lang.StringBuffer();
			// An option that is enabled and also enabled by default falls through both branches
			// and contributes no text, not even its argument.
			if (opt.isEnabled() && !optInfo.isEnabledByDefault())
			{
				continueBuilding = true;
				// Without an argument the enabled text is written now. With a required argument
				// the switch is held back (appendDataValue) and written before each value later,
				// or the whole argument part is dropped when the value is empty. With an optional
				// argument the switch is written once now and the values follow it.
				if (!optInfo.hasArgument())
				{
					builtCommandOption.append(" ");
					builtCommandOption.append(optInfo.getEnabledText());
				}
				else
				{
					if (optInfo.getArgRequired())
					{
						if (opt.getOptionArg() != null && opt.getOptionArg().getValue() != null && !"".Equals(opt.getOptionArg().getValue()))
						{
							appendDataValue = true;
						}
						else
						{
							continueBuilding = false;
						}
					}
					else
					{
						appendDataValue = false;
						
						builtCommandOption.append(" ");
						builtCommandOption.append(optInfo.getEnabledText());
					}
				}
			}
			else if (!opt.isEnabled())
			{
				// A disabled option yields text only if it is enabled by default or has disabled
				// text. Its disabled text, when non-empty, is written here, and an argument may
				// still follow it.
				if (optInfo.isEnabledByDefault() || (optInfo.getDisabledText() != null && !"".Equals(optInfo.getDisabledText())))
				{
					continueBuilding = true;
					System.String appendText = optInfo.getDisabledText();
					if (appendText != null && !"".Equals(appendText))
					{
						builtCommandOption.append(" ");
						builtCommandOption.append(optInfo.getDisabledText());
					}
				}
			}
			
			// Values are appended only for an option that passed the checks above, takes an
			// argument and has a non-empty value.
			if (continueBuilding && optInfo.hasArgument() && opt.getOptionArg() != null && opt.getOptionArg().getValue() != null && !"".Equals(opt.getOptionArg().getValue()))
			{
				
				OptionArg optionArg = opt.getOptionArg();
				if (optionArg != null)
				{
					OptionArgInfo optionArgInfo = optInfo.getOptionArgInfo();
					// When the switch was already written, the pre-value separator joins it to the
					// first value. With a required argument the separator is written together with
					// the switch before each value instead.
					if (!appendDataValue)
					{
						builtCommandOption.append(optionArgInfo.getPreValueSeparator());
					}

					// When expandEnvVars is false, expansion is switched off on the shared
					// OptionArgInfo for this call and restored at the end of this block, so other
					// users of the info see its own setting afterwards.
					bool expand = optionArgInfo.getExpand();
					if (!expandEnvVars)
					{
						optionArgInfo.setExpand(false);
					}
					if (optionArg is FileListOptionArg)
					{
						FileListOptionArg fileOpt = (FileListOptionArg) optionArg;
						System.String[] files = fileOpt.getFiles();
						System.String splitter = optionArgInfo.getSeparator();
						// With expansion and splitting both on, each entry is macro-expanded and
						// cut at the separator into several values before the loop. Example:
						// separator ";" and entries ["a;b", "c"] become ["a", "b", "c"].
						if (expandEnvVars && optionArgInfo.getSplit() && splitter != null && !"".Equals(splitter))
						{
							java.util.ArrayList list = new java.util.ArrayList();
							for (int i = 0; i < files.Length; i++)
							{
								System.String f = EnvironmentManager.expandMacro(files[i], node.getProject());
								java.util.StringTokenizer tokens = new java.util.StringTokenizer(f, splitter);
								while (tokens.hasMoreTokens())
								{
									list.add(tokens.nextElement());
								}
							}
							files = (System.String[])list.toArray(new System.String[list.size()]);
						}
						
						for (int i = 0; i < files.Length; i++)
						{
							System.String file = files[i];
							
							// Each value is expanded when the info asks for it, then passed
							// through PathUtil.quoteFileName, first with a space if quoteSpace is
							// set and then once for each configured quote character.
							if (!optionArgInfo.getExpand())
							{
								if (optionArgInfo.getQuote())
								{
									if (optionArgInfo.getQuoteSpace())
									{
										file = PathUtil.quoteFileName(file, " ");
									}
									for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
									{
										file = PathUtil.quoteFileName(file, optionArgInfo.getQuoteChars()[j]);
									}
								}
								System.String quoted = file;
								// An empty value after quoting clears appendDataValue for a
								// required argument, so no switch is written in front of it.
								if (quoted.Length == 0)
								{
									if (appendDataValue && optInfo.getArgRequired())
										appendDataValue = false;
								}
								
								if (appendDataValue)
								{
									builtCommandOption.append(" ");
									builtCommandOption.append(optInfo.getEnabledText());
									builtCommandOption.append(optionArgInfo.getPreValueSeparator());
								}
								
								builtCommandOption.append(quoted);
							}
							else
							{
								file = EnvironmentManager.expandMacro(file, node == null ? null : node.getProject());
								if (optionArgInfo.getQuote())
								{
									if (optionArgInfo.getQuoteSpace())
									{
										file = PathUtil.quoteFileName(file, " ");
									}
									for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
									{
										file = PathUtil.quoteFileName(file, optionArgInfo.getQuoteChars()[j]);
									}
								}
								System.String quoted = file;
								if (quoted.Length == 0)
								{
									if (appendDataValue && optInfo.getArgRequired())
										appendDataValue = false;
								}
								
								if (appendDataValue)
								{
									builtCommandOption.append(" ");
									builtCommandOption.append(optInfo.getEnabledText());
									builtCommandOption.append(optionArgInfo.getPreValueSeparator());
								}
								
								builtCommandOption.append(quoted);
							}
							
							// Example with enabled text "-I", an empty pre-value separator and a
							// required argument: values ["a", "b"] with split give " -Ia -Ib",
							// because the switch is repeated per value; without split and with
							// separator ";" they give " -Ia;b", because the second value follows
							// the separator without a switch.
							appendDataValue = true;
							
							if (i < files.Length - 1 && !optionArgInfo.getSplit())
							{
								appendDataValue = false; //  then re-add the switch for the next valued option.
								// Without splitting, file list values are joined with the OS path
								// separator or the configured separator, each followed by the
								// pre-value separator. The cast requires the info of a file list
								// argument to be a FileListOptionArgInfo.
								if (((FileListOptionArgInfo) optionArgInfo).useOSSeparator())
								{
									builtCommandOption.append(java.io.File.pathSeparator);
								}
								else if (optionArgInfo.getSeparator() != null)
								{
									builtCommandOption.append(optionArgInfo.getSeparator());
								}
								
								builtCommandOption.append(optionArgInfo.getPreValueSeparator());
							}
						}
					}
					else if (optionArg is StringListOptionArg)
					{
						// String lists follow the same rules as file lists, except that
						// consecutive values are always joined with the configured separator and
						// never with the OS path separator.
						StringListOptionArg stringOpt = (StringListOptionArg) optionArg;
						System.String[] strings = stringOpt.getStringList();
						System.String splitter = optionArgInfo.getSeparator();
						if (expandEnvVars && optionArgInfo.getSplit() && splitter != null && !"".Equals(splitter))
						{
							java.util.ArrayList list = new java.util.ArrayList();
							for (int i = 0; i < strings.Length; i++)
							{
								System.String f = EnvironmentManager.expandMacro(strings[i], node.getProject());
								java.util.StringTokenizer tokens = new java.util.StringTokenizer(f, splitter);
								while (tokens.hasMoreTokens())
								{
									list.add(tokens.nextElement());
								}
							}
							strings = (System.String[])list.toArray(new System.String[list.size()]);
						}
						
						for (int i = 0; i < strings.Length; i++)
						{
							System.String str = strings[i];
							
							if (!optionArgInfo.getExpand())
							{
								if (optionArgInfo.getQuote())
								{
									if (optionArgInfo.getQuoteSpace())
									{
										str = PathUtil.quoteFileName(str, " ");
									}
									for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
									{
										str = PathUtil.quoteFileName(str, optionArgInfo.getQuoteChars()[j]);
									}
								}
								
								// If the arg is empty (not just a spaces but completely empty)
								//  when quoting is removed, then don't append it.
								if (str.Length == 0)
								{
									if (appendDataValue && optInfo.getArgRequired())
										appendDataValue = false;
								}
								if (appendDataValue)
								{
									builtCommandOption.append(" ");
									builtCommandOption.append(optInfo.getEnabledText());
									builtCommandOption.append(optionArgInfo.getPreValueSeparator());
								}
								builtCommandOption.append(str);
							}
							else
							{
								str = EnvironmentManager.expandMacro(str, node == null ? null : node.getProject());
								if (optionArgInfo.getQuote())
								{
									if (optionArgInfo.getQuoteSpace())
									{
										str = PathUtil.quoteFileName(str, " ");
									}
									for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
									{
										str = PathUtil.quoteFileName(str, optionArgInfo.getQuoteChars()[j]);
									}
								}
								
								// If the arg is empty (not just a spaces but completely empty)
								//  when quoting is removed, then don't append it.
								if (str.Length == 0)
								{
									if (appendDataValue && optInfo.getArgRequired())
										appendDataValue = false;
								}
								if (appendDataValue)
								{
									builtCommandOption.append(" ");
									builtCommandOption.append(optInfo.getEnabledText());
									builtCommandOption.append(optionArgInfo.getPreValueSeparator());
								}
								builtCommandOption.append(str);
							}
							
							appendDataValue = true;
							
							if (i < strings.Length - 1 && !optionArgInfo.getSplit())
							{
								appendDataValue = false; //  then re-add the switch for the next valued option.
								builtCommandOption.append(optionArgInfo.getSeparator());
							}
						}
					}
					else
					{
						// A single value with no separator is expanded, quoted and written once.
						// With a separator it is cut into tokens, which are treated one by one and
						// joined again with the same separator.
						System.String value = optionArg.getValue();
						if (value != null && !"".Equals(value))
						{
							System.String splitter = optionArgInfo.getSeparator();
							if (splitter == null || "".Equals(splitter))
							{
								if (!optionArgInfo.getExpand())
								{
									if (optionArgInfo.getQuote())
									{
										if (optionArgInfo.getQuoteSpace())
										{
											value = PathUtil.quoteFileName(value, " ");
										}
										for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
										{
											value = PathUtil.quoteFileName(value, optionArgInfo.getQuoteChars()[j]);
										}
									}
									
									// If the arg is empty (not just a spaces but completely empty)
									//  when quoting is removed, then don't append it.
									if (value.Length == 0)
									{
										if (appendDataValue && optInfo.getArgRequired())
											appendDataValue = false;
									}
									if (appendDataValue)
									{
										builtCommandOption.append(" ");
										builtCommandOption.append(optInfo.getEnabledText());
										builtCommandOption.append(optionArgInfo.getPreValueSeparator());
									}
									builtCommandOption.append(value);
								}
								else
								{
									value = EnvironmentManager.expandMacro(value, node == null ? null : node.getProject());
									if (optionArgInfo.getQuote())
									{
										if (optionArgInfo.getQuoteSpace())
										{
											value = PathUtil.quoteFileName(value, " ");
										}
										for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
										{
											value = PathUtil.quoteFileName(value, optionArgInfo.getQuoteChars()[j]);
										}
									}
									
									// If the arg is empty (not just a spaces but completely empty)
									//  when quoting is removed, then don't append it.
									if (value.Length == 0)
									{
										if (appendDataValue && optInfo.getArgRequired())
											appendDataValue = false;
									}
									if (appendDataValue)
									{
										builtCommandOption.append(" ");
										builtCommandOption.append(optInfo.getEnabledText());
										builtCommandOption.append(optionArgInfo.getPreValueSeparator());
									}
									builtCommandOption.append(value);
								}
							}
							else
							{
								// StringTokenizer skips empty tokens, so "x;;y" comes out as
								// "x;y".
								java.util.StringTokenizer tokens = new java.util.StringTokenizer(value, splitter);
								while (tokens.hasMoreElements())
								{
									System.String token = tokens.nextToken();
									if (!optionArgInfo.getExpand())
									{
										if (optionArgInfo.getQuote())
										{
											if (optionArgInfo.getQuoteSpace())
											{
												token = PathUtil.quoteFileName(token, " ");
											}
											for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
											{
												token = PathUtil.quoteFileName(token, optionArgInfo.getQuoteChars()[j]);
											}
										}
										
										// If the arg is empty (not just a spaces but completely empty)
										//  when quoting is removed, then don't append it.
										if (token.Length == 0)
										{
											if (appendDataValue && optInfo.getArgRequired())
												appendDataValue = false;
										}
										if (appendDataValue)
										{
											builtCommandOption.append(" ");
											builtCommandOption.append(optInfo.getEnabledText());
											builtCommandOption.append(optionArgInfo.getPreValueSeparator());
										}
										
										builtCommandOption.append(token);
									}
									else
									{
										token = EnvironmentManager.expandMacro(token, node == null ? null : node.getProject());
										if (optionArgInfo.getQuote())
										{
											if (optionArgInfo.getQuoteSpace())
											{
												token = PathUtil.quoteFileName(token, " ");
											}
											for (int j = 0; j < optionArgInfo.getQuoteChars().Length; j++)
											{
												token = PathUtil.quoteFileName(token, optionArgInfo.getQuoteChars()[j]);
											}
										}
										
										// If the arg is empty (not just a spaces but completely empty)
										//  when quoting is removed, then don't append it.
										if (token.Length == 0)
										{
											if (appendDataValue && optInfo.getArgRequired())
												appendDataValue = false;
										}
										if (appendDataValue)
										{
											builtCommandOption.append(" ");
											builtCommandOption.append(optInfo.getEnabledText());
											builtCommandOption.append(optionArgInfo.getPreValueSeparator());
										}
										
										builtCommandOption.append(token);
									}
									
									// Clearing appendDataValue after each token means a held-back
									// switch is written before the first token only. Example:
									// value "x;y", separator ";" and switch "-D" with a required
									// argument give " -Dx;y".
									appendDataValue = false;
									
									if (tokens.hasMoreElements())
									{
										builtCommandOption.append(splitter);
									}
								}
							}
						}
					}
					
					// Restores the expand flag saved above on the shared info.
					if (!expandEnvVars)
					{
						optionArgInfo.setExpand(expand);
					}
				}
			}

			System.String value1 = builtCommandOption.ToString();
			// The project's callback registered under this tool's key runs first, then this tool's
			// callbacks not marked for makefile export in list order, and, only when exporting,
			// the ones marked for export. Each callback receives the result of the one before.
			BuildCommandCallback callBack = node.getProject().getBuildCommandCallback(key);
			if (callBack != null)
			{
				value1 = callBack.getValue(filename, optInfo.getKey(), value1, node, buildConfig);
			}
			
			for (int i = 0; i < buildCommandCallbacks.size(); i++)
			{
				callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
				if (!callBack.getExportMakeFile())
				{
					value1 = callBack.getValue(filename, optInfo.getKey(), value1, node, buildConfig);
				}
			}
			
			if (exportToMakefile)
			{
				for (int i = 0; i < buildCommandCallbacks.size(); i++)
				{
					callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
					if (callBack.getExportMakeFile())
					{
						value1 = callBack.getValue(filename, optInfo.getKey(), value1, node, buildConfig);
					}
				}
			}
			
			// A callback may return null, which drops the option's text entirely.
			if (value1 != null)
				cmd.append(value1);
		}
		
		/// <summary> Append <code>Param</code> to command line.
		/// 
		/// </summary>
		/// <param name="cmd">command line output to which the param is appended.
		/// 
		/// </param>
		/// <param name="param">param to append to the command line.
		/// 
		/// </param>
		/// <param name="expandEnvVars">true if forced to expand environment variables.
		/// 
		/// </param>
		/// <param name="exportToMakefile">true if exporting to Makefile.
		/// 
		/// </param>
		public virtual void  appendParam(java.lang.StringBuffer cmd, Param param, System.String filename, com.elrevia.cbuilder.node.INode node, IBuildConfiguration buildConfig, bool expandEnvVars, bool exportToMakefile)
		{
			// Builds the param's text starting with its pre-value separator. Unlike options, no
			// space or switch is added, so the separator must supply any spacing. The callback
			// chain then runs in the same order as in appendOption.
			ParamInfo paramInfo = param.getParamInfo();
			
			java.lang.StringBuffer paramCmd = new java.lang.StringBuffer();
			
			// When expandEnvVars is false the expand flag is switched off on the shared info and
			// restored in the finally block, even if building the text throws. That path requires
			// the info to be a BasicParamInfo.
			bool expand = paramInfo.getExpand();
			if (!expandEnvVars)
			{
				((BasicParamInfo) paramInfo).setExpand(false);
			}
			try
			{
				paramCmd.append(paramInfo.getPreValueSeparator());
				if (param is StringListParam)
				{
					System.String[] obsStrings = ((StringListParam) param).getStringList();
					for (int i = 0; i < obsStrings.Length; i++)
					{
						System.String str = obsStrings[i];
						
						if (!paramInfo.getExpand())
						{
							if (paramInfo.getQuote())
							{
								if (paramInfo.getQuoteSpace())
								{
									str = PathUtil.quoteFileName(str, " ");
								}
								for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
								{
									str = PathUtil.quoteFileName(str, paramInfo.getQuoteChars()[j]);
								}
							}
							paramCmd.append(str);
						}
						else
						{
							str = EnvironmentManager.expandMacro(str, node == null ? null : node.getProject());
							if (paramInfo.getQuote())
							{
								if (paramInfo.getQuoteSpace())
								{
									str = PathUtil.quoteFileName(str, " ");
								}
								for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
								{
									str = PathUtil.quoteFileName(str, paramInfo.getQuoteChars()[j]);
								}
							}
							paramCmd.append(str);
						}
						// String list values are joined with the separator only when it is
						// non-empty; otherwise they run together.
						if (i < obsStrings.Length - 1 && paramInfo.getSeparator() != null && !"".Equals(paramInfo.getSeparator()))
						{
							paramCmd.append(paramInfo.getSeparator());
						}
					}
				}
				else if (param is FileListParam)
				{
					java.io.File[] files = ((FileListParam) param).getFileList();
					for (int i = 0; i < files.Length; i++)
					{
						java.io.File file = files[i];
						
						if (!paramInfo.getExpand())
						{
							if (paramInfo.getQuote())
							{
								if (paramInfo.getQuoteSpace())
								{
									file = PathUtil.quoteFileName(file, " ");
								}
								for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
								{
									file = PathUtil.quoteFileName(file, paramInfo.getQuoteChars()[j]);
								}
							}
							paramCmd.append(file.getPath());
						}
						else
						{
							file = EnvironmentManager.expandMacro(file, node == null ? null : node.getProject());
							if (paramInfo.getQuote())
							{
								if (paramInfo.getQuoteSpace())
								{
									file = PathUtil.quoteFileName(file, " ");
								}
								for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
								{
									file = PathUtil.quoteFileName(file, paramInfo.getQuoteChars()[j]);
								}
							}
							paramCmd.append(file.getPath());
						}
						// File list values, expanded and quoted as File objects and written by
						// path, are joined with the OS path separator or the configured separator.
						// The cast requires a FileListParamInfo.
						if (i < files.Length - 1)
						{
							if (((FileListParamInfo) paramInfo).useOSSeparator())
							{
								paramCmd.append(java.io.File.pathSeparator);
							}
							else if (paramInfo.getSeparator() != null)
							{
								paramCmd.append(paramInfo.getSeparator());
							}
						}
					}
				}
				else
				{
					System.String value = param.getValue();
					if (value != null && !"".Equals(value))
					{
						System.String splitter = paramInfo.getSeparator();
						if (splitter == null || "".Equals(splitter))
						{
							if (!paramInfo.getExpand())
							{
								if (paramInfo.getQuote())
								{
									if (paramInfo.getQuoteSpace())
									{
										value = PathUtil.quoteFileName(value, " ");
									}
									for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
									{
										value = PathUtil.quoteFileName(value, paramInfo.getQuoteChars()[j]);
									}
								}
								paramCmd.append(value);
							}
							else
							{
								value = EnvironmentManager.expandMacro(value, node == null ? null : node.getProject());
								if (paramInfo.getQuote())
								{
									if (paramInfo.getQuoteSpace())
									{
										value = PathUtil.quoteFileName(value, " ");
									}
									for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
									{
										value = PathUtil.quoteFileName(value, paramInfo.getQuoteChars()[j]);
									}
								}
								paramCmd.append(value);
							}
						}
						else
						{
							// Tokens are treated like single values and joined again with the same
							// separator; empty tokens are dropped by StringTokenizer.
							java.util.StringTokenizer tokens = new java.util.StringTokenizer(value, splitter);
							while (tokens.hasMoreTokens())
							{
								System.String val = tokens.nextToken();

								if (!paramInfo.getExpand())
								{
									if (paramInfo.getQuote())
									{
										if (paramInfo.getQuoteSpace())
										{
											val = PathUtil.quoteFileName(val, " ");
										}
										for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
										{
											val = PathUtil.quoteFileName(val, paramInfo.getQuoteChars()[j]);
										}
									}
									paramCmd.append(val);
								}
								else
								{
									val = EnvironmentManager.expandMacro(val, node == null ? null : node.getProject());
									if (paramInfo.getQuote())
									{
										if (paramInfo.getQuoteSpace())
										{
											val = PathUtil.quoteFileName(val, " ");
										}
										for (int j = 0; j < paramInfo.getQuoteChars().Length; j++)
										{
											val = PathUtil.quoteFileName(val, paramInfo.getQuoteChars()[j]);
										}
									}
									paramCmd.append(val);
								}
								
								if (tokens.hasMoreTokens())
								{
									paramCmd.append(splitter);
								}
							}
						}
					}
				}
			}
			finally
			{
				if (!expandEnvVars)
				{
					((BasicParamInfo) paramInfo).setExpand(expand);
				}
			}

			System.String value1 = paramCmd.ToString();
			BuildCommandCallback callBack = node.getProject().getBuildCommandCallback(key);
			if (callBack != null)
			{
				value1 = callBack.getValue(filename, paramInfo.getKey(), value1, node, buildConfig);
			}
			
			for (int i = 0; i < buildCommandCallbacks.size(); i++)
			{
				callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
				if (!callBack.getExportMakeFile())
				{
					value1 = callBack.getValue(filename, paramInfo.getKey(), value1, node, buildConfig);
				}
			}
			
			if (exportToMakefile)
			{
				for (int i = 0; i < buildCommandCallbacks.size(); i++)
				{
					callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
					if (callBack.getExportMakeFile())
					{
						value1 = callBack.getValue(filename, paramInfo.getKey(), value1, node, buildConfig);
					}
				}
			}
			
			if (value1 != null)
				cmd.append(value1);
		}
		
		/// <summary> Builds a command line from the options that are not marked as response
		/// file entries in their info ids, and from all params.
		/// 
		/// </summary>
		/// <returns> A String with the command line
		/// 
		/// </returns>
		public virtual System.String getResponseFileCommandLine(Settings settings, com.elrevia.cbuilder.node.INode node, IBuildConfiguration buildConfig)
		{
			// Walks the infos in registration order and appends every matching option whose info
			// has no "responsefile" info ID and every matching param, always with expansion and
			// never in makefile mode. Unlike the full command line, no classification, exclusivity
			// or dependency filter is applied. The result is trimmed, so the leading space of the
			// first option disappears.
			java.lang.StringBuffer cmdLine = new java.lang.StringBuffer();
			
			if (settings != null && optionAndParamInfo != null)
			{
				for (int i = 0; i < optionAndParamInfo.size(); ++i)
				{
					System.Object t = optionAndParamInfo.get(i);
					Option[] opts = settings.getOptions();
					Param[] parms = settings.getParams();
					
					if (t is OptionInfo)
					{
						OptionInfo info = (OptionInfo) t;
						System.String[] infoIDs = info.getInfoIDs();
						//  first, find all that DON'T have responsefile in infoIDs.
						bool foundit = false;
						// The loop runs over all IDs; any one equal to "responsefile"
						// (case-sensitive) excludes the option.
						for (int j = 0; j < infoIDs.Length; j++)
						{
							if ("responsefile".Equals(infoIDs[j]))
							{
								foundit = true;
							}
						}
						if (!foundit)
						{
							// There is no break, so every option in settings that carries this
							// info's key is appended.
							for (int j = 0; j < opts.Length; ++j)
							{
								OptionInfo info2 = opts[j].getOptionInfo();
								if (info2.getKey().Equals(info.getKey()))
								{
									appendOption(cmdLine, opts[j], "", node, buildConfig, true, false);
								}
							}
						}
					}
					else if (t is ParamInfo)
					{
						ParamInfo pinfo = (ParamInfo) t;
						for (int j = 0; j < parms.Length; ++j)
						{
							ParamInfo info2 = parms[j].getParamInfo();
							if (info2.getKey().Equals(pinfo.getKey()))
							{
								appendParam(cmdLine, parms[j], "", node, buildConfig, true, false);
							}
						}
					}
				}
			}
			
			return cmdLine.ToString().Trim();
		}


		/// <summary> Gets the complete command line.
		/// 
		/// </summary>
		/// <returns> A String with the complete command line
		/// 
		/// </returns>
		private System.String getCompleteCommandLineInternal(Settings settings, System.String filename, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig, bool expandEnvVars, bool exportMakeFile, bool includeOptions, bool includeParams, System.String classification)
		{
			BasicBuildTool oTool = this;
			if (buildConfig == null)
			{
				BuildConfigurationManager.getActiveBuildConfiguration(node.getProject());
			}

			if (targetPlatform == null)
			{
				TargetPlatformManager.getActiveTargetPlatform(node.getProject());
			}

			bool hasClassification = (classification != null && classification.Length > 0);
			java.lang.StringBuffer fullCommand = null;
			
			fullCommand = new java.lang.StringBuffer();
			
			// In makefile export mode without expansion, the output option or param in settings is
			// rewritten in place to a path under $(BUILD_DIR), so the settings passed in are
			// changed by this call and keep the new values.
			if (settings != null)
			{
				if (!expandEnvVars)
				{
					if (exportMakeFile)
					{
						// The "outputdirectory" setting is considered only when an "output"
						// setting exists. If the directory setting holds a value, it is rewritten
						// and the output file setting is left alone.
						System.Object oOutput = settings.getInfoSetting("output");
						System.String outputDir = null;
						if (oOutput != null)
						{
							System.Object oOutputDir = settings.getInfoSetting("outputdirectory");
							if (oOutputDir != null)
							{
								if (oOutputDir is Option)
								{
									Option opt = (Option) oOutputDir;
									OptionArg optArg = opt.getOptionArg();
									if (opt.isEnabled() && optArg != null)
									{
										outputDir = optArg.getValue();
										if (outputDir != null && !outputDir.Equals(""))
										{
											java.lang.StringBuffer buf = new java.lang.StringBuffer();
											// On WIN32 the option path is wrapped in double
											// quotes; the param branch below adds no quotes.
											if (TargetPlatformManager.WIN32)
												buf.append("\"");
											buf.append("$(BUILD_DIR)");
											buf.append(java.io.File.separator);
											// For a file node whose source directory lies outside
											// the project directory, the mirrored subdirectory is
											// kept. Example: build dir "C:\p\build" and mirrored
											// dir "C:\p\build\src\lib" give "src\lib" after
											// cutting the build dir and one separator, so the
											// value becomes "$(BUILD_DIR)\src\lib\" plus the last
											// component of the current value; other nodes get
											// "$(BUILD_DIR)\" plus that component.
											if (!(node is IProjectNode) && node is FileNode)
											{
												java.io.File dir = oTool.createOutputUrlDir((FileNode) node, buildConfig.getBuildDir(node.getProject()));
												if (dir != null)
												{
													//  project directory
													System.String build = buildConfig.getBuildDir(node.getProject()).getAbsolutePath();
													System.String absolute = dir.getAbsolutePath();
													absolute = absolute.Substring(build.Length + 1);
													buf.append(absolute + java.io.File.separator + new java.io.File(optArg.getValue()).getName());
												}
												else
												{
													buf.append(new java.io.File(((MergeableValue) optArg).getValue()).getName());
												}
											}
											else
											{
												buf.append(new java.io.File(((MergeableValue) optArg).getValue()).getName());
											}
											if (TargetPlatformManager.WIN32)
												buf.append("\"");
											((MergeableValue) optArg).setValue(buf.ToString());
										}
									}
								}
								else if (oOutputDir is Param)
								{
									Param param = (Param) oOutputDir;
									outputDir = param.getValue();
									if (outputDir != null && !outputDir.Equals(""))
									{
										java.lang.StringBuffer buf = new java.lang.StringBuffer();
										buf.append("$(BUILD_DIR)");
										buf.append(java.io.File.separator);
										if (!(node is IProjectNode) && node is FileNode)
										{
											java.io.File dir = oTool.createOutputUrlDir((FileNode) node, buildConfig.getBuildDir(node.getProject()));
											if (dir != null)
											{
												//  project directory
												System.String build = buildConfig.getBuildDir(node.getProject()).getAbsolutePath();
												System.String absolute = dir.getAbsolutePath();
												absolute = absolute.Substring(build.Length + 1);
												buf.append(absolute + java.io.File.separator + new java.io.File(param.getValue()).getName());
												param.setValue(buf.ToString());
											}
											else
											{
												buf.append(new java.io.File(((MergeableValue) param).getValue()).getName());
												param.setValue(buf.ToString());
											}
										}
										else
										{
											buf.append(new java.io.File(((MergeableValue) param).getValue()).getName());
											param.setValue(buf.ToString());
										}
									}
								}
							}
						}
						// Without an output directory value, the output file setting is rewritten
						// only if its macro-expanded path contains the build directory path as a
						// substring (ordinal comparison); paths outside the build directory stay
						// as they are.
						if (outputDir == null)
						{
							if (oOutput is Option)
							{
								Option opt = (Option) oOutput;
								OptionArg optArg = opt.getOptionArg();
								java.io.File srcpath = com.elrevia.cbuilder.env.EnvironmentManager.expandMacro(new java.io.File(((MergeableValue) optArg).getValue()), node.getProject());
								java.io.File buildDirPath = buildConfig.getBuildDir(node.getProject());
								// Same $(BUILD_DIR) form as above: quotes on WIN32 for options,
								// the mirrored subdirectory for file nodes outside the project
								// directory, then the last component of the value.
								if (srcpath.getPath().IndexOf(buildDirPath.getPath(), StringComparison.Ordinal) != - 1)
								{
									java.lang.StringBuffer buf = new java.lang.StringBuffer();
									if (TargetPlatformManager.WIN32)
										buf.append("\"");
									buf.append("$(BUILD_DIR)");
									buf.append(java.io.File.separator);
									if (!(node is IProjectNode) && node is FileNode)
									{
										java.io.File dir = oTool.createOutputUrlDir((FileNode) node, buildConfig.getBuildDir(node.getProject()));
										if (dir != null)
										{
											//  project directory
											System.String build = buildConfig.getBuildDir(node.getProject()).getAbsolutePath();
											System.String absolute = dir.getAbsolutePath();
											absolute = absolute.Substring(build.Length + 1);
											buf.append(absolute + java.io.File.separator + new java.io.File(((MergeableValue) optArg).getValue()).getName());
										}
										else
										{
											buf.append(new java.io.File(((MergeableValue) optArg).getValue()).getName());
										}
									}
									else
									{
										buf.append(new java.io.File(((MergeableValue) optArg).getValue()).getName());
									}
									if (TargetPlatformManager.WIN32)
										buf.append("\"");
									((MergeableValue) optArg).setValue(buf.ToString());
								}
							}
							else if (oOutput is Param)
							{
								Param param = (Param) oOutput;
								java.io.File srcpath = com.elrevia.cbuilder.env.EnvironmentManager.expandMacro(new java.io.File(((MergeableValue) param).getValue()), node.getProject());
								java.io.File buildDirPath = buildConfig.getBuildDir(node.getProject());
								if (srcpath.getPath().IndexOf(buildDirPath.getPath(), StringComparison.Ordinal) != - 1)
								{
									java.lang.StringBuffer buf = new java.lang.StringBuffer();
									if (TargetPlatformManager.WIN32)
										buf.append("\"");
									buf.append("$(BUILD_DIR)");
									buf.append(java.io.File.separator);
									if (!(node is IProjectNode) && node is FileNode)
									{
										java.io.File dir = oTool.createOutputUrlDir((FileNode) node, buildConfig.getBuildDir(node.getProject()));
										if (dir != null)
										{
											//  project directory
											System.String build = buildConfig.getBuildDir(node.getProject()).getAbsolutePath();
											System.String absolute = dir.getAbsolutePath();
											absolute = absolute.Substring(build.Length + 1);
											buf.append(absolute + java.io.File.separator + new java.io.File(((MergeableValue) param).getValue()).getName());
										}
										else
										{
											buf.append(new java.io.File(((MergeableValue) param).getValue()).getName());
										}
									}
									else
									{
										buf.append(new java.io.File(((MergeableValue) param).getValue()).getName());
									}
									if (TargetPlatformManager.WIN32)
										buf.append("\"");
									((MergeableValue) param).setValue(buf.ToString());
								}
							}
						}
					}
				}
				
				// Infos are walked in registration order, so that order, not the order in
				// settings, decides the order of options and params on the line.
				// optionAndParamInfo must be non-null whenever settings is.
				for (int i = 0; i < optionAndParamInfo.size(); ++i)
				{
					System.Object t = optionAndParamInfo.get(i);
					Option[] opts = settings.getOptions();
					Param[] parms = settings.getParams();
					
					// includeOptions gates options only. A ParamInfo always falls to the branch
					// below, which checks includeParams itself.
					if (t is OptionInfo && (includeOptions != false))
					{
						OptionInfo info = (OptionInfo) t;
						System.String[] infoIDs = info.getInfoIDs();
						//  first, find all that DON'T have responsefile in infoIDs.
						bool foundit = false;
						for (int j = 0; j < infoIDs.Length; j++)
						{
							if ("responsefile".Equals(infoIDs[j]))
							{
								foundit = true;
							}
						}
						if (!foundit)
						{
							for (int j = 0; j < opts.Length; ++j)
							{
								OptionInfo info2 = opts[j].getOptionInfo();
								if (info2.getKey().Equals(info.getKey()))
								{
									// With a classification filter, options without a
									// classification are skipped.
									if (!hasClassification || classification.Equals(info2.getClassification(), StringComparison.OrdinalIgnoreCase))
									{
										// Only the first option with the info's key that passes
										// the classification filter is considered. The break ends
										// the search even when shouldAppendOption leaves that
										// option out.
										if (oTool.shouldAppendOption(opts[j], settings))
										{
											appendOption(fullCommand, opts[j], filename, node, buildConfig, expandEnvVars, exportMakeFile);
										}
										break;
									}
								}
							}
						}
					}
					else if (t is ParamInfo)
					{
						if (includeParams)
						{
							ParamInfo pinfo = (ParamInfo) t;
							for (int j = 0; j < parms.Length; ++j)
							{
								ParamInfo info2 = parms[j].getParamInfo();
								if (info2.getKey().Equals(pinfo.getKey()))
								{
									// With a classification, params with a different or null
									// classification are skipped, compared ignoring case; the
									// first matching param is appended.
									if (!hasClassification || classification.Equals(info2.getClassification(), StringComparison.OrdinalIgnoreCase))
									{
										appendParam(fullCommand, parms[j], filename, node, buildConfig, expandEnvVars, exportMakeFile);
										break;
									}
								}
							}
						}
					}
				}
			}

			// The line is trimmed before the callbacks see it, then passed through
			// getCompleteCommandLine of the project's callback for this tool key, the non-export
			// callbacks and, when exporting, the export callbacks, in that order. node is read
			// here even when settings is null.
			System.String value1 = fullCommand.ToString().Trim();

			BuildCommandCallback callBack = node.getProject().getBuildCommandCallback(key);

			if (callBack != null)
			{
				value1 = callBack.getCompleteCommandLine(filename, value1, node, buildConfig);
			}

			for (int i = 0; i < buildCommandCallbacks.size(); i++)
			{
				callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
				if (!callBack.getExportMakeFile())
				{
					value1 = callBack.getCompleteCommandLine(filename, value1, node, buildConfig);
				}
			}

			if (exportMakeFile)
			{
				for (int i = 0; i < buildCommandCallbacks.size(); i++)
				{
					callBack = (BuildCommandCallback) buildCommandCallbacks.get(i);
					if (callBack.getExportMakeFile())
					{
						value1 = callBack.getCompleteCommandLine(filename, value1, node, buildConfig);
					}
				}
			}
			return value1;
		}
		
		
		/// <summary> Gets the complete command line.
		/// 
		/// </summary>
		/// <param name="settings">the current settings.
		/// 
		/// </param>
		/// <param name="node">the node being built.
		/// 
		/// </param>
		/// <param name="targetPlatform">the target platform.
		/// 
		/// </param>
		/// <param name="buildConfig">the build configuration.
		/// 
		/// </param>
		/// <param name="flags">1 to not expand environment variables, 2 to include options,
		/// 4 to include params.
		/// 
		/// </param>
		/// <param name="classification">if set, only options and params of this classification.
		/// 
		/// </param>
		/// <returns> A String with the complete command line
		/// 
		/// </returns>
		public virtual System.String getCompleteCommandLine(Settings settings, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig, int flags, System.String classification)
		{
			// A node that is not an IFileNode gives the callbacks an empty filename.
			System.String filename = (node is IFileNode)?((IFileNode) node).getFilename():"";
			return getCompleteCommandLine(settings, filename, node, targetPlatform, buildConfig, flags, classification);
		}
		
		public virtual System.String getCompleteCommandLine(Settings settings, System.String filename, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig, int flags, System.String classification)
		{
			BasicBuildTool oTool = this;
			Settings settingsPrivateVar = settings;
			System.String filenamePrivateVar = filename;
			com.elrevia.cbuilder.node.INode nodePrivateVar = node;
			TargetPlatform targetPlatformPrivateVar = targetPlatform;
			IBuildConfiguration buildConfigPrivateVar = buildConfig;
			// Flag bits: 1 turns off variable expansion, 2 includes options, 4 includes params.
			// Example: 6 expands and includes both, 7 includes both without expanding, 0 expands
			// but includes nothing and still runs the callbacks on the empty line. Makefile export
			// mode is never set from here.
			bool expandEnvVars = ((flags & 1) == 0);
			bool exportMakeFile = false;
			bool includeOptions = ((flags & 2) != 0);
			bool includeParams = ((flags & 4) != 0);
			return oTool.getCompleteCommandLineInternal(settingsPrivateVar, filenamePrivateVar, nodePrivateVar, targetPlatformPrivateVar, buildConfigPrivateVar, expandEnvVars, exportMakeFile, includeOptions, includeParams, classification);
		}

		public virtual System.String getCompleteExportedCommandLine(Settings settings, System.String filename, com.elrevia.cbuilder.node.INode node,
			                                                         TargetPlatform targetPlatform,
			                                                         IBuildConfiguration buildConfig)
		{
			BasicBuildTool oTool = this;
			// Makefile export: no variable expansion, everything included and no classification
			// filter, so the output settings are rewritten to $(BUILD_DIR) paths as part of the
			// call.
			bool expandEnvVars = false;
			bool exportMakeFile = true;
			bool includeOptions = true;
			bool includeParams = true;
			return oTool.getCompleteCommandLineInternal(settings, filename, node, targetPlatform, buildConfig, expandEnvVars, exportMakeFile, includeOptions, includeParams, null);
		}
		
		/// <summary> Gets all the output processors for this build tool.
		/// 
		/// </summary>
		/// <returns> array containing all output processors
		/// 
		/// </returns>
		public virtual BuildToolOutputProcessor[] getOutputProcessor()
		{
			if (outputProcessors == null || outputProcessors.size() <= 0)
			{
				return EMPTY_OUT;
			}
			
			return (BuildToolOutputProcessor[])outputProcessors.toArray(new BuildToolOutputProcessor[outputProcessors.size()]);
		}
		
		/// <summary> Add an output processor to the tool
		/// 
		/// </summary>
		/// <param name="outputProcessor">the new <code>BuildToolOutputProcessor</code>
		/// 
		/// </param>
		/// <seealso cref="BuildToolOutputProcessor">
		/// </seealso>
		public virtual void  addBuildToolOutputProcessor(BuildToolOutputProcessor outputProcessor)
		{
			if (outputProcessor != null)
			{
				if (outputProcessors == null)
				{
					outputProcessors = new java.util.ArrayList();
				}
				
				// Duplicates are allowed here, unlike in addOptionInfo and addSettings.
				// removeBuildToolOutputProcessor removes the first equal occurrence only.
				outputProcessors.add(outputProcessor);
			}
		}
		
		/// <summary> Removes an output processor from this build tool
		/// 
		/// </summary>
		/// <param name="outputProcessor">the <code>BuildToolOutputProcessor</code> to remove
		/// 
		/// </param>
		public virtual void  removeBuildToolOutputProcessor(BuildToolOutputProcessor outputProcessor)
		{
			if (outputProcessor != null && outputProcessors != null && outputProcessors.size() > 0)
			{
				outputProcessors.remove(outputProcessor);
			}
		}
		
		public override bool Equals(System.Object o)
		{
			// Two tools are equal when both their own keys and their toolsets' keys match,
			// case-sensitively. Commands, settings and every other field are ignored, and both
			// toolsets must be non-null.
			return o is BuildTool && ((BuildTool) o).getKey().Equals(getKey()) && ((BuildTool) o).getToolset().getKey().Equals(getToolset().getKey());
		}
		
		/// <summary>
		/// Feeds each input file's absolute path into the option or param that the tool's info list
		/// maps to each of the file's input categories. Null files and the "output" category are
		/// skipped.
		/// </summary>
		public virtual void  setInputSetting(Settings setting, com.elrevia.cbuilder.node.INode node, java.io.File outputDir, BuildToolInputFile[] inputFiles)
		{
			for (int index = 0; index < inputFiles.Length; index++)
			{
				BuildToolInputFile inputFile = inputFiles[index];
				java.io.File file = inputFile.getFile();
				if (file == null)
					continue;
				System.String filepath = "";
				filepath = file.getAbsolutePath();
				//  assign inputs to settings... 
				for (int i = 0; i < inputFile.getInputCategory().Length; i++)
				{
					System.String input = inputFile.getInputCategory()[i];
					if (!input.Equals("output"))
					{
						// The category is resolved through this tool's info IDs, not through
						// settings, so a category with no info is passed over.
						System.Object tool = this.getInfoSetting(input);
						if (tool is OptionInfo)
						{
							OptionInfo option = (OptionInfo) tool;
							Option curOption = setting.getOption(option.getKey());
							// A missing option is created enabled, with an empty argument, and
							// stored in the settings before the path is added to it.
							if (curOption == null)
							{
								curOption = new BasicOption(option, true, new BasicOptionArg(option.getOptionArgInfo(), "", "1"));
								setting.setOption(curOption);
							}
							if (curOption != null)
							{
								System.String separator = curOption.getOptionArg().getOptionArgInfo().getSeparator();
								OptionArg arg = curOption.getOptionArg();
								// File and string lists get the path appended. Any other argument
								// keeps all paths in one string.
								if (arg is FileListOptionArg)
								{
									FileListOptionArg realarg = (FileListOptionArg) arg;
									realarg.addFile(new java.io.File(filepath));
								}
								else if (arg is StringListOptionArg)
								{
									StringListOptionArg realarg = (StringListOptionArg) arg;
									realarg.addString(filepath);
								}
								else
								{
									// For a single string, the new path goes last and each
									// existing token is inserted in front with its separator,
									// which reverses the existing tokens. Example: value "a;b",
									// separator ";" and new path c give "b;a;c", each part passed
									// through PathUtil.quoteFileName with a space. Without a
									// separator, the old value is replaced.
									java.lang.StringBuffer tokenList = new java.lang.StringBuffer();
									tokenList.append(PathUtil.quoteFileName(filepath, SPACE));
									System.String tokenizer = arg.getValue();
									if (tokenizer != null && !"".Equals(tokenizer) && separator != null)
									{
										java.util.StringTokenizer st = new java.util.StringTokenizer(tokenizer, separator);
										while (st.hasMoreElements())
										{
											System.Object o = st.nextElement();
											java.lang.StringBuffer buf = null;
											buf = new java.lang.StringBuffer(PathUtil.quoteFileName((System.String) o, SPACE));
											buf.append(separator);
											System.String p = buf.ToString();
											tokenList.insert(0, p);
										}
									}
									arg.setValue(tokenList.ToString());
								}
							}
						}
						else if (tool is ParamInfo)
						{
							ParamInfo param = (ParamInfo) tool;
							Param curParam = setting.getParam(param.getKey());
							// Params follow the same path, but only when the param is already
							// present in settings; otherwise the path is dropped.
							if (curParam != null)
							{
								System.String separator = curParam.getParamInfo().getSeparator();
								if (curParam is FileListParam)
								{
									FileListParam realarg = (FileListParam) curParam;
									realarg.addFile(new java.io.File(filepath));
								}
								else if (curParam is StringListParam)
								{
									StringListParam realarg = (StringListParam) curParam;
									realarg.addString(filepath);
								}
								else
								{
									java.lang.StringBuffer tokenList = new java.lang.StringBuffer();
									tokenList.append(PathUtil.quoteFileName(filepath, SPACE));
									System.String tokenizer = curParam.getValue();
									if (tokenizer != null && !"".Equals(tokenizer) && separator != null)
									{
										java.util.StringTokenizer st = new java.util.StringTokenizer(tokenizer, separator);
										while (st.hasMoreElements())
										{
											System.Object o = st.nextElement();
											java.lang.StringBuffer buf = null;
											buf = new java.lang.StringBuffer(PathUtil.quoteFileName((System.String) o, SPACE));
											buf.append(separator);
											System.String p = buf.ToString();
											tokenList.insert(0, p);
										}
									}
									curParam.setValue(tokenList.ToString());
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Derives a file name from the node: its display name (for a file node, its file name) up
		/// to the last dot, plus the output extension. The "outputext" option value wins; otherwise
		/// the first output extension of a registered type that matches the node type and platform
		/// is used, both compared ignoring case. Null arguments give null.
		/// </summary>
		private System.String getOutputFileWithExtension(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration buildConfig)
		{
			if (node != null && targetPlatform != null && buildConfig != null)
			{
				
				OptionInfo optionExt = (OptionInfo) this.getInfoSetting("outputext");
				System.String[] ext = ToolsetManager.getOptionArg(node, getKey(), targetPlatform.getKey(), buildConfig.getKey(), getToolset().getKey(), optionExt);
				
				System.String outputExt = (ext == null || ext.Length <= 0)?null:ext[0];
				
				System.String nodeType = NodeUtil.getNodeType(node);
				if (node is com.elrevia.cbuilder.node.IProjectNode && !isProjectBuildTool())
				{
					BuildToolNodeType[] types = this.getRegNodeTypes();
					if (types != null)
					{
						for (int i = 0; i < types.Length; ++i)
						{
							BuildToolNodeType regType = types[i];
							nodeType = regType.getKey();
						}
					}
				}
				
				// Only searched when the "outputext" option yields no value.
				if (outputExt == null)
				{
					BuildToolNodeType[] types = this.getRegNodeTypes();
					if (types != null)
					{
						for (int i = 0; i < types.Length; ++i)
						{
							BuildToolNodeType regType = types[i];
							if (regType.getKey().Equals(nodeType, StringComparison.OrdinalIgnoreCase))
							{
								BuildToolNodeTypePlatformOutput[] outputs = regType.getPlatformOutput();
								for (int index = 0; index < outputs.Length; index++)
								{
									BuildToolNodeTypePlatformOutput output = outputs[index];
									if (output.getPlatform().Equals(targetPlatform.getKey(), StringComparison.OrdinalIgnoreCase))
									{
										// A matching platform entry without extensions sets an
										// empty extension, but the loop goes on, so a later
										// matching entry that has extensions still wins.
										if (output.getOutputExtension() != null && output.getOutputExtension().Length > 0)
										{
											outputExt = output.getOutputExtension()[0];
											break;
										}
										else
										{
											outputExt = "";
										}
									}
								}
							}
						}
					}
				}
				
				// Only the last dot ends the base name, so "a.b.c" becomes "a.b". Example:
				// "main.c" with extension "obj" gives "main.obj"; with no extension found it gives
				// "main".
				System.String name = !(node is com.elrevia.cbuilder.node.FileNode)?node.getDisplayName():((com.elrevia.cbuilder.node.FileNode) node).getUrl().getName();
				int index1 = name.LastIndexOf('.');
				if (index1 != - 1)
					name = name.Substring(0, index1);
				java.lang.StringBuffer outputFile = new java.lang.StringBuffer();
				outputFile.append(name);
				if (outputExt != null && !"".Equals(outputExt))
				{
					outputFile.append('.');
					outputFile.append(outputExt);
				}
				
				return outputFile.ToString();
			}
			
			return null;
		}
		
		/// <summary>
		/// Fills empty output values in settings with the internal output path and returns the
		/// files the tool will produce as BuildToolInputFile entries, or null. Option outputs are
		/// reported with the public path and param outputs with the internal path.
		/// </summary>
		public virtual BuildToolInputFile[] setOutputSetting(Settings setting, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			BasicBuildTool oTool = this;
			bool set = false;
			// Both lookups resolve settings for this tool through ToolsetManager. The public path
			// is expanded from getOutputFile and the internal one from getInternalOutputFile.
			java.io.File outputPathPrivateVar = oTool.getOutputUrl(node, targetPlatform, bConfig);
			java.io.File internalPath = oTool.getInternalOutputUrl(node, targetPlatform, bConfig);
			if (internalPath != null)
			{
				//  build dir implicit
				System.Object oOutput = setting.getInfoSetting("output");
				
				System.String outputPath = null;
				System.Object oOutputDir = setting.getInfoSetting("outputdirectory");
				if (oOutputDir != null)
				{
					if (oOutputDir is Option)
					{
						Option opt = (Option) oOutputDir;
						OptionArg optArg = opt.getOptionArg();
						if (opt.isEnabled() && optArg != null)
						{
							outputPath = optArg.getValue();
						}
					}
					else if (oOutputDir is Param)
					{
						Param param = (Param) oOutputDir;
						outputPath = param.getValue();
					}
				}

				// Without an output directory value, an empty output option or param receives the
				// internal path.
				if (outputPath == null || outputPath.Equals(""))
				{
					if (oOutput is Option)
					{
						Option opt = (Option) oOutput;
						OptionArg optArg = opt.getOptionArg();
						
						if (optArg != null)
						{
							if (optArg.getValue() == null || optArg.getValue().Equals(""))
							{
								optArg.setValue(internalPath.getPath());
								set = true;
							}
						}
					}
					else if (oOutput is Param)
					{
						Param param = (Param) oOutput;
						if (param.getValue() == null || param.getValue().Equals(""))
						{
							param.setValue(internalPath.getPath());
							set = true;
						}
					}
				}
				// Reached when nothing was filled yet: an output option with no argument gets a
				// new file list argument, and any empty value is set to the internal path. A value
				// that is already set is left unchanged.
				if (!set)
				{
					if (oOutput is Option)
					{
						Option opt = (Option) oOutput;
						OptionArg optArg = opt.getOptionArg();
						if (optArg == null)
						{
							optArg = new BasicFileListOptionArg(opt.getOptionInfo().getOptionArgInfo(), true);
							opt.setOptionArg(optArg);
						}
						
						if (optArg != null)
						{
							if (optArg.getValue() == null || optArg.getValue().Equals(""))
							{
								optArg.setValue(internalPath.getPath());
								set = true;
							}
						}
					}
					else if (oOutput is Param)
					{
						Param param = (Param) oOutput;
						if (param.getValue() == null || param.getValue().Equals(""))
						{
							param.setValue(internalPath.getPath());
							set = true;
						}
					}
					else if (oOutputDir is Option)
					{
						// With no output option or param but an "outputdirectory" option, the
						// result lists the public output path. An unset directory option is set to
						// the build directory and enabled.
						OptionInfo outputDir = ((Option) oOutputDir).getOptionInfo();
						if (outputDir != null)
						{
							System.String[] inputs = outputDir.getInputIDs();
							java.util.ArrayList list = new java.util.ArrayList();
							
							// Exactly one entry is produced: under the info's input IDs if it has
							// any, otherwise under the single category "output".
							if (inputs.Length > 0)
							{
								list.add(new BasicBuildToolInputFile(inputs, outputPathPrivateVar));
							}
							if (inputs.Length == 0)
							{
								list.add(new BasicBuildToolInputFile(new System.String[]{"output"}, outputPathPrivateVar));
							}
							
							// Only set the outputDir option to the default, if the user hasn't already set it
							if (outputPath == null || outputPath.Length == 0)
							{
								Option curOption = (Option) oOutputDir;
								OptionArg arg = new BasicFileListOptionArg(curOption.getOptionInfo().getOptionArgInfo(), true);
								((BasicFileListOptionArg) arg).addFile(bConfig.getBuildDir(node.getProject()));
								curOption.setOptionArg(arg);
								curOption.setEnabled(true);
							}
							
							return (BuildToolInputFile[])list.toArray(new BuildToolInputFile[list.size()]);
						}
					}
				}
			}
			
			{
				// Falls back to the tool's own "output" info, whose option or param must be
				// present in settings. Option outputs are reported by public path and param
				// outputs by internal path; when neither applies the result is null.
				System.Object o = getInfoSetting("output");
				if (o is OptionInfo)
				{
					OptionInfo option = (OptionInfo) o;
					Option curOption = setting.getOption(option.getKey());
					if (curOption != null)
					{
						System.String[] inputs = option.getInputIDs();
						java.util.ArrayList list = new java.util.ArrayList();
						
						if (inputs.Length > 0)
						{
							list.add(new BasicBuildToolInputFile(inputs, outputPathPrivateVar));
						}
						if (inputs.Length == 0)
						{
							list.add(new BasicBuildToolInputFile(new System.String[]{"output"}, outputPathPrivateVar));
						}
						
						return (BuildToolInputFile[])list.toArray(new BuildToolInputFile[list.size()]);
					}
				}
				else if (o is ParamInfo)
				{
					ParamInfo param = (ParamInfo) o;
					Param curParam = setting.getParam(param.getKey());
					if (curParam != null)
					{
						java.util.ArrayList list = new java.util.ArrayList();
						System.String[] inputs = param.getInputIDs();
						if (inputs.Length > 0)
						{
							list.add(new BasicBuildToolInputFile(inputs, internalPath));
						}
						if (inputs.Length == 0)
						{
							list.add(new BasicBuildToolInputFile(new System.String[]{"output"}, internalPath));
						}
						
						return (BuildToolInputFile[])list.toArray(new BuildToolInputFile[list.size()]);
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Lists the output file and, for each clean extension of the matching registered type and
		/// platform, the file with the same stem and that extension, without duplicates. Example:
		/// output "b\main.obj" with clean extensions ["lst", "map"] gives main.obj, main.lst and
		/// main.map. The result is null, not an empty array, when nothing is found.
		/// </summary>
		public virtual java.io.File[] getFilesToClean(Settings setting, com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			if (setting != null && bConfig != null)
			{
				java.util.List list = new java.util.ArrayList();
				java.io.File outputPath = getOutputUrl(node, targetPlatform, bConfig);
				if (outputPath != null)
				{
					java.io.File output = outputPath;
					if (output != null)
					{
						if (!list.contains(output))
							list.add(output);
						System.String src = output.getPath();
						// A leading double quote is removed before the stem is cut at the last
						// dot. A path containing no dot is used whole as the stem.
						if (src.IndexOf('"') == 0)
						{
							src = src.Substring(1);
						}
						System.String path = src.IndexOf('.') == - 1?src:src.Substring(0, src.LastIndexOf('.'));
						if (path != null && !"".Equals(path))
						{
							System.String[] exts = null;
							BuildToolNodeType type = null;
							if (node is com.elrevia.cbuilder.node.IProjectNode)
							{
								type = this.getRegNodeType(((com.elrevia.cbuilder.node.IProjectNode) node).getType());
							}
							else if (node is com.elrevia.cbuilder.node.FileNode)
							{
								type = this.getRegNodeType(NodeUtil.getFileExtension(((com.elrevia.cbuilder.node.FileNode) node).getUrl()));
							}
							if (type != null)
							{
								BuildToolNodeTypePlatformOutput[] outputs = type.getPlatformOutput();
								for (int counter = 0; counter < outputs.Length; counter++)
								{
									BuildToolNodeTypePlatformOutput tempOutput = outputs[counter];
									// The first platform entry whose key equals the target
									// platform key, case-sensitively, supplies the clean
									// extensions.
									if (targetPlatform.getKey().Equals(tempOutput.getPlatform()))
									{
										exts = tempOutput.getCleanExtension();
										break;
									}
								}
							}
							if (exts != null)
							{
								for (int i = 0; i < exts.Length; i++)
								{
									System.String extension = exts[i];
									java.lang.StringBuffer buf = new java.lang.StringBuffer();
									buf.append(path);
									buf.append('.');
									buf.append(extension);
									output = new java.io.File(buf.ToString());
									if (!list.contains(output))
										list.add(output);
								}
							}
						}
					}
				}
				
				if (list != null && list.size() > 0)
				{
					return (java.io.File[])list.toArray(new java.io.File[list.size()]);
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Mirrors a source directory outside the project directory under buildDir and creates it
		/// if missing. For a source inside the project directory it returns null, and callers use
		/// the base directory itself. Paths are compared lowercased, so the mirrored directory name
		/// is lowercase. Example on WIN32: project in c:\proj and source in d:\lib\x give the
		/// suffix "\lib\x" after the drive is dropped, so the result is buildDir followed by
		/// \lib\x.
		/// </summary>
		private java.io.File createOutputUrlDir(FileNode node, java.io.File buildDir)
		{
			FileNode fnode = node;

			// a source directory outside the project directory is mirrored below the build directory
			System.String projectDirPath = ((com.elrevia.cbuilder.node.Node) node).getProject().getUrl().getParent().ToLower();
			System.String urlDirPath = fnode.getUrl().getParent().ToLower();
			System.String suburlDir = "";
			// Inside means the source directory path starts with the project directory path; a
			// match at any later position, or none, counts as outside.
			int ind = urlDirPath.IndexOf(projectDirPath, StringComparison.Ordinal);
			if (ind != 0)
			{
				if (TargetPlatformManager.WIN32)
				{
					//  drop the drive designation.
					suburlDir = urlDirPath.Substring(2);
				}
				else
				{
					//  no drive designations .
					suburlDir = urlDirPath.Substring(0);
				}
			}
			if (suburlDir != null && !"".Equals(suburlDir))
			{
				java.io.File outputFileDir = new java.io.File(buildDir.getAbsolutePath() + suburlDir);
				// The directory is created on disk as a side effect, even for callers that only
				// ask for a path.
				if (!outputFileDir.exists())
					outputFileDir.mkdirs();
				return new java.io.File(outputFileDir.getPath());
			}
			return null;
		}
		
		/// <summary>
		/// Resolves the public output path from the tool's settings for this node, configuration
		/// and platform. Without an enabled output directory, a set output value is resolved
		/// through NodeUtil.getAbsoluteFile, and an empty one becomes a derived name in the build
		/// directory, mirrored for sources outside the project directory. Null configuration or
		/// platform, or no settings, give null.
		/// </summary>
		public virtual java.io.File getOutputFile(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			BasicBuildTool oTool = this;
			if (bConfig != null && targetPlatform != null)
			{
				
				Settings setting = ToolsetManager.getSettings(this, node, bConfig.getKey(), targetPlatform.getKey());
				if (setting != null)
				{
					System.Object o = setting.getInfoSetting("output");
					bool enableOutput = false;
					System.String outputDir = null;
					System.Object oOutputDir = setting.getInfoSetting("outputdirectory");
					if (oOutputDir != null)
					{
						if (oOutputDir is Option)
						{
							Option o1 = (Option) oOutputDir;
							OptionArg optArg = o1.getOptionArg();
							if (o1.isEnabled() && optArg != null)
							{
								outputDir = optArg.getValue();
								// An option output directory counts only when enabled and with an
								// argument; a param output directory counts whenever present.
								enableOutput = true;
							}
						}
						else if (oOutputDir is Param)
						{
							Param param = (Param) oOutputDir;
							outputDir = param.getValue();
							enableOutput = true;
						}
						else
						{
							DebugTraces.assert(false);
						}
					}
					if (outputDir == null || outputDir.Equals("") || !enableOutput)
					{
						if (o is Option)
						{
							Option curOption = (Option) o;
							OptionArg arg = curOption.getOptionArg();
							if (arg == null || arg.getValue() == null || arg.getValue().Equals(""))
							{
								java.io.File buildDir = bConfig.getBuildDir(node.getProject());
								System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
									if (dir != null)
									{
										return new java.io.File(dir.getPath() + java.io.File.separator + outputFile);
									}
								}
								
								return new java.io.File(buildDir, outputFile);
							}
							return NodeUtil.getAbsoluteFile(node, arg.getValue());
						}
						else if (o is Param)
						{
							Param param = (Param) o;
							if (param.getValue() == null || param.getValue().Equals(""))
							{
								java.io.File buildDir = bConfig.getBuildDir(node.getProject());
								System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
									if (dir != null)
									{
										return new java.io.File(dir.getPath() + java.io.File.separator + outputFile);
									}
								}
								
								return new java.io.File(buildDir, outputFile);
							}
							return NodeUtil.getAbsoluteFile(node, param.getValue());
						}
						else if (oOutputDir != null)
						{
							java.io.File buildDir = bConfig.getBuildDir(node.getProject());
							System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
							{
								java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
								if (dir != null)
								{
									return new java.io.File(dir.getPath() + java.io.File.separator + outputFile);
								}
							}
							
							return new java.io.File(buildDir, outputFile);
						}
					}
					else
					{
						if (o is Option)
						{
							Option curOption = (Option) o;
							OptionArg arg = curOption.getOptionArg();
							System.String outputFile = "";
							
							if (arg != null && arg.getValue() != null)
							{
								outputFile = arg.getValue();
							}
							if ("".Equals(outputFile))
							{
								outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							}
							
							if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
							{
								// With an output directory, the output value or the derived name
								// goes under that directory, and the mirrored subdirectory is
								// built under it instead of under the build directory.
								java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, new java.io.File(outputDir));
								if (dir != null)
								{
									return new java.io.File(dir, outputFile);
								}
							}
							
							return new java.io.File(outputDir, outputFile);
						}
						else if (o is Param)
						{
							Param param = (Param) o;
							System.String outputFile = "";
							if (param.getValue() != null)
							{
								outputFile = param.getValue();
							}
							if ("".Equals(outputFile))
							{
								outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							}
							
							if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
							{
								java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, new java.io.File(outputDir));
								if (dir != null)
								{
									return new java.io.File(dir, outputFile);
								}
							}
							
							return new java.io.File(outputDir + java.io.File.separator + outputFile);
						}
						else if (outputDir != null && !outputDir.Equals(""))
						{
							System.String name = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							java.io.File file = new java.io.File(outputDir);
							
							// A relative output directory is taken relative to the project file's
							// directory and is created if missing.
							if (!file.isAbsolute())
							{
								file = new java.io.File(node.getProject().getUrl().getParent(), outputDir);
								if (!file.exists())
									file.mkdirs();
							}
							return new java.io.File(file.getPath() + java.io.File.separator + name);
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Same resolution as getOutputFile, except that a set output value is used as given rather
		/// than resolved against the node, a set output value ignores the output directory, and a
		/// relative output directory is not created.
		/// </summary>
		private java.io.File getInternalOutputFile(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			BasicBuildTool oTool = this;
			if (bConfig != null && targetPlatform != null)
			{
				
				Settings setting = ToolsetManager.getSettings(this, node, bConfig.getKey(), targetPlatform.getKey());
				if (setting != null)
				{
					System.Object o = setting.getInfoSetting("output");
					System.String outputDir = null;
					System.Object oOutputDir = setting.getInfoSetting("outputdirectory");
					if (oOutputDir != null)
					{
						if (oOutputDir is Option)
						{
							Option o1 = (Option) oOutputDir;
							OptionArg optArg = o1.getOptionArg();
							if (o1.isEnabled() && optArg != null)
							{
								outputDir = optArg.getValue();
							}
						}
						else if (oOutputDir is Param)
						{
							Param param = (Param) oOutputDir;
							outputDir = param.getValue();
						}
					}
					if (outputDir == null || outputDir.Equals(""))
					{
						if (o is Option)
						{
							Option curOption = (Option) o;
							OptionArg arg = curOption.getOptionArg();
							if (arg == null || arg.getValue() == null || arg.getValue().Equals(""))
							{
								java.io.File buildDir = bConfig.getBuildDir(node.getProject());
								System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
									if (dir != null)
									{
										return new java.io.File(dir, outputFile);
									}
								}
								
								return new java.io.File(buildDir, outputFile);
							}
							return new java.io.File(((MergeableValue) arg).getValue());
						}
						else if (o is Param)
						{
							Param param = (Param) o;
							if (param.getValue() == null || param.getValue().Equals(""))
							{
								java.io.File buildDir = bConfig.getBuildDir(node.getProject());
								System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
									if (dir != null)
									{
										return new java.io.File(dir, outputFile);
									}
								}
								
								return new java.io.File(buildDir, outputFile);
							}
							return new java.io.File(((MergeableValue) param).getValue());
						}
						else if (oOutputDir != null)
						{
							java.io.File buildDir = bConfig.getBuildDir(node.getProject());
							System.String outputFile = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
							{
								java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, buildDir);
								if (dir != null)
								{
									return new java.io.File(dir, outputFile);
								}
							}
							
							return new java.io.File(buildDir, outputFile);
						}
					}
					else
					{
						if (o is Option)
						{
							Option curOption = (Option) o;
							OptionArg arg = curOption.getOptionArg();
							
							if (arg == null || arg.getValue() == null || arg.getValue().Equals(""))
							{
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, new java.io.File(outputDir));
									if (dir != null)
									{
										return new java.io.File(dir.getPath() + java.io.File.separator + oTool.getOutputFileWithExtension(node, targetPlatform, bConfig));
									}
								}
								return new java.io.File(outputDir, oTool.getOutputFileWithExtension(node, targetPlatform, bConfig));
							}
							return new java.io.File(((MergeableValue) arg).getValue());
						}
						else if (o is Param)
						{
							Param param = (Param) o;
							if (param.getValue() == null || param.getValue().Equals(""))
							{
								if (!(node is com.elrevia.cbuilder.node.IProjectNode) && node is com.elrevia.cbuilder.node.FileNode)
								{
									java.io.File dir = oTool.createOutputUrlDir((com.elrevia.cbuilder.node.FileNode) node, new java.io.File(outputDir));
									if (dir != null)
									{
										return new java.io.File(dir, oTool.getOutputFileWithExtension(node, targetPlatform, bConfig));
									}
								}
								return new java.io.File(outputDir, oTool.getOutputFileWithExtension(node, targetPlatform, bConfig));
							}
							else
							{
								return new java.io.File(((MergeableValue) param).getValue());
							}
						}
						else if (outputDir != null && !outputDir.Equals(""))
						{
							System.String name = oTool.getOutputFileWithExtension(node, targetPlatform, bConfig);
							java.io.File file = new java.io.File(outputDir);
							
							if (!file.isAbsolute())
							{
								file = new java.io.File(node.getProject().getUrl().getParent(), outputDir);
							}
							
							// The relative output directory resolved against the project file's
							// directory is not checked for existence here.
							return new java.io.File(file, name);
						}
					}
				}
			}
			return null;
		}
		
		public virtual System.String getOutputFilename(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration config)
		{
			// Absolute path of the output file with macros not yet expanded, unlike getOutputUrl;
			// an empty string when there is none.
			java.io.File output = getOutputFile(node, targetPlatform, config);
			return output == null?"":output.getAbsolutePath();
		}
		
		public virtual java.io.File getOutputUrl(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			java.io.File output = getOutputFile(node, targetPlatform, bConfig);
			// Macros in the path are expanded against the node's project; node must be non-null
			// when an output exists.
			return output == null?null:EnvironmentManager.expandMacro(output, node.getProject());
		}
		
		private java.io.File getInternalOutputUrl(com.elrevia.cbuilder.node.INode node, TargetPlatform targetPlatform, IBuildConfiguration bConfig)
		{
			BasicBuildTool oTool = this;
			java.io.File output = oTool.getInternalOutputFile(node, targetPlatform, bConfig);
			return output == null?null:EnvironmentManager.expandMacro(output, node.getProject());
		}
		
		public virtual java.util.Map getInfoSettings()
		{
			// Builds a new map from each info ID to its OptionInfo or ParamInfo on every call.
			// When two infos share an ID, the later one in the list wins.
			java.util.Map map = new java.util.HashMap();
			if (optionAndParamInfo != null)
			{
				for (int i = 0; i < optionAndParamInfo.size(); ++i)
				{
					System.Object t = optionAndParamInfo.get(i);
					
					if (t is OptionInfo)
					{
						OptionInfo info = (OptionInfo) t;
						for (int j = 0; j < info.getInfoIDs().Length; ++j)
						{
							map.put(info.getInfoIDs()[j], info);
						}
					}
					else if (t is ParamInfo)
					{
						ParamInfo info = (ParamInfo) t;
						for (int j = 0; j < info.getInfoIDs().Length; ++j)
						{
							map.put(info.getInfoIDs()[j], info);
						}
					}
				}
			}
			
			return map;
		}
		
		public virtual OptParamInfo getInfoSetting(System.String infoID)
		{
			// The whole map is rebuilt on every lookup, so each call costs a pass over all infos
			// and their IDs.
			java.util.Map map = getInfoSettings();
			if (map.containsKey(infoID))
			{
				return (OptParamInfo) map.get(infoID);
			}
			return null;
		}
		
		/// <summary>
		/// Sets enabled state of build tool for specific node
		///
		/// </summary>
		/// <param name="node">Node for which enabled state is set
		///
		/// </param>
		/// <param name="enabled">enabled state
		///
		/// </param>
		public virtual void  setEnabled(com.elrevia.cbuilder.node.INode node, bool enabled)
		{
			// The property category is "<toolset key>.<tool key>" and its name is "enabled".
			// Exactly one of the three branches below runs for any pair of requested and default
			// states. Example: with the default true, setEnabled(node, false) writes "0" and
			// setEnabled(node, true) clears the value. A null node changes nothing.
			if (node != null)
			{
				if (enabled && !getDefenabled())
				{
					//  differs from the default, so it has to be written explicitly.
					node.setProperty(toolSet.getKey() + "." + key, "enabled", "1");
				}
				if (!enabled && getDefenabled())
				{
					//  differs from the default, so it has to be written explicitly.
					node.setProperty(toolSet.getKey() + "." + key, "enabled", "0");
				}
				if ((!enabled && !getDefenabled()) || (enabled && getDefenabled()))
				{
					//  same as the default, so the explicit value is removed.
					node.setProperty(toolSet.getKey() + "." + key, "enabled", (System.String) null);
				}
			}
		}
		
		/// <summary> Gets enabled state of build tool for specific node
		/// 
		/// </summary> <param name="node">Node for which enabled state is get
		/// 
		/// </param>
		/// <returns> enabled state
		/// 
		/// </returns>
		public virtual bool getEnabled(com.elrevia.cbuilder.node.INode node)
		{
			if (node != null)
			{
				// An empty value means no stored state, so the default at the time of the call
				// applies. Only "1" counts as enabled, and any other stored text counts as
				// disabled. A null node gives false.
				System.String enabledValue = node.getProperty(toolSet.getKey() + "." + key, "enabled", "");
				if ("".Equals(enabledValue))
				{
					return defaultEnabled;
				}
				return "1".Equals(enabledValue);
			}
			return false;
		}
		
		/// <summary> Gets a collection of internal <code>InternalToolDefine</code>.
		/// 
		/// </summary>
		public virtual InternalToolDefine[] getInternalDefines()
		{
			if (iDefines == null || iDefines.size() <= 0)
			{
				return EMPTY_TOOL_DEFINES;
			}
			
			return (InternalToolDefine[])iDefines.toArray(new InternalToolDefine[iDefines.size()]);
		}
		
		/// <summary> Sets the list of internal <code>InternalToolDefine</code>.
		/// 
		/// </summary>
		public virtual void  setInternalDefinesList(java.util.List defines)
		{
			// The first list passed is kept by reference, so later calls add into that caller's
			// own list object rather than into a copy.
			if (iDefines == null)
				iDefines = defines;
			else
				iDefines.addAll(defines);
		}
		
		
		/// <summary> Gets whether the tool is enabled by default.
		/// 
		/// </summary>
		public virtual bool getDefenabled()
		{
			return defaultEnabled;
		}
		
		/// <summary> Sets whether the tool is enabled by default.
		/// 
		/// </summary>
		public virtual void  setDefEnabled(bool defaultEnabled)
		{
			this.defaultEnabled = defaultEnabled;
		}
		
		/// <summary> Gets an array of <code>BuildCommandCallback</code>.
		/// 
		/// </summary>
		public virtual BuildCommandCallback[] getBuildCommandCallbacks()
		{
			// Returns a copy, so adding to the array does not register a callback.
			return (BuildCommandCallback[])buildCommandCallbacks.toArray(new BuildCommandCallback[buildCommandCallbacks.size()]);
		}
		
		/// <summary> Adds a new instance of <code>BuildCommandCallback</code>.
		/// 
		/// </summary>
		public virtual void  addBuildCommandCallback(BuildCommandCallback buildCommandCallback)
		{
			if (buildCommandCallback != null)
			{
				// Duplicates are allowed, and a callback added twice runs twice in each chain.
				// Removal drops the first equal occurrence.
				buildCommandCallbacks.add(buildCommandCallback);
			}
		}
		
		/// <summary> Removes an instance of <code>BuildCommandCallback</code>.
		/// 
		/// </summary>
		public virtual void  removeBuildCommandCallBack(BuildCommandCallback buildCommandCallback)
		{
			if (buildCommandCallback != null)
			{
				buildCommandCallbacks.remove(buildCommandCallback);
			}
		}
		
		/// <summary> Gets the option and param infos of a classification.
		/// 
		/// </summary>
		/// <param name="classification">category.
		/// 
		/// </param>
		public virtual OptParamInfo[] getInfoClassifiedAs(System.String classification)
		{
			// Collects the options, then the params, whose classification equals the argument
			// exactly, case-sensitively, unlike the filter in the command-line builder that
			// ignores case. The array is cached per name, so infos must be registered before the
			// first query for that name.
			if (classificationMap == null || !classificationMap.containsKey(classification))
			{
				if (classificationMap == null)
					classificationMap = new java.util.HashMap();
				java.util.List l = new java.util.ArrayList();
				OptionInfo[] infos = getOptionInfos();
				foreach (OptionInfo info in infos)
				{
					if (classification.Equals(info.getClassification()))
						l.add(info);
				}
				
				ParamInfo[] paramInfos = getParamInfos();
				foreach (ParamInfo parameter in paramInfos)
				{
					if (classification.Equals(parameter.getClassification()))
						l.add(parameter);
				}
				
				// An unknown classification caches and returns an empty array, not null.
				classificationMap.put(classification, l.toArray(new OptParamInfo[l.size()]));
			}
			
			return (OptParamInfo[]) classificationMap.get(classification);
		}
		
		/// <summary> Gets the tool layout ui.
		/// 
		/// </summary>
		public virtual BuildToolLayout getBuildToolLayout()
		{
			return buildToolLayout;
		}
		
		/// <summary> Sets the tool layout ui.
		/// 
		/// </summary>
		public virtual void  setBuildToolLayout(BuildToolLayout buildToolLayout)
		{
			this.buildToolLayout = buildToolLayout;
		}
		
		public virtual System.String[] getParamKeyOrder()
		{
			return paramKeyOrder;
		}
		
		public virtual void  setParamKeyOrder(System.String[] paramKeyOrder)
		{
			this.paramKeyOrder = paramKeyOrder;
		}
		
		public virtual System.String[] getOptionKeyOrder()
		{
			return optionKeyOrder;
		}
		
		public virtual void  setOptionKeyOrder(System.String[] optionKeyOrder)
		{
			this.optionKeyOrder = optionKeyOrder;
		}
		
		public virtual System.String getOptionSpecifier()
		{
			return optionSpecifier;
		}
		
		public virtual System.String getOptionDelimiter()
		{
			return optionDelimiter;
		}
		
		/// <summary>
		/// MemberwiseClone makes a shallow copy, so the clone shares every collection, map and info
		/// object with this tool, and registering on one changes the other.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(4227076)]
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
