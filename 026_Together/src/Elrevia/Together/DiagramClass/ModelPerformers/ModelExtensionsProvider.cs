using Elrevia.Together.DiagramClass.ModelPerformers.Properties;
using Elrevia.Together.DiagramClass.ModelPerformers.Registration;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  /// <summary>
  /// The class diagram module's model performers, loaded at load (DiagramModule.OnLoad): which
  /// registration class a code element, link or diagram takes (by its metaclass, as 052's class
  /// diagram ModelProvider registers its own), and the class diagram's own link, delete and
  /// property performers. Written from its caller and the performers beside it.
  /// </summary>
  public class ModelExtensionsProvider : ModelExtensionProvider {
    public ModelExtensionsProvider (string group) : base (group) {
      addPerformer ("GetRegistrationClass", "Class", new ClassRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Interface", new InterfaceRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Attribute", new AttributeRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Operation", new OperationRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Package", new Elrevia.Together.ModelPerformers.Properties.NamespaceRegPerformer ());
      addPerformer ("GetRegistrationClass", "Class Diagram", new ClassDiagramRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Association Link", new AssociationRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "AssociationEnd", new AssociatonEndRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Generalization Link", new GeneralizationRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Implementation Link", new ImplementationRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "Dependency Link", new DependencyRegPropertyPerformer ());
      addPerformer ("GetRegistrationClass", "AssociationClassConnectorAspect", new ConnectorRegPropertyPerformer ());

      // An association drawn from a class adds a field of the other class's type, as a unit's
      // (058's DelphiModule) does.
      addPerformer ("Create", "mt:sc:AssociationLink", "mt:Class", new Elrevia.Together.ModelPerformers.Create.CreateAssociationLinkPerformer ());
      addPerformer ("Link", "rc:design:DependencyLink", new DesignDependencyLinkPerformer ());
      addPerformer ("Delete", "rc:design:DependencyLink", new DesignDependencyLinkDeletePerformer ());
      addPerformer ("Delete", "mt:DefaultClassDiagram", new DeleteDefaultDiagramPerformer ());
      addPerformer ("CProperty", "$name", "rc:AssociationClassLinkAspect", new AssociatedClassLinkAspectPropertyPerformer ());
      // A renamed classifier's design links follow it; an association class's two halves keep one
      // name (one instance on both, whose guard stops the rename coming back).
      addPerformer ("PostProperty", "$name", "mf:Classifier", new Properties.PostNamePropertyPerformer ());
      var associationClassName = new Properties.PostAssociationClassNamePropertyPerformer ();
      addPerformer ("PostProperty", "$name", "rc:AssociationClass", associationClassName);
      addPerformer ("PostProperty", "$name", "rc:AssociationClassLinkAspect", associationClassName);
    }
  }
}
