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
/// Definition of a member, giving access to its member and its tag list, and walking the references
/// inside it through the visitReferences overloads.
/// </summary>
[JavaInterface]
[JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
public interface SciMemberDefinition : SciObject {
    SciMember getMember();
    SciTagList getTagList();
    void visitReferences(SciReferenceVisitor visitor);
    /// <summary>
    /// A null second argument binds to this overload, because null does not convert to bool.
    /// </summary>
    void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement);
    void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly);
}
}
