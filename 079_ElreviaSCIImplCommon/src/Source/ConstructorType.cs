/*
 * Represents a constructor's implicit type. It ignores node and data adjustment, never counts as
 * explicitly written, and resolves to the class that the owner's owning class part corresponds to.
 */
using Elrevia.SCI;
namespace Elrevia.SCI.Impl.Common.Source {
  public class ConstructorType : SourceAbstractType {
    internal ConstructorType(SourceFile file, SourceObject owner)
      : base(file, owner) {
    }
    public override void AdjustNode(INode node) {
    }
    internal override void AdjustData(SourceAbstractType type) {
    }
    protected override SciElement GetReferencedElement(SciScope s) {
      return ((SciClassPart)Owner.Owner).CorrespondingClass;
    }
    protected override bool IsTypeExplicitSpecified {
      get {
        return false;
      }
    }
  }
}
