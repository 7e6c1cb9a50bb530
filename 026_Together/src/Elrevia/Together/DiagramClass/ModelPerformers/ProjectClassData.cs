/*
 * Declares three metadata types used for association classes: the link aspect node and two link
 * kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  /// <summary>
  /// Holds the same member and nested type kinds as ClassData, except association classes and other
  /// link aspects. Besides note links, it may only start association_end links, which must end on
  /// classifier kinds.
  /// </summary>
  internal class AssociationClassLinkAspectData : NodeMetaData {
    public AssociationClassLinkAspectData () : base("mf:Classifier", "mt:Class", "AssociationClassLinkAspect", "rc:AssociationClassLinkAspect", true) {
      addChild("rc:Class");
      addChild("rc:Interface");
      addChild("rc:Struct");
      addChild("rc:Enum");
      addChild("rc:Delegate");
      addChild("rc:Attribute");
      addChild("rc:pure:Attribute");
      addChild("rc:Operation");
      addChild("rc:Operator");
      addChild("rc:Constructor");
      addChild("rc:Destructor");
      addChild("rc:Property");
      addChild("rc:Event");
      addChild("rc:Indexer");
      addOutgoing("Note Link", new string[] {"Note"});
      addOutgoing("rc:association_end", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Delegate", "rc:Enum"});
    }
  }

  internal class AssociationClassConnectorLinkData : LinkMetaData {
    /// <summary>
    /// This is the connector link kind that AssociationClassData allows from the association class
    /// to the aspect node.
    /// </summary>
    public AssociationClassConnectorLinkData () : base("mf:AssociationClassConnectorAspect", "mt:sc:AssociationClassConnectorAspect", "AssociationClassConnectorAspect", "rc:sc:AssociationClassConnectorAspect", true) {}
  }

  internal class AssociationEndLinkData : LinkMetaData {
    /// <summary>
    /// This is the link kind the aspect node starts toward classifier nodes.
    /// </summary>
    public AssociationEndLinkData () : base("mf:AssociationLinkEnd", "mt:sc:association_end", "AssociationEnd", "rc:association_end") {}
  }
}
