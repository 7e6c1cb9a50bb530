/*
 * A declaration with a type, given as ITypeDecl, and a related declaration returned as a plain
 * IBaseDecl. All name, scope and position queries come from IBaseDecl.
 */
namespace com.elrevia.cbuilder.parser {
    [System.Runtime.InteropServices.GuidAttribute("A400591C-5AF9-43AB-9A31-5D2381A2D6FD")]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/IBaseDecl;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IMemberDecl : com.elrevia.cbuilder.parser.IBaseDecl {
        com.elrevia.cbuilder.parser.ITypeDecl getType();
        com.elrevia.cbuilder.parser.IBaseDecl getDefOrDecl();
    }
}
