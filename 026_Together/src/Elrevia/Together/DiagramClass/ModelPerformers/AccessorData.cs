/*
 * Declares node metadata for accessors, with no child or link rules of its own.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class AccessorData : NodeMetaData {

    public AccessorData () : base("mf:SourceCodeOperation", "mt:Accessor", "Operation", "rc:Accessor", true) {}
  }
}
