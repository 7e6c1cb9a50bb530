/*
 * Registers the Delphi language support with the host's extension manager through three plugin
 * hooks. OnPreload fills a resource provider with icons. It fills a model provider with metadata
 * objects and with performers for create, property, in-place editing, child listing, link, delete
 * and paste operations, each keyed by an operation kind string, element type strings and mostly a
 * "delphi" tag, then loads both providers in one call. OnLoad loads the action, property and
 * diagram providers, and OnPostload adds a signature helper for "delphi". Every provider here uses
 * the group name "Module.LanguageSupport.Delphi".
 */
using System.Reflection;
using Elrevia.Together.DiagramInteraction.Signature;
using Elrevia.Together.LanguageSupport.Delphi.Actions;
using Elrevia.Together.LanguageSupport.Delphi.Diagram;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Children;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Delete;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Link;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Paste;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties;
using Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace;
using Elrevia.Together.LanguageSupport.Delphi.Properties;
using Elrevia.Together.LanguageSupport.MSIL.Interaction;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.ModelPerformers.Children;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.ModelPerformers.Properties;
using Elrevia.Together.ModelPerformers.Properties.Inplace;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers;

namespace Elrevia.Together.LanguageSupport.Delphi
{
	/// <summary>
	/// The plugin keeps no fields, so each hook builds fresh provider and performer objects
	/// whenever it runs.
	/// </summary>
	public class DelphiModule : TogetherPlugin
	{
		/// <summary>
		/// All metadata and performer registrations go onto the two local providers before both are
		/// handed to the manager in the final statement, so new registrations belong above that
		/// call.
		/// </summary>
		public override void OnPreload()
		{
			//------ RESOURCES ------
			ResourceExtensionProvider resourceExtensionProvider =
				new ResourceExtensionProvider("Module.LanguageSupport.Delphi", Assembly.GetExecutingAssembly());
			//Images
			resourceExtensionProvider.addImageResource("GreenSmall", "Project", "delphi", "tb_delphi_project16");
			// The module icon is registered under two style keys, GreenSmall and TransparentSmall,
			// each with its own resource name, and unlike the Project icon these calls pass no
			// "delphi" argument.
			resourceExtensionProvider.addImageResource("GreenSmall", "mt:Module", "tb_module16");
			resourceExtensionProvider.addImageResource("TransparentSmall", "mt:Module", "tran_module16");

			//------ MODEL ------
			ModelExtensionProvider modelExtensionProvider =
				new ModelExtensionProvider("Module.LanguageSupport.Delphi");
			//MetaData

			// All
			modelExtensionProvider.addMetaData(new ModuleData());
			modelExtensionProvider.addMetaData(new DefaultClassDiagramData());
			modelExtensionProvider.addMetaData(new ClassDiagramData());

			// Delphi 
			modelExtensionProvider.addMetaData(new ClassHelperData());
			modelExtensionProvider.addMetaData(new ClassOfData());
			modelExtensionProvider.addMetaData(new ProjectData());
			modelExtensionProvider.addMetaData(new PackageData());
			// Qualified lookup starts in the enclosing namespace, so this picks the StructData in
			// Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.
			modelExtensionProvider.addMetaData(new ModelPerformers.StructData());
			modelExtensionProvider.addMetaData(new ClassData());
			modelExtensionProvider.addMetaData(new AssociationClassData());
			modelExtensionProvider.addMetaData(new AssociationClassLinkAspectData());

			//Performers
			// CREATE

			//UML module
			modelExtensionProvider.addPerformer("Create", "mt:Module", "Project", null, null, "delphi", new DelphiCreateModulePerformer());
			// Class helpers and class-of types each get their own FakeCreatePerformer instance,
			// with null in the third argument where other entries give a type key.
			modelExtensionProvider.addPerformer("Create", "rc:ClassHelper", null, null, null, "delphi", new FakeCreatePerformer());
			modelExtensionProvider.addPerformer("Create", "rc:ClassOf", null, null, null, "delphi", new FakeCreatePerformer());
			// Module creation is also keyed on mt:Namespace, besides Project above, and each key
			// gets a separate DelphiCreateModulePerformer instance.
			modelExtensionProvider.addPerformer("Create", "mt:Module", "mt:Namespace", null, null, "delphi", new DelphiCreateModulePerformer());
			modelExtensionProvider.addPerformer("Create", "mt:Attribute", "mt:Module", null, null, "delphi", new CreateAttributePerformer());
			modelExtensionProvider.addPerformer("Create", "mt:Operation", "mt:Module", null, null, "delphi", new CreateOperationPerformer());
			// These two link registrations use a shorter overload with no "delphi" argument,
			// unlike the neighbouring create registrations.
			modelExtensionProvider.addPerformer("Create", "Dependency Link", "mt:Module",
												new DependencyLinkCreatePerformer());
			modelExtensionProvider.addPerformer("Create", "Association Link", "mt:Module", new CreateAssociationLinkPerformer());
			// All four generalization and implementation link kinds, in both sc and design forms,
			// map to the same interface performer class for rc:Interface, so implementation links
			// on interfaces go through that generalization performer too.
			modelExtensionProvider.addPerformer("Create", "rc:sc:GeneralizationLink", "rc:Interface", null, null, "delphi", new DelphiInterfaceCreateGeneralizationLinkPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:sc:ImplementationLink", "rc:Interface", null, null, "delphi", new DelphiInterfaceCreateGeneralizationLinkPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:design:GeneralizationLink", "rc:Interface", null, null, "delphi", new DelphiInterfaceCreateGeneralizationLinkPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:design:ImplementationLink", "rc:Interface", null, null, "delphi", new DelphiInterfaceCreateGeneralizationLinkPerformer());
			// Structs register only the design link kinds, with
			// DelphiCreateGeneralizationLinkPerformer; no sc link kind is registered for rc:Struct
			// here.
			modelExtensionProvider.addPerformer("Create", "rc:design:GeneralizationLink", "rc:Struct", null, null, "delphi", new DelphiCreateGeneralizationLinkPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:design:ImplementationLink", "rc:Struct", null, null, "delphi", new DelphiCreateGeneralizationLinkPerformer());
	
			// Create help
			modelExtensionProvider.addPerformer("Create", "rc:Property", null, null, null, "delphi", new DelphiCreatePropertyPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:Constructor", null, null, null, "delphi", new DelphiCreateConstructorPerformer());
			modelExtensionProvider.addPerformer("Create", "rc:Enum", null, null, null, "delphi", new DelphiCreateEnumPerformer());

			// C PROPERTY
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Operation", null, "delphi", new DelphiOperationPropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Attribute", null, "delphi", new DelphiAttributePropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Constructor", null, "delphi", new ConstructorPropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Property", null, "delphi", new PropertyPropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Delegate", null, "delphi", new DelphiDelegatePropertyPerformer());
			// This entry has mt:Module in the fourth argument and no "delphi" tag, unlike the
			// surrounding CProperty entries keyed on a single element type.
			modelExtensionProvider.addPerformer("CProperty", null, "rc:sc:AssociationLink", "mt:Module", new AssociationLinkPropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", null, "mt:Module", null, "delphi", new DelphiModulePropertyPerformer());
			// Keyed with "$native_project" on mt:Project and, like the association entry, without
			// the "delphi" tag.
			modelExtensionProvider.addPerformer("CProperty", "$native_project", "mt:Project", new DelphiProjectPropertyPerformer());

			// refPROPERTIES inplaces
			var delphiOperationInplacePropertyPerformer = new DelphiOperationInplacePropertyPerformer();
			// One in-place performer and one UML-params performer are shared by Operation,
			// Operator, Constructor and Destructor, so any change to either class affects all four
			// element types at once.
			var delphiOperationUmlParamsPropertyPerformer = new DelphiOperationUmlParamsPropertyPerformer();

			// Each of the four element types gets a pair of entries: a ReferenceProperty entry for
			// "$inplace_string" and a CProperty entry for "$UmlTextParams".
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Operation", null, null, "delphi", delphiOperationInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("CProperty", "$UmlTextParams", "mt:Operation", null, "delphi", delphiOperationUmlParamsPropertyPerformer);

			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Operator", null, null, "delphi", delphiOperationInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("CProperty", "$UmlTextParams", "mt:Operator", null, "delphi", delphiOperationUmlParamsPropertyPerformer);

			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Constructor", null, null, "delphi", delphiOperationInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("CProperty", "$UmlTextParams", "mt:Constructor", null, "delphi", delphiOperationUmlParamsPropertyPerformer);

			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Destructor", null, null, "delphi", delphiOperationInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("CProperty", "$UmlTextParams", "mt:Destructor", null, "delphi", delphiOperationUmlParamsPropertyPerformer);

			// Property and Attribute get only the in-place string entry; Delegate, just below,
			// gets the full pair but with its own performer classes.
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Property", null, null, "delphi", new DelphiPropertyInplacePropertyPerformer());

			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Delegate", null, null, "delphi", new DelphiDelegateInplacePropertyPerformer());
			modelExtensionProvider.addPerformer("CProperty", "$UmlTextParams", "mt:Delegate", null, "delphi", new DelegateUmlParamsPropertyPerformer());

			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Attribute", null, null, "delphi", new DelphiAttributeInplacePropertyPerformer());


			// A single class in-place performer instance serves Class, Interface, Struct and Enum,
			// while EnumValue uses the static Instance of its own performer.
			var delphiClassInplacePropertyPerformer = new DelphiClassInplacePropertyPerformer();
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Class", null, null, "delphi", delphiClassInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Interface", null, null, "delphi", delphiClassInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Struct", null, null, "delphi", delphiClassInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:Enum", null, null, "delphi", delphiClassInplacePropertyPerformer);
			modelExtensionProvider.addPerformer("ReferenceProperty", "$inplace_string", "mt:EnumValue", null, null, "delphi", EnumValueInplacePropertyPerformer.Instance);

			//Child entities
			modelExtensionProvider.addPerformer("ChildEntities", "mt:Module", "delphi", new ClassChildNodesPerformer());
			// Registered under the same kind, type and tag as ClassChildNodesPerformer on the line
			// above, so mt:Module has two ChildEntities performers.
			modelExtensionProvider.addPerformer("ChildEntities", "mt:Module", "delphi", new DelphiModuleChildLinksPerformer());
			modelExtensionProvider.addPerformer("ChildEntities", "mt:Project", "delphi", new DelphiProjectChildrenPerformer());
			modelExtensionProvider.addPerformer("ChildEntities", "mt:Namespace", "delphi", new DelphiPackageChildrenPerformer());
			
			//Links
			modelExtensionProvider.addPerformer("Link", "rc:design:AssociationLink", "mt:Module", new AssociationLinkPerformer());
			// The class helper generalization link is registered twice with separate instances:
			// here rc:ClassHelper is the third argument, and on the next line it is the fourth,
			// with null in the third.
			modelExtensionProvider.addPerformer("Link", "rc:sc:GeneralizationLink", "rc:ClassHelper", new ClassHelperGeneralizationLinkPerformer());
			modelExtensionProvider.addPerformer("Link", "rc:sc:GeneralizationLink", null, "rc:ClassHelper", new ClassHelperGeneralizationLinkPerformer());
			// PrePaste is registered with no type or language keys at all.
			modelExtensionProvider.addPerformer("PrePaste", new PrePastePerformer());

			// DELETE
			modelExtensionProvider.addPerformer("Delete", "rc:Module", null, "delphi", new UnitDeletePerformer());

			// PASTE
			modelExtensionProvider.addPerformer("PasteElement", "mt:Class", "mt:Class", "delphi", new CSClassPastePerformer());
			// One unit paste performer instance serves eight element kinds pasted with rc:Module
			// as the second key, rc:Module itself included, while mt:Class onto mt:Class uses
			// CSClassPastePerformer instead.
			var delphiUnitPastePerformer = new UnitPastTypePerformer();
			modelExtensionProvider.addPerformer("PasteElement", "rc:ClassOf", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:ClassHelper", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Class", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Interface", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Struct", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Enum", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Delegate", "rc:Module", "delphi", delphiUnitPastePerformer);
			modelExtensionProvider.addPerformer("PasteElement", "rc:Module", "rc:Module", "delphi", delphiUnitPastePerformer);

			// Both providers are loaded in a single call, after every registration above has been
			// made on them.
			ExtensionManagerAccess.Manager.Load(resourceExtensionProvider, modelExtensionProvider);
		}

		public override void OnLoad()
		{
			// The action, property and diagram providers are loaded together under the same group
			// name as in OnPreload; DiagramProvider maps rc:Module, rc:ClassHelper and rc:ClassOf
			// to viewmaps.
			ExtensionManagerAccess.Manager.Load(new DelphiActionExtensionProvider("Module.LanguageSupport.Delphi"),
												new DelphiPropertyExtensionProvider("Module.LanguageSupport.Delphi"),
												new DiagramProvider("Module.LanguageSupport.Delphi"));
		}

		/// <summary>
		/// Attaches a new SignatureHelper for the "delphi" key to the shared SignatureProcessor
		/// singleton.
		/// </summary>
		public override void OnPostload()
		{
			// signatures helpers
			SignatureProcessor.Instance.AddSignatureHelper("delphi", new SignatureHelper());
		}
	}
}
