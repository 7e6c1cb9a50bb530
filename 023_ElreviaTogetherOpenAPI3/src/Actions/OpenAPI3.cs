/*
 * Declares the contracts, delegates and string and enum constants of a plug-in API for a modelling
 * tool's actions, menus, toolbars, toolbox, commands and settings; no member here has a body, so
 * all behaviour lives in implementing classes. Actions are found through
 * IActionRegistry.GetActions, which takes an IActionContext and returns an IActionSet that carries
 * that context. The context interface has no setters, so contexts are built and given parameters
 * only through IActionContextCreator. Menu and toolbar builders turn a set and a context into item
 * lists whose entries point back to their IAction, and VisibilityConstraint delegates registered
 * on the registry are consulted through CheckVisibilityConstraints. Settings are addressed by the
 * dotted option-name strings below and held as IDesignerConfigItem values in IDesignerConfig
 * objects, which IDesignerConfigManager creates with a parent config and a level.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.Actions
{
	/// <summary>
	/// An action is keyed by its Id string; the registry's RemoveAction, GetAction and IsExists all
	/// take that same string, and StandardAction lists fixed ids of this kind.
	/// </summary>
	public interface IAction
	{
        string Id { get; }
        /// <summary>
        /// Returns every descriptor the action has, while GetUIDescriptor picks one for a given
        /// context, so the caption, icon or priority shown can depend on the context passed in.
        /// </summary>
        IActionUIDescriptor[] GetUIDescriptors();
        IActionUIDescriptor GetUIDescriptor(IActionContext context);
        /// <summary>
        /// Held as a plain int, unlike IActionContext.UseArea, which is typed ActionUseArea, so
        /// comparing the two needs a cast.
        /// </summary>
        int UseAreas { get; }
        /// <summary>
        /// Both metaclass getters return a StringEnumerator, a one-pass cursor walked with MoveNext
        /// and Current; a second pass needs Reset or a new call.
        /// </summary>
        StringEnumerator GetDiagramMetaclasses();
        StringEnumerator GetSubjectMetaclasses();
        /// <summary>
        /// This check and CanApply take nothing but the context, so the subject, subjects, diagram
        /// and parameters they judge must all be reachable from it.
        /// </summary>
        bool IsApplicable(IActionContext context);
        bool CanApply(IActionContext context);
        /// <summary>
        /// PostApply receives no result from Apply, only a context, so anything it needs from Apply
        /// has to travel through that context or the action's own state.
        /// </summary>
        bool Apply(IActionContext context);
        void PostApply(IActionContext context);
        /// <summary>
        /// Shares its signature with IActionRegistry.AddActionInfo; the info object carries its own
        /// ActionId, subjects, diagrams, language and UI descriptor info.
        /// </summary>
        bool AddActionInfo(IActionInfo actionInfo);
        ActionKind Kind { get; }
        /// <summary>
        /// Both acceptance checks take a single Element besides the context, so a source and a
        /// destination are judged one at a time rather than as a pair.
        /// </summary>
        bool CanAcceptSource(IActionContext context, Element participant);
        bool CanAcceptDestination(IActionContext context, Element participant);
        /// <summary>
        /// Relates to IActionContext.SubjectCount and GetSubjects, which are how a context exposes
        /// more than one subject.
        /// </summary>
        bool CanProcessSeveralSubjects { get; }
	}

	/// <summary>
	/// Subjects and Diagrams are plain string arrays, unlike the StringEnumerator that IAction
	/// returns for its metaclasses, so they can be indexed and counted by Length.
	/// </summary>
	public interface IActionInfo
	{
        string ActionId { get; }
        String[] Subjects { get; }
        String[] Diagrams { get; }
        string Language { get; }
        IUIDescriptorInfo UIDescriptorInfo { get; }
	}

	/// <summary>
	/// Priority also exists on the descriptor itself, so this Priority and UIDescriptor.Priority
	/// are two separate values that need not agree.
	/// </summary>
	public interface IUIDescriptorInfo
	{
        DescriptorInfoType InfoType { get; }
        IActionUIDescriptorEx UIDescriptor { get; }
        int Priority { get; }
        ActionUseArea UseArea { get; }
        string Metaclass { get; }
	}
	
	/// <summary>
	/// Read-only view of how an action appears: text and images are looked up by an
	/// ActionUIResource key, and group, priority, shortcut, checked and visible states are plain
	/// getters; the setters live in IActionUIDescriptorEx.
	/// </summary>
	public interface IActionUIDescriptor
	{
        string GetUIResourceText(ActionUIResource key);
        Image GetUIResourceImage(ActionUIResource key);
        IActionGroup ActionGroup { get; }
        int Priority { get; }
        /// <summary>
        /// Shortcut codes are plain ints, and IActionRegistry.GetActions(int, ActionUseArea) takes
        /// a shortcut code of the same type.
        /// </summary>
        int ShortcutCode { get; }
        bool Checked { get; }
        /// <summary>
        /// Visible is the descriptor's own flag; the registry's CheckVisibilityConstraints and its
        /// VisibilityConstraint delegates are a separate test that also depends on a context.
        /// </summary>
        bool Visible { get; }
	}

	public interface IActionUIDescriptorEx : IActionUIDescriptor
	{
        /// <summary>
        /// The value is typed Object and paired with an IResProvider, so it can be either the final
        /// text or image or a key for the provider to resolve, while the matching getters are typed
        /// string and Image.
        /// </summary>
        void SetUIResourceText(ActionUIResource key, Object textOrKey, IResProvider resProvider);
        void SetUIResourceImage(ActionUIResource key, Object imageOrKey, IResProvider resProvider);
        /// <summary>
        /// Takes a group name, but the ActionGroup getter returns an IActionGroup;
        /// IActionRegistry.GetGroup is the member shown that maps a name to a group, creating it
        /// when absent.
        /// </summary>
        void SetActionGroup(String group);
        void SetPriority(int priority);
        void SetShortcutCode(int code);
        void SetChecked(bool flag);
        void SetVisibility(bool flag);
        /// <summary>
        /// Returns the writable interface, so a copy can be adjusted with the setters above.
        /// </summary>
        IActionUIDescriptorEx Clone();
	}

    /// <summary>
    /// Has only getters: parameters are added through IActionContextCreator.AddContextParameter and
    /// AddContextParameters, which take the context as an argument.
    /// </summary>
    public interface IActionContext
    {
        /// <summary>
        /// Parameters are untyped, so the caller must cast the result; HasParameter lets it test
        /// for a key first.
        /// </summary>
        Object GetParameter(String key);
        bool HasParameter(string key);
        ActionUseArea UseArea { get; }
        /// <summary>
        /// The registration-class strings sit beside the Diagram and Subject objects themselves,
        /// and GetSubjectsRegistationClasses gives the same kind of string for each of several
        /// subjects.
        /// </summary>
        String DiagramRegistrationClass { get; }
        String SubjectRegistrationClass { get; }
        ReferenceCollection Diagram { get; }
        /// <summary>
        /// Subject is a single element, GetSubjects walks all of them and SubjectCount gives their
        /// number; IAction.CanProcessSeveralSubjects marks actions that accept more than one.
        /// </summary>
        Element Subject { get; }
        IElementEnumerator GetSubjects();
        StringEnumerator GetSubjectsRegistationClasses();
        Entity Template { get; }
        int SubjectCount { get; }
    }

    /// <summary>
    /// Every CreateContext overload takes an ActionUseArea except the one that starts from an
    /// existing context; the toolbox builder takes only a diagram.
    /// </summary>
    public interface IActionContextCreator
    {
        IActionContext CreateContext(ActionUseArea useArea, Element subject);
        IActionContext CreateContext(ActionUseArea useArea);
        /// <summary>
        /// The parameters arrive in a non-generic Hashtable whose keys are objects, while
        /// IActionContext.GetParameter looks up by string, so entries meant to be read through
        /// GetParameter should use string keys.
        /// </summary>
        IActionContext CreateContext(ActionUseArea useArea, Hashtable parameters);
        void AddContextParameters(IActionContext context, Hashtable parameters);
        void AddContextParameter(IActionContext context, string paramName, object paramValue);
        /// <summary>
        /// Builds a context from a diagram alone, with no use area or subject argument;
        /// IToolboxManager.GetToolboxPane and IToolboxAction.IsEnabled are the toolbox members that
        /// take a context.
        /// </summary>
        IActionContext CreateDiagramContextForToolbox(ReferenceCollection diagram);
        /// <summary>
        /// Both this method and the last CreateContext overload take an existing context and return
        /// a context; the signatures do not say whether the result shares state with its argument.
        /// </summary>
        IActionContext CreateUnmodifiableContext(IActionContext context);
        IActionContext CreateContext(IActionContext context);
    }

	/// <summary>
	/// Represent a set of actions compliant with an IActionContext supplied at creation
	/// </summary>
	public interface IActionSet : IEnumerable
	{
        /// <summary>
        /// The context the set was built for, so a menu or toolbar builder handed the set can read
        /// it back, although BuildMenu and BuildToolbar also take a context argument.
        /// </summary>
        IActionContext Context { get; }
        int Count { get; }
        /// <summary>
        /// The typed indexer complements the untyped IEnumerable; looping from 0 to Count - 1
        /// avoids casting each element to IAction.
        /// </summary>
        IAction this[int nIndex] { get; }
	}

	/// <summary>
	/// Groups nest through ParentGroup, and IsSubmenu and Caption describe how a group is shown;
	/// StandardActionGroup holds group-name strings of the kind GetGroup and SetActionGroup take.
	/// </summary>
	public interface IActionGroup
	{
        String Name { get; }
        int Priority { get; }
        bool IsSubmenu { get; }
        string Caption { get; }
        IActionGroup ParentGroup { get; }
	}

	/// <summary>
	/// The ActionRegistry is responsible of storing and handling ways to retrieve actions from the considered application
	/// </summary>
	public interface IActionRegistry
	{
        /// <summary>
        /// returns an action group identified by a name
        /// The group is created if not exists
        /// </summary>
        IActionGroup GetGroup(String name);

        /// <summary>
        /// Register an action. If an action with the same ID exists, its info are merged.
		/// Otherwise, default parameters will be retrieved from the UI Info of the new action.
        /// <returns>Whether the action was successfully added.</returns>
        /// </summary>
        bool AddAction(IAction action);

        /// <summary>
        /// Add Action Info to the already registered action (if any)
        /// </summary>
        /// <param name="actionInfo">The action info to add to the action</param>
        /// <returns>success/failure</returns>
        bool AddActionInfo(IActionInfo actionInfo);

        /// <summary>
        /// Add an action group.
        /// </summary>
        /// <param name="actionGroup">The action group to add.</param>
        /// <returns>success/failure</returns>
        bool AddActionGroup(IActionGroup actionGroup);

        /// <summary>
        /// Removal, lookup and existence check are all keyed by the action id string, the same
        /// value IAction.Id returns.
        /// </summary>
        bool RemoveAction(String actionId);

        IAction GetAction(String actionId);

        bool IsExists(String actionId);
        /// <summary>
        /// Returns a set tied to one context; the overload below returns actions for a shortcut
        /// code instead.
        /// </summary>
        IActionSet GetActions(IActionContext context);
        /// <summary>
        /// Returns a plain array rather than an IActionSet, so the result carries no context; the
        /// use area narrows which actions the shortcut code is matched against.
        /// </summary>
        IAction[] GetActions(int shortcutCode, ActionUseArea useArea);

        /// <summary>
        /// Constraints are identified only by the delegate itself, so removing one means passing a
        /// delegate equal to the one added; two separately written lambdas with the same body are
        /// not equal.
        /// </summary>
        void AddVisibilityConstraint(VisibilityConstraint checker);
        void RemoveVisibilityConstraint(VisibilityConstraint checker);

        /// <summary>
        /// Returns one bool for an action in a context, from registered VisibilityConstraint
        /// delegates that each take the same action and context pair.
        /// </summary>
        bool CheckVisibilityConstraints(IAction action, IActionContext context);
    }

    /// <summary>
    /// Identifies foreign actions for a given context, to be compose inside a dynamic action
    /// </summary>
    public interface IDynamicAction
    {
        /// <summary>
        /// Computes the composed actions from the context on each call; the result is an array, not
        /// an IActionSet, so it carries no context of its own.
        /// </summary>
        IAction[] Actions(IActionContext context);
    }

    /// <summary>
    /// Answers true or false for one action in one context; instances are registered through
    /// IActionRegistry.AddVisibilityConstraint.
    /// </summary>
    public delegate bool VisibilityConstraint(IAction action, IActionContext context);

    /// <summary>
    /// Ids are string constants, each starting with '$'; because they are const, their values are
    /// copied into every assembly that uses them, so changing one requires rebuilding those
    /// callers.
    /// </summary>
    public struct StandardAction
    {
        public const string ADDNEWITEM = "$add_newitem";
        public const string COPY = "$copy";
        public const string CUT = "$cut";
        public const string PASTE = "$paste";
        public const string DELETE = "$delete";
        public const string OPEN_SOURCE = "$open_source";
        public const string GOTO_DEFINITION_DEFAULT = "$goto_definition_default";
        public const string OPEN_DIAGRAM = "$open_diagram";
        /// <summary>
        /// The value is plural ('elements') though the constant name is singular; anything matching
        /// ids by string sees the value.
        /// </summary>
        public const string SHOW_ELEMENT_ON_DIAGRAM = "$show_elements_on_diagram";
        public const string SHOW_LINK_DESTINATION_ON_DIAGRAM = "$show_link_destination_on_diagram";
        public const string ADD_AS_SHORTCUT = "$add_as_shortcut";
        public const string RENAME_ELEMENT = "$rename_element";
        public const string RENAME_DIAGRAM = "$rename_diagram";
        public const string SELECT_ELEMENT_IN_MODEL_VIEW = "$select_element_in_model_view";
        public const string TRANSFORM_TO_SOURCE = "$transform_to_source";
        public const string GENERATE_FROM_DESIGN = "$generate_from_design";
    }

    /// <summary>
    /// Group names in the same '$'-prefixed form, with the same const copying into callers as
    /// StandardAction.
    /// </summary>
    public struct StandardActionGroup
    {
        public const string DEFAULT = "$default";
        public const string CREATE = "$create";
        public const string EDIT = "$edit";
        public const string WIZARDS = "$wizards";
		public const string EXPORT = "$export";
        public const string SELECT = "$select";
        public const string SOURCE_NAVIGATION = "$source_navigation";
        /// <summary>
        /// These two group names spell 'go_to' with underscores, while the action id
        /// StandardAction.GOTO_DEFINITION_DEFAULT spells 'goto' as one word.
        /// </summary>
        public const string GOTO_DEFINITION = "$go_to_definition";
        public const string GOTO_DECLARATION = "$go_to_declaration";
    }

}

namespace Elrevia.Together.OpenAPI3.Actions.Menu {
	/// <summary>
	/// A flat indexed list; nesting comes from items whose IsSubmenu is set and whose Submenu is
	/// another IActionMenu.
	/// </summary>
	public interface IActionMenu
	{
        int Count { get; }
        IActionMenuItem this[int nIndex] { get; }
	}

	public interface IActionMenuItem
	{
        bool IsSeparator { get; }
        string Caption { get; }
        Image Icon { get; }
        int ShortcutCode { get; }
        /// <summary>
        /// The item carries its own EventHandler, whose signature fits a WinForms menu item's Click
        /// event, along with the IAction it stands for.
        /// </summary>
        EventHandler EventHandler { get; }
        IAction Action { get; }
        bool Enabled { get; }
        bool Checked { get; }
        bool IsSubmenu { get; }
        IActionMenu Submenu { get; }
	}

    /// <summary>
    /// The first overload renders a set the caller already has; the second takes only a context, so
    /// the actions come from whatever source the builder uses.
    /// </summary>
    public interface IActionMenuBuilder
    {
        IActionMenu BuildMenu(IActionSet objActionSet, IActionContext objContext);
        IActionMenu BuildMenu(IActionContext objContext);
}

}
namespace Elrevia.Together.OpenAPI3.Actions.Toolbar {
	public interface IActionToolbarItem
	{
        string Tooltip { get; }
        string ButtonText { get; }
        Image Icon { get; }
        IAction Action { get; }
	}

	/// <summary>
	/// Exposes handlers for both WinForms toolbar models, ToolBarButtonClickEventHandler for
	/// ToolBar.ButtonClick and ToolStripItemClickedEventHandler for ToolStrip.ItemClicked, so a
	/// host can attach whichever control it uses.
	/// </summary>
	public interface IActionToolbar
	{
        int Count { get; }
        IActionToolbarItem this[int nIndex] { get; }
	    ToolBarButtonClickEventHandler ToolBarButtonClickEventHandler{ get; }
        ToolStripItemClickedEventHandler ToolStripItemClickedEventHandler{ get; }

        /// <summary>
        /// Paired with the OnRefreshActionsState event, whose handler receives the toolbar, one
        /// action and an enabled flag, so a refresh can report each action separately.
        /// </summary>
        void RefreshActionsState();
        event OnRefreshActionsStateHandler OnRefreshActionsState;
    }

    public delegate void OnRefreshActionsStateHandler (IActionToolbar objSender, IAction objAction, bool enabled);

    /// <summary>
    /// Same two overload shapes as IActionMenuBuilder: one renders a given set, the other starts
    /// from a context alone.
    /// </summary>
    public interface IActionToolbarBuilder
    {
        IActionToolbar BuildToolbar(IActionSet objActionSet, IActionContext objContext);
        IActionToolbar BuildToolbar(IActionContext objContext);
    }


}
namespace Elrevia.Together.OpenAPI3.Actions.ToolBox
{
	/// <summary>
	/// The parameter named objActions is a context, not a set of actions; enablement is answered
	/// for that one context.
	/// </summary>
	public interface IToolboxAction
	{
		bool IsEnabled(IActionContext objActions);
	}

	/// <summary>
	/// SelectedPane can be set, but SelectedAction has no setter; of the members shown,
	/// IToolboxPane.Select is the one that takes an item to select.
	/// </summary>
	public interface IToolboxManager
	{
        IToolboxPane SelectedPane { get; set; }
        IAction SelectedAction { get; }
		
		/// <summary>
		/// Panes are looked up by context, and each pane reports the Diagram string it belongs to.
		/// </summary>
		IToolboxPane GetToolboxPane(IActionContext context);
	    void Refresh();
	    /// <summary>
	    /// Takes no arguments, so the manager has to know from its own state which action finished.
	    /// </summary>
	    void ActionCompleted();
	}
	
	public interface IToolboxPane
	{
		/// <summary>
		/// Diagram is a string here, while IActionContext.Diagram is a ReferenceCollection, so the
		/// two are not directly comparable.
		/// </summary>
		string Diagram { get; }
		string Caption { get; }
		IToolboxItem[] ToolboxItems { get; }
		
		void Reset();
		/// <summary>
		/// Add and Remove report success as bool, while Select and Reset return nothing;
		/// ToolboxItems returns the current items as an array.
		/// </summary>
		bool Add(IToolboxItem toolboxItem);
	    bool Remove(IToolboxItem toolboxItem);
        void Select(IToolboxItem toolboxItem);
	}
	
	public interface IToolboxItem
	{
		IAction Action { get; }
		Image Image { get; }
		string Text { get; }
	    /// <summary>
	    /// A property with no context, unlike IToolboxAction.IsEnabled, which is evaluated against
	    /// a context.
	    /// </summary>
	    bool IsEnabled { get; }
	}
}
namespace Elrevia.Together.OpenAPI3.Commands {
	public interface ICommand
	{
		void Execute();
	}
	/// <summary>
	/// Adds a Description and the undo contexts the command reports, with types from the Undo
	/// namespace.
	/// </summary>
	public interface IUndoableCommand: ICommand
	{
		string Description { get; }
		/// <summary>
		/// Returns an array, so a command can report several undo contexts or none.
		/// </summary>
		IUndoContext[] GetUndoContexts();
	}
	/// <summary>
	/// Handler taking an untyped object array; callers and handlers must agree on the order and
	/// types of its elements.
	/// </summary>
	public delegate void CommandHandler(Object[] data);
	
	/// <summary>
	/// An IUndoableCommand is also an ICommand and so could be passed to ExecuteCommand;
	/// ExecuteUndoableCommand is the entry point whose parameter type exposes Description and
	/// GetUndoContexts.
	/// </summary>
	public interface ICommandProcessor
	{
		void ExecuteCommand(ICommand cmd);
		void ExecuteUndoableCommand(IUndoableCommand cmd);
	}
}

namespace Elrevia.Together.OpenAPI3.Config {

    /// <summary>
    /// Numbering starts at 1, so default(AutoAllNoneSelector), which is 0, names no member; an
    /// unset field of this type reads as 0, not Automatic.
    /// </summary>
    public enum AutoAllNoneSelector
    {
        Automatic = 1,
        All,
        None
    }
    /// <summary>
    /// Attribute-name strings; NAME, TYPE, VALUE and CATEGORY match the parameter names of
    /// IDesignerConfig.CreateItem, and LEVEL matches the Level parameter of
    /// IDesignerConfigManager.CreateConfig.
    /// </summary>
    public struct CfgFileAttribute
    {
        public const String NAME = "Name";
        public const String CATEGORY = "Category";
        public const String SUBCATEGORY = "SubCategory";
        public const String DISPLAYNAME = "DisplayName";
        public const String TYPE = "Type";
        public const String ISREADONLY = "IsReadOnly";
        public const String ISBROWSABLE = "IsBrowsable";
        public const String DEFAULTVALUE = "DefaultValue";
        public const String VALUE = "Value";
        public const String LEVEL = "Level";
    };
    /// <summary>
    /// Starts at 1 like the other enums here, so a zero value is neither UML nor Language.
    /// </summary>
    public enum ClassDgrMemberFormat
    {
        UML = 1,
        Language
    }
    /// <summary>
    /// Apart from the two sentinels, members are Windows code page numbers, the kind of value
    /// System.Text.Encoding.GetEncoding(int) takes, for example UNICODE__UTF_8 = 65001.
    /// </summary>
    public enum CodePage
    {
        /// <summary>
        /// DEFAULT (-1) and UNKNOWN (-2) lie outside the 0 to 65535 range of code page numbers, so
        /// they cannot be passed on to an encoding lookup as they stand and have to be handled
        /// first.
        /// </summary>
        DEFAULT = -1,
        UNKNOWN = -2,

        //
        // Summary:
        //     Arabic (Arabic / ASMO 708)
        ARABIC__ASMO_708 = 708,
        //
        // Summary:
        //     Arabic (Arabic / DOS)
        ARABIC__DOS = 720,
        //
        // Summary:
        //     Arabic (ISO)
        ARABIC__ISO = 28596,
        //
        // Summary:
        //     Arabic (Mac)
        ARABIC__MAC = 10004,
        //
        // Summary:
        //     Arabic (Windows)
        ARABIC__WINDOWS = 1256,
        //
        // Summary:
        //     Baltic (DOS)
        BALTIC__DOS = 775,
        //
        // Summary:
        //     Baltic (ISO)
        BALTIC__ISO = 28594,
        //
        // Summary:
        //     Baltic (Windows)
        BALTIC__WINDOWS = 1257,
        //
        // Summary:
        //     Central European (DOS)
        CENTRAL_EUROPEAN__DOS = 852,
        //
        // Summary:
        //     Central European (ISO)
        CENTRAL_EUROPEAN__ISO = 28592,
        //
        // Summary:
        //     Central European (Mac)
        CENTRAL_EUROPEAN__MAC = 10029,
        //
        // Summary:
        //     Central European (Windows)
        CENTRAL_EUROPEAN__WINDOWS = 1250,
        //
        // Summary:
        //     Chinese Simplified (EUC)
        CHINESE_SIMPLIFIED__EUC = 51936,
        //
        // Summary:
        //     Chinese Simplified (GB2312)
        CHINESE_SIMPLIFIED__GB2312 = 936,
        //
        // Summary:
        //     Chinese Simplified (HZ)
        CHINESE_SIMPLIFIED__HZ = 52936,
        //
        // Summary:
        //     Chinese Simplified (Mac)
        CHINESE_SIMPLIFIED__MAC = 10008,
        //
        // Summary:
        //     Chinese Traditional (Big5)
        CHINESE_TRADITIONAL__BIG5 = 950,
        //
        // Summary:
        //     Chinese Traditional (CNS)
        CHINESE_TRADITIONAL__CNS = 20000,
        //
        // Summary:
        //     Chinese Traditional (Eten)
        CHINESE_TRADITIONAL__ETEN = 20002,
        //
        // Summary:
        //     Chinese Traditional (Mac)
        CHINESE_TRADITIONAL__MAC = 10002,
        //
        // Summary:
        //     Cyrillic (DOS)
        CYRILLIC__DOS = 866,
        //
        // Summary:
        //     Cyrillic (ISO)
        CYRILLIC__ISO = 28595,
        //
        // Summary:
        //     Cyrillic (KOI8-R)
        CYRILLIC__KOI8_R = 20866,
        //
        // Summary:
        //     Cyrillic (KOI8-U)
        CYRILLIC__KOI8_U = 21866,
        //
        // Summary:
        //     Cyrillic (Mac)
        CYRILLIC__MAC = 10007,
        //
        // Summary:
        //     Cyrillic (Windows)
        CYRILLIC__WINDOWS = 1251,
        //
        // Summary:
        //     EUROPA
        EUROPA = 29001,
        //
        // Summary:
        //     German (IA5)
        GERMAN__IA5 = 20106,
        //
        // Summary:
        //     Greek (DOS)
        GREEK__DOS = 737,
        //
        // Summary:
        //     Greek (ISO)
        GREEK__ISO = 28597,
        //
        // Summary:
        //     Greek (Mac)
        GREEK__MAC = 10006,
        //
        // Summary:
        //     Greek (Windows)
        GREEK__WINDOWS = 1253,
        //
        // Summary:
        //     Greek, Modern (DOS)
        GREEK__MODERN__DOS = 869,
        //
        // Summary:
        //     Hebrew (DOS)
        HEBREW__DOS = 862,
        //
        // Summary:
        //     Hebrew (ISO Logical)
        HEBREW__ISO_LOGICAL = 38598,
        //
        // Summary:
        //     Hebrew (ISO Visual)
        HEBREW__ISO_VISUAL = 28598,
        //
        // Summary:
        //     Hebrew (Mac)
        HEBREW__MAC = 10005,
        //
        // Summary:
        //     Hebrew (Windows)
        HEBREW__WINDOWS = 1255,
        //
        // Summary:
        //     IBM EBCDIC (Arabic)
        IBM_EBCDIC__ARABIC = 20420,
        //
        // Summary:
        //     IBM EBCDIC (Cyrillic Russian)
        IBM_EBCDIC__CYRILLIC_RUSSIAN = 20880,
        //
        // Summary:
        //     IBM EBCDIC (Cyrillic Serbian-Bulgarian)
        IBM_EBCDIC__CYRILLIC_SERBIAN_BULGARIAN = 21025,
        //
        // Summary:
        //     IBM EBCDIC (Denmark-Norway)
        IBM_EBCDIC__DENMARK_NORWAY = 20277,
        //
        // Summary:
        //     IBM EBCDIC (Denmark-Norway-Euro)
        IBM_EBCDIC__DENMARK_NORWAY_EURO = 1142,
        //
        // Summary:
        //     IBM EBCDIC (Finland-Sweden)
        IBM_EBCDIC__FINLAND_SWEDEN = 20278,
        //
        // Summary:
        //     IBM EBCDIC (Finland-Sweden-Euro)
        IBM_EBCDIC__FINLAND_SWEDEN_EURO = 1143,
        //
        // Summary:
        //     IBM EBCDIC (France-Euro)
        IBM_EBCDIC__FRANCE_EURO = 1147,
        //
        // Summary:
        //     IBM EBCDIC (Germany)
        IBM_EBCDIC__GERMANY = 20273,
        //
        // Summary:
        //     IBM EBCDIC (Germany-Euro)
        IBM_EBCDIC__GERMANY_EURO = 1141,
        //
        // Summary:
        //     IBM EBCDIC (Greek Modern)
        IBM_EBCDIC__GREEK_MODERN = 875,
        //
        // Summary:
        //     IBM EBCDIC (Greek)
        IBM_EBCDIC__GREEK = 20423,
        //
        // Summary:
        //     IBM EBCDIC (Hebrew)
        IBM_EBCDIC__HEBREW = 20424,
        //
        // Summary:
        //     IBM EBCDIC (Icelandic)
        IBM_EBCDIC__ICELANDIC = 20871,
        //
        // Summary:
        //     IBM EBCDIC (Icelandic-Euro)
        IBM_EBCDIC__ICELANDIC_EURO = 1149,
        //
        // Summary:
        //     IBM EBCDIC (International-Euro)
        IBM_EBCDIC__INTERNATIONAL_EURO = 1148,
        //
        // Summary:
        //     IBM EBCDIC (Italy)
        IBM_EBCDIC__ITALY = 20280,
        //
        // Summary:
        //     IBM EBCDIC (Italy-Euro)
        IBM_EBCDIC__ITALY_EURO = 1144,
        //
        // Summary:
        //     IBM EBCDIC (Japanese and Japanese Katakana)
        IBM_EBCDIC__JAPANESE_AND_JAPANESE_KATAKANA = 50930,
        //
        // Summary:
        //     IBM EBCDIC (Japanese and Japanese Latin)
        IBM_EBCDIC__JAPANESE_AND_JAPANESE_LATIN = 50939,
        //
        // Summary:
        //     IBM EBCDIC (Japanese and US-Canada)
        IBM_EBCDIC__JAPANESE_AND_US_CANADA = 50931,
        //
        // Summary:
        //     IBM EBCDIC (Japanese katakana)
        IBM_EBCDIC__JAPANESE_KATAKANA = 20290,
        //
        // Summary:
        //     IBM EBCDIC (Korean and Korean Extended)
        IBM_EBCDIC__KOREAN_AND_KOREAN_EXTENDED = 50933,
        //
        // Summary:
        //     IBM EBCDIC (Korean Extended)
        IBM_EBCDIC__KOREAN_EXTENDED = 20833,
        //
        // Summary:
        //     IBM EBCDIC (Multilingual Latin-2)
        IBM_EBCDIC__MULTILINGUAL_LATIN_2 = 870,
        //
        // Summary:
        //     IBM EBCDIC (Simplified Chinese)
        IBM_EBCDIC__SIMPLIFIED_CHINESE = 50935,
        //
        // Summary:
        //     IBM EBCDIC (Spain)
        IBM_EBCDIC__SPAIN = 20284,
        //
        // Summary:
        //     IBM EBCDIC (Spain-Euro)
        IBM_EBCDIC__SPAIN_EURO = 1145,
        //
        // Summary:
        //     IBM EBCDIC (Thai)
        IBM_EBCDIC__THAI = 20838,
        //
        // Summary:
        //     IBM EBCDIC (Traditional Chinese)
        IBM_EBCDIC__TRADITIONAL_CHINESE = 50937,
        //
        // Summary:
        //     IBM EBCDIC (Turkish Latin-5)
        IBM_EBCDIC__TURKISH_LATIN_5 = 1026,
        //
        // Summary:
        //     IBM EBCDIC (Turkish)
        IBM_EBCDIC__TURKISH = 20905,
        //
        // Summary:
        //     IBM EBCDIC (United Kingdom)
        IBM_EBCDIC__UK = 20285,
        //
        // Summary:
        //     IBM EBCDIC (United Kingdom-Euro)
        IBM_EBCDIC__UK_EURO = 1146,
        //
        // Summary:
        //     IBM EBCDIC (US-Canada)
        IBM_EBCDIC__US_CANADA = 37,
        //
        // Summary:
        //     IBM EBCDIC (US-Canada-Euro)
        IBM_EBCDIC__US_CANADA_EURO = 1140,
        //
        // Summary:
        //     Icelandic (DOS)
        ICELANDIC__DOS = 861,
        //
        // Summary:
        //     Icelandic (Mac)
        ICELANDIC__MAC = 10079,
        //
        // Summary:
        //     ISCII Assamese
        ISCII_ASSAMESE = 57006,
        //
        // Summary:
        //     ISCII Bengali
        ISCII_BENGALI = 57003,
        //
        // Summary:
        //     ISCII Devanagari
        ISCII_DEVANAGARI = 57002,
        //
        // Summary:
        //     ISCII Gujarathi
        ISCII_GUJARATHI = 57010,
        //
        // Summary:
        //     ISCII Kannada
        ISCII_KANNADA = 57008,
        //
        // Summary:
        //     ISCII Malayalam
        ISCII_MALAYALAM = 57009,
        //
        // Summary:
        //     ISCII Oriya
        ISCII_ORIYA = 57007,
        //
        // Summary:
        //     ISCII Panjabi
        ISCII_PANJABI = 57011,
        //
        // Summary:
        //     ISCII Tamil
        ISCII_TAMIL = 57004,
        //
        // Summary:
        //     ISCII Telugu
        ISCII_TELUGU = 57005,
        //
        // Summary:
        //     Japanese (EUC)
        JAPANESE__EUC = 51932,
        //
        // Summary:
        //     Japanese (JIS)
        JAPANESE__JIS = 50220,
        //
        // Summary:
        //     Japanese (JIS-Allow 1 byte Kana - SO/SI)
        JAPANESE__JIS_ALLOW_1_BYTE_KANA___SO_SI = 50222,
        //
        // Summary:
        //     Japanese (JIS-Allow 1 byte Kana)
        JAPANESE__JIS_ALLOW_1_BYTE_KANA = 50221,
        //
        // Summary:
        //     Japanese (Mac)
        JAPANESE__MAC = 10001,
        //
        // Summary:
        //     Japanese (Shift-JIS)
        JAPANESE__SHIFT_JIS = 932,
        //
        // Summary:
        //     Korean
        KOREAN = 949,
        //
        // Summary:
        //     Korean (EUC)
        KOREAN__EUC = 51949,
        //
        // Summary:
        //     Korean (ISO)
        KOREAN__ISO = 50225,
        //
        // Summary:
        //     Korean (Johab)
        KOREAN__JOHAB = 1361,
        //
        // Summary:
        //     Korean (Mac)
        KOREAN__MAC = 10003,
        //
        // Summary:
        //     Latin 3 (ISO)
        LATIN_3__ISO = 28593,
        //
        // Summary:
        //     Latin 9 (ISO)
        LATIN_9__ISO = 28605,
        //
        // Summary:
        //     Norwegian (IA5)
        NORWEGIAN__IA5 = 20108,
        //
        // Summary:
        //     OEM United States
        OEM_UNITED_STATES = 437,
        //
        // Summary:
        //     Swedish (IA5)
        SWEDISH__IA5 = 20107,
        //
        // Summary:
        //     Thai (Windows)
        THAI__WINDOWS = 874,
        //
        // Summary:
        //     Turkish (DOS)
        TURKISH__DOS = 857,
        //
        // Summary:
        //     Turkish (ISO)
        TURKISH__ISO = 28599,
        //
        // Summary:
        //     Turkish (Mac)
        TURKISH__MAC = 10081,
        //
        // Summary:
        //     Turkish (Windows)
        TURKISH__WINDOWS = 1254,
        //
        // Summary:
        //     Unicode
        UNICODE = 1200,
        //
        // Summary:
        //     Unicode (Big-Endian)
        UNICODE__BIG_ENDIAN = 1201,
        //
        // Summary:
        //     Unicode (UTF-7)
        UNICODE__UTF_7 = 65000,
        //
        // Summary:
        //     Unicode (UTF-8)
        UNICODE__UTF_8 = 65001,
        //
        // Summary:
        //     US-ASCII
        US_ASCII = 20127,
        //
        // Summary:
        //     Vietnamese (Windows)
        VIETNAMESE__WINDOWS = 1258,
        //
        // Summary:
        //     Western European (DOS)
        WESTERN_EUROPEAN__DOS = 850,
        //
        // Summary:
        //     Western European (IA5)
        WESTERN_EUROPEAN__IA5 = 20105,
        //
        // Summary:
        //     Western European (ISO)
        WESTERN_EUROPEAN__ISO = 28591,
        //
        // Summary:
        //     Western European (Mac)
        WESTERN_EUROPEAN__MAC = 10000,
        //
        // Summary:
        //     Western European (Windows)
        WESTERN_EUROPEAN__WINDOWS = 1252
    }
    /// <summary>
    /// Category captions contain spaces and do not match the prefixes used in ConfigOptionName:
    /// VIEW_MANAGEMENT is 'View Management' while its options start with 'ViewManag.', so a
    /// category cannot be derived from an option name by string matching.
    /// </summary>
    public struct ConfigOptionCategory
    {
        public const String GENERAL = "General";
        public const String DIAGRAM = "Diagram";
        public const String UML_SPECIFIC = "UML Specific";
        public const String VIEW_MANAGEMENT = "View Management";
        public const String SOURCE_CODE = "Source Code";
        public const String MODEL_VIEW = "Model View";
        public const String PRINT = "Print";
        public const String GENDOC = "Generate Documentation";
        public const String SDR = "Sequence Diagram Roundtrip";
        public const String LAYOUT = "Layout";
        public const String REQUIREMENTS = "Requirements";
    };
    /// <summary>
    /// Several values differ from what their constant names suggest, so code should use the
    /// constants rather than rebuild keys from the names.
    /// </summary>
    public struct ConfigOptionName
    {
        //General
        public const String GENERAL_DELETECONFIRMATION = "General.DeleteConfirmation";
        public const String GENERAL_ADDTGSUPPORTFOROPENED = "General.AddTgSupportForOpenedProjects";
        public const String GENERAL_ADDTGSUPPORTFORNEW = "General.AddTgSupportForNewProjects";
        public const String GENERAL_OPENLASTOPENEDDIAGRAMS = "General.OpenLastOpenedDiagrams";
        public const String GENERAL_MDLSUPPORT_ROOT_FOLDER = "General.ModelSupportRootFolder";

        //Diagram
        public const String DIAGRAM_BACKGROUNDCOLOR = "Diagram.DiagramBackgroundColor";
        /// <summary>
        /// The value ends in 'UseDefaultBackground', without 'Color'.
        /// </summary>
        public const String DIAGRAM_USEDEFAULTBACKGROUNDCOLOR = "Diagram.UseDefaultBackground";
        public const String DIAGRAM_GRIDCOLOR = "Diagram.GridColor";
        public const String DIAGRAM_GRIDSTYLE = "Diagram.GridStyle";
        public const String DIAGRAM_3DLOOK = "Diagram.3DLook";
        public const String DIAGRAM_MEMBERFORMAT = "Diagram.MemberFormat";
        public const String DIAGRAM_DETAILLEVEL = "Diagram.DetailLevel";
        public const String DIAGRAM_DEFAULTFONT = "Diagram.DefaultFont";
        public const String DIAGRAM_ALPHABETSORT = "Diagram.AlphabeticallySort";
        public const String DIAGRAM_SORTBYVISIBILITY = "Diagram.SortByVisibility";
        public const String DIAGRAM_POSITIONSORT = "Diagram.PositionSort";
        /// <summary>
        /// The value is 'Diagram.ManualSort', not a key built from 'ordering'.
        /// </summary>
        public const String DIAGRAM_MANUAL_ORDERING = "Diagram.ManualSort";
        public const String DIAGRAM_GRIDHEIGHT = "Diagram.GridHeight";
        public const String DIAGRAM_GRIDWIDTH = "Diagram.GridWidth";
        public const String DIAGRAM_SNAPTOGRID = "Diagram.SnapToGrid";
        public const String DIAGRAM_SHOWGRID = "Diagram.ShowGrid";
        public const String DIAGRAM_SHOWPAGEBORDERS = "Diagram.ShowPageBorders";
        public const String DIAGRAM_SHOWINHERITANCELINKSRECTILINEAR = "Diagram.ShowInheritanceLinksRectilinear";
        public const String DIAGRAM_COMPARTMENTASLINE = "Diagram.CompartmentAsLine";
        /// <summary>
        /// A separate key from the LinksLabelsWrap flag two lines below, so wrap width and wrapping
        /// on or off are stored independently.
        /// </summary>
        public const String DIAGRAM_LINKSLABELSWRAPWIDTH = "Diagram.LinksLabelsWrapWidth";
        public const String DIAGRAM_NODESLABELSWRAP = "Diagram.NodesLabelsWrap";
        public const String DIAGRAM_LINKSLABELSWRAP = "Diagram.LinksLabelsWrap";

        //UML Specific
        public const String UML_SHOWMETA_ATTRIBUTES = "UML.ShowMetaAttributes";
        public const String UML_SHOWREFCLASSNAMES = "UML.ShowReferencedClassNames";
        public const String UML_SHOWREFCLASSESWITHFQN = "UML.ShowReferencedClassesWithFQN";
        public const String UML_SHOWIMPORTEDCLASSESWITHFQN = "UML.ShowImportedClassesWithFQN";

        //ViewManagement
        public const String VIEWMANAG_SHOWPACKAGES = "ViewManag.ShowPackages";
        public const String VIEWMANAG_SHOWCLASSES = "ViewManag.ShowClasses";
        public const String VIEWMANAG_SHOWMODULES = "ViewManag.ShowModules";
        public const String VIEWMANAG_SHOWINTERFACES = "ViewManag.ShowInterfaces";
        /// <summary>
        /// Values here are abbreviated: 'ShowStructs' here and 'ShowEnums' on the next line.
        /// </summary>
        public const String VIEWMANAG_SHOWSTRUCTURES = "ViewManag.ShowStructs";
        public const String VIEWMANAG_SHOWENUMERATIONS = "ViewManag.ShowEnums";
        public const String VIEWMANAG_SHOWDELEGATES = "ViewManag.ShowDelegates";
        public const String VIEWMANAG_SHOWEVENTS = "ViewManag.ShowEvents";
        public const String VIEWMANAG_SHOWINDEXERS = "ViewManag.ShowIndexers";
        public const String VIEWMANAG_SHOWATTRIBUTES = "ViewManag.ShowAttributes";
        public const String VIEWMANAG_SHOWPROPERTIES = "ViewManag.ShowProperties";
        public const String VIEWMANAG_SHOWOPERATIONS = "ViewManag.ShowOperations";
        public const String VIEWMANAG_SHOWSHORTCUTS = "ViewManag.ShowShortcuts";
        public const String VIEWMANAG_SHOWMEMBERS = "ViewManag.ShowMembers";
        public const String VIEWMANAG_SHOWNOTES = "ViewManag.ShowNotes";
        public const String VIEWMANAG_SHOWCONSTRAINTS = "ViewManag.ShowConstraints";
        public const String VIEWMANAG_SHOWNONPUBLICCLASSES = "ViewManag.ShowNonPublicClasses";
        public const String VIEWMANAG_SHOWNONPUBLICMEMBERS = "ViewManag.ShowNonPublicMembers";
        public const String VIEWMANAG_SHOWIMPLEMENTATIONLINKS = "ViewManag.ShowImplementationLinks";
        /// <summary>
        /// The value uses the spelling 'Generalisation', unlike the constant's 'GENERALIZATION'.
        /// </summary>
        public const String VIEWMANAG_SHOWGENERALIZATIONLINKS = "ViewManag.ShowGeneralisationLinks";
        public const String VIEWMANAG_SHOWASSOCIATIONLINKS = "ViewManag.ShowAssociationLinks";
        public const String VIEWMANAG_SHOWDEPENDENCYLINKS = "ViewManag.ShowDependencyLinks";
        public const String VIEWMANAG_SHOW_LINK_LABEL = "ViewManag.ShowLinkLabel";
        public const String VIEWMANAG_SHOW_LINK_STEREOTYPE = "ViewManag.ShowLinkStereotype";
        public const String VIEWMANAG_SHOW_LINK_CLIENT_ROLE = "ViewManag.ShowLinkClientRole";
        public const String VIEWMANAG_SHOW_LINK_SUPPLIER_ROLE = "ViewManag.ShowLinkSupplierRole";
        public const String VIEWMANAG_SHOW_LINK_CLIENT_CARDINALITY = "ViewManag.ShowLinkClientCardinality";
        public const String VIEWMANAG_SHOW_LINK_SUPPLIER_CARDINALITY = "ViewManag.ShowLinkSupplierCardinality";
        public const String VIEWMANAG_SHOW_LINK_CLIENT_REDEFINES = "ViewManag.ShowLinkClientRedefines";
        public const String VIEWMANAG_SHOW_LINK_SUPPLIER_REDEFINES = "ViewManag.ShowLinkSupplierRedefines";
        public const String VIEWMANAG_SHOW_LINK_ASSOCIATEDCLASS = "ViewManag.ShowLinkAssociatedClass";
        public const String VIEWMANAG_SHOW_LINK_SEND_TIME = "ViewManag.ShowLinkSendTime";
        public const String VIEWMANAG_SHOW_LINK_RECEIVE_TIME = "ViewManag.ShowLinkReceiveTime";
        public const String VIEWMANAG_SHOW_LINK_EVENT_NAME = "ViewManag.ShowLinkEventName";
        public const String VIEWMANAG_SHOW_LINK_CONSTRAINT = "ViewManag.ShowLinkConstraint";

        //SourceCode
        public const String SOURCECODE_AUTODEPENDENCY = "SourceCode.AutoDependency";
        public const String SOURCECODE_PROPERTYASSOCIATIONS = "SourceCode.PropertyAssociations";
        public const String SOURCECODE_NAMESPACE_FOLDERS = "SourceCode.NamespaceFolders";
        public const String SOURCECODE_FILE_ENCODING = "SourceCode.FileEncoding";
        public const String SOURCECODE_CACHE_ON = "SourceCode.CacheOn";

        //Model View
        public const String MODELVIEW_SHOWREFERENCES = "ModelView.ShowReferences";
        public const String MODELVIEW_SORTTYPE = "ModelView.SortType";
        public const String MODELVIEW_VIEWTYPE = "ModelView.ViewType";
        public const String MODELVIEW_SHOWLINKS = "ModelView.ShowLinks";

        //Print
        public const String PRINT_EMPTYPAGES = "Print.EmptyPages";
        public const String PRINT_FITTOPAGE = "Print.FitToPage";
        public const String PRINT_ZOOM = "Print.Zoom";
        public const String PRINT_FONT = "Print.Font";
        public const String PRINT_PRINTBORDER = "Print.PrintBorder";
        public const String PRINT_ORIENTATION = "Print.Orientation";
        public const String PRINT_PAPERSIZE = "Print.PaperSize";
        public const String PRINT_CUSTOMWIDTH = "Print.CustomWidth";
        public const String PRINT_CUSTOMHEIGHT = "Print.CustomHeight";
        public const String PRINT_PRINTPAGENUMBERS = "Print.PrintPageNumbers";
        public const String PRINT_PAGENUMBERSALIGN = "Print.PageNumbersAlign";
        public const String PRINT_PRINTHEADER = "Print.PrintHeader";
        public const String PRINT_HEADER = "Print.Header";
        public const String PRINT_HEADERALIGN = "Print.HeaderAlign";
        public const String PRINT_PRINTFOOTER = "Print.PrintFooter";
        public const String PRINT_FOOTER = "Print.Footer";
        public const String PRINT_FOOTERALIGN = "Print.FooterAlign";
        public const String PRINT_MARGINLEFT = "Print.MarginLeft";
        public const String PRINT_MARGINRIGHT = "Print.MarginRight";
        public const String PRINT_MARGINTOP = "Print.MarginTop";
        public const String PRINT_MARGINBOTTOM = "Print.MarginBottom";
        public const String PRINT_COMPARTMENTASLINE = "Print.CompartmentAsLine";
        public const String PRINT_EMPTYCOMPARTMENT = "Print.EmptyCompartment";
        public const String PRINT_SHADOWS = "Print.Shadows";

        //Gen Doc
        public const String GENDOC_WINDOWTITLE = "Gendoc.WindowTitle";
        /// <summary>
        /// Generate Documentation keys use the 'Gendoc.' prefix, unrelated to the category caption
        /// 'Generate Documentation'.
        /// </summary>
        public const String GENDOC_DOCTITLE = "Gendoc.DocTitle";
        public const String GENDOC_INTERNAL_BROWSER = "Gendoc.InternalBrowser";
        public const String GENDOC_NAVVIEWTYPE = "Gendoc.NavigationViewType";
        public const String GENDOC_HEADER = "Gendoc.Header";
        public const String GENDOC_FOOTER = "Gendoc.Footer";
        public const String GENDOC_BOTTOM = "Gendoc.Bottom";
        public const String GENDOC_GENERATE_TREE = "Gendoc.GenerateTree";
        public const String GENDOC_GENERATE_INDEX = "Gendoc.GenerateIndex";
        public const String GENDOC_SPLIT_INDEX = "Gendoc.SplitIndex";
        public const String GENDOC_GENERATE_USE = "Gendoc.GenerateUse";
        public const String GENDOC_GENERATE_HELP = "Gendoc.GenerateHelp";
        public const String GENDOC_GENERATE_NAVBAR = "Gendoc.GenerateNavbar";
        /// <summary>
        /// Five keys follow, one per access level name from Public to Private.
        /// </summary>
        public const String GENDOC_PUBLIC = "Gendoc.Public";
        public const String GENDOC_PROTECTED = "Gendoc.Protected";
        public const String GENDOC_PROTECTEDINTERNAL = "Gendoc.ProtectedInternal";
        public const String GENDOC_INTERNAL = "Gendoc.Internal";
        public const String GENDOC_PRIVATE = "Gendoc.Private";

        //Sequence Diagram Roundtrip
        public const String SDR_SHOW_FULL_DIAGNOSTIC = "SDR.ShowFullDiagnostic";
        /// <summary>
        /// The value is 'SDR.MaxCallNestingNum'.
        /// </summary>
        public const String SDR_MAX_CALL_NEST = "SDR.MaxCallNestingNum";
        public const String SDR_INCLUDE_SELF = "SDR.IncludeSelfMessages";
        public const String SDR_PRESERVE_EXISTING = "SDR.PreserveExistingCode";
        public const String SDR_MESSAGE_LINKS_2_PROPERTIES = "SDR.MessageLinksToProperties";
        public const String SDR_SOURCE_CODE_4_PROPERTIES = "SDR.SourceCodeForProperties";

        //Layout
        public const String LAYOUT_CURRENT_ALGORITHM = "Layout.CurrentAlgorithm";

        //ColorModelling
        public const String COLOR_MODELLING_IS_ON = "ColorModellingOn";
        /// <summary>
        /// COLOR_MODELLING_IS_ON above has no category prefix ('ColorModellingOn'), while these
        /// color-modelling keys start with 'CM.'.
        /// </summary>
        public const String CM_PARTY = "CM.Party";
        public const String CM_PLACE = "CM.Place";
        public const String CM_THING = "CM.Thing";
        public const String CM_ROLE = "CM.Role";
        public const String CM_MOMENT_INTERVAL = "CM.MomentInterval";
        public const String CM_MI_DETAIL = "CM.MIDetail";
        public const String CM_DESCRIPTION = "CM.Description";

        /// <summary>
        /// These two use the 'General.' prefix though they are declared after the color-modelling
        /// block.
        /// </summary>
        public const string INCLUDE_DIAGRAM_CONFIGS = "General.IncludeDiagramConfigs";
        public const string INCLUDE_PROJECT_CONFIGS = "General.IncludeProjectConfigs";
    };
    /// <summary>
    /// Starts at 1, so 0 is not a valid detail level.
    /// </summary>
    public enum DiagramDetail
    {
        Analysis = 1,
        Design,
        Implementation
    }
    /// <summary>
    /// Dots is 1 and Lines is 2; a zero value names neither style.
    /// </summary>
    public enum GridStyle
    {
        Dots = 1,
        Lines
    }
    /// <summary>
    /// Can be enumerated both as IEnumerable&lt;IDesignerConfigItem&gt; and as plain IEnumerable,
    /// and also indexed by name through Items; Save takes no path, so its target comes from the
    /// config itself, whose only name-like member is FullName.
    /// </summary>
    public interface IDesignerConfig : IEnumerable<IDesignerConfigItem>, IEnumerable
    {
        string FullName { get; }
        IDesignerConfigItemCollection Items { get; }
        void Save();
        IDesignerConfigItem CreateItem(String Name, Type Type, Object Value);
        /// <summary>
        /// The shorter overload omits Category; ConfigOptionCategory holds category strings of this
        /// kind.
        /// </summary>
        IDesignerConfigItem CreateItem(String Name, Type Type, Object Value, String Category);
        void DeleteItem(String Name);
    }
    public interface IDesignerConfigItem
    {
        String Name { get; }
        /// <summary>
        /// Value is typed Object, so nothing in the signature ties a stored value to the Type
        /// passed to CreateItem.
        /// </summary>
        Object Value { get; set; }
    }
    public interface IDesignerConfigItemCollection
    {
        /// <summary>
        /// Indexer by item name; ConfigOptionName holds name strings of this kind.
        /// </summary>
        IDesignerConfigItem this[String Name] { get; }
    }
    /// <summary>
    /// Configs are addressed by file name throughout, and CreateConfig also takes a Level string;
    /// RenameConfig reports success as bool while DeleteConfig returns nothing.
    /// </summary>
    public interface IDesignerConfigManager
    {
        /// <summary>
        /// Create a new IDesignerConfig and return it
        /// </summary>
        /// <param name="ConfigFileName">Config File Name</param>
        /// <param name="ParentConfig">Parent Config.</param>
        IDesignerConfig CreateConfig(String ConfigFileName, IDesignerConfig ParentConfig, String Level);
        IDesignerConfig GetConfig(String ConfigFileName);
        bool RenameConfig(String OldConfigFileName, String NewConfigFileName);
        void DeleteConfig(String ConfigFileName);
        /// <summary>
        /// Takes no arguments and returns nothing, so it acts on the manager as a whole rather than
        /// on one config file.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// getDirectory is spelled with a lower-case g and takes a PluginConfigDirectory kind, while
    /// the two other directory getters take no arguments.
    /// </summary>
    public interface IPluginConfig
    {
        String getDirectory(PluginConfigDirectory enKind);
        String GetInstallationDirectory();
        String GetApplicationUserDirectory();
    }
}
