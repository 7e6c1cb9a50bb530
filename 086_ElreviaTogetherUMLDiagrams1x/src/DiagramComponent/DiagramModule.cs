/*
 * Registers the component-diagram module's extensions with the extension manager. OnPreload builds
 * a resource provider holding image entries for the diagram, components (with separate images for
 * "interface"-stereotyped ones), subsystems and supports links, plus a model provider holding
 * element metadata, and loads both. OnLoad builds a fresh model provider with create, link, paste
 * and property performers, a diagram provider with viewmaps and satellite viewmaps, an actions
 * provider and a property provider, and loads all four in one call. OnInstall loads only the
 * actions provider. Every provider is built with the same module id string.
 */
using System.Reflection;

using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Extensibility;


using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

using Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent {
	public class DiagramModule : TogetherPlugin {

		/// <summary>
		/// Loads only resources and metadata; performers, viewmaps and actions are registered in
		/// OnLoad.
		/// </summary>
		public override void OnPreload() {
			//register module resources
			ResourceExtensionProvider resourceProvider = new ResourceExtensionProvider("Module.Diagram.Component", Assembly.GetExecutingAssembly());

            //Component diagram
       		resourceProvider.addImageResource(new object[] { "TransparentLarge", "Component Diagram", "component_diagram32" });
       		// Each image entry is an object array: an image slot ("TransparentLarge", "GreenSmall"
       		// or "TransparentSmall"), the element kind, an optional property filter, and the
       		// resource name last.
       		resourceProvider.addImageResource(new object[] { "GreenSmall", "Component Diagram", "component_diagram16" });
       		resourceProvider.addImageResource(new object[] { "TransparentSmall", "Component Diagram", "tran_component_diagram16" });

            //Component
    	 	resourceProvider.addImageResource(new object[] { "TransparentLarge", "Component", "component32" });
    	 	resourceProvider.addImageResource(new object[] { "GreenSmall", "Component", "tb_component16" });
    	 	resourceProvider.addImageResource(new object[] { "TransparentSmall", "Component", "tran_component16" });

			// Entries that carry this filter as their third item apply to Component elements whose
			// @stereotype is "interface". The entries without it carry no filter.
			PropertyNameValues stereotypeInterfacePN = new PropertyNameValues("@stereotype", new string[] { "interface" });

		 	resourceProvider.addImageResource(new object[] { "TransparentLarge", "Component", stereotypeInterfacePN, "interface32" });
		 	resourceProvider.addImageResource(new object[] { "GreenSmall", "Component", stereotypeInterfacePN, "tb_component_interface16" });
		 	resourceProvider.addImageResource(new object[] { "TransparentSmall", "Component", stereotypeInterfacePN, "tran_interface16" });

            //Subsystem
            resourceProvider.addImageResource(new object[] { "TransparentLarge", "Subsystem", "subsystem32" });
            resourceProvider.addImageResource(new object[] { "GreenSmall", "Subsystem", "tb_subsystem16" });
            resourceProvider.addImageResource(new object[] { "TransparentSmall", "Subsystem", "tran_subsystem16" });

            //Supports Link
            resourceProvider.addImageResource(new object[] { "GreenSmall", "Supports Link", "tb_supports_link16" });
            
            // Uses the same module id as the resource provider, so both providers belong to one
            // module.
            ModelExtensionProvider modelProvider = new ModelExtensionProvider("Module.Diagram.Component");
            modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.DiagramComponentData());
            modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.ComponentData());
            modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.SubsystemData());
            modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.SupportsLinkData());
			
			// Project, package and design package metadata are registered here as well as the
			// diagram's own element kinds.
			modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.ProjectData());
			modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.PackageData());
			modelProvider.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.DesignPackageData());

			// Both providers go to the manager in a single Load call.
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[]{resourceProvider, modelProvider});
		}
		
		/// <summary>
		/// Builds new provider instances rather than reusing the ones from OnPreload.
		/// </summary>
		public override void OnLoad() {

			//Model properties
			ModelExtensionProvider modelProvider = new ModelExtensionProvider("Module.Diagram.Component");

            //create
            modelProvider.addPerformer(new object[]{"Create","Component", new ComponentCreatePerformer()});
			// The same performer type is registered under a one-key and a two-key form. Each
			// registration gets its own performer instance.
			modelProvider.addPerformer(new object[]{"Create","Object","Component", new ComponentCreatePerformer()});
			// Association links are registered for Object and Component only, while dependency
			// links also accept Subsystem.
			modelProvider.addPerformer(new object[]{"Create","rc:design:AssociationLink","Object", new AssociationLinkCreatePerformer()});
			modelProvider.addPerformer(new object[]{"Create","rc:design:AssociationLink","Component", new AssociationLinkCreatePerformer()});
			modelProvider.addPerformer(new object[]{"Create","rc:design:DependencyLink","Component", new DependencyLinkCreatePerformer()});
			modelProvider.addPerformer(new object[]{"Create","rc:design:DependencyLink","Subsystem", new DependencyLinkCreatePerformer()});
			modelProvider.addPerformer(new object[]{"Create","rc:design:DependencyLink","Object", new DependencyLinkCreatePerformer()});

			//link
			modelProvider.addPerformer(new object[]{"Link", "rc:design:AssociationLink", "Object", new AssociationLinkPerformer()});
			modelProvider.addPerformer(new object[]{"Link", "rc:design:AssociationLink", "Component", new AssociationLinkPerformer()});
			modelProvider.addPerformer(new object[]{"Link", "rc:design:DependencyLink", "Component", new DependencyLinkPerformer()});
			modelProvider.addPerformer(new object[]{"Link", "rc:design:DependencyLink", "Subsystem", new DependencyLinkPerformer()});
			modelProvider.addPerformer(new object[]{"Link", "rc:design:DependencyLink", "Object", new DependencyLinkPerformer()});

			//paste
			modelProvider.addPerformer(new object[]{"PasteElement","rc:design:AssociationLink", "Object", new AssociationLinkPastePerformer()});
			modelProvider.addPerformer(new object[]{"PasteElement","rc:design:AssociationLink", "Component", new AssociationLinkPastePerformer()});
			modelProvider.addPerformer(new object[]{"PasteElement","rc:design:DependencyLink", "Component", new DependencyLinkPastePerformer()});
			modelProvider.addPerformer(new object[]{"PasteElement","rc:design:DependencyLink", "Subsystem", new DependencyLinkPastePerformer()});

			//change dependency link properties
			modelProvider.addPerformer(new object[] { "CProperty", null, "rc:design:DependencyLink", new DependencyLinkPropertyPerformer() });

			// The performer receives the property name it handles, matching the "@stereotype" key
			// it is registered under.
			modelProvider.addPerformer(new object[]{ "CProperty", "@stereotype", "Component", new ComponentStereotypePropertyPerformer("@stereotype")});

			// One instance is shared by the Component, Subsystem and Supports Link name
			// registrations.
			PropertyPerformer propName = new NotEmptyElementNamePropertyPerformer();
			modelProvider.addPerformer(new object[]{"CProperty", "$name", "Component", propName});
			modelProvider.addPerformer(new object[]{"CProperty", "$name", "Subsystem", propName});
			modelProvider.addPerformer(new object[]{"CProperty", "$name", "Supports Link", propName});

			// The supports link @label reference uses a shared singleton. The ChildReferences
			// entry that follows names @label as its child property.
			modelProvider.addPerformer(new object[]{"ReferenceProperty", "@label", "Supports Link", DelegatingToEntityPropertyPerformer.Instance});
			modelProvider.addPerformer(new object[]{"ChildReferences", "Supports Link",
															new ChildPropertyReferencesPerformer(new string[]{"@label"})});

			// A component's $name reference is shown as "name:type" and parsed back by
			// ComponentExternalLabelPropertyPerformer. ChildReferences lists $name for it.
			modelProvider.addPerformer(new object[]{"ReferenceProperty", "$name", "Component", new ComponentExternalLabelPropertyPerformer()});
			modelProvider.addPerformer(new object[]{"ChildReferences", "Component",
															new ChildPropertyReferencesPerformer(new string[]{"$name"})});
			
			//Diagram properties
			DiagramExtensionProvider diagramProvider = new DiagramExtensionProvider("Module.Diagram.Component");

			// There is one viewmap per element kind, keyed by the same kind names as the image and
			// performer entries.
			diagramProvider.addViewmap(new object[]{"Component Diagram", new DiagramViewmap()});
			diagramProvider.addViewmap(new object[]{"Component", new ComponentViewmap()});
			diagramProvider.addViewmap(new object[]{"Subsystem", new SubsystemViewmap()});
			diagramProvider.addViewmap(new object[]{"Supports Link",new SupportsLinkViewmap()});

            // Components get a single $name satellite, while supports link satellites come from
            // descriptors supplied by SupportsLinkViewmap.
            diagramProvider.addSatelliteViewmap( new object[]{"$name","Component", new PropertySatelliteViewmap("$name")});
            ViewmapRegistrationUtil.addSatelliteViewmaps(diagramProvider, "Supports Link", SupportsLinkViewmap.getSatelliteViewmapDescriptors());

			//Diagram actions
			ComponentDiagramActionsExtensionProvider diagramActionProvider = new ComponentDiagramActionsExtensionProvider("Module.Diagram.Component");
			
			//Properties provider
			ComponentPropertyProvider propertyProvider = new ComponentPropertyProvider("Module.Diagram.Component");
			
			// The model, action, property and diagram providers are loaded together in one call.
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[]{modelProvider, diagramActionProvider, propertyProvider, diagramProvider});
		}

		/// <summary>
		/// Loads a fresh actions provider on its own, without the model, diagram or property
		/// providers.
		/// </summary>
		public override void OnInstall() {
			ExtensionManagerAccess.Manager.Load(new ComponentDiagramActionsExtensionProvider("Module.Diagram.Component"));
		}
	}
}
