/*
 * Models an expression-tree node with its kind, operands, parent, owner and type, plus visitor
 * dispatch and reference walks. SciUtil climbs getParent from a reference to find the call around
 * it.
 */
namespace com.tormera.openapi.sci
{
    public interface SciExpression : SciObject
    {
        int getKind();
        com.tormera.openapi.sci.@enum.SciExpressionEnumeration operands();
        SciExpression getParent();
        SciObject getOwner();
        SciType getType();
        object accept(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor);
        void visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, SciElement referencedElement);
    }
}
