/*
 * Declares constraint node metadata, built from a single name. Its only outgoing link is
 * ConstraintLink, which may end on any classifier kind or any member kind, including enum values
 * and properties.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  internal class ConstraintData : NodeMetaData {
    public ConstraintData () : base("Constraint") {
      addOutgoing(
        "ConstraintLink", 
        new string[] {
          "rc:Class",
          "rc:Interface",
          "rc:Struct",
          "rc:AssociationClass",
          "rc:Delegate",
          "rc:Enum",
          "rc:Module",
          "rc:Attribute",
          "rc:Constructor",
          "rc:Destructor",
          "rc:EnumValue",
          "rc:Event",
          "rc:Indexer",
          "rc:Operation",
          "rc:Property"
        }
      );
    }
  }
}
