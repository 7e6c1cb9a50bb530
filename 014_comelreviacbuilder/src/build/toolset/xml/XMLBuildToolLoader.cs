/*
 * Turns an XML tool definition stream into a BuildTool and checks a loaded tool for consistency.
 * Callers use the static loadXMLTool, which forwards to whichever IXMLBuildToolFactory is
 * installed, so replacing the factory changes how later tools are read. The default factory builds
 * an XMLBuildTool and assigns it a category from the tool type. validateBuildTool then checks that
 * category, the info settings, the option and parameter orders and the default settings.
 */
using System;
using java.io;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class XMLBuildToolLoader : IXMLBuildToolFactory
	{
		/// <summary>
		/// This default factory until setXMLBuildToolFactory installs another. loadXMLTool calls
		/// through it.
		/// </summary>
		private static com.elrevia.cbuilder.build.toolset.xml.IXMLBuildToolFactory xmlBuildToolFactory = new XMLBuildToolLoader();
		
		private XMLBuildToolLoader()
		{
		}
		
		public static IXMLBuildToolFactory getXMLBuildToolFactory()
		{
			return xmlBuildToolFactory;
		}
		
		/// <summary>
		/// Replaces the factory for all later loadXMLTool calls. The field is static, so this
		/// affects every tool loaded afterwards, whatever its toolset.
		/// </summary>
		public static void setXMLBuildToolFactory(IXMLBuildToolFactory factory)
		{
			xmlBuildToolFactory = factory;
		}
		
		/// <exception cref="java.io.IOException">System.Xml.XmlException</exception>
		public static BuildTool loadXMLTool(BuildToolset toolset, System.IO.Stream toolStream, System.String toolType, System.String filePath)
		{
			return getXMLBuildToolFactory().loadXMLBuildTool(toolset, toolStream, toolType, filePath);
		}
		
		/// <exception cref="java.io.IOException">System.Xml.XmlException</exception>
		public virtual BuildTool loadXMLBuildTool(BuildToolset toolset, System.IO.Stream toolStream, System.String toolType, System.String filePath)
		{
			com.elrevia.cbuilder.build.toolset.xml.XMLBuildTool tool = new com.elrevia.cbuilder.build.toolset.xml.XMLBuildTool(toolset, toolStream, filePath);
			// A type that getBuildToolCategory does not resolve falls back to the "unknown"
			// category, which validateBuildTool then reports.
			BuildToolCategory tCategory = BuildToolCategoryManager.getBuildToolCategory(toolType);
			if (tCategory == null)
			{
				tCategory = BuildToolCategoryManager.getBuildToolCategory("unknown");
			}
			tool.setToolCategory(tCategory);
			return tool;
		}
		
		/// <summary>
		/// Runs independent checks and passes each failure to DebugTraces.assert with a false
		/// condition and a message naming the tool and its toolset. The method returns nothing, so
		/// problems surface through those asserts.
		/// </summary>
		public virtual void  validateBuildTool(BuildTool buildTool, File toolFile, File toolsetFile)
		{
			if (String.Equals(buildTool.getToolCategory().getKey(), "unknown"))
			{
				DebugTraces.assert(false, System.String.Format("Build Tool \"{0}\" of toolset \"{1}\" has an invalid or missing category", buildTool.getKey(), buildTool.getToolset().getKey()));
			}
			// Batch compiling needs an output directory, so a tool with a batchcompile info
			// setting must also have an outputdirectory setting.
			if (buildTool.getInfoSetting("batchcompile") != null && buildTool.getInfoSetting("outputdirectory") == null)
			{
				DebugTraces.assert(false, System.String.Format("Compiler \"{0}\" of toolset \"{1}\" cannot batchcompile as it lacks an 'ouputdir' setting", buildTool.getKey(), buildTool.getToolset().getKey()));
			}
			if (String.Equals(buildTool.getToolCategory().getKey(), "compiler"))
			{
			}
			// Linkers must expose library and object inputs. Resource and definition inputs are
			// required only when the win32 platform is registered and this toolset supports it.
			if (String.Equals(buildTool.getToolCategory().getKey(), "linker"))
			{
				checkForInfoId(buildTool, toolFile, "libinput");
				checkForInfoId(buildTool, toolFile, "objinput");
                TargetPlatform win32Platform = TargetPlatformManager.getTargetPlatform("win32");
				if (win32Platform != null && buildTool.getToolset().supportsTargetPlatform(win32Platform))
				{
					checkForInfoId(buildTool, toolFile, "resinput");
					checkForInfoId(buildTool, toolFile, "definput");
				}
			}
			
			// Every key named in the option order must resolve to an OptionInfo of this tool; the
			// param order below follows the same rule.
			System.String[] strList = buildTool.getOptionKeyOrder();
			for (int i = 0; i < strList.Length; i++)
			{
				String optionKey = strList[i];
				if (buildTool.getOptionInfo(optionKey) == null)
				{
					DebugTraces.assert(false, System.String.Format("Build Tool \"{0}\" of toolset \"{1}\" specified an invalid option \"{2}\" in the <optionKeyOrder> element", buildTool.getKey(), buildTool.getToolset().getKey(), optionKey));
				}
			}
			
			System.String[] parmList = buildTool.getParamKeyOrder();
			for (int i = 0; i < parmList.Length; i++)
			{
				String paramKey = parmList[i];
				if (buildTool.getParamInfo(paramKey) == null)
				{
					DebugTraces.assert(false, System.String.Format("Build Tool \"{0}\" of toolset \"{1}\" specified an invalid param \"{2}\" in the <paramKeyOrder> element", buildTool.getKey(), buildTool.getToolset().getKey(), paramKey));
				}
			}
			// When default settings exist, one of them must be keyed "*" so that some defaults
			// apply to any build configuration. For example, keys {"Debug", "Release"} without "*"
			// fail this check.
			System.String[] buildConfigs = buildTool.getBuildConfigKeyOfDefaultSettings();
			if (buildConfigs.Length > 0)
			{
				bool starFound = false;
				for (int i = 0; i < buildConfigs.Length; i++)
				{
					System.String buildConfig = buildConfigs[i];
					if (String.Equals(buildConfig, "*"))
					{
						starFound = true;
					}
				}
				if (!starFound)
				{
					DebugTraces.assert(false, System.String.Format("Build Tool \"{0}\" of toolset \"{1}\" specifies {2} settings but none default for any build configuration ??", buildTool.getKey(), buildTool.getToolset().getKey(), new java.lang.Integer(buildConfigs.Length)));
				}
			}
		}
		
		/// <summary>
		/// Reports a linker that lacks the given info setting.
		/// </summary>
		private void  checkForInfoId(BuildTool buildTool, File toolFile, System.String infoId)
		{
			if (buildTool.getInfoSetting(infoId) == null)
			{
				DebugTraces.assert(false, System.String.Format("Linker \"{0}\" of toolset \"{1}\" does not expose a \"{2}\" setting", buildTool.getKey(), buildTool.getToolset().getKey(), infoId));
			}
		}
	}
}
