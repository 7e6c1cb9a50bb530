/*
 * Registers the use-case diagram module with the extension manager through three TogetherPlugin
 * hooks. OnPreload supplies image resources for each element kind, plus metadata that says which
 * elements each kind may contain or link to. OnLoad registers model performers for creating
 * elements, reading and checking properties and pasting links. It also registers the viewmaps and
 * a decorator that draw each kind, and loads them together with the action and property providers.
 * OnInstall loads only the action provider. Elements are matched everywhere by metaclass strings
 * such as "Use Case", so these strings must agree across all registrations and the metadata
 * classes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase {

using System.Drawing;
using System.Reflection;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes;


public class DiagramModule : TogetherPlugin {

  /// <summary>
  /// Each image is registered under one of three styles (TransparentLarge, GreenSmall,
  /// TransparentSmall) for an element kind; here the Extends and Includes links get only a
  /// GreenSmall image.
  /// </summary>
  public override void OnPreload() {
    ResourceExtensionProvider preloadResources =
      new ResourceExtensionProvider("Module.Diagram.UseCase", Assembly.GetExecutingAssembly());
      preloadResources.addImageResource("TransparentSmall", "Actor", "actor32");
      preloadResources.addImageResource("GreenSmall", "Actor", "tb_actor16");
      preloadResources.addImageResource("TransparentSmall", "Actor", "tran_actor16");

      preloadResources.addImageResource("TransparentLarge", "Extension Point", "extension_point32");
      preloadResources.addImageResource("GreenSmall", "Extension Point", "tb_extension_point16");
      preloadResources.addImageResource("TransparentSmall", "Extension Point", "tran_extension_point16");

      preloadResources.addImageResource("TransparentLarge", "System Boundary", "system_boundary32");
      preloadResources.addImageResource("GreenSmall", "System Boundary", "tb_system_boundary16");
      preloadResources.addImageResource("TransparentSmall", "System Boundary", "tran_system_boundary16");

      preloadResources.addImageResource("TransparentLarge", "Use Case", "usecase32");
      preloadResources.addImageResource("GreenSmall", "Use Case", "tb_usecase16");
      preloadResources.addImageResource("TransparentSmall", "Use Case", "tran_usecase16");

      preloadResources.addImageResource("TransparentLarge", "Use Case Diagram", "usecase_diagram32");
      preloadResources.addImageResource("GreenSmall", "Use Case Diagram", "usecase_diagram16");
      preloadResources.addImageResource("TransparentSmall", "Use Case Diagram", "tran_usecase_diagram16");

      preloadResources.addImageResource("GreenSmall", "Extends Link", "tb_extends_link16");
      preloadResources.addImageResource("GreenSmall", "Includes Link", "tb_includes_link16");

    // One metadata object per use-case element kind, plus the project and both package kinds,
    // whose metadata lists the use-case elements they may hold as children.
    ModelExtensionProvider modelMetadata = new ModelExtensionProvider("Module.Diagram.UseCase");
      modelMetadata.addMetaData(new DiagramUseCaseData());
      modelMetadata.addMetaData(new ActorData());
      modelMetadata.addMetaData(new UseCaseData());
      modelMetadata.addMetaData(new ExtensionPointData());
      modelMetadata.addMetaData(new SystemBoundaryData());
      modelMetadata.addMetaData(new ExtendsLinkData());
      modelMetadata.addMetaData(new IncludesLinkData());
      modelMetadata.addMetaData(new GeneralizationLinkData());
      modelMetadata.addMetaData(new ProjectData());
      modelMetadata.addMetaData(new PackageData());
      modelMetadata.addMetaData(new DesignPackageData());

    // Both providers are handed to the manager in one call, after they have been fully filled.
    ExtensionManagerAccess.Manager.Load (preloadResources, modelMetadata);
  }

  /// <summary>
  /// Every provider in this module is created with the same "Module.Diagram.UseCase" key;
  /// performers are registered by operation name ("Create", "CProperty", "ReferenceProperty",
  /// "ChildReferences", "PasteElement") and element metaclass.
  /// </summary>
  public override void OnLoad() {
    ModelExtensionProvider modelResources = new ModelExtensionProvider("Module.Diagram.UseCase");
      modelResources.addPerformer("Create", "Extension Point", new CreateExtensionPointPerformer());
      modelResources.addPerformer("Create", "Extends Link", new ExtendsLinkCreatePerformer());
      modelResources.addPerformer("Create", "Includes Link", new IncludeLinkCreatePerformer());

      // Association links get the same performer class for both Actor and Use Case, each with its
      // own instance; it normalizes direction and link kind and blocks stereotype edits on
      // "communicate" links.
      modelResources.addPerformer("CProperty", null, "rc:design:AssociationLink", "Actor",
        new AssociationLinkPropertyPerformer());
      modelResources.addPerformer("CProperty", null, "rc:design:AssociationLink", "Use Case",
        new AssociationLinkPropertyPerformer());

      modelResources.addPerformer("CProperty", "$abstract", "Use Case", new BooleanPropertyPerformer("$abstract"));
      // A single instance serves the $name property of all five element kinds below.
      PropertyPerformer namePerformer = new Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.NotEmptyElementNamePropertyPerformer();
      modelResources.addPerformer("CProperty", "$name", "Use Case", namePerformer);
      modelResources.addPerformer("CProperty", "$name", "Actor", namePerformer);
      modelResources.addPerformer("CProperty", "$name", "System Boundary", namePerformer);
      modelResources.addPerformer("CProperty", "$name", "Extends Link", namePerformer);
      modelResources.addPerformer("CProperty", "$name", "Includes Link", namePerformer);

      modelResources.addPerformer("PasteElement", "rc:design:GeneralizationLink", "Actor", new GeneralizationLinkPastePerformer());

      // Color.FromArgb with three arguments gives an opaque gray (red, green and blue all 200),
      // passed to this System Boundary performer.
      modelResources.addPerformer("ReferenceProperty", "background_color", "System Boundary",
        new ColorPropertyPerformer("background_color", Color.FromArgb(200, 200, 200)));

      // Extends Link properties
      modelResources.addPerformer("ReferenceProperty", "@label", "Extends Link", DelegatingToEntityPropertyPerformer.Instance);
      modelResources.addPerformer("ReferenceProperty", "$condition", "Extends Link", DelegatingToEntityPropertyPerformer.Instance);

      // The caller's resource provider is shared by both constant-string performers below, built
      // with the keys "ExtendsLinkViewmap" and "IncludesLinkViewmap".
      IResProvider resources = ResourcesAccess.ResManager.CallerResourceProvider();
      modelResources.addPerformer("ReferenceProperty", "extend", "Extends Link",
        new Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.ConstantStringPropertyPerformer("ExtendsLinkViewmap", resources));
      // These names match the three ReferenceProperty registrations above for Extends Link
      // ("@label", "$condition", "extend"); keep the two lists aligned.
      modelResources.addPerformer("ChildReferences", "Extends Link", new ChildPropertyReferencesPerformer("@label", "$condition", "extend"));

      // Includes link properties
      modelResources.addPerformer("ReferenceProperty", "@label", "Includes Link", DelegatingToEntityPropertyPerformer.Instance);
      modelResources.addPerformer("ReferenceProperty", "includes", "Includes Link",
        new Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.ConstantStringPropertyPerformer("IncludesLinkViewmap", resources));
      // Includes Link registers no condition, so its list holds just "@label" and "includes",
      // matching the registrations above.
      modelResources.addPerformer("ChildReferences", "Includes Link", new ChildPropertyReferencesPerformer("@label", "includes"));

    // Each element kind gets its drawing viewmap; the diagram itself uses the common
    // DiagramViewmap.
    DiagramExtensionProvider diagramViewmaps = new DiagramExtensionProvider("Module.Diagram.UseCase");
      diagramViewmaps.addViewmap("Use Case Diagram", new Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes.DiagramViewmap());
      diagramViewmaps.addViewmap("Actor", new ActorViewmap());
      diagramViewmaps.addViewmap("Use Case", new UseCaseViewmap());
      // Extension points use the generic SimpleInnerNodeViewmap; UseCaseData declares them as use
      // case children.
      diagramViewmaps.addViewmap("Extension Point", new SimpleInnerNodeViewmap());
      diagramViewmaps.addViewmap("System Boundary", new SystemBoundaryViewmap());
      diagramViewmaps.addViewmap("Extends Link", new ExtendsLinkViewmap());
      diagramViewmaps.addViewmap("Includes Link", new IncludesLinkViewmap());
      // Satellite viewmaps come from each link viewmap's static descriptor list and are added
      // under the same link metaclass after its main viewmap.
      ViewmapRegistrationUtil.addSatelliteViewmaps(diagramViewmaps, "Extends Link", ExtendsLinkViewmap.getSatelliteViewmapDescriptors());
      ViewmapRegistrationUtil.addSatelliteViewmaps(diagramViewmaps, "Includes Link", IncludesLinkViewmap.getSatelliteViewmapDescriptors());

      // The ShortcutIcon decorator is registered for Use Case only.
      diagramViewmaps.addDecorator("ShortcutIcon", "Use Case", new UseCaseShortcutDecorator());

    // Model performers, a new actions provider, the property provider and the viewmaps are loaded
    // in one call.
    ExtensionManagerAccess.Manager.Load (modelResources,
                                         new UseCaseDiagramActionsExtensionProvider("Module.Diagram.UseCase"),
                                         new UseCaseDiagramPropertyProvider("Module.Diagram.UseCase"),
                                         diagramViewmaps);
  }

  /// <summary>
  /// Install loads only a fresh actions provider, separate from the one created in OnLoad.
  /// </summary>
  public override void OnInstall() {
       ExtensionManagerAccess.Manager.Load(new UseCaseDiagramActionsExtensionProvider("Module.Diagram.UseCase"));
  }
}

}
