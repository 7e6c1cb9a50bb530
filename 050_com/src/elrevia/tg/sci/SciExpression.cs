/*
 * A node in an expression tree. It has an int kind, enumerable operands, a parent expression, an
 * owning object and a type, and it accepts expression visitors as well as reference visitors,
 * which can be limited to one referenced element.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciExpression : SciObject {
        int getKind();
        enums.SciExpressionEnumeration operands();
        SciExpression getParent();
        SciObject getOwner();
        SciType getType();
        System.Object accept(visitor.SciExpressionVisitor visitor);
        void visitReferences(visitor.SciReferenceVisitor visitor);
        void visitReferences(visitor.SciReferenceVisitor visitor, SciElement referencedElement);
    }
}
