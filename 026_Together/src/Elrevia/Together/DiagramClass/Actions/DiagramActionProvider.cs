/*
 * Registers the actions offered on class and package diagrams. The constructor hands both diagram
 * type names to the base provider. Initialize then adds one IAction per builder method.
 * PostInitialization attaches ActionInfo entries for action ids that none of these builders
 * create. Each builder fills one or two ActionUIDescriptor objects with resource text and icons,
 * collects use areas, diagram types and subject kinds on an ActionInitializer, and wraps that
 * initializer in a concrete action class. The static string arrays at the end list the subject
 * kinds for the shared ids, and the runtime fills them before any instance constructor runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.DiagramClass.Actions;
using System.Collections.Generic;
using Elrevia.Together.DiagramBasics;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// Provider tied to the "Class Diagram" and "Package Diagram" names. AddAction and
	/// AddActionInfo are not declared here; they come from BaseActionExtensionProvider, and every
	/// registration in this class goes through them.
	/// </summary>
	class DiagramActionProvider : BaseActionExtensionProvider 
	{
		/// <summary>
		/// The array passed to the base lists the diagram type names this provider serves. The same
		/// spellings reappear in Diagrams, Subjects, ActionInfo arguments and
		/// BaseCreateDiagramAction below, so renaming a diagram type means changing every
		/// occurrence.
		/// </summary>
		public DiagramActionProvider() : 
			base(new[] {"Class Diagram", "Package Diagram"})
		{
			// The builders run before PostInitialization, so every IAction is added before any
			// ActionInfo entry. PostInitialization reads the static subject arrays, and those are
			// already assigned when this constructor runs, because static initializers complete
			// before the first instance is created.
			Initialize();
			PostInitialization();
		}
		
		/// <summary>
		/// Calls each builder once and registers its result. The call sequence here, not the order
		/// in which the builders are declared, fixes the order of the AddAction calls. A new action
		/// needs both a builder and a line here, or it is never registered.
		/// </summary>
		private void Initialize()
		{
			AddAction(BuildCreatePackage());
			AddAction(BuildCreateClass());
			AddAction(BuildCreateInterface());
			AddAction(BuildCreateStruct());
			AddAction(BuildCreateEnum());
			AddAction(BuildCreateDelegate());
			AddAction(BuildCreateAttribute());
			AddAction(BuildCreateOperation());
			AddAction(BuildCreateConstructor());
			AddAction(BuildCreateStaticConstructor());
			AddAction(BuildCreateDestructor());
			AddAction(BuildCreateProperty());
			AddAction(BuildCreateIndexer());
			AddAction(BuildCreateEnumValue());
			AddAction(BuildCreateEvent());
			// Open-source, class-diagram creation, model-view selection and the lollipop action
			// sit between the create builders and the insert builders. Initialize lists them in
			// that position.
			AddAction(BuildOpenSource());
			AddAction(BuildCreateClassDiagram());
			AddAction(BuildSelectClassInModelView());
			// The six insert actions (attribute, operation, property, event, indexer, constructor)
			// differ from the create actions above: each lists a single member kind as its
			// subject.
			AddAction(BuildAddAttribute());
			AddAction(BuildAddOperation());
			AddAction(BuildAddProperty());
			AddAction(BuildAddEvent());
			AddAction(BuildAddIndexer());
			AddAction(BuildAddConstructor());
			AddAction(BuildLollyPop());
			AddAction(BuildCreateModule());
			AddAction(BuildCreateSubroutine());
			// The delegate-as-function builder is registered last, after the module and subroutine
			// builders.
			AddAction(BuildCreateDelegateAsFunction());
		}

		/// <summary>
		/// Attaches ActionInfo entries keyed by ids such as "$cut" and "$create_object". None of
		/// these ids is built by the builders in this class. Three argument shapes are used: an id
		/// with a subject array, an id with one or two diagram names, and an id with a
		/// UIDescriptorInfo.
		/// </summary>
		private void PostInitialization()
		{
			// The typed null ICollection selects the overload that takes a subject array plus a
			// collection. On the next line, CopySubjects is the same array object as CutSubjects,
			// so cut and copy share one list.
			AddActionInfo(new ActionInfo("$cut", CutSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$copy", CopySubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$delete", DeleteSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$paste", PasteSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$add_newitem", AddNewItemSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$delete_from_view", DeleteFromViewSubjects, (ICollection)null));
            // The string overload names a diagram type for the id. "$paste_shortcut",
            // "$create_object", "$update_diagram" and "$select_all" are each added once per
            // diagram type.
            AddActionInfo(new ActionInfo("$paste_shortcut", "Package Diagram"));
            AddActionInfo(new ActionInfo("$paste_shortcut", "Class Diagram"));
            AddActionInfo(new ActionInfo("$create_object", "Class Diagram"));
            AddActionInfo(new ActionInfo("$create_object", "Package Diagram"));
            // The diagram name is passed twice here. The "$create_note_link" entries below pass a
            // null first argument and the diagram name second, and the (string)null cast steers
            // that call to the string overload rather than the ICollection one.
            AddActionInfo(new ActionInfo("$create_note", "Class Diagram", "Class Diagram"));
            AddActionInfo(new ActionInfo("$create_note", "Package Diagram", "Package Diagram"));
            AddActionInfo(new ActionInfo("$create_note_link", (string)null, "Class Diagram"));
            AddActionInfo(new ActionInfo("$create_note_link", (string)null, "Package Diagram"));
            // AddAsShortcutSubjects is the DeleteFromViewSubjects array, so both ids cover the
            // same six type kinds, Class through Delegate.
            AddActionInfo(new ActionInfo("$add_as_shortcut", AddAsShortcutSubjects, (ICollection)null));
            // OpenDiagramSubjects contains only the two diagram kinds this provider serves.
            AddActionInfo(new ActionInfo("$open_diagram", OpenDiagramSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$show_elements_on_diagram", ShowElementsSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$show_link_destination_on_diagram", ShowLinkDestinationSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$rename_element", RenameSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$update_diagram", "Class Diagram"));
            AddActionInfo(new ActionInfo("$update_diagram", "Package Diagram"));
            // SelectInModelViewSubjects is the DeleteSubjects array, so selection covers the same
            // 21 kinds as deletion, links and diagrams included.
            AddActionInfo(new ActionInfo("$select_element_in_model_view", SelectInModelViewSubjects, (ICollection)null));
            AddActionInfo(new ActionInfo("$select_all", "Class Diagram"));
            AddActionInfo(new ActionInfo("$select_all", "Package Diagram"));
            // These two calls pass only an id and a subject array. HideSubjects leaves out the two
            // diagram kinds, while ShowHideSubjects is the DeleteSubjects array and so includes
            // them.
            AddActionInfo(new ActionInfo("$hide", HideSubjects));
            AddActionInfo(new ActionInfo("$show_hide", ShowHideSubjects));
            
            // One variable is reused, but a new UIDescriptorInfo is created before each
            // AddActionInfo call, so no two entries share a descriptor object.
            IUIDescriptorInfo descriptor;
            // Every descriptor in this block is an AfterAction descriptor for the main menu. The
            // last argument depends on the id: 50 for "$create_object", 35 for generalization, 40
            // for association and 45 for dependency. It is the same for both diagram types.
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Class Diagram", 50);
            AddActionInfo(new ActionInfo("$create_object", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Package Diagram", 50);
            AddActionInfo(new ActionInfo("$create_object", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Class Diagram", 35);
            // Generalization is registered for the class diagram here and for the package diagram
            // on the next pair of lines. Each pair builds its descriptor first, then adds the
            // entry.
            AddActionInfo(new ActionInfo("$create_generalization_link", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Package Diagram", 35);
            AddActionInfo(new ActionInfo("$create_generalization_link", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Class Diagram", 40);
            AddActionInfo(new ActionInfo("$create_association_link", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Package Diagram", 40);
            AddActionInfo(new ActionInfo("$create_association_link", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Class Diagram", 45);

            // Uses the descriptor assigned just above, with 45 for the class diagram. The package
            // diagram variant follows with its own instance.
            AddActionInfo(new ActionInfo("$create_dependency_link", descriptor));
            descriptor = new UIDescriptorInfo(DescriptorInfoType.AfterAction, ActionUseArea.MainMenu, "Package Diagram", 45);
            AddActionInfo(new ActionInfo("$create_dependency_link", descriptor));
		}
		
		/// <summary>
		/// Package creation, offered from the tool area, content menu and main menu on both diagram
		/// types. Its subjects are Package and both diagram kinds. The result is an
		/// AddNamespaceAction rather than the BaseCreateCodeElementAction used for classes and
		/// interfaces.
		/// </summary>
		private IAction BuildCreatePackage()
		{
			// First descriptor, in the "$diagram.basic.create_new" group. Only the package, class,
			// interface, operation, attribute and property builders pass an extra third number;
			// the other create_new builders give two arguments.
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 165,
			131141);
			// Text, small icon and description all come from ResProvider by key. The description
			// key is reused on the second descriptor so both places show the same text.
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_package"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_package16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_package"));
			// Second descriptor, in the "$create" group, with toolbar text and a common icon. It
			// is the one bound to the main menu through SetUIDescriptor; the first descriptor goes
			// into the initializer constructor.
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 10);
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_package"));
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("tb_package16"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_package"));
			// ActionKind.Command is passed explicitly here. The open-source, select-in-model-view
			// and lollipop builders use the two-argument initializer constructor without a kind.
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_package", ActionKind.Command, descriptor);
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			// Tool, content menu and main menu are all enabled, matching the main-menu descriptor
			// bound on the previous line.
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			// Diagrams limits the diagram types the action belongs to. Subjects lists element
			// kinds, and here it includes both diagram kinds as well as Package.
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new AddNamespaceAction(initializer);
		}
		
		/// <summary>
		/// Same shape as the package builder, except that Class and Struct are also subjects and
		/// the result is a BaseCreateCodeElementAction built with the kind "Class".
		/// </summary>
		private IAction BuildCreateClass()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 135,
			131148);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_class"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_class16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_class"));
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 15);
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("tb_class16"));
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_class"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_class"));
			// Here the initializer is created after the tool descriptor is filled. The struct,
			// enum and delegate builders create it first; SetUIDescriptor is called only once both
			// exist, so either order gives the same result.
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class", ActionKind.Command, descriptor);
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			// The kind string is the only difference between this action's construction and the
			// interface builder's. Attribute, property, indexer and event builders use the same
			// class with their own kind strings.
			return new BaseCreateCodeElementAction(initializer, "Class");
		}
		
		/// <summary>
		/// Struct creation: same use areas, subjects and diagrams as class creation, with struct
		/// resources and its own action class.
		/// </summary>
		private IAction BuildCreateStruct()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			145);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_struct"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_structure"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_struct"));
			// The initializer is built before the tool descriptor here. That works because the
			// descriptor is bound only afterwards, through SetUIDescriptor.
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_struct",
			ActionKind.Command,
			descriptor);
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 21);
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("t_structure"));
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_struct"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_struct"));
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			// CreateStructAction is used here instead of BaseCreateCodeElementAction with a kind
			// string.
			return new CreateStructAction(initializer);
		}
		
		/// <summary>
		/// Mirrors the struct builder line for line, with enum resources, a different descriptor
		/// number and CreateEnumAction.
		/// </summary>
		private IAction BuildCreateEnum()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			150);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_enum"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_enum"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_enum"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enum",
			ActionKind.Command,
			descriptor);
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 22);
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("t_enum"));
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_enum"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_enum"));
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateEnumAction(initializer);
		}
		
		/// <summary>
		/// Delegate-as-function variant. It sets only the tool area and content menu, with no
		/// subjects, no diagrams and no main-menu descriptor, and wraps the initializer in
		/// CreateDelegateAction.
		/// </summary>
		private IAction BuildCreateDelegateAsFunction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			161);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_delegate_as_function"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_delegate"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_delegate_as_function"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate_as_function",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			return new CreateDelegateAction(initializer);
		}
		
		/// <summary>
		/// Unlike the function variant, this builder binds a main-menu descriptor and the usual
		/// subjects and diagrams. It wraps the initializer in CreateSubroutineDelegateAction.
		/// </summary>
		private IAction BuildCreateDelegate()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			160);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_delegate"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_delegate"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_delegate"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate",
			ActionKind.Command,
			descriptor);
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 23);
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("t_delegate"));
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_delegate"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_delegate"));
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateSubroutineDelegateAction(initializer);
		}
		
		/// <summary>
		/// Interface creation copies class creation, subjects included (Package, Class, Struct and
		/// both diagrams). Its descriptor carries a third number different from the class
		/// builder's.
		/// </summary>
		private IAction BuildCreateInterface()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			140,
			196684);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_interface"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_interface"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_interface"));
			ActionUIDescriptor toolDescriptor = new ActionUIDescriptor("$create", 20);
			toolDescriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("t_interface"));
			toolDescriptor.SetUIResourceText(ActionUIResource.ToolBarText, ResProvider.GetString("tb_text_create_interface"));
			toolDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_interface"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_interface", ActionKind.Command, descriptor);
			initializer.SetUIDescriptor(ActionUseArea.MainMenu, toolDescriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.MainMenu);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new BaseCreateCodeElementAction(initializer, "Interface");
		}
		
		/// <summary>
		/// Member-level create actions such as this one have no main-menu descriptor and no
		/// Diagrams list. Their subjects are the container kinds; operations accept Class,
		/// Interface and Struct.
		/// </summary>
		private IAction BuildCreateOperation()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			115,
			131149);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_operation"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_operation"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_operation",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Interface");
			initializer.Subjects.Add("Struct");
			return new CreateOperationAction(initializer);
		}
		
		/// <summary>
		/// Constructors accept only Class and Struct as subjects. The resource keys and the number
		/// 117 are the same ones the static constructor builder uses.
		/// </summary>
		private IAction BuildCreateConstructor()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			117);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_constructor"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_constructor"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_constructor",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			return new CreateConstructorAction(initializer);
		}
		
		/// <summary>
		/// Differs from the constructor builder only in its id, in wrapping
		/// CreateStaticConstructorAction, and in adding no subjects.
		/// </summary>
		private IAction BuildCreateStaticConstructor()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			117);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_constructor"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_constructor"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_static_constructor",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			return new CreateStaticConstructorAction(initializer);
		}
		
		/// <summary>
		/// The destructor action adds no subjects, only the tool area and content menu.
		/// </summary>
		private IAction BuildCreateDestructor()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			118);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_destructor"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_destructor"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_destructor", ActionKind.Command, descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			return new CreateDestructorAction(initializer);
		}
		
		/// <summary>
		/// Attributes are offered on Class and Struct but not Interface.
		/// BaseCreateCodeElementAction receives the kind "Attribute".
		/// </summary>
		private IAction BuildCreateAttribute()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			110,
			131159);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_attribute"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_attribute16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_attribute"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_attribute",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Struct");
			return new BaseCreateCodeElementAction(initializer, "Attribute");
		}
		
		/// <summary>
		/// Enum values go through BaseCreateNodeAction instead of BaseCreateCodeElementAction, and
		/// Enum is the only subject.
		/// </summary>
		private IAction BuildCreateEnumValue()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			111);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_enumvalue"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_enumitem"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_enumvalue"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enumvalue",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Enum");
			return new BaseCreateNodeAction(initializer, "EnumValue");
		}
		
		/// <summary>
		/// Properties accept Class, Interface and Struct, like operations, and pass the kind
		/// "Property".
		/// </summary>
		private IAction BuildCreateProperty()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			120,
			131154);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_property"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_property16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_property"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_property",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Interface");
			initializer.Subjects.Add("Struct");
			return new BaseCreateCodeElementAction(initializer, "Property");
		}
		
		/// <summary>
		/// Indexer creation uses the same three container subjects as properties, with its own
		/// resources.
		/// </summary>
		private IAction BuildCreateIndexer()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			125);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_indexer"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_indexer16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_indexer"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_indexer",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Interface");
			initializer.Subjects.Add("Struct");
			// Language is set to "csharp" here and in the event builder; no other builder in this
			// class sets it.
			initializer.Language = "csharp";
			return new BaseCreateCodeElementAction(initializer, "Indexer");
		}
		
		/// <summary>
		/// Event creation matches the indexer builder apart from its resources and the "Event"
		/// kind.
		/// </summary>
		private IAction BuildCreateEvent()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			130);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_event"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_event"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_event"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_event",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Interface");
			initializer.Subjects.Add("Struct");
			initializer.Language = "csharp";
			return new BaseCreateCodeElementAction(initializer, "Event");
		}
		
		/// <summary>
		/// Creates a diagram rather than a code element. It is grouped under
		/// "$diagram.basic.create_other_diagram", adds the MenuPop use area, and is offered on
		/// Package and Project. BaseCreateDiagramAction receives the same "Class Diagram" name
		/// passed to the base constructor.
		/// </summary>
		private IAction BuildCreateClassDiagram()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram",
			50);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_class_diagram"));
			// This single descriptor holds the small, common and big icons plus a tooltip; no
			// second descriptor is bound for this action.
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("class_diagram16"));
			descriptor.SetUIResourceImage(ActionUIResource.CommonIcon, ResProvider.GetBitmap("class_diagram16"));
			descriptor.SetUIResourceImage(ActionUIResource.BigIcon, ResProvider.GetBitmap("class_diagram32"));
			descriptor.SetUIResourceText(ActionUIResource.ToolTip, ResProvider.GetString("label_create_class_diagram"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_add_class_diagram"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class_diagram", ActionKind.Command, descriptor);
			initializer.UseAreas.Add(ActionUseArea.MenuPop);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Package");
			initializer.Subjects.Add("Project");
			return new BaseCreateDiagramAction(initializer, "Class Diagram");
		}
		
		/// <summary>
		/// Open-source navigation is grouped under "$source_navigation". Its subjects are the type
		/// and member kinds only, not Package, Object, links or diagrams.
		/// </summary>
		private IAction BuildOpenSource()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$source_navigation",
			2);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_open_source"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_goto_definition"));
			// The two-argument initializer constructor is used, so no ActionKind is given, unlike
			// the create builders.
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$open_source", descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Class");
			initializer.Subjects.Add("Interface");
			initializer.Subjects.Add("Struct");
			initializer.Subjects.Add("Enum");
			initializer.Subjects.Add("Delegate");
			initializer.Subjects.Add("Indexer");
			initializer.Subjects.Add("Event");
			initializer.Subjects.Add("EnumValue");
			initializer.Subjects.Add("Attribute");
			initializer.Subjects.Add("Operation");
			initializer.Subjects.Add("Operator");
			initializer.Subjects.Add("Constructor");
			initializer.Subjects.Add("Destructor");
			initializer.Subjects.Add("Property");
			return new OpenSourceFileAction(initializer);
		}
		
		/// <summary>
		/// Offered only on the Object kind, from the content menu and tool area.
		/// ShowInstantiatedClassAction handles it under a "$diagram.class." prefixed id.
		/// </summary>
		private IAction BuildSelectClassInModelView()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.object",
			12);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_select_class_in_model_view"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.select_class_in_model_view", descriptor);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.Subjects.Add("Object");
			return new ShowInstantiatedClassAction(initializer);
		}
		
		/// <summary>
		/// The insert builders use the "$diagram.basic.insert" group with 45 as the third argument,
		/// and list the member kind itself as the only subject. Operations get
		/// CreateOperationMemberAction; the other five pass their kind to CreateMemberAction.
		/// </summary>
		private IAction BuildAddOperation()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			10,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_operation"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_operation"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_operation",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Operation");
			return new CreateOperationMemberAction(initializer);
		}
		
		/// <summary>
		/// Constructor insert uses number 16 in the insert group. Its description reuses the
		/// create-constructor resource key.
		/// </summary>
		private IAction BuildAddConstructor()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			16,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_constructor"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_constructor"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_constructor", ActionKind.Command, descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Constructor");
			// The kind string given to CreateMemberAction matches the single subject kind, so the
			// two must change together.
			return new CreateMemberAction(initializer, "Constructor");
		}
		
		/// <summary>
		/// Event insert follows the same pattern with number 17 and the event resources.
		/// </summary>
		private IAction BuildAddEvent()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			17,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_event"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("t_event"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_event"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_event",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Event");
			return new CreateMemberAction(initializer, "Event");
		}
		
		/// <summary>
		/// Indexer insert uses number 18 and the indexer resources.
		/// </summary>
		private IAction BuildAddIndexer()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			18,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_indexer"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_indexer16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_indexer"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_indexer",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Indexer");
			return new CreateMemberAction(initializer, "Indexer");
		}
		
		/// <summary>
		/// Attribute insert uses number 15 and reuses the create-attribute description key.
		/// </summary>
		private IAction BuildAddAttribute()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			15,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_attribute"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_attribute16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_attribute"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_attribute",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Attribute");
			return new CreateMemberAction(initializer, "Attribute");
		}
		
		/// <summary>
		/// Property insert uses number 12; operation insert uses 10.
		/// </summary>
		private IAction BuildAddProperty()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.insert",
			12,
			45);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_property"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_property16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_property"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_property",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Property");
			return new CreateMemberAction(initializer, "Property");
		}
		
		/// <summary>
		/// Uses the "$default" group and sets only text and description, with no icon. It is
		/// offered in the content menu on the Interface kind.
		/// </summary>
		private IAction BuildLollyPop()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$default", 1);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_lollypop"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_lollypop"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$lollypop", descriptor);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			initializer.Subjects.Add("Interface");
			return new LollyPopAction(initializer);
		}
		
		/// <summary>
		/// Module creation lists no subjects or diagrams, only the tool area and content menu.
		/// </summary>
		private IAction BuildCreateModule()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			155);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_module"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_module16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_module"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_module",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			return new CreateModuleAction(initializer);
		}
		
		/// <summary>
		/// The resource keys say "procedure" while the id is "$create_subroutine". Like the module
		/// builder, it lists no subjects or diagrams.
		/// </summary>
		private IAction BuildCreateSubroutine()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new",
			116);
			descriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_procedure"));
			descriptor.SetUIResourceImage(ActionUIResource.SmallIcon, ResProvider.GetBitmap("tb_operation16"));
			descriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_procedure"));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_subroutine",
			ActionKind.Command,
			descriptor);
			initializer.UseAreas.Add(ActionUseArea.Tool);
			initializer.UseAreas.Add(ActionUseArea.ContentMenu);
			return new CreateSubroutineOperationAction(initializer);
		}
		/// <summary>
		/// Subject lists read by PostInitialization. Static field initializers run in textual
		/// order, so every alias below must stay after the array it copies; moving CopySubjects
		/// above CutSubjects would leave it null.
		/// </summary>
		static string[] CutSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Delegate", "Indexer", "Event", "EnumValue", "Attribute", "Property", "Operation", "Operator", "Constructor", "Destructor", "Class Diagram"};
		/// <summary>
		/// Assignment copies the reference, so Cut and Copy share one array, and changing an
		/// element through either name changes both.
		/// </summary>
		static string[] CopySubjects = CutSubjects;
		/// <summary>
		/// Six type kinds only, with no members, links or diagrams. AddAsShortcutSubjects aliases
		/// this array.
		/// </summary>
		static string[] DeleteFromViewSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Delegate"};
		/// <summary>
		/// The widest list, with 21 entries: every code kind, Object, both diagram kinds and three
		/// link kinds. SelectInModelViewSubjects and ShowHideSubjects alias it.
		/// </summary>
		static string[] DeleteSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Delegate", "Indexer", "Event", "EnumValue", "Attribute", "Property", "Operation", "Operator", "Constructor", "Destructor", "Object", "Class Diagram", "Package Diagram", "Association Link", "Generalization Link", "Implementation Link"};
		/// <summary>
		/// Paste and AddNewItem hold the same eight kinds in a different order. Both include
		/// Project, which no other list here has.
		/// </summary>
		static string[] PasteSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Project", "Class Diagram", "Package Diagram"};
		static string[] AddNewItemSubjects = new string[]{"Class", "Interface", "Struct", "Package", "Enum", "Project", "Class Diagram", "Package Diagram"};
		static string[] AddAsShortcutSubjects = DeleteFromViewSubjects;
		static string[] SelectInModelViewSubjects = DeleteSubjects;
		/// <summary>
		/// Same entries as ShowElementsSubjects but a separate array; it equals DeleteSubjects
		/// without the two diagram kinds.
		/// </summary>
		static string[] HideSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Delegate", "Indexer", "Event", "EnumValue", "Attribute", "Property", "Operation", "Operator", "Constructor", "Destructor", "Object", "Association Link", "Generalization Link", "Implementation Link"};
		static string[] OpenDiagramSubjects = new string[]{"Class Diagram", "Package Diagram"};
		static string[] ShowHideSubjects = DeleteSubjects;
		static string[] ShowElementsSubjects = new string[]{"Class", "Interface", "Package", "Struct", "Enum", "Delegate", "Indexer", "Event", "EnumValue", "Attribute", "Property", "Operation", "Operator", "Constructor", "Destructor", "Object", "Association Link", "Generalization Link", "Implementation Link"};
		/// <summary>
		/// The only list that contains "Pattern Link". It holds link kinds and nothing else.
		/// </summary>
		static string[] ShowLinkDestinationSubjects = new string[]{"Association Link", "Generalization Link", "Implementation Link", "Pattern Link"};
		/// <summary>
		/// Same set as CutSubjects, except that Operator is absent and Object is present, listed in
		/// a different order.
		/// </summary>
		static string[] RenameSubjects = new string[]{"Class", "Interface", "Struct", "Enum", "Delegate", "Indexer", "Event", "EnumValue", "Package", "Attribute", "Property", "Operation", "Constructor", "Destructor", "Object", "Class Diagram"};
	}
}
