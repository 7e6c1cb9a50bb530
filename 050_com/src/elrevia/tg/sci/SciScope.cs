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
/// <summary>
/// Scope listing the elements declared in it and walking its references, expressions and statements
/// with visitors; the int overloads take a plain int kind, and isDeleted reports whether the scope
/// has been deleted.
/// </summary>
[JavaInterface]
[JavaInterfaces("2;com/elrevia/tg/sci/SciContainer;com/elrevia/tg/sci/SciObject;")]
public interface SciScope : SciContainer, SciObject {
    SciElementEnumeration declaredElements();
    void visitReferences(SciReferenceVisitor visitor);
    void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement);
    void visitExpressions(SciExpressionVisitor visitor);
    void visitExpressions(SciExpressionVisitor visitor, int expressionKind);
    void visitStatements(SciStatementVisitor visitor);
    void visitStatements(SciStatementVisitor visitor, int statementKind);
    bool isDeleted();
}
}
