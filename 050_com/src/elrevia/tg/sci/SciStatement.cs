/*
 * Base for statements: each gives an int kind, its containing code block, its owner and its
 * labels, accepts a statement visitor, and takes expression and reference visitors; with using
 * System in place, Object in accept's return type is System.Object.
 */
using System;
//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
//</if>
namespace com.elrevia.tg.sci {
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciStatement : SciObject {
    int getKind();
    SciCodeBlock getContainingBlock();
    Object accept(SciStatementVisitor visitor);
    void visitExpressions(SciExpressionVisitor visitor);
    void visitExpressions(SciExpressionVisitor visitor, int expressionKind);
    void visitReferences(SciReferenceVisitor visitor);
    void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement);
    SciObject getOwner();
    SciObjectEnumeration getLabelsList();
}
}
