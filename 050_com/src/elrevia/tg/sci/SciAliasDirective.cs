/*
 * A directive that binds a name to a namespace or type name. Both strings have a getter, a setter
 * and a can-set check that takes the same argument, and a reference object is also exposed.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciDirective;")]
    public interface SciAliasDirective : SciDirective {
        System.String getName();
        void setName(System.String name);
        bool canSetName(System.String name);
        System.String getNamespaceOrTypeName();
        void setNamespaceOrTypeName(System.String newNamespaceOrTypeName);
        bool canSetNamespaceOrTypeName(System.String newNamespaceOrTypeName);
        SciReference getReference();
    }
}
