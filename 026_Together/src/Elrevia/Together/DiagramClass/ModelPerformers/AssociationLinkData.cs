using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  /// <summary>
  /// A source code association: the link that ClassData and the other classifiers name as their
  /// outgoing "rc:sc:AssociationLink" and that AssociationRegPropertyPerformer gives an association
  /// drawn between code elements (a field of the other class's type). In no file before: written
  /// from them, as the connector and association end data beside it (ProjectClassData.cs) and 023's
  /// MetaInfo constants name its type and family.
  /// </summary>
  public class AssociationLinkData : LinkMetaData {
    public AssociationLinkData () : base ("mf:AssociationLink", "mt:sc:AssociationLink", "Association Link", "rc:sc:AssociationLink") {}
  }
}
