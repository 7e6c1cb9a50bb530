/*
 * Declares a statement node: its int kind code, its enclosing code block and its owner. accept
 * passes the node to a SciStatementVisitor and returns an Object, and the visit methods walk the
 * node's expressions or references, optionally filtered by expression kind or referenced element.
 */
using com.ms.vjsharp.cor;
using com.tormera.openapi.sci.visitor;
using System;

namespace com.tormera.openapi.sci {
    [JavaInterfaces(new string[] { "1;com/tormera/openapi/sci/SciObject;" })]
    [JavaInterface()]
    public interface SciStatement : SciObject {
        int getKind();
        SciCodeBlock getContainingBlock();
        Object accept(SciStatementVisitor visitor);
        void visitExpressions(SciExpressionVisitor visitor);
        void visitExpressions(SciExpressionVisitor visitor, int expressionKind);
        void visitReferences(SciReferenceVisitor visitor);
        void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement);
        SciObject getOwner();
    }
}
