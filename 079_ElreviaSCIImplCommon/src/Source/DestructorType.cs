/*
 * Stands for a destructor's type, which has no written form. Adjusting it from a node or from
 * another type changes nothing, it never counts as explicitly specified, and it resolves to no
 * element.
 */
using Elrevia.SCI;
namespace Elrevia.SCI.Impl.Common.Source {
  public class DestructorType : SourceAbstractType {
    public DestructorType(SourceFile file, SourceObject owner)
      : base(file, owner) {
    }
    protected override SciElement GetReferencedElement(SciScope s) {
      return null;
    }
    protected override bool IsTypeExplicitSpecified {
      get {
        return false;
      }
    }
    protected override SciTypeKind GetKind() {
      return base.GetKind();
    }
    public override void AdjustNode(INode node) {
    }
    internal override void AdjustData(SourceAbstractType type) {
    }
  }
}
