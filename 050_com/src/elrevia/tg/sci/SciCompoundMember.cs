/*
 * A member that is also a container of objects and can enumerate its accessors. Its type can be
 * read, checked with canSetType and then changed.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/tg/sci/SciMember;com/elrevia/tg/sci/SciContainer;")]
    public interface SciCompoundMember : SciMember, SciContainer {
        enums.SciAccessorEnumeration accessors();
        SciType getType();
        void setType(SciType type);
        bool canSetType(SciType type);
    }
}
