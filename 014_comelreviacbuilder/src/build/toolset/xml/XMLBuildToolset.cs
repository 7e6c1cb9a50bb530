/*
 * Builds a toolset from its XML description. The stream is deserialized, and localized names are
 * resolved through ToolsetResources using the toolset key. Platforms, host platforms, debugger and
 * macro data are copied, and settings groupings are built. Each listed tool is then opened from a
 * manifest resource or a file and read through XMLBuildToolLoader, with this toolset passed in so
 * the tool can refer back to it.
 */
using System;
using System.Diagnostics;
using java.io;
using java.util;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class XMLBuildToolset : BasicBuildToolset
	{
		private System.String filePath;
		
		/// <summary>
		/// Reads a toolset file: its names, platforms, required macros, groupings and the tool
		/// definitions it names, each read by the installed XML tool factory. A tool that fails to
		/// load is reported and left out.
		/// </summary>
		public XMLBuildToolset(System.IO.Stream toolsetStream, System.String filePath)
		{
			this.filePath = filePath;
			com.elrevia.cbuilder.build.toolset.xml.toolset xmlToolset;
			try
			{
				// A deserialization failure becomes a System.Exception whose message is the
				// localized invalid-toolset text from reportToolsetError, so construction fails as
				// a whole.
				xmlToolset = (com.elrevia.cbuilder.build.toolset.xml.toolset) XMLUtility.deserialize(java.lang.Class.FromType(typeof(com.elrevia.cbuilder.build.toolset.xml.toolset)), new System.IO.StreamReader(toolsetStream));
			}
			catch (System.Exception e)
			{
				throw new System.Exception(reportToolsetError(filePath, e.Message));
			}
			// The key must be set first because every later resource lookup uses it to pick the
			// toolset's string table.
			key = xmlToolset.key;
			displayName = ToolsetResources.GetString(key, xmlToolset.name);
			description = ToolsetResources.GetString(key, xmlToolset.desc);
			// The null check keeps a missing short name null; passing null to GetString would give
			// an empty string instead.
			shortName = xmlToolset.shortname == null ? null : ToolsetResources.GetString(key, xmlToolset.shortname);
			if (xmlToolset.platform != null)
				foreach (com.elrevia.cbuilder.build.toolset.xml.platform p in xmlToolset.platform)
					addPlatform(com.elrevia.cbuilder.build.platform.TargetPlatformManager.getTargetPlatform(p.key));
			if (xmlToolset.canexecuteonidehostplatform != null)
				foreach (System.String hostPlatform in xmlToolset.canexecuteonidehostplatform)
					addValidIDEHostPlatform(hostPlatform);
			setDefaultDebugger(xmlToolset.debugger);
			setDefaultDebuggerPath(xmlToolset.debuggerpath);
			setCodeInsightOptions(xmlToolset.codeinsightoptions);
			if (xmlToolset.requiredmacro != null)
			{
				// requiredMacros is assigned only when the element is present.
				requiredMacros = new java.util.ArrayList();
				foreach (requiredmacro m in xmlToolset.requiredmacro)
					requiredMacros.add(new XMLBuildToolMacro(m));
			}
			if (xmlToolset.buildtoolssettingsgrouping != null)
			{
				foreach (buildtoolssettingsgrouping g in xmlToolset.buildtoolssettingsgrouping)
				{
					BasicBuildToolsetBuildToolSettingsGrouping grouping = new BasicBuildToolsetBuildToolSettingsGrouping(g.key, ToolsetResources.GetString(key, g.name), ToolsetResources.GetString(key, g.desc), key);
					if (g.buildtoolkey != null)
						foreach (buildtoolkey k in g.buildtoolkey)
							grouping.addGrouping(k.key, k.settingskey);
					if (g.exclude != null)
						foreach (System.String exclude in g.exclude)
							grouping.addExcludedToolsetSettingsGroup(exclude);
					addBuildToolSettingsGrouping(grouping);
				}
			}
			if (xmlToolset.buildtool != null)
			{
				foreach (buildtool bt in xmlToolset.buildtool)
				{
					// toolPath starts as the resource name and becomes the absolute file path for
					// file-based tools. It serves both as the loader's filePath and as the path in
					// error reports.
					System.String toolPath = bt.resource;
					try
					{
						System.IO.Stream toolStream;
						if (bt.resource == null || bt.resource.Length == 0)
						{
							java.io.File toolFile = new java.io.File(bt.file);
							// A relative tool file is resolved against the toolset file's
							// directory. For example, toolset "C:\tools\a.xml" with file "cc.xml"
							// gives "C:\tools\cc.xml".
							if (!toolFile.isAbsolute())
								toolFile = new java.io.File(new java.io.File(filePath).getParent(), bt.file);
							toolPath = toolFile.getAbsolutePath();
							toolStream = new System.IO.FileStream(toolPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						}
						else
						{
							toolStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(bt.resource);
						}
						try
						{
							addBuildTool(XMLBuildToolLoader.loadXMLTool(this, toolStream, bt.type, toolPath));
						}
						finally
						{
							// The stream is closed whether or not loading succeeds.
							toolStream.Close();
						}
					}
					catch (System.Exception e)
					{
						// A tool that fails is reported with the toolset key and tool path, and it
						// is not added to the toolset.
						reportToolError(key, toolPath, e.Message);
					}
				}
			}
		}

		/// <summary>
		/// Formats the localized invalid-toolset message, writes it to debug output and asserts
		/// with it. It returns the message, which the constructor uses as the exception text.
		/// </summary>
		private System.String reportToolsetError(System.String toolset, System.String details)
		{
			System.String message = System.String.Format(GlobalResources.GetString("strInvalidToolsetFile"), toolset);
			System.Diagnostics.Debug.WriteLine(message);
			DebugTraces.assert(false, message, details);
			return message;
		}
		
		/// <summary>
		/// The format receives the tool path first and the toolset key second.
		/// </summary>
		private System.String reportToolError(System.String toolset, System.String tool, System.String details)
		{
			System.String message = System.String.Format(GlobalResources.GetString("strUnableToLoadToolFile"), tool, toolset);
			DebugTraces.assert(false, message, details);
			return message;
		}
	}
}
