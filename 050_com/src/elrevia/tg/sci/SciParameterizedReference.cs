//<if group="vdotnet">
//</if>
using com.ms.vjsharp.cor;
//<if group="vjcpp">
//</if>
//<if group="vgenjava">
using com.elrevia.tg.sci.enums;
//</if>
namespace com.elrevia.tg.sci {
/// <summary>
/// Reference that carries type parameters, with visitors for the references and expressions inside
/// it; the second visitReferences overload takes an extra SciElement argument.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciReference;")]
public interface SciParameterizedReference : SciReference {
    void visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor);
    void visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, SciElement referencedElement);
    void visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor);
}
}
