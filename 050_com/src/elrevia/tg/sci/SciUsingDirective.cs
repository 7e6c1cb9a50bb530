/*
 * Models a using directive with a namespace name that can be read, checked via canSetNamespaceName
 * and set, plus a SciReference.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciDirective;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciUsingDirective : SciDirective {
        string getNamespaceName();
        void setNamespaceName(string newNamespaceName);
        bool canSetNamespaceName(string newNamespaceName);
        SciReference getReference();
    }
}
