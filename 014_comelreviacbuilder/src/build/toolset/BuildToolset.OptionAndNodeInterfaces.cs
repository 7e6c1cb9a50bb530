/*
 * Declares the contracts for the build-tool option model, the project node tree, property change
 * listeners, layout helpers and output pattern constants. Each interface carries a JavaInterface
 * attribute, and many are exposed to COM under fixed GUIDs. Two classes, ExplorerOptionDelegate
 * and ExplorerParamDelegate, implement Option and Param for an options page. Each resolves its
 * static info from the host's build tool by key and reads current values from the host's settings.
 * The option delegate looks up its live option on every call, while the param delegate captures
 * its live param once in the constructor; enable state goes through the host's settings manager.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Pairs an OptionInfo description with per-instance state: an enabled flag and an OptionArg.
	/// Clone is redeclared next to ICloneable, so a single public Clone in an implementer satisfies
	/// both members.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("AD685C28-BCD2-4294-948D-0A6584A14B99"),JavaInterface,JavaInterfaces("2;com/elrevia/cbuilder/build/toolset/OptParam;System/ICloneable;")]
	public interface Option : OptParam, System.ICloneable
	{
		OptionInfo getOptionInfo();
		void setEnabled(bool enabled);
		bool isEnabled();
		OptionArg getOptionArg();
		void setOptionArg(OptionArg optionArg);
		object Clone();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// An option's argument value, which is both mergeable and cloneable and can hand back the
	/// OptionArgInfo that describes it.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("E32F65BA-3A51-4eea-B6A1-789DC5BEDF20"),JavaInterface,JavaInterfaces("2;System/ICloneable;com/elrevia/cbuilder/build/toolset/MergeableValue;")]
	public interface OptionArg : System.ICloneable, MergeableValue
	{
		OptionArgInfo getOptionArgInfo();
		object Clone();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Unlike ParamInfo, this description is partly mutable: expand, quote-space, the quote
	/// characters and the value list all have setters or add/remove methods.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("A8E2E683-3BA3-41ff-BDD9-14BCFE081483"),JavaInterface(),JavaInterfaces("1;java/lang/Cloneable;")]
	public interface OptionArgInfo : System.ICloneable
	{
		string getDisplayName();

		string getDescription();

		string getPreValueSeparator();

		string getSeparator();

		bool getMergeAllowed();

		bool getExpand();

		void setExpand(bool expand);

		bool getQuote();

		bool getQuoteSpace();

		void setQuoteSpace(bool quoteSpace);

		/// <summary>
		/// Quote characters are returned as strings rather than chars, so the type allows a quote
		/// marker longer than one character.
		/// </summary>
		string[] getQuoteChars();

		void addQuoteChar(string quoteChar);

		void removeQuoteChar(string quoteChar);

		bool getSplit();

		int getUpperLimit();

		int getLowerLimit();

		string[] getValueList();

		void setValueList(string[] valueList);

		void addValueListItem(string valueListItem);

		void removeValueListItem(string valueListItem);

		bool allowDuplicates();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{	[JavaInterface]
	public interface OptionElement
	{
		/// <summary>
		/// Layout hints for one option: an element type, the option key it refers to, an indent
		/// level and flags for a break before or after it.
		/// </summary>
		string getElementType();
		string getOptionKey();
		int getIndent();
		bool getBreakBefore();
		bool getBreakAfter();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Describes an option apart from any settings: texts for both states, whether it starts
	/// enabled, whether it takes an argument and whether that argument is required, plus internal
	/// defines and a dependency string.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("88B3C7EF-4E60-4978-A77F-AA28F618C98C"),JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/OptParamInfo;"),JavaInterface]
	public interface OptionInfo : OptParamInfo
	{
		string getEnabledText();
		string getDisabledText();
		bool isEnabledByDefault();
		bool hasArgument();
		bool getArgRequired();
		OptionArgInfo getOptionArgInfo();
		InternalToolDefine[] getInternalDefines();
		string getDependentOf();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Like Option it is cloneable, and like OptionArg it is mergeable; the value carried here
	/// needs no separate argument object.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("7642E836-07AB-43b8-985A-921A08127776"),JavaInterfaces("3;com/elrevia/cbuilder/build/toolset/OptParam;System/ICloneable;com/elrevia/cbuilder/build/toolset/MergeableValue;"),JavaInterface]
	public interface Param : OptParam, System.ICloneable, MergeableValue
	{
		ParamInfo getParamInfo();
		object Clone();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Read-only counterpart of OptionArgInfo for parameters; it adds a post-value separator and
	/// skipEmpty, and declares no setters.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("693EB062-4164-470d-A317-5F3BB43E62A4"),JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/OptParamInfo;"),JavaInterface]
	public interface ParamInfo : OptParamInfo
	{
		string getPreValueSeparator();
		string getPostValueSeparator();
		bool skipEmpty();
		string getSeparator();
		bool getMergeAllowed();
		bool getExpand();
		bool getQuote();
		bool getQuoteSpace();
		string[] getQuoteChars();
		int getUpperLimit();
		int getLowerLimit();
		string[] getValueList();
		bool allowDuplicates();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// MemberwiseClone is redeclared as a public interface member, so an implementer must expose a
	/// public method of that name, which hides the protected object.MemberwiseClone.
	/// </summary>
	[ComVisibleAttribute(true),GuidAttribute("CA7E57BC-2331-48d5-9CD8-78615D9B8B30"),JavaInterface]
	public interface Settings
	{
		string getKey();
		void setKey(string key);
		string getDisplayName();
		void setDisplayName(string displayName);
		string getDescription();
		void setDescription(string description);
		Option[] getOptions();
		/// <summary>
		/// setOption and setParam report a bool, while removeOption and removeParam report nothing;
		/// lookups by key go through getOption and getParam.
		/// </summary>
		bool setOption(Option option);
		void removeOption(Option option);
		bool containsOption(Option option);
		Option getOption(string optionKey);
		Param[] getParams();
		bool setParam(Param param);
		void removeParam(Param param);
		bool containsParam(Param param);
		Param getParam(string paramKey);
		BuildTool getBuildTool();
		string[] getPlatformKeys();
		string[] getExcludedSettings();
		object getInfoSetting(string infoID);
		object MemberwiseClone();
		bool isEmpty();
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	/// <summary>
	/// Marked ComVisible(false), so unlike its neighbours this collection is not exposed to COM
	/// clients.
	/// </summary>
	[ComVisibleAttribute(false),GuidAttribute("A65AFE29-5D85-4672-BDB1-3B8DE46C30EA"),JavaInterface]
	public interface StringColl
	{
		string[] getStringList();
		void setStringList(string[] strings);
		void addString(string str);
		void removeString(string str);
		void clear();
		bool containsValue(string str);
	}
}

namespace com.elrevia.cbuilder.build.toolset
{
	[ComVisibleAttribute(true),GuidAttribute("F65F6855-8905-422B-92FA-47E971B96918"),JavaInterface]
	public interface ToolCmdLineParserListener
	{
		/// <summary>
		/// Receives the tool, the option string, its OptionInfo, an on/off state and any arguments
		/// for each option handled.
		/// </summary>
		void optionParsed(BuildTool tool, string option, OptionInfo optionInfo, bool state, string[] arguments);
		string getOptionAlias(string optKey);
	};
}

namespace com.elrevia.cbuilder.node
{	
	[Guid("28ba971b-4285-4fef-a84b-693aaba61fce"), ComVisible(true),JavaInterface]
	public interface INode
	{
		/// <summary>
		/// Properties are strings addressed by category and name; the three-argument getter and
		/// four-argument setter also take a default value.
		/// </summary>
		IProjectNode getProject();
		INode getParent();
		string getProperty(string property);
		string getProperty(string category, string property);
		string getProperty(string category, string property, string defaultValue);
		void setProperty(string category, string property, string value);
		void setProperty(string category, string property, string value, string defaultValue);
		int getNodeID();
		string getDisplayName();
		void setDisplayName(string value);
		string getLongDisplayName();
		INode[] getChildren();
		bool hasChildren();
		INode[] getDisplayChildren();
		bool hasDisplayChildren();
		int projectCompareTo(object other);
		void dumpProperties(string tag);
		bool isPersistent();
		/// <summary>
		/// The members from here on are hidden from COM clients; several of them use Java
		/// collection types or the non-generic IList.
		/// </summary>
		[ComVisible(false)]
		void addNode(INode node);
		[ComVisible(false)]
		bool removeNode(INode node);
		[ComVisible(false)]
		java.util.SortedMap getProperties();
		[ComVisible(false)]
		System.Collections.IList getNodeChildren(INode node);
		[ComVisible(false)]
		System.Collections.IList getNodes();
	}
}

namespace com.elrevia.cbuilder.node
{
	[ComVisible(true),Guid("D082D4E2-1C96-431e-A360-42D9C798D254"),JavaInterface,JavaInterfaces("1;com/elrevia/cbuilder/node/INode;")]
	public interface IFileNode: INode
	{
		string getFilename();
		/// <summary>
		/// setFilename, addOptionsetNode and setUrl are declared to throw DuplicateNodeException,
		/// so callers must handle the duplicate case.
		/// </summary>
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		void setFilename(string filename);
		IOptionsetNode getOptionsetNode(string key);
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		IOptionsetNode addOptionsetNode(string key);
		[ComVisible(false)]
		java.io.File getUrl();
		[ComVisible(false)]
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		void setUrl(java.io.File url);
		[ComVisible(false)]
		java.util.List getOptionsetNodes();
	}
}

namespace com.elrevia.cbuilder.node
{	[ComVisible(true),Guid("67E26DDF-8E29-4457-8AEB-DAFFFA278FD2"),JavaInterface,JavaInterfaces("1;com/elrevia/cbuilder/node/IFileNode;")]
	public interface IRootNode: IFileNode
	{
		/// <summary>
		/// save is declared to throw java.lang.Exception; saveAs may also throw
		/// DuplicateNodeException and returns its result as a bool.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		void save();
		[JavaThrownExceptions("2;java/lang/Exception;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		bool saveAs(string filename);              
		void setAutoProperty(string category, string property, 
			string value);       
		string getAutoProperty(string category, string property);      
	}
}

namespace com.elrevia.cbuilder.node
{
	[JavaInterface]
	public interface IRootStorage
	{
		/// <summary>
		/// Name and description pair shared by storage roots; IOptionset builds on it.
		/// </summary>
		string getName();
		void setName(string name);
		string getDescription();
		void setDescription(string description);
	}
}

namespace com.elrevia.cbuilder.node
{
	[ComVisibleAttribute(true),GuidAttribute("4E6CB758-F7DD-49af-94EE-835528D5344F"),JavaInterfaces("1;com/elrevia/cbuilder/node/INode;"),JavaInterface]
	public interface IOptionsetNode: INode
	{
		string getName();
		/// <summary>
		/// Optionset nodes can nest; a child is added as an object but can be removed either as an
		/// object or by name.
		/// </summary>
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		void addOptionsetNode(IOptionsetNode optionset);
		void removeOptionsetNode(IOptionsetNode optionset);
		void removeOptionsetNode(string optionsetName);
		IOptionsetNode[] getOptionsetNodes();
		
		[ComVisible(false)]
		void readOptionsetNodes(java.util.List nodeList);
	}
}

namespace com.elrevia.cbuilder.node
{
	[ComVisibleAttribute(true),JavaInterfaces("1;com/elrevia/cbuilder/node/IRootNode;"),Guid("28301B8A-A2F6-4897-BC17-233ECB65C8FF"),JavaInterface]
	public interface IProjectNode: IRootNode
	{
		/// <summary>
		/// createFileNode and registerNode are declared to throw DuplicateNodeException.
		/// </summary>
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		IFileNode createFileNode(string filename);
		int createNodeID();
		void fileRenamed(string oldName, string newName);
		void fileRemoved(string filename);
		string getType();
		string getProjectPath();
		IFileNode getFileNode(string filename);
		int getFileNodeCount();
		/// <summary>
		/// getNodeProperty and setNodeProperty address a node by its integer ID, as handed out by
		/// createNodeID, instead of by reference.
		/// </summary>
		string getNodeProperty(int nodeID, string category, string property);
		string getRootDir();
		string getXML();
		bool isDefaultProject();
		bool isModified();
		void refresh();
		void revert();
		
		[JavaThrownExceptions("1;com/elrevia/cbuilder/node/DuplicateNodeException;")]
		void registerNode(INode node);
		IProjectNode createClone();
		void copy(IProjectNode src);
		System.Xml.XmlDocument getXmlDocument();
		/// <summary>
		/// Build command callbacks are keyed by tool key string; the raw HashMap behind them is
		/// exposed only to non-COM callers.
		/// </summary>
		void addBuildCommandCallback(string toolKey, com.elrevia.cbuilder.build.toolset.BuildCommandCallback buildCommandCallback);
		void removeBuildCommandCallBack(string toolKey);
		com.elrevia.cbuilder.build.toolset.BuildCommandCallback getBuildCommandCallback(string toolKey);
		void setFilename(string filename);
		void setNodeProperty(int nodeID, string category, string property, string value, bool modifyProject);
		bool unregisterNode(INode node);
		[ComVisible(false)]
		java.io.File getUrl();
		[ComVisible(false)]
		void setUrl(java.io.File url);
		[ComVisible(false)]
		void dumpProperties(string tag);
		[ComVisible(false)]
		FileNode getFileNode(java.io.File nodeUrl);
		[ComVisible(false)]
		void fireProjectPropertyChanged(string category, string property, string oldValue, string newValue);
		[ComVisible(false)]
		void fireChildrenChanged(INode parent);
		[ComVisible(false)]
		java.util.HashMap getBuildCommandCallbacks();
	}
}

namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// The three kinds are distinct single bits (1, 2, 4), so they can be combined with OR; for
	/// example USER | PROJECT is 6.
	/// </summary>
	[ComVisibleAttribute(true),JavaInterfaces("1;com/elrevia/cbuilder/node/IRootStorage;"),Guid("A73F310B-2897-4344-97F2-F92C0697C7CE"),JavaInterface]
	public interface IOptionset : IRootStorage
	{
		// OptionSetKind
		public const int OPTIONSET_KIND_CBUILDER = 1;
		public const int OPTIONSET_KIND_USER = 2;
		public const int OPTIONSET_KIND_PROJECT = 4;
		/// <summary>
		/// ~7 has every bit set except the lowest three, so ANDing a value with it drops the kind
		/// bits; for example 6 &amp; ~7 is 0.
		/// </summary>
		public const int OPTIONSET_KIND_MASK = ~7;
		
		// Methods
		string getFilename();
		int getOptionsetKind();
		void setProject(IProjectNode optionsetProject);
		/// <summary>
		/// load is declared to throw FileNotFoundException and XmlException, and it returns an
		/// IOptionset.
		/// </summary>
		[JavaThrownExceptions("2;java/io/FileNotFoundException;System/Xml/XmlException;")]
		IOptionset load();
		[ComVisible(false)]
		java.io.File getUrl();
	}
}

namespace com.elrevia.cbuilder.node
{	[JavaInterface(),JavaInterfaces("1;java/util/Enumeration;")]
	public interface IOptionsetCollectionIter : java.util.Enumeration
	{
		/// <summary>
		/// Adds a typed accessor to java.util.Enumeration, so callers get an OptionsetCollection
		/// without casting the result of nextElement.
		/// </summary>
		OptionsetCollection nextOptionsetCollection();
	}
}

namespace com.elrevia.cbuilder.node
{
	[JavaInterface]
	public interface IOptionsetManager
	{
		// OptionsetLocation
		public const string OPTIONSET_LOCATION_LOCAL = "Project";
		public const string OPTIONSET_LOCATION_USER = "User Home";
		public const string OPTIONSET_LOCATION_CBUILDER = "CBuilder";
		
		// Methods
		IOptionsetCollectionList getOptionsetCollectionList();
		/// <summary>
		/// addOptionset is declared to throw FileNotFoundException and XmlException.
		/// </summary>
		[JavaThrownExceptions("2;java/io/FileNotFoundException;System/Xml/XmlException;")]
		CBuilderOptionset addOptionset(string name, string description, 
			string location);
		[ComVisible(false)]
		java.io.File getOptionsetUrl(string name, string location);
		[ComVisible(false)]
		java.io.File getOptionsetLocation(string location);
	}

}

namespace com.elrevia.cbuilder.node
{	[JavaInterface(),JavaFlags(1544)]
	public interface CBuilderOptionsetListener
	{
		/// <summary>
		/// Receives the optionset along with the category, the property name, and the old and new
		/// values of the changed property.
		/// </summary>
		void optionsetPropertyChanged(
			CBuilderOptionset optionset, 
			string category, 
			string property,
			string oldValue, 
			string newValue);
	}
}

namespace com.elrevia.cbuilder.node
{
	[JavaInterface()]
	public interface ProjectListener
	{
		/// <summary>
		/// Three notifications: a parent's children changed, a single node changed, or a project
		/// property changed with its old and new values.
		/// </summary>
		void nodeChildrenChanged(IProjectNode project, INode parent);
		void nodeChanged(IProjectNode project, INode node);
		void projectPropertyChanged(IProjectNode project, 
			string category, string property, string oldValue, string newValue);
	}
}

namespace com.elrevia.cbuilder.properties
{
	[JavaInterface]
	public interface GlobalPropertyListener
	{
		/// <summary>
		/// The @ prefix lets the C# keyword string serve as a parameter name.
		/// </summary>
		void globalPropertyChanged(GlobalProperty globalProperty, 
		string @string, string string2);
	}
}

namespace com.elrevia.cbuilder.properties
{
	[JavaInterface()]
	public interface MapPropertyListener
	{
		/// <summary>
		/// Passes the property, the map involved, and the old and new values.
		/// </summary>
		void mapPropertyChanged(MapProperty property, java.util.Map map,
			string oldValue,
			string newValue);
	}
}

namespace com.elrevia.cbuilder.properties
{
	[JavaInterface()]
	public interface NodeArrayPropertyListener
	{
		/// <summary>
		/// Passes only the new values as a string array; no old value is supplied.
		/// </summary>
		void nodeArrayPropertyChanged(NodeArrayProperty property, 
			com.elrevia.cbuilder.node.INode node,
			string[] newValue);
	}
}

namespace com.elrevia.cbuilder.properties
{	[JavaInterface()]
	public interface NodePropertyListener
	{
		/// <summary>
		/// Passes the property, the affected node, and its old and new values.
		/// </summary>
		void nodePropertyChanged(NodeProperty property, com.elrevia.cbuilder.node.INode node,
			string oldValue, string newValue);
	}
}

namespace com.elrevia.cbuilder.ui
{	[JavaInterface()]
	public interface DialogValidator
	{
		/// <summary>
		/// Returns a bool from validateDialog.
		/// </summary>
		bool validateDialog();
	}
}

namespace com.elrevia.cbuilder.ui
{	[JavaInterface()]
	public interface ILayoutClient
	{
		/// <summary>
		/// Sizes are reported as Dimension, whereas IPreferredSize further down uses
		/// System.Drawing.Size.
		/// </summary>
		Dimension getPreferredSize();
		Dimension getMinimumSize();
	}
}

namespace com.elrevia.cbuilder.ui
{	[JavaInterface()]
	public interface LayoutManager
	{
		/// <summary>
		/// The method set matches java.awt.LayoutManager, with a Windows Forms Control in place of
		/// an AWT Component.
		/// </summary>
		void addLayoutComponent(string name, Control comp);
		void removeLayoutComponent(Control comp);
		Dimension preferredLayoutSize(Control parent);
		Dimension minimumLayoutSize(Control parent);
		void layoutContainer(Control parent);
	}
}

namespace com.elrevia.cbuilder.ui
{	[JavaInterfaces("1;com/elrevia/cbuilder/ui/LayoutManager;"),JavaInterface()]
	public interface LayoutManager2: LayoutManager
	{
	        /// <summary>
	        /// Extends LayoutManager the way java.awt.LayoutManager2 does: constraint-based add,
	        /// maximum size, alignment and invalidation.
	        /// </summary>
	        void addLayoutComponent(Control comp, object constraints);
	        Dimension maximumLayoutSize(Control target);
	        float getLayoutAlignmentX(Control target);
	        float getLayoutAlignmentY(Control target);
	        void invalidateLayout(Control target);
	}
}

namespace com.elrevia.cbuilder.build.explorer
{		
	[JavaInterfaces("2;com/elrevia/cbuilder/build/toolset/Option;com/elrevia/cbuilder/build/BuildIntf;"), JavaFlags(32)]
	public partial class ExplorerOptionDelegate : com.elrevia.cbuilder.build.toolset.Option, com.elrevia.cbuilder.build.BuildIntf
	{
        /// <summary>
        /// The OptionInfo is resolved once here from the host's build tool; group is only tested
        /// for null to pick a path in setEnabled and isEnabled.
        /// </summary>
        [JavaFlags(0)]
        public ExplorerOptionDelegate(BOEToolOptionsPageHost host, string optionKey, System.String group)
		{
			this.host = host;
			this.group = group;
			optionInfo = host.getBuildTool().getOptionInfo(optionKey);
		}
		
		public virtual com.elrevia.cbuilder.build.toolset.OptionInfo getOptionInfo()
		{
			return optionInfo;
		}
		
		/// <summary>
		/// Looks up the option in the host's current settings on every call, so the result follows
		/// whatever settings the host holds at that moment.
		/// </summary>
		private com.elrevia.cbuilder.build.toolset.Option getLiveOption()
		{
			return host.getSettings().getOption(optionInfo.getKey());
		}
		
		public virtual void setEnabled(bool enabled)
		{
            // Writes only when the state would change or the manager holds no entry for this
            // option. For example, enabling an option that already reads as enabled still records
            // an entry if the manager has none yet.
            if (((enabled != isEnabled()) || !host.getSettingsManager().hasOption(host, getOptionInfo())))
            {
                // Casting to object makes this a plain reference null check and bypasses the
                // string equality operator.
                if ((System.Object)this.group != null)
                    setGroupOptionEnabled(enabled);
                else
                    host.getSettingsManager().setEnable(host, optionInfo, enabled);
            }
		}
		
		private void setGroupOptionEnabled(bool enabled)
		{
			host.getSettingsManager().setEnable(host, optionInfo, enabled);
		}
		
		public virtual bool isEnabled()
		{
			// Reads through the settings manager rather than the live option, so the enabled state
			// is not taken from the Option object in settings.
			if ((System.Object) this.group != null)
                return getGroupOptionEnabled();
			
			return host.getSettingsManager().isEnabled(host, optionInfo);
		}
		
		private bool getGroupOptionEnabled()
		{
    		return host.getSettingsManager().isEnabled(host, optionInfo);
		}
		
		public virtual com.elrevia.cbuilder.build.toolset.OptionArg getOptionArg()
		{
			// Returns null when the current settings hold no option with this key.
			com.elrevia.cbuilder.build.toolset.Option option = getLiveOption();
			return option != null?option.getOptionArg():null;
		}
		
		public virtual void  setOptionArg(com.elrevia.cbuilder.build.toolset.OptionArg optionArg)
		{
			DebugTraces.assert(false);
		}
		
		public virtual object MemberwiseClone()
		{
			DebugTraces.assert(false);
			return null;
		}
		
		public virtual int getFlags()
		{
			// Reports 0 when the current settings hold no such option.
			com.elrevia.cbuilder.build.toolset.Option option = getLiveOption();
			return option != null?option.getFlags():0;
		}
		
		public virtual void  setFlags(int flags)
		{
			// When no live option exists, the new flags are silently dropped.
			com.elrevia.cbuilder.build.toolset.Option option = getLiveOption();
			if (option != null)
			option.setFlags(flags);
		}
		
        /// <summary>
        /// Uses the option's display name, so lists and controls that call ToString show a readable
        /// label.
        /// </summary>
        public override string ToString()
		{
            return this.getOptionInfo().getDisplayName();
		}
	}
}

namespace com.elrevia.cbuilder.build.explorer
{
	[JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/Param;"), JavaFlags(32)]
	public partial class ExplorerParamDelegate : com.elrevia.cbuilder.build.toolset.Param
	{	
        /// <summary>
        /// The live param is captured once here; if the host has no settings at this point,
        /// liveParam stays null and getList returns null.
        /// </summary>
        [JavaFlags(0)]
        public ExplorerParamDelegate(BOEToolOptionsPageHost host, string paramKey)
		{
			paramInfo = host.getBuildTool().getParamInfo(paramKey);
			com.elrevia.cbuilder.build.toolset.Settings settings = host.getSettings();
			if (settings != null)
				liveParam = settings.getParam(paramKey);
		}
		
		public virtual com.elrevia.cbuilder.build.toolset.ParamInfo getParamInfo()
		{
			return paramInfo;
		}
		
		public virtual void  setValue(System.String paramValue)
		{
			DebugTraces.assert(false);
		}
		
		public virtual System.String getValue()
		{
            DebugTraces.assert(false);
			return null;
		}
		
		public virtual bool getMerge()
		{
            DebugTraces.assert(false);
			return false;
		}
		
		public virtual void  setMerge(bool merge)
		{
            DebugTraces.assert(false);
		}
		
		public virtual object MemberwiseClone()
		{
			DebugTraces.assert(false);
			return null;
		}
		
		public virtual bool isStringList()
		{
            // The answer depends on the ParamInfo type, not on the live param, so isStringList and
            // getList can disagree if the two differ.
            return this.paramInfo is com.elrevia.cbuilder.build.toolset.StringListParamInfo;
		}
		
		public virtual bool isFileList()
		{
    		return this.paramInfo is com.elrevia.cbuilder.build.toolset.FileListParamInfo;
		}
		
		/// <summary>
		/// Returns null when there is no live param or when the live param is neither a string list
		/// nor a file list.
		/// </summary>
		public virtual String[] getList()
		{
			String[] strings = null;
			if (liveParam != null)
			{
                if (liveParam is com.elrevia.cbuilder.build.toolset.StringListParam)
                    strings = ((com.elrevia.cbuilder.build.toolset.StringListParam) liveParam).getStringList();
                else if (liveParam is com.elrevia.cbuilder.build.toolset.FileListParam)
				{						
					// Each File becomes its getPath string, keeping the original order; two files
					// give a two-element array.
					java.io.File[] files = ((com.elrevia.cbuilder.build.toolset.FileListParam) liveParam).getFileList();
					strings = new string[files.Length];
					for (int i = 0; i < files.Length; i++)
					    strings[i] = files[i].getPath();
				}
			}
			return strings;
		}
		
		public virtual int getFlags()
		{
			DebugTraces.assert(false);
			return 0;
		}
		
		public virtual void  setFlags(int flags)
		{
			DebugTraces.assert(false);
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
            // Delegates to ObjectImpl.jloToString.
            return ObjectImpl.jloToString(this);
		}
	
	}
}

namespace com.elrevia.cbuilder.build.toolset.ui.tree
{	[JavaInterface()]
	public interface IPreferredSize
	{
		/// <summary>
		/// Uses System.Drawing.Size, unlike the Dimension used by ILayoutClient.
		/// </summary>
		Size getPreferredSize();
	}
}

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[JavaInterface()]
	public interface BuildToolLayout
	{
		/// <summary>
		/// A tool's layout is a tree of groups, which can be listed or fetched by group key.
		/// </summary>
		BuildTool getBuildTool();
		BuildToolLayoutGroup[] getLayoutGroups();
		BuildToolLayoutGroup getLayoutGroup(string groupKey);
	}

}

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[JavaInterface()]
	public interface BuildToolLayoutGroup
	{
        /// <summary>
        /// TYPE_NONE is -1, so it cannot collide with the positive type codes 1 through 5.
        /// </summary>
        public const int TYPE_NONE = -1;
        public const int TYPE_SIMPLE_CHECKBOXES = 1;
        public const int TYPE_SIMPLE_RADIOBUTTONS = 2;
        public const int TYPE_CHECKBOX_WITH_CHECKBOXES = 3;
        public const int TYPE_CHECKBOX_WITH_RADIOBUTTONS = 4;
        public const int TYPE_CONTAINER = 5;
		/// <summary>
		/// Each SETTINGS_ string pairs with one of the positive TYPE_ codes by name.
		/// </summary>
		public const String SETTINGS_CHECKBOXES = "settingscheckbox";
		public const String SETTINGS_RADIOBUTTON = "settingsradiobutton";
		public const String SETTINGS_CHECKED_CHECKBOXES = "checkedsettingscheckbox";
		public const String SETTINGS_CHECKED_RADIOBUTTONS = "checkedsettingsradiobutton";
		public const String SETTINGS_CONTAINER = "simplecontainer";

		String getName();
		String getDescription();
		int getGroupType();
		String getKey();
		OptionInfo[] getOptionInfos();
		ParamInfo[] getParamInfos();
		bool containsOptionInfo(OptionInfo optionInfo);
		bool containsParamInfo(ParamInfo paramInfo);
		BuildToolLayoutInfo getLayoutInfo();
		/// <summary>
		/// A group lists the option and param infos it holds, exposes per-option layout elements by
		/// key, and may nest further groups.
		/// </summary>
		OptionElement getOptionElement(String optionKey);
		BuildToolLayoutGroup[] getLayoutGroups();
		String getMasterOptionKey();
	}
}

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[JavaInterface()]
	public interface IDefaultBuildToolPropertyPageFactory
	{
        /// <summary>
        /// Returns the default option pages for a given host as an array of ToolOptionPageInfo.
        /// </summary>
        com.elrevia.cbuilder.build.explorer.ToolOptionPageInfo[] getDefaultBOEToolOptionPages(com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host);
	}
}

namespace com.elrevia.cbuilder.build.toolset.ui
{
	[ComVisibleAttribute(true), GuidAttribute("B8A45837-B879-4b40-A81C-AC5D0AC9DF2F")]
	[JavaInterface()]
	public interface ToolOptionChangeListener
	{
        /// <summary>
        /// Reports the host and the key whose option changed.
        /// </summary>
        void toolOptionChanged(com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host, String key);
	}
}

namespace com.elrevia.cbuilder.build.toolset.xml
{
	[JavaInterface()]
	public interface IXMLBuildToolFactory
	{
        /// <summary>
        /// Takes the owning toolset, a stream to read, a tool type and a file path; it is declared
        /// to throw IOException and XmlException.
        /// </summary>
        [JavaThrownExceptions("2;java/io/IOException;System/Xml/XmlException;")]
        BuildTool loadXMLBuildTool(BuildToolset toolset, System.IO.Stream toolStream, String toolType, String filePath);
	}
}

namespace  com.elrevia.cbuilder.build.toolset.xml
{
	[JavaInterface()]
	public interface OutputPatternConstants
	{
		/// <summary>
		/// The numeric kinds 1, 2 and 4 are single bits, while PATTERN_MESSAGE is 0 and sets no
		/// bit.
		/// </summary>
		public const int PATTERN_MESSAGE = 0; ///< Output comes from a message
		public const int PATTERN_WARNING = 1; ///< Warning
		public const int PATTERN_ERROR = 2; ///< An error
		public const int PATTERN_IGNORE = 4; ///< Ignore the output.
		public const String PATTERN_KIND_WARNING = "warning"; ///< Kind of warning.
		public const String PATTERN_KIND_ERROR = "error"; ///< Kind of error.
		public const String PATTERN_KIND_IGNORE = "ignore"; ///< Ignore the output.
		public const String REG_HELP_ID = "helpid";  ///< Registered ID for a Help file.
		public const String REG_GROUP_FILENAME = "filename"; ///< filename has been registered
		public const String REG_GROUP_LINENUMBER = "linenumber"; ///< linenumber has been registered
		public const String REG_GROUP_COLUMNNUMBER = "columnnumber"; ///< columnnumber has been registered
		public const String REG_GROUP_MESSAGE = "message"; ///< message has been registered
	}
}
