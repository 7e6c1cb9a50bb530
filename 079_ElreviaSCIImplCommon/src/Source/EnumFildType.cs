/*
 * Gives an enum field the enclosing enum as its implicit type. GetReferencedElement uses the
 * owner's owner directly when that is already a class; otherwise it asks that class part for its
 * corresponding class. The type has empty text positions, ignores adjustment and is never
 * explicitly specified.
 */
using Elrevia.SCI;
namespace Elrevia.SCI.Impl.Common.Source {
  public class EnumFildType : SourceAbstractType, SciType {
    public EnumFildType(SourceFile file, SourceObject owner)
      : base(file, owner) {
    }
    public override SciTextPositions GetPositions() { // implements SciObject
      return new SciTextPositions();
    }
    public override void AdjustNode(INode node) {
    }
    internal override void AdjustData(SourceAbstractType type) {
    }
    protected override SciElement GetReferencedElement(SciScope s) {
      if (Owner.Owner is SciClass)
        return (SciClass)Owner.Owner;
      return ((SourceClassPart)Owner.Owner).GetCorrespondingClass();
    }
    protected override bool IsTypeExplicitSpecified {
      get {
        return false;
      }
    }
  }
}
