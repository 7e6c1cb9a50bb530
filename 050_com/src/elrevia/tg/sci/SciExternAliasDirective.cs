/*
 * A directive that adds one member, its alias name as a string.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciDirective;")]
    public interface SciExternAliasDirective : SciDirective {
        System.String getAliasName();
    }
}
