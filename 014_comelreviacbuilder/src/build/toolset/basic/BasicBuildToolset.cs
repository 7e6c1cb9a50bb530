/*
 * Models a build toolset, holding its identity and display data, an ordered list of build tools,
 * settings groupings keyed by their own key, target platforms, IDE host platforms, a default
 * debugger and a list of required macros. getBuildTools(INode) merges a per-node tool order, saved
 * as tool keys in the static ORDER_BUILD_TOOLS property by setBuildToolOrder, with the toolset's
 * own list, and keeps only tools valid for that node. checkRequiredMacros takes the macros that
 * getRequiredMacros filters for the current host and expands each one through EnvironmentManager.
 * It remembers success in macrosOK. Apart from platforms, the collections stay null until first
 * used, and the array getters other than getRequiredMacros return shared empty arrays in that
 * case.
 */
using System;
using System.Drawing;

using DebugTraces = com.elrevia.cbuilder.DebugTraces;
using INode = com.elrevia.cbuilder.node.INode;
using IProjectNode = com.elrevia.cbuilder.node.IProjectNode;
using EnvironmentManager = com.elrevia.cbuilder.env.EnvironmentManager;
using TargetPlatform = com.elrevia.cbuilder.build.platform.TargetPlatform;
using TargetPlatformManager = com.elrevia.cbuilder.build.platform.TargetPlatformManager;
using BuildTool = com.elrevia.cbuilder.build.toolset.BuildTool;
using BuildToolRequiredMacro = com.elrevia.cbuilder.build.toolset.BuildToolRequiredMacro;
using BuildToolset = com.elrevia.cbuilder.build.toolset.BuildToolset;
using BuildToolsetBuildToolSettingsGrouping = com.elrevia.cbuilder.build.toolset.BuildToolsetBuildToolSettingsGrouping;
using NodeArrayProperty = com.elrevia.cbuilder.properties.NodeArrayProperty;
namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/BuildToolset;")]
	public class BasicBuildToolset : BuildToolset
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String key;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String displayName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String shortName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String description;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.Drawing.Icon icon;
		/// <summary>
		/// Created by the first addBuildTool call. The list keeps insertion order and holds no
		/// duplicates, as decided by the tools' Equals.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List tools;
		/// <summary>
		/// Maps each grouping's getKey() to the grouping, so adding a grouping whose key is already
		/// present replaces the earlier one.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map groupings;
		/// <summary>
		/// Adding does not check for duplicates, so a host string can appear twice, and remove then
		/// drops only its first occurrence.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List validIDEHostPlatforms;
		private java.lang.Boolean canExecuteOnHostPlatform;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String debuggerKey;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String debuggerPath;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List platforms;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.List requiredMacros;
		/// <summary>
		/// Becomes true once every required macro has expanded to non-empty text, and after that
		/// checkRequiredMacros skips the check. While it is false, every call checks again.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool macrosOK;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String codeInsightOptions;
		private static readonly System.String[] EMPTY_STRING = new System.String[0];
		private static readonly BuildTool[] EMPTY_TOOL = new BuildTool[0];
		private static readonly BuildToolsetBuildToolSettingsGrouping[] EMPTY_GROUP = new BuildToolsetBuildToolSettingsGrouping[0];
		/// <summary>
		/// Shared by every toolset. For each node it holds an array of tool keys that
		/// getBuildTools(INode) reads and setBuildToolOrder writes.
		/// </summary>
		public static NodeArrayProperty ORDER_BUILD_TOOLS;
		
		public BasicBuildToolset()
		{
			// Only platforms is created up front, so addPlatform, removePlatform and
			// supportsTargetPlatform need no null check.
			platforms = new java.util.ArrayList();
			requiredMacros = null;
			macrosOK = false;
		}
		
		public BasicBuildToolset(System.String key)
		{
			platforms = new java.util.ArrayList();
			requiredMacros = null;
			macrosOK = false;
			this.key = key;
		}
		
		/// <summary>
		/// Each longer constructor chains to the next shorter one and sets one more field.
		/// </summary>
		public BasicBuildToolset(System.String key, System.String displayName) : this(key)
		{
			this.displayName = displayName;
		}
		
		public BasicBuildToolset(System.String key, System.String displayName, System.String description) : this(key, displayName)
		{
			this.description = description;
		}
		
		public BasicBuildToolset(System.String key, System.String displayName, System.String description, System.Drawing.Icon icon) : this(key, displayName, description)
		{
			this.icon = icon;
		}
		
		public virtual System.String getKey()
		{
			return key;
		}
		
		public virtual void  setKey(System.String key)
		{
			this.key = key;
		}
		
		public virtual System.String getDisplayName()
		{
			return displayName;
		}
		
		public virtual void  setDisplayName(System.String displayName)
		{
			this.displayName = displayName;
		}
		
		public virtual System.String getDescription()
		{
			return description;
		}
		
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
		}
		
		public virtual System.Drawing.Icon getIcon()
		{
			return icon;
		}
		
		public virtual void  setIcon(System.Drawing.Icon icon)
		{
			this.icon = icon;
		}
		
		public virtual void  addPlatform(TargetPlatform platform)
		{
			// Null platforms and platforms already present, as judged by TargetPlatform's Equals,
			// are ignored.
			if (platform != null && !platforms.contains(platform))
			{
				platforms.add(platform);
			}
		}
		
		public virtual void  removePlatform(TargetPlatform platform)
		{
			platforms.remove(platform);
		}
		
		public virtual bool  supportsTargetPlatform(TargetPlatform platform)
		{
			return platforms.contains(platform);
		}
		
		public virtual void  addBuildTool(BuildTool tool)
		{
			if (tool != null)
			{
				if (tools == null)
				{
					tools = new java.util.ArrayList();
				}
				if (!tools.contains(tool))
				{
					tools.add(tool);
				}
			}
		}
		
		public virtual void  removeBuildTool(BuildTool tool)
		{
			if (tool != null && tools != null && tools.size() > 0)
			{
				tools.remove(tool);
			}
		}
		
		public virtual BuildTool[] getBuildTools()
		{
			if (tools == null || tools.size() <= 0)
			{
				return EMPTY_TOOL;
			}
			else
			{
				return (BuildTool[]) tools.toArray(new BuildTool[tools.size()]);
			}
		}
		
		/// <summary>
		/// The tools valid for the node, first in the order stored on it by setBuildToolOrder, then
		/// the others in the toolset's order.
		/// </summary>
		public virtual BuildTool[] getBuildTools(INode node)
		{
			java.util.List result = new java.util.ArrayList();
			// With no node or no order property, order is empty, and the result is just the
			// toolset's list filtered by validity.
			System.String[] order = node != null && ORDER_BUILD_TOOLS != null ? ORDER_BUILD_TOOLS.getValues(node) : EMPTY_STRING;
			for (int i = 0; i < order.Length; i++)
			{
				// Unknown or empty keys give null and are skipped. For example, a stored order of
				// "b","x" with tools a,b,c all valid, where x is unknown, yields b,a,c.
				BuildTool tool = getBuildTool(order[i]);
				if (tool != null && tool.validBuildTool(node) && !result.contains(tool))
					result.add(tool);
			}
			BuildTool[] all = getBuildTools();
			for (int i = 0; i < all.Length; i++)
			{
				// This second pass adds the remaining valid tools in list order, and contains
				// prevents adding one already taken from the stored order.
				if (all[i].validBuildTool(node) && !result.contains(all[i]))
					result.add(all[i]);
			}
			return (BuildTool[]) result.toArray(new BuildTool[result.size()]);
		}
		
		public virtual bool hasBuildTools(INode node)
		{
			// The whole merged list is built just to test whether it is empty.
			return getBuildTools(node).Length > 0;
		}
		
		public virtual void  setBuildToolOrder(BuildTool[] buildTools, INode node)
		{
			if (node != null && buildTools != null && buildTools.Length > 0)
			{
				// Only keys are stored, so a later getBuildTools(node) resolves them against the
				// current tool list. A null or empty array leaves the stored order untouched.
				System.String[] keys = new System.String[buildTools.Length];
				for (int i = 0; i < buildTools.Length; i++)
				{
					keys[i] = buildTools[i].getKey();
				}
				BasicBuildToolset.ORDER_BUILD_TOOLS.setValues(node, keys);
			}
		}
		
		public  override System.Boolean Equals(System.Object o)
		{
			// Any two BuildToolset objects count as equal when their keys are equal, regardless of
			// class or other fields.
			return o is BuildToolset && ((BuildToolset) o).getKey().Equals(getKey()) == true;
		}
		
		public virtual BuildTool getBuildTool(System.String buildToolKey)
		{
			if (buildToolKey != null && !"" .Equals(buildToolKey) && tools != null && tools.size() > 0)
			{
				// This is a linear scan that returns the first tool whose key matches exactly.
				for (int i = 0; i < tools.size(); i++)
				{
					BuildTool tool = (BuildTool) tools.get(i);
					if (tool.getKey().Equals(buildToolKey))
					{
						return tool;
					}
				}
			}
			return null;
		}
		
		public virtual BuildToolsetBuildToolSettingsGrouping[] getBuildToolsetBuildToolSettingsGroupings()
		{
			if (groupings == null || groupings.size() <= 0)
			{
				return EMPTY_GROUP;
			}
			else
			{
				java.util.List tmp = new java.util.ArrayList();
				// The result follows HashMap iteration order, not the order in which the groupings
				// were added.
				java.util.Iterator tmp2 = groupings.keySet().iterator();
				System.Object curObj;
				while (tmp2.hasNext())
				{
					curObj = tmp2.next();
					tmp.add(groupings.get(curObj));
				}
				return (BuildToolsetBuildToolSettingsGrouping[]) tmp.toArray(new BuildToolsetBuildToolSettingsGrouping[tmp.size()]);
			}
		}
		
		public virtual void  addBuildToolSettingsGrouping(BuildToolsetBuildToolSettingsGrouping grouping)
		{
			if (grouping != null)
			{
				if (groupings == null)
				{
					groupings = new java.util.HashMap();
				}
				groupings.put(grouping.getKey(), grouping);
			}
		}
		
		public virtual void  removeBuildToolSettingsGrouping(BuildToolsetBuildToolSettingsGrouping grouping)
		{
			if (grouping != null && groupings != null && groupings.size() > 0)
			{
				groupings.remove(grouping.getKey());
			}
		}
		
		public virtual BuildToolsetBuildToolSettingsGrouping getBuildToolsetBuildToolSettingsGrouping(System.String key)
		{
			if (key != null && !"" .Equals(key) && groupings != null && groupings.size() > 0)
			{
				// Because the map is keyed by getKey(), this returns the grouping added last with
				// that key, or null.
				return (BuildToolsetBuildToolSettingsGrouping) groupings.get(key);
			}
			return null;
		}
		
		public virtual System.String[] getIDEHostPlatforms()
		{
			if (validIDEHostPlatforms == null || validIDEHostPlatforms.size() <= 0)
			{
				return EMPTY_STRING;
			}
			else
			{
				return (System.String[]) validIDEHostPlatforms.toArray(new System.String[validIDEHostPlatforms.size()]);
			}
		}
		
		public virtual void  addValidIDEHostPlatform(System.String ideHostPlatform)
		{
			if (ideHostPlatform != null && !"" .Equals(ideHostPlatform))
			{
				if (validIDEHostPlatforms == null)
				{
					validIDEHostPlatforms = new java.util.ArrayList();
				}
				validIDEHostPlatforms.add(ideHostPlatform);
			}
		}
		
		public virtual void  removeValidIDEHostPlatform(System.String ideHostPlatform)
		{
			if (ideHostPlatform != null && !"" .Equals(ideHostPlatform) && validIDEHostPlatforms != null && validIDEHostPlatforms.size() > 0)
			{
				validIDEHostPlatforms.remove(ideHostPlatform);
			}
		}
		
		public virtual bool  canExectuteOnIDEHostPlatform()
		{
			return true;
		}
		
		// support the default debugger for the build toolset
		public virtual System.String getDefaultDebugger()
		{
			return debuggerKey;
		}
		
		public virtual void  setDefaultDebugger(System.String debuggerKey)
		{
			// Null or empty values are ignored, so a default debugger, once set, cannot be cleared
			// through this setter. setDefaultDebuggerPath follows the same rule.
			if (debuggerKey != null && !"" .Equals(debuggerKey))
			{
				this.debuggerKey = debuggerKey;
			}
		}
		
		public virtual System.String getDefaultDebuggerPath()
		{
			return debuggerPath;
		}
		
		public virtual void  setDefaultDebuggerPath(System.String debuggerPath)
		{
			if (debuggerPath != null && !"" .Equals(debuggerPath))
			{
				this.debuggerPath = debuggerPath;
			}
		}
		
		public virtual BuildToolRequiredMacro[] getRequiredMacros()
		{
			if (requiredMacros != null)
			{
				java.util.ArrayList rm = new java.util.ArrayList();
				// Each macro's platform field is matched against this host key.
				System.String curHost = TargetPlatformManager.getHostPlatformKey();
				for (int i = 0; i < requiredMacros.size(); i++)
				{
					System.String platformString = ((BuildToolRequiredMacro) requiredMacros.get(i)).getPlatform();
					// A macro with no platform string applies to every host. Otherwise the string
					// is a ';'-separated list, and the macro is kept only when one entry equals
					// the host key exactly. For example, "A;B" on host B is kept, and on host C it
					// is skipped.
					if (platformString != null && platformString.Length > 0)
					{
						bool nxt = false;
						System.String[] strs = platformString.Split(new char[]{';' });
						for (int j = 0; j < strs.Length; j++)
						{
							nxt |= curHost.Equals(strs[j]);
						}
						if (!nxt)
							continue;
					}
					rm.add(requiredMacros.get(i));
				}
				return (BuildToolRequiredMacro[]) rm.toArray(new BuildToolRequiredMacro[rm.size()]);
			}
			// Returns null when no macro list exists, unlike the other array getters, and
			// checkRequiredMacros accepts this as "nothing required".
			return null;
		}
		
		public virtual bool  checkRequiredMacros(IProjectNode project)
		{
			if (macrosOK == false)
			{
				BuildToolRequiredMacro[] rms = getRequiredMacros();
				// The flag starts true and is ANDed with each result, so one empty expansion makes
				// it false. For example, expansions of "x" and then "" give true, then false.
				macrosOK = true;
				if (rms != null && rms.Length > 0)
				{
					for (int i = 0; i < rms.Length; i++)
					{
						// The & operator does not short-circuit, and > binds tighter than it, so
						// every macro is expanded even after one has failed.
						macrosOK = macrosOK & EnvironmentManager.expandMacro(rms[i].getName()).Length > 0;
					}
					// A failure is reported through DebugTraces.assert, and the method still
					// returns false.
					if (!macrosOK)
						DebugTraces.assert(false, "ToolConfigurationDialog not implemented");
				}
			}
			return macrosOK;
		}
		
		public virtual System.String getCodeInsightOptions()
		{
			return codeInsightOptions;
		}
		
		public virtual void  setCodeInsightOptions(System.String options)
		{
			codeInsightOptions = options;
		}
		
		public virtual System.String getShortName()
		{
			// When no short name has been set, the key is used instead.
			return (shortName == null)?getKey():shortName;
		}
		
		public virtual void  setShortName(System.String shortName)
		{
			this.shortName = shortName;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		new public virtual System.Object MemberwiseClone()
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
