/*
 * A declaration that is also a scope. It has a scope type taken from ScopeConstants, records type
 * names and member names under their own calls, keeps a list of child declarations read back by
 * index, and links to its parent scope. It inherits names, flags and positions from IBaseDecl.
 */
namespace com.elrevia.cbuilder.parser {
    [System.Runtime.InteropServices.GuidAttribute("01D92ABB-C68B-45AA-965B-BAD139E29909")]
    [com.ms.vjsharp.cor.JavaInterfaces("3;com/elrevia/cbuilder/parser/IBaseDecl;com/elrevia/cbuilder/parser/ScopeConstants;com/elrevia/cbuilder/parser/CPPParserConstants;")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IScope : com.elrevia.cbuilder.parser.IBaseDecl, com.elrevia.cbuilder.parser.ScopeConstants, com.elrevia.cbuilder.parser.CPPParserConstants {
        int getScopeType();
        bool isClassScope();
        bool isGlobalScope();
        /// <summary>
        /// Type names and member names are registered by separate methods, and each kind has its
        /// own isXInThisScope check.
        /// </summary>
        void putTypeName(string name, com.elrevia.cbuilder.parser.ITypeDecl decl);
        bool isTypeNameInThisScope(string name);
        void putMemberName(string name, com.elrevia.cbuilder.parser.IMemberDecl decl);
        bool isMemberNameInThisScope(string name);
        com.elrevia.cbuilder.parser.IMemberDecl getMemberNamed(string name);
        /// <summary>
        /// scopeType takes a ScopeConstants code, where SCOPE_ANY is 0.
        /// </summary>
        com.elrevia.cbuilder.parser.IScope getInnerScopeNamed(string name, int scopeType);
        void updateName(string name);
        com.elrevia.cbuilder.parser.IScope getParentScope();
        void addDeclaration(com.elrevia.cbuilder.parser.IBaseDecl decl);
        int getDeclarationCount();
        com.elrevia.cbuilder.parser.IBaseDecl getDeclaration(int index);
        /// <summary>
        /// This overload counts declarations of one kind only, while the parameterless one counts
        /// them all.
        /// </summary>
        int getDeclarationCount(int kind);
        /// <summary>
        /// Declared with new so that ToString is part of this interface's own contract.
        /// </summary>
        new string ToString();
        int getAccessFlags();
    }
}
