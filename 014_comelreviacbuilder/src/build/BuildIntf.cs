#pragma warning disable 109

namespace com.elrevia.cbuilder.build
{



using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset;

using System;
using System.Resources;

using java.util;
using java.io;

/// <summary>
/// Common interface constants for the Build Model components.
/// </summary>
public interface BuildIntf
{
//
// Property Constants
//
	public const String  PROPERTY_MERGE = "merge";              // BuildOptionElement option, arg; BuildParamElement param
	/// <summary>
	/// Several merge constants share the literal "merge", so they name the same property key.
	/// </summary>
	public const String  PROPERTY_OPTION = "option";            // BuildOptionElement
	public const String  PROPERTY_ENABLED = "enabled";          // BuildOptionElement
	public const String  PROPERTY_ARG = "arg";                  // BuildOptionElement
	public const String  PROPERTY_PARAM = "param";              // BuildParamElement
	public const String  PROPERTY_PARAM_MERGE = "merge";        // BuildParamElement
	public const String  PROPERTY_ARG_MERGE = "merge";          // BuildOptionElement
	public const String  CONTAINERENABLED = "containerenabled"; // ContainerOption not necessarily needed
	public const String  PROPERTY_ACTIVE = "active";            // BuildOptionList
	public const String  PROPERTY_SAVED = "saved";              // BuildVersions
	public const String  PROPERTY_CONTAINER = "container";      // BuildOptions
	public const String  PROPERTY_SETTINGS = "settings";        // BuildConfigurations, BuildConfiguration
	public const String  PROPERTY_BUILD_BASECMD = "build.basecmd"; // node
	// ... config categories below.... extractor is
	// build\{*|version}\{!|configkey}\subcategory\path
	// ie build\1.0\myconfig\lang\include\path or build\*\*\project\defines
	// * means "don't care/matches any thing"
	// \ is implicitely \*
	public const String  BUILDCONFIG_CATEGORY = "build.config";
	/// <summary>
	/// The wildcard used in the category path that matches any version or configuration key.
	/// </summary>
	public const String  DEFAULT_KEY = "*";
	/// <summary>
	/// On/off flags are stored as the strings "1" and "0", not as booleans.
	/// </summary>
	public const String  VALUE_ON = "1";
	public const String  VALUE_OFF = "0";
	public const String  PROPERTY_OPTION_ENABLED_PATTERN = "option.{0}.enabled";    // {0} option type
	/// <summary>
	/// Regex counterpart of the enabled pattern. Group 1 captures the option type, which cannot
	/// contain a dot.
	/// </summary>
	public const String  PROPERTY_OPTION_ENABLED_REGEX_PATTERN = "option\\.([^\\.]+)\\.enabled";
	public const String  PROPERTY_OPTION_ARG_PATTERN = "option.{0}.arg";            // {0} option type
	public const String  PROPERTY_OPTION_ARG_MERGE_PATTERN = "option.{0}.arg.merge"; // {0} option type
	public const String  PROPERTY_PARAM_PATTERN = "param.{0}";                      // {0} param type
	public const String  PROPERTY_PARAM_MERGE_PATTERN = "param.{0}.merge";          // {0} param type
	/// <summary>
	/// Formatting with ("win32","tools","debug","cc") would give "win32.tools.debug.cc". The
	/// argument order must stay platform, toolset, config, tool.
	/// </summary>
	public const String  CATEGORY_OPTION_PARAM = "{0}.{1}.{2}.{3}";     // {0} = platform, {1} = toolset, {2} = config, {3} = tool
	/// <summary>
	/// Generic form with platform and toolset only.
	/// </summary>
	public const String  CATEGORY_OPTION_PARAM_GENERIC = "{0}.{1}";     // {0} = platform, {1} = toolset
} // BuildIntf
}
