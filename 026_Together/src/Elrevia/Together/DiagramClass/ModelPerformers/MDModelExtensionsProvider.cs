using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  /// <summary>
  /// The class diagram module's metadata, loaded at preload (DiagramModule.OnPreload): the code
  /// elements a class diagram shows, their children and links. Written from its caller, as 086's
  /// class diagram MDModelProvider loads its design metadata.
  /// </summary>
  public class MDModelExtensionsProvider : ModelExtensionProvider {
    public MDModelExtensionsProvider (string group) : base (group) {
      addMetaData (new ProjectData ());
      addMetaData (new PackageData ());
      addMetaData (new ClassData ());
      addMetaData (new InterfaceData ());
      addMetaData (new StructData ());
      addMetaData (new EnumData ());
      addMetaData (new EnumValueData ());
      addMetaData (new DelegateData ());
      addMetaData (new AttributeData ());
      addMetaData (new PureAttributeData ());
      addMetaData (new PropertyData ());
      addMetaData (new OperationData ());
      addMetaData (new OperatorData ());
      addMetaData (new ConstructorData ());
      addMetaData (new DestructorData ());
      addMetaData (new AccessorData ());
      addMetaData (new AssociationClassData ());
      addMetaData (new AssociationClassLinkAspectData ());
      addMetaData (new AssociationClassConnectorLinkData ());
      addMetaData (new AssociationEndLinkData ());
      addMetaData (new AssociationLinkData ());
      addMetaData (new ConstraintData ());
      addMetaData (new ObjectData ());
      // Diagram metadata after the elements it names as children.
      addMetaData (new ClassDiagramData ());
      addMetaData (new DefaultClassDiagramData ());
    }
  }
}
