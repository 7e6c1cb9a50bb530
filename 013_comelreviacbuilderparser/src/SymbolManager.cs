/*
 * Tracks the C++ scopes the parser is inside, as a fixed stack of IScope objects with the global
 * scope at index 0, and answers name lookups against that stack. The open methods create a class,
 * namespace or block scope, push it at depth + 1 and return it. closeScope pops by decrementing
 * depth, so every open must be paired with a close. Named class scopes and all namespace scopes
 * are also filed in scopeTable under their full scope name. Lookups walk the stack from depth down
 * to 0, so the innermost match wins, and qualified names with '::' are resolved segment by segment
 * through inner scopes.
 */
namespace com.elrevia.cbuilder.parser
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.util;
    
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0534899-EA50-45C6-A6CC-B93C241672BC")]
    [ComVisible(true)]
    [JavaInterfaces("3;com/elrevia/cbuilder/parser/ScopeConstants;com/elrevia/cbuilder/parser/CPPParserConstants;com/elrevia/cbuilder/parser/ISymbolManager;")]
    public class SymbolManager : ScopeConstants, CPPParserConstants, ISymbolManager
    {
        private IScope includeScope;
        
        private IScope todosScope;
        
        private IScope macroScope;
        
        private IScope errorScope;
        
        private IScope hiddenDeclarationsScope;
        
        /// <summary>
        /// Maps full scope names to class and namespace declarations; block scopes are not entered,
        /// and a later scope with the same full name replaces the earlier entry.
        /// </summary>
        [JavaFlags(0)]
        public java.util.Hashtable scopeTable;
        
        /// <summary>
        /// Holds at most 100 scopes, so pushing past index 99 throws; slots above depth keep closed
        /// scopes until they are overwritten.
        /// </summary>
        [JavaFlags(0)]
        public com.elrevia.cbuilder.parser.IScope[] scopeStack;
        
        /// <summary>
        /// Index of the current scope; 0 means only the global scope is open.
        /// </summary>
        [JavaFlags(0)]
        public int depth;
        
        private static readonly string[] commands;
        
        private const int CMD_NEW = 0;
        
        private const int CMD_PUT = 1;
        
        private const int CMD_FIND = 2;
        
        private const int CMD_CLOSE = 3;
        
        private const int CMD_PRN = 4;
        
        private const int CMD_EXIT = 5;
        
        private const int CMD_QUIT = 6;
        
        private static readonly int[] commandIds;
        
        [JavaFlags(0)]
        public SymbolManager()
        {
            this.scopeTable = new java.util.Hashtable();
            this.scopeStack = new com.elrevia.cbuilder.parser.IScope[100];
            this.depth = 0;
            this.scopeStack[this.depth] = GlobalScope.getInstance();
        }
        
        [JavaFlags(0)]
        public virtual com.elrevia.cbuilder.parser.IScope getIncludeScope()
        {
            if (this.includeScope == null)
            {
                com.elrevia.cbuilder.parser.Token startToken = BaseParser.createToken();
                this.includeScope = this.openBlockScope(this.getGlobalScope(), "Includes", startToken, 5, null);
                this.closeScope();
            }

            return this.includeScope;
        }
        
        public virtual com.elrevia.cbuilder.parser.IScope getTODOScope()
        {
            if (this.todosScope == null)
            {
                com.elrevia.cbuilder.parser.Token startToken = BaseParser.createToken();
                this.todosScope = this.openBlockScope(this.getGlobalScope(), "ToDos", startToken, 3, null);
                this.closeScope();
            }

            return this.todosScope;
        }
        
        [JavaFlags(0)]
        public virtual com.elrevia.cbuilder.parser.IScope getMacroScope()
        {
            if (this.macroScope == null)
            {
                com.elrevia.cbuilder.parser.Token startToken = BaseParser.createToken();
                this.macroScope = this.openBlockScope(this.getGlobalScope(), "Macros", startToken, 9, null);
                this.closeScope();
            }

            return this.macroScope;
        }
        
        [JavaFlags(0)]
        public virtual com.elrevia.cbuilder.parser.IScope getErrorScope()
        {
            if (this.errorScope == null)
            {
                com.elrevia.cbuilder.parser.Token startToken = BaseParser.createToken();
                this.errorScope = this.openBlockScope(this.getGlobalScope(), "Errors", startToken, 513, null);
                this.closeScope();
            }

            return this.errorScope;
        }
        
        [JavaFlags(0)]
        public virtual com.elrevia.cbuilder.parser.IScope getHiddenDeclarationsScope()
        {
            if (this.hiddenDeclarationsScope == null)
            {
                com.elrevia.cbuilder.parser.Token startToken = BaseParser.createToken();
                this.hiddenDeclarationsScope = this.openBlockScope(this.getGlobalScope(), "Hidden", startToken, 1025, null);
                this.closeScope();
            }

            return this.hiddenDeclarationsScope;
        }
        
        /// <summary>
        /// Unnamed classes are pushed onto the stack but not filed in scopeTable.
        /// </summary>
        public virtual com.elrevia.cbuilder.parser.CPPClassDecl openClassScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, int flags, com.elrevia.cbuilder.parser.ICPPFile file)
        {
            CPPClassDecl ret = new CPPClassDecl(parent, name, start, flags, file);
            if (StringImpl.length(name) > 0)
            {
                this.scopeTable.put(((CPPScopeDecl)ret).getFullScopeName(), ret);
            }

            this.scopeStack[this.depth += 1] = ret;
            return ret;
        }
        
        public virtual com.elrevia.cbuilder.parser.CPPNamespaceDecl openNamespaceScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, com.elrevia.cbuilder.parser.ICPPFile file)
        {
            CPPNamespaceDecl ret = new CPPNamespaceDecl(parent, name, start, file);
            this.scopeTable.put(((CPPScopeDecl)ret).getFullScopeName(), ret);
            this.scopeStack[this.depth += 1] = ret;
            return ret;
        }
        
        public virtual com.elrevia.cbuilder.parser.CPPScopeDecl openBlockScope(com.elrevia.cbuilder.parser.IScope parent, string name, com.elrevia.cbuilder.parser.Token start, int flags, com.elrevia.cbuilder.parser.ICPPFile file)
        {
            CPPScopeDecl ret = new CPPScopeDecl(parent, name, start, flags, file);
            this.scopeStack[this.depth += 1] = ret;
            return ret;
        }
        
        /// <summary>
        /// Only lowers depth; more closes than opens leave depth negative, and the next stack
        /// access throws.
        /// </summary>
        public virtual void closeScope()
        {
            this.depth += -1;
        }
        
        /// <summary>
        /// Registers the type in the innermost open scope only.
        /// </summary>
        public virtual void putTypeName(string name, com.elrevia.cbuilder.parser.ITypeDecl decl)
        {
            this.scopeStack[this.depth].putTypeName(name, decl);
        }
        
        /// <summary>
        /// Unqualified names are searched through the stack. Qualified ones are split at the last
        /// '::': the qualifier is resolved by getScopeOfFullyScopedName, and the final segment is
        /// checked in that scope only. Example: for A::B::C, the scope named by A::B must hold C.
        /// </summary>
        public virtual bool IsFullyScopedTypeName(string name)
        {
            if (name == null)
            {
                return false;
            }

            if (StringImpl.indexOf(name, "::") == -1)
            {
                return this.isTypeName(name);
            }

            IScope scope = this.getScopeOfFullyScopedName(name);
            return (scope != null && scope.isTypeNameInThisScope(StringImpl.substring(name, StringImpl.lastIndexOf(name, "::") + 2, StringImpl.length(name))));
        }
        
        public virtual bool isTypeName(string name)
        {
            int num;
            if (this.findScopeOfName(name) == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            return (int)(num) != 0;
        }
        
        /// <summary>
        /// Returns the innermost stack scope that holds name as a type name, or null when none
        /// does.
        /// </summary>
        public virtual com.elrevia.cbuilder.parser.IScope findScopeOfName(string name)
        {
            for (int i = this.depth; i >= 0; i += -1)
            {
                if (this.scopeStack[i].isTypeNameInThisScope(name))
                {
                    return this.scopeStack[i];
                }
            } 

            return null;
        }
        
        /// <summary>
        /// An unqualified name counts when any open scope has an inner scope of that name. For
        /// X::Y, the scope found for X must be what its parent returns for inner name Y with the
        /// argument 2; so Foo::Foo holds when Foo's parent resolves Foo to that same scope.
        /// </summary>
        public virtual bool isCtor(string name)
        {
            if (name == null)
            {
                return false;
            }

            if (StringImpl.indexOf(name, "::") == -1)
            {
                int num;
                if (this.getScope(name) == null)
                {
                    num = 0;
                }
                else
                {
                    num = 1;
                }

                return (int)(num) != 0;
            }

            IScope scope = this.getScopeOfFullyScopedName(name);
            if (scope != null && scope.getParentScope() != null)
            {
                return (scope.getParentScope().getInnerScopeNamed(StringImpl.substring(name, StringImpl.lastIndexOf(name, "::") + 2, StringImpl.length(name)), 2) == scope ? 1 : 0) != 0;
            }

            return false;
        }
        
        public virtual com.elrevia.cbuilder.parser.IScope getCurScope()
        {
            return this.scopeStack[this.depth];
        }
        
        /// <summary>
        /// Returns depth, the number of scopes open above the global one.
        /// </summary>
        [JavaFlags(0)]
        public virtual int getScopeCount()
        {
            return this.depth;
        }
        
        /// <summary>
        /// Searches each stack level from innermost outward for an inner scope named name, passing
        /// 0 as the second argument.
        /// </summary>
        public virtual com.elrevia.cbuilder.parser.IScope getScope(string name)
        {
            int i = this.depth;
            IScope scope = null;
            while (i >= 0)
            {
                if ((scope = this.scopeStack[i--].getInnerScopeNamed(name, 0)) != null)
                {
                    return scope;
                }
            } 

            return null;
        }
        
        /// <summary>
        /// Returns the scope named by every segment of name except the last; names without '::' go
        /// straight to getScope.
        /// </summary>
        public virtual com.elrevia.cbuilder.parser.IScope getScopeOfFullyScopedName(string name)
        {
            IScope scope;
            int i = 0, k = 0;
            if (StringImpl.indexOf(name, "::") == -1)
            {
                return this.getScope(name);
            }
            else
            {
                // A leading '::' starts from scopeStack[1] and skips the two colons, instead of
                // starting from index 0.
                if (StringImpl.indexOf(name, "::") == 0)
                {
                    scope = this.scopeStack[1];
                    k = 2;
                }
                else
                {
                    scope = this.getCurScope();
                }

                string buf = StringImpl.substring(name, k, StringImpl.lastIndexOf(name, "::"));
                // When starting from the current scope, the first segment is looked up through the
                // whole stack by getScope; later segments are looked up only inside the scope
                // found so far. Any missing segment makes the result null.
                while ((k = (int)(StringImpl.indexOf(buf, "::", i))) != -1)
                {
                    scope = (i == 0 && scope == this.getCurScope() ? this.getScope(StringImpl.substring(buf, i, k)) : scope.getInnerScopeNamed(StringImpl.substring(buf, i, k), 0));
                    i = k + 2;
                    if (scope == null)
                    {
                        return null;
                    }
                }

                // The last qualifier segment is resolved the same way. Example: A::B::C looks up A
                // through the stack and then B inside A, returning B.
                return (scope == this.getCurScope() ? this.getScope(StringImpl.substring(buf, i, StringImpl.length(buf))) : scope.getInnerScopeNamed(StringImpl.substring(buf, i, StringImpl.length(buf)), 0));
            }
        }
        
        /// <summary>
        /// Counts depths 1 and 2 as global, while depth 0 is not.
        /// </summary>
        public virtual bool isGlobalScope()
        {
            int num;
            if ((int)(this.depth) != 1 && (int)(this.depth) != 2)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            return (int)(num) != 0;
        }
        
        /// <summary>
        /// The text comes from the global scope's own ToString.
        /// </summary>
        public override string ToString()
        {
            return this.getGlobalScope().ToString();
        }
        
        public virtual com.elrevia.cbuilder.parser.IScope getGlobalScope()
        {
            return this.scopeStack[0];
        }
        
        private static void print(string msg)
        {
            java.lang.System.@out.print(msg);
        }
        
        private static void println(string msg)
        {
            java.lang.System.@out.println(msg);
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
