/*
 * Declares the actions, action infos and action groups that the class-diagram module hands to an
 * ActionExtensionProvider. Each factory method follows one pattern. It fills an
 * AbstractAction.ActionInitializer with an id, a kind, UI resource keys, use areas, an optional
 * shortcut, a priority, and the diagram and subject type names. It then passes that initializer,
 * an assembly and a group id to a concrete action class. RegisterActions adds two of these
 * actions, RegisterActionInfos binds shared action ids to type-name lists, and RegisterActionGroup
 * builds a small group tree. The static string arrays hold those type-name lists, and some fields
 * share one array by reference.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.DiagramBasics.Actions;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// Abstract and holding only static members, so it cannot be instantiated directly; callers use
	/// the three public Register methods.
	/// </summary>
	abstract class ClassDiagramActions
	{
		/// <summary>
		/// Assembly that contains ClassDiagramToolboxAction. Most factories below pass it to their
		/// action constructors; the Object node and the three link toolbox actions pass other
		/// instead.
		/// </summary>
		private static Assembly self = typeof(ClassDiagramToolboxAction).Assembly;
		/// <summary>
		/// Assembly that contains DiagramActionGroup. It is passed only by the Object,
		/// generalization, association and dependency toolbox factories.
		/// </summary>
		private static Assembly other = typeof(DiagramActionGroup).Assembly;
		/// <summary>
		/// Six element types; locationTypes below is the same array object, not a copy.
		/// </summary>
		private static string[] projectTypes = new string[] {"Class", "Interface", "Package", "Attribute", "Property", "Operation"};

		/// <summary>
		/// Assigning an array copies the reference, not the elements, so a write through either
		/// projectTypes or locationTypes is seen through both.
		/// </summary>
		private static string[] locationTypes = projectTypes ;
		/// <summary>
		/// RegisterActionInfos uses this list for $delete_from_view. shortcutDropLocationTypes
		/// refers to the same array, so $add_as_shortcut gets the same three types.
		/// </summary>
		private static string[] copyLocationTypes = new string[] {"Class", "Interface", "Package"};

		/// <summary>
		/// Twelve element, diagram and link type names. updateTypes and selectInModelTypes are
		/// aliases of this array, so $select_element_in_model_view is registered with all twelve.
		/// </summary>
		private static string[] validTypes = new string[] {"Class","Interface","Package","Attribute","Property","Operation","Object","Class Diagram","Package Diagram","Association Link","Generalization Link","Implementation Link"};
		private static string[] projectValidTypes = new string[] {"Class","Interface","Package","Project","Class Diagram","Package Diagram"};
		private static string[] openSourceLocationTypes = new string[] {"Class","Interface","Package","Project","Class Diagram","Package Diagram"};
		private static string[] shortcutDropLocationTypes = copyLocationTypes;
		private static string[] updateTypes = validTypes ;
		private static string[] selectInModelTypes = validTypes;
		/// <summary>
		/// Only the two diagram types, used for $open_diagram.
		/// </summary>
		private static string[] openDiagramTypes = new string[] {"Class Diagram", "Package Diagram"};
		/// <summary>
		/// The ten names of validTypes without the two diagram types, used for
		/// $show_elements_on_diagram.
		/// </summary>
		private static string[] showOnDiagramTypes = new string[] {"Class", "Interface", "Package", "Attribute", "Property", "Operation", "Object", "Association Link", "Generalization Link", "Implementation Link"};
		private static string[] selectInModelValidTypes = new string[] {"Class", "Interface", "Package", "Attribute", "Property", "Operation", "Object", "Class Diagram"};

		/// <summary>
		/// Adds two actions in this order: the Direct open-source action, then the class-diagram
		/// creation action.
		/// </summary>
		public static void RegisterActions(ActionExtensionProvider provider) 
		{
			provider.AddAction(DefineOpenSourceAction()) ;
			provider.AddAction(create_class_diagram()) ;
		}
		
		/// <summary>
		/// Each ActionInfo pairs a shared action id with type names. When an id applies to two
		/// diagram types, as with $paste_shortcut, $create_object, $update_diagram and $select_all,
		/// it is added once per type rather than with an array.
		/// </summary>
		public static void RegisterActionInfos(ActionExtensionProvider provider) 
		{
			// The typed null fills the second array argument, and copyLocationTypes fills the
			// first.
			provider.AddActionInfo(new ActionInfo("$delete_from_view", copyLocationTypes, (string[])null));
			provider.AddActionInfo(new ActionInfo("$paste_shortcut", "Package Diagram"));
			provider.AddActionInfo(new ActionInfo("$paste_shortcut", "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$create_object", "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$create_object", "Package Diagram"));
			// $create_note passes the same diagram type in both string positions.
			provider.AddActionInfo(new ActionInfo("$create_note", "Class Diagram", "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$create_note", "Package Diagram", "Package Diagram"));
			// $create_note_link passes a null typed as string in the first position and the
			// diagram type in the second, the reverse of the single-argument form used for
			// $paste_shortcut.
			provider.AddActionInfo(new ActionInfo("$create_note_link", (string)null, "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$create_note_link", (string)null, "Package Diagram"));
			provider.AddActionInfo(new ActionInfo("$add_as_shortcut", shortcutDropLocationTypes, (string[])null));
			provider.AddActionInfo(new ActionInfo("$open_diagram", openDiagramTypes, (string[])null));
			provider.AddActionInfo(new ActionInfo("$show_elements_on_diagram", showOnDiagramTypes, (string[])null));
			provider.AddActionInfo(new ActionInfo("$update_diagram", "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$update_diagram", "Package Diagram"));
			provider.AddActionInfo(new ActionInfo("$select_element_in_model_view", selectInModelTypes, (string[])null));
			provider.AddActionInfo(new ActionInfo("$select_all", "Class Diagram"));
			provider.AddActionInfo(new ActionInfo("$select_all", "Package Diagram"));
		}
		
		/// <summary>
		/// Builds the group tree for object-related actions; the last constructor argument names
		/// the parent. object_class_related (11) is at the top, with choose_class (1) and
		/// basic.object (2) under it, and choose_class_dynamic (1) under choose_class.
		/// </summary>
		public static void RegisterActionGroup(ActionExtensionProvider provider) 
		{
			provider.AddActionGroup(new ActionGroup("$diagram.class.object_class_related",11));
			
			// Of the four groups, only this one gets the extra true flag, a text resource key and
			// an assembly. The assembly comes from Assembly.GetExecutingAssembly(), which returns
			// the assembly of the running code, rather than from the cached self field.
			provider.AddActionGroup(new ActionGroup(
				  "$diagram.class.object_choose_class"
				, 1
			    , true
				, "text_choose_class_group"
				, Assembly.GetExecutingAssembly()
			    , "$diagram.class.object_class_related"
			));
			
			provider.AddActionGroup(new ActionGroup(
				  "$diagram.basic.object"
				, 2
			    , "$diagram.class.object_class_related"
			));
			
			provider.AddActionGroup(new ActionGroup(
				  "$diagram.class.object_choose_class_dynamic"
				, 1
			    , "$diagram.class.object_choose_class"
			));
		}
	
		/// <summary>
		/// Builds $create_package for the diagram toolbar, browser popup and main menu on class and
		/// package diagrams. It uses AddNamespaceAction, which takes no element-type string, unlike
		/// the class and interface factories.
		/// </summary>
		private static IAction AddPackageAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_package";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_package16";
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_package";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_package16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "package32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_package";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			// Keys is a flags enum, so Control (131072) OR E (69) stores 131141 as one shortcut
			// code.
			init.ShortcutCode = (int)(Keys.Control | Keys.E);
			// Menu priorities of the creation factories are 110 package, 115 class, 120 interface,
			// 124 attribute, 125 operation, 126 constructor, 127 destructor and 135 property.
			init.MenuPriority = 110;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// Four subjects; unlike AddClassAction, Class is not among them.
			init.Subjects.Add("Project");
			init.Subjects.Add("Package");
			init.Subjects.Add("Class Diagram");
			init.Subjects.Add("Package Diagram");
			
			act = new AddNamespaceAction(init, self, "$diagram.basic.create_new", "$create");
			return act;
		}
		
		/// <summary>
		/// Same layout as AddPackageAction, but Class is added to the subjects and the action class
		/// is BaseCreateCodeElementAction.
		/// </summary>
		private static IAction AddClassAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_class";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_class16";
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_class";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_class16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "class32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_class";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			// Control (131072) OR L (76) gives 131148.
			init.ShortcutCode = (int)(Keys.Control | Keys.L);
			init.MenuPriority = 115;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			init.Subjects.Add("Project");
			init.Subjects.Add("Package");
			init.Subjects.Add("Class");
			init.Subjects.Add("Class Diagram");
			init.Subjects.Add("Package Diagram");
			
			// The last argument is the element type name to create. The interface, operation,
			// attribute and property factories reuse this class with their own names.
			act = new BaseCreateCodeElementAction(init, self, "$diagram.basic.create_new", "$create", "Class");
			return act;
		}
		
		private static IAction AddInterfaceAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_interface";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_interface16";
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_interface";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_interface16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "interface32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_interface";
			// Control + Shift + L is 131072 + 65536 + 76 = 196684, so it stays distinct from the
			// Ctrl+L code of $create_class.
			init.ShortcutCode = (int)(Keys.Control | Keys.Shift | Keys.L);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 120;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			init.Subjects.Add("Project");
			init.Subjects.Add("Package");
			init.Subjects.Add("Class Diagram");
			init.Subjects.Add("Package Diagram");
			
			act = new BaseCreateCodeElementAction(init, self, "$diagram.basic.create_new", "$create", "Interface");
			return act;
		}
		
		/// <summary>
		/// No Diagrams entries are added here; the action is bound only to Class and Interface
		/// subjects and uses Ctrl+M (131072 + 77 = 131149).
		/// </summary>
		private static IAction AddOperationAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_operation";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_operation";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_operation16";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_operation16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "operation32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_operation";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.ShortcutCode = (int)(Keys.Control | Keys.M);
			init.MenuPriority = 125;
			init.Subjects.Add("Class");
			init.Subjects.Add("Interface");
			
			act = new BaseCreateCodeElementAction(init, self, "$diagram.basic.create_new", "$create", "Operation");
			return act;
		}
		
		/// <summary>
		/// Only menu text and the operation toolbar icon are set, with no shortcut and Class as the
		/// sole subject. AddConstructorAction is given no "$create" argument.
		/// </summary>
		private static IAction AddConstructorAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_constructor";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_constructor";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_operation16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 126;
			init.Subjects.Add("Class");
			
			act = new AddConstructorAction(init, self, "$diagram.basic.create_new");
			return act;
		}
	
		/// <summary>
		/// Mirrors AddConstructorAction with its own id, text and priority 127.
		/// </summary>
		private static IAction AddDestructorAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_destructor";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_destructor";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_operation16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 127;
			init.Subjects.Add("Class");
			
			act = new AddDestructorAction(init, self, "$diagram.basic.create_new");
			return act;
		}
		
		/// <summary>
		/// Class is the only subject, so unlike operations and properties it is not offered for
		/// interfaces. Ctrl+W gives 131072 + 87 = 131159.
		/// </summary>
		private static IAction AddAttributeAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_attribute";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_attribute";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_attribute16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_attribute16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "attribute32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_attribute";
			init.ShortcutCode = (int)(Keys.Control | Keys.W);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 124;
			init.Subjects.Add("Class");
			
			act = new BaseCreateCodeElementAction(init, self, "$diagram.basic.create_new", "$create", "Attribute");
			return act;
		}
		
		/// <summary>
		/// Subjects are Class and Interface; Ctrl+R gives 131072 + 82 = 131154.
		/// </summary>
		private static IAction AddPropertyAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_property";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_property";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_property16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_property16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "property32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_property";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.ShortcutCode = (int)(Keys.Control | Keys.R);
			init.MenuPriority = 135;
			init.Subjects.Add("Class");
			init.Subjects.Add("Interface");

			act = new BaseCreateCodeElementAction(init, self, "$diagram.basic.create_new", "$create", "Property");
			return act;
		}
		
		/// <summary>
		/// Unlike the element factories, this one is placed in the model popup menu and not the
		/// diagram main menu. It applies to Package and Project subjects and passes "Class Diagram"
		/// as the diagram type to BaseCreateDiagramAction under $diagram.basic.create_diagram.
		/// </summary>
		private static IAction create_class_diagram()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_class_diagram";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_add_class_diagram";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "class_diagram16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "class_diagram16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "class_diagram32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_class_diagram";
			init.UseAreas.Add(ActionUseArea.MODEL_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.MenuPriority = 50;
			init.Subjects.Add("Package");
			init.Subjects.Add("Project");
			
			act = new BaseCreateDiagramAction(init, self, "$diagram.basic.create_diagram", "Class Diagram");
			return act;
		}
		
		/// <summary>
		/// The kind is Direct rather than Menu, and only menu text is set. Subjects are the five
		/// code element types; the group is $source_navigation, and null fills the last constructor
		/// argument.
		/// </summary>
		private static IAction DefineOpenSourceAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$open_source";
			init.Kind = ActionKind.Direct;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_open_source";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.MenuPriority = 5;
			init.Subjects.Add("Class");
			init.Subjects.Add("Interface");
			init.Subjects.Add("Attribute");
			init.Subjects.Add("Operation");
			init.Subjects.Add("Property");
			
			act = new OpenSourceAction(init, self, "$source_navigation", null);
			return act;
		}
		
		/// <summary>
		/// Toolbox variant: it sets TOOLBOX_TEXT and MENU_ICON, uses DIAGRAM_TOOLBOX only, and sets
		/// ToolbarPriority instead of MenuPriority. Toolbox priorities run 10 package, 15 class, 20
		/// interface, 35 generalization, 40 association, 45 dependency and 50 object.
		/// </summary>
		private static IAction DefineCreateClassAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.tbx.create_class";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_class";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_class16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 15;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// BaseCreateNodeAction gets the same group ids and type name as the menu-based
			// $create_class, but has no subjects, only the two diagram types.
			act = new BaseCreateNodeAction(init, self, "$diagram.basic.create_new", "$create", "Class");
			return act;
		}

		private static IAction DefineCreatePackageAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.tbx.create_package";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_package";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_package16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 10;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// Uses AddNamespaceAction like $create_package, with the same group ids.
			act = new AddNamespaceAction(init, self, "$diagram.basic.create_new", "$create");
			return act;
		}

		private static IAction DefineCreateInterfaceAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.tbx.create_interface";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_interface";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_interface16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 20;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			act = new BaseCreateNodeAction(init, self, "$diagram.basic.create_new", "$create", "Interface");
			return act;
		}

		private static IAction DefineCreateObjectAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.tbx.create_object";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_object";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_object16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 50;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// The only node toolbox action built with the other assembly.
			act = new BaseCreateNodeAction(init, other, "$diagram.basic.create_new", "$create", "Object");
			return act;
		}

		/// <summary>
		/// Connector kind and BaseCreateLinkAction are used for links; the type name passed last
		/// selects the link kind.
		/// </summary>
		private static IAction DefineCreateGeneralizationLinkAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "diagram.class.tbx.create_generalization_link";
			init.Kind = ActionKind.Connector;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_generalization_link";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_generalization_link16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 35;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			act = new BaseCreateLinkAction(init, other, "$diagram.basic.create_new", "$create", "Generalization Link");
			return act;
		}

		private static IAction DefineCreateAssociationLinkAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "diagram.class.tbx.create_association_link";
			init.Kind = ActionKind.Connector;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_association_link";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_association_link16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 40;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// Same shape as the generalization factory, differing in id, resource keys, priority
			// and link type name.
			act = new BaseCreateLinkAction(init, other, "$diagram.basic.create_new", "$create", "Association Link");
			return act;
		}

		private static IAction DefineCreateDependencyLinkAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "diagram.class.tbx.create_dependency_link";
			init.Kind = ActionKind.Connector;
			init.UIDescriptor[ActionUIResource.TOOLBOX_TEXT] = "tb_text_create_dependency_link";
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_dependency_link16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBOX);
			init.ToolbarPriority = 45;
			init.Diagrams.Add("Class Diagram");
			init.Diagrams.Add("Package Diagram");
			
			// Same shape as the other link factories, with priority 45.
			act = new BaseCreateLinkAction(init, other, "$diagram.basic.create_new", "$create", "Dependency Link");
			return act;
		}
		
		/// <summary>
		/// Shares the resource keys and priority 115 of $create_class, but its only subject is
		/// Object and it has no shortcut. BaseObjectCreateAction gets null in the fourth position
		/// and "Class" last.
		/// </summary>
		private static IAction AddCreateClassForObjectAction()
		{		
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_class_for_object";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_class16";
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_class";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_class16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "class32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_class";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 115;
			init.Subjects.Add("Object");
			
			act = new BaseObjectCreateAction(init, self, "$diagram.basic.create_new", null , "Class");
			return act;
		}
		
		/// <summary>
		/// Interface counterpart of the class-for-object factory, at priority 120.
		/// </summary>
		private static IAction AddCreateInterfaceForObjectAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$create_interface_for_object";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_ICON] = "tb_interface16";
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_create_interface";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_interface16";
			init.UIDescriptor[ActionUIResource.TOOLBAR_BIG_ICON] = "interface32";
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = "label_create_interface";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_MAIN_MENU);
			init.MenuPriority = 120;
			init.Subjects.Add("Object");
			
			act = new BaseObjectCreateAction(init, self, "$diagram.basic.create_new", null , "Interface");
			return act;
		}

		/// <summary>
		/// Import, unlink and select-in-model for objects go in $diagram.basic.object, which
		/// RegisterActionGroup places under object_class_related at priority 2. Their menu
		/// priorities are 15, 10 and 12.
		/// </summary>
		private static IAction DefineImportClassAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$import_class";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_import_class";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.MenuPriority = 15;
			init.Subjects.Add("Object");
			
			act = new ImportClassAction(init, self, "$diagram.basic.object", null);
			return act;
		}
		
		/// <summary>
		/// Same shape as DefineImportClassAction, with UnlinkClassAction and priority 10.
		/// </summary>
		private static IAction DefineUnlinkClassAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$unlink_class";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_unlink_class";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.MenuPriority = 10;
			init.Subjects.Add("Object");
			
			act = new UnlinkClassAction(init, self, "$diagram.basic.object", null);
			return act;
		}
		
		/// <summary>
		/// No UI descriptor entries and no priority are set. The action goes in
		/// $diagram.class.object_choose_class, not in the choose_class_dynamic group defined under
		/// it.
		/// </summary>
		private static IAction DefineChooseClassDynamicAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.choose_class_dynamic";
			init.Kind = ActionKind.Menu;
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.Subjects.Add("Object");
			
			act = new ChooseClassDynamicAction(init, self, "$diagram.class.object_choose_class");
			return act;
		}
		
		/// <summary>
		/// Priority 1000 and the same object_choose_class group as the dynamic variant.
		/// </summary>
		private static IAction DefineChooseClassAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.choose_class";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_choose_class";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.MenuPriority = 1000;
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.Subjects.Add("Object");
			
			act = new ChooseClassAction(init, self, "$diagram.class.object_choose_class", null);
			return act;
		}
		
		/// <summary>
		/// Object-only counterpart of $select_element_in_model_view, in the $diagram.basic.object
		/// group at priority 12.
		/// </summary>
		private static IAction DefineSelectInModelViewAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.select_class_in_model_view";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_select_class_in_model_view";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.MenuPriority = 12;
			init.Subjects.Add("Object");
			
			act = new SelectInModelViewAction(init, self, "$diagram.basic.object", null);
			return act;
		}

		/// <summary>
		/// Insert-member actions go in $diagram.basic.insert. All three use bare Insert (45) with
		/// no modifier, and each has one subject of the member type it creates: Operation here,
		/// Attribute and Property below.
		/// </summary>
		private static IAction DefineAddClassOperationAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.add_operation";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_add_operation";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_operation16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			// With no modifier, the stored code is just Keys.Insert, 45.
			init.ShortcutCode = (int)Keys.Insert;
			init.MenuPriority = 10;
			init.Subjects.Add("Operation");
			
			act = new CreateMemberAction(init, self, "$diagram.basic.insert", null, "Operation");
			return act;
		}

		/// <summary>
		/// Same pattern for attributes, at priority 15.
		/// </summary>
		private static IAction DefineAddClassAttributeAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.add_attribute";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_add_attribute";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_attribute16";
			init.ShortcutCode = (int)Keys.Insert;
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.MenuPriority = 15;
			init.Subjects.Add("Attribute");
			
			act = new CreateMemberAction(init, self, "$diagram.basic.insert", null, "Attribute");
			return act;
		}

		/// <summary>
		/// Same pattern for properties, at priority 12.
		/// </summary>
		private static IAction DefineAddClassPropertyAction()
		{
			IAction act = null;
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$diagram.class.add_property";
			init.Kind = ActionKind.Menu;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = "text_add_property";
			init.UIDescriptor[ActionUIResource.TOOLBAR_ICON] = "tb_property16";
			init.UseAreas.Add(ActionUseArea.DIAGRAM_TOOLBAR);
			init.UseAreas.Add(ActionUseArea.DIAGRAM_BROWSER_POPUP_MENU);
			init.ShortcutCode = (int)Keys.Insert;
			init.MenuPriority = 12;
			init.Subjects.Add("Property");
			
			act = new CreateMemberAction(init, self, "$diagram.basic.insert", null, "Property");
			return act;
		}
	}
}
