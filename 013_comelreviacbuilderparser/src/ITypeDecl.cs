namespace com.elrevia.cbuilder.parser {
    /// <summary>
    /// A declaration that names a type: classes, enums, namespaces, typedefs and function
    /// pointers. Scopes register these under their names with putTypeName.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/IBaseDecl;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ITypeDecl : com.elrevia.cbuilder.parser.IBaseDecl {
    }
}
