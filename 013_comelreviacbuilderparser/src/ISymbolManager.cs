/*
 * Tracks scopes while parsing. The open methods create a block, class or namespace scope under a
 * given parent and return its concrete declaration, and closeScope ends the current scope. Lookups
 * resolve names to scopes, from the current, global or a fully scoped name, and test whether a
 * name is a type or a constructor.
 */
namespace com.elrevia.cbuilder.parser {
    [System.Runtime.InteropServices.GuidAttribute("AF72B65F-B549-4570-A9D9-517B7EB874EA")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ISymbolManager {
        bool IsFullyScopedTypeName(string name);
        void closeScope();
        com.elrevia.cbuilder.parser.IScope findScopeOfName(string name);
        com.elrevia.cbuilder.parser.IScope getCurScope();
        com.elrevia.cbuilder.parser.IScope getGlobalScope();
        com.elrevia.cbuilder.parser.IScope getScope(string name);
        com.elrevia.cbuilder.parser.IScope getScopeOfFullyScopedName(string name);
        com.elrevia.cbuilder.parser.IScope getTODOScope();
        bool isCtor(string name);
        bool isGlobalScope();
        bool isTypeName(string name);
        /// <summary>
        /// Block and class scopes take a flags argument; the namespace variant below takes none.
        /// </summary>
        com.elrevia.cbuilder.parser.CPPScopeDecl openBlockScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, int flags, com.elrevia.cbuilder.parser.ICPPFile file);
        com.elrevia.cbuilder.parser.CPPClassDecl openClassScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, int flags, com.elrevia.cbuilder.parser.ICPPFile file);
        com.elrevia.cbuilder.parser.CPPNamespaceDecl openNamespaceScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, com.elrevia.cbuilder.parser.ICPPFile file);
        /// <summary>
        /// Records a type name here as well as through IScope.putTypeName.
        /// </summary>
        void putTypeName(string name, com.elrevia.cbuilder.parser.ITypeDecl decl);
        new string ToString();
    }
}
