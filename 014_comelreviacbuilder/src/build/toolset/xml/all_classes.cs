/*
 * Maps two XML vocabularies onto plain public fields for XmlSerializer. The first is per-tool
 * settings: a setting with localized names and descriptions, options, params and their values. The
 * second is toolset descriptions: a toolset with platforms, build tools, settings groupings and
 * required macros. A toolset object reaches every toolset-namespace class through its arrays, and
 * settingtype does the same for the settings classes. Arrays marked XmlElement read repeated
 * sibling elements with no wrapper element, and unmarked fields read a single child element of the
 * same name.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using com.elrevia.cbuilder.build.toolset.xml;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	[XmlRoot("name", Namespace="http://www.elrevia.com/cbuilder/settings", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/settings")]
	public class langStringType
	{
		/// <summary>
		/// The language-typed attribute tags each string, so a name or desc array can hold entries
		/// for more than one language.
		/// </summary>
		[XmlAttribute(DataType="language")]
		public string lang;
		/// <summary>
		/// XmlText binds the element's own character content, so the string sits inside the element
		/// rather than in a child element.
		/// </summary>
		[XmlText]
		public string Value;
	}

	[XmlRoot("setting", Namespace="http://www.elrevia.com/cbuilder/settings", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/settings")]
	public class settingtype
	{
		[XmlElement("name")]
		public langStringType[] name;
		[XmlElement("desc")]
		public langStringType[] desc;
		[XmlElement("defenabledbuildconfig")]
		public string[] defenabledbuildconfig;
		[XmlElement("platform")]
		public string[] platform;
		[XmlElement("option")]
		public optiontype[] option;
		[XmlElement("param")]
		public paramtype[] param;
		[XmlElement("exclude")]
		public string[] exclude;
		/// <summary>
		/// key is the only attribute of a setting; every other member is a repeatable child
		/// element.
		/// </summary>
		[XmlAttribute()]
		public string key;
	}
	
	[XmlType(Namespace="http://www.elrevia.com/cbuilder/settings")]
	public class optiontype
	{
		public string enabled;
		public argtype arg;
		[XmlAttribute()]
		public string key;
	}

	[XmlType(Namespace="http://www.elrevia.com/cbuilder/settings")]
	public class argtype
	{
		[XmlElement("value")]
		public string[] value;
		public string merge;
	}

	[XmlType(Namespace="http://www.elrevia.com/cbuilder/settings")]
	public class paramtype
	{
		public string merge;
		[XmlElement("value")]
		public string[] value;
		[XmlAttribute()]
		public string key;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class platform
	{
		[XmlAttribute()]
		public string key;
	}

	[XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset"), 
	 XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false)]
	public class initialvalue
	{
		/// <summary>
		/// Unlike the XmlText Value fields, this maps a child element named text, not the element's
		/// own content.
		/// </summary>
		public string text;
		[XmlAttribute()]
		public string platform;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class requiredmacro
	{
		public string desc;
		/// <summary>
		/// These bool elements have no Specified companion, so they are always written and read
		/// back as false when absent.
		/// </summary>
		public bool global;
		public bool envtrumps;
		[XmlElement("initialvalue")]
		public initialvalue[] initialvalue;
		[XmlAttribute()]
		public string name;
		/// <summary>
		/// Because DefaultValue matches the initializer, a type of text is left out on write, and a
		/// missing attribute reads back as text.
		/// </summary>
		[XmlAttribute(), 
		 DefaultValue("text")]
		public string type = "text";
		/// <summary>
		/// Typed as integer in XML but kept as a string, so callers must parse it themselves.
		/// </summary>
		[XmlAttribute(DataType="integer")]
		public string limit;
		[XmlAttribute()]
		public string platform;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class buildtool
	{
		[XmlAttribute()]
		public string resource;
		[XmlAttribute()]
		public string file;
		[XmlAttribute()]
		public string type;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class toolset
	{
		public string name;
		public string desc;
		public string shortname;
		public string img;
		[XmlElement("platform")]
		public platform[] platform;
		[XmlElement("buildtool")]
		public buildtool[] buildtool;
		[XmlElement("canexecuteonidehostplatform")]
		public string[] canexecuteonidehostplatform;
		public string debuggerpath;
		public string debugger;
		[XmlElement("buildtoolssettingsgrouping")]
		public buildtoolssettingsgrouping[] buildtoolssettingsgrouping;
		[XmlElement("requiredmacro")]
		public requiredmacro[] requiredmacro;
		public string codeinsightoptions;
		[XmlAttribute()]
		public string key;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class buildtoolssettingsgrouping
	{
		public string name;
		public string desc;
		[XmlElement("exclude")]
		public string[] exclude;
		[XmlElement("buildtoolkey")]
		public buildtoolkey[] buildtoolkey;
		[XmlAttribute()]
		public string key;
	}

	[XmlRoot(Namespace="http://www.elrevia.com/cbuilder/toolset", IsNullable=false), 
	 XmlType(Namespace="http://www.elrevia.com/cbuilder/toolset")]
	public class buildtoolkey
	{
		[XmlElement("settingskey")]
		public string[] settingskey;
		[XmlAttribute()]
		public string key;
	}
}
