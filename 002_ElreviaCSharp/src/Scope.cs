/*
 * Implements name lookup for the compiler: each Scope holds symbols by name, belongs to a
 * container symbol and chains to a parent scope. Find returns the first visible match walking
 * outward; CollectSymbols gathers every visible overload along the whole chain; VisitSymbols
 * applies a delegate to each visible symbol. Visibility combines the private/protected rules of
 * the current type context with instance/static and type-or-namespace filters. Subclasses extend
 * lookup into base types or inherited interfaces, and the imported variants fill themselves from
 * reflection on first use through the Accessing hook, which every lookup calls first.
 */
using System;
using System.Collections;

namespace Elrevia.CSharp
{
    /*
     * Scope
     *
     */
    internal class Scope
    {
        /// <summary>
        /// Symbol that owns this scope; Add stamps it onto each symbol as its container.
        /// </summary>
        internal Symbol container;
        Hashtable symbols;
        internal Scope parent;
        internal Type typeContext;
        /// <summary>
        /// Default filter used by the overloads that take no Access argument; starts as Any,
        /// admitting both instance and static symbols.
        /// </summary>
        internal Access accessContext;

        internal Scope(Symbol container, Type typeContext)
        {
            this.container = container;
            this.typeContext = typeContext;
            this.accessContext = Access.Any;
        }

        /// <summary>
        /// Lookup filter flags. Any is Instance | Static, and the two higher bits narrow results to
        /// types and namespaces or exclude namespaces.
        /// </summary>
        internal enum Access
        {
            Instance = 0x0001,
            Static = 0x0002,
            Any = 0x0003,           //Instance | Static
            TypesOrNamespace = 0x0040,
            ExcludeNamespaces = 0x0080
        }

        /// <summary>
        /// Creates the table on first use. A name already present is rejected with false and the
        /// existing symbol kept, so the first symbol added under a name wins.
        /// </summary>
        internal virtual bool Add(Symbol symbol)
        {
            if (symbols == null)
            {
                symbols = new Hashtable();
            }
            if (symbols[symbol.name] != null)
            {
                return (false);
            }
            symbols[symbol.name] = symbol;
            symbol.container = container;

            return (true);
        }

        /// <summary>
        /// Decides whether symbol s is visible from a lookup made on behalf of type under the given
        /// filter. Aliases are judged by their target.
        /// </summary>
        internal bool InScope(Symbol s, Type type, Access access)
        {
            if (s != null && s.kind == Symbol.Kind.Alias)
            {
                s = ((AliasSymbol)s).target;
            }
            // Private and protected rules apply only when this scope has a type context; otherwise
            // only the static/instance and kind filters below are checked.
            if (typeContext != null)
            {
                switch (s.access & Symbol.Access.ScopeMask)
                {
                    case Symbol.Access.Private:
                        // A private symbol fails unless this context inherits from the requesting
                        // type; it then gets a second chance through the requesting type's own
                        // container, so nested types can see enclosing members.
                        if (type == null || !typeContext.InheritsFrom(type))
                        {
                            return type != null && type.container != null && InScope(s, type.container, access);
                        }
                        break;
                    case Symbol.Access.Protected:
                        // Protected passes when either type inherits from the other.
                        if (type == null || (!typeContext.InheritsFrom(type) && !type.InheritsFrom(typeContext)))
                        {
                            return type != null && type.container != null && InScope(s, type.container, access);
                        }
                        break;
                }
            }

            // When only one of Instance or Static is requested, the result is decided here and the
            // namespace filters below are not checked. For example Access.Static (0x2) admits only
            // symbols carrying Symbol.Access.Static.
            if ((access & Access.Any) != Access.Any)
            {
                //
                // Symbol is "in scope" if either:
                //  access is Instance && symbol is instance ||
                //  access is Static && symbol is Static
                //
                return !((access & Access.Static) == 0) == !((s.access & Symbol.Access.Static) == 0);
            }
            if ((access & Access.ExcludeNamespaces) != 0)
            {
                return s.kind != Symbol.Kind.Namespace;
            }
            // TypesOrNamespace includes both Any bits, so it passes the check above and reaches
            // this kind test.
            if ((access & Access.TypesOrNamespace) != 0)
            {
                return (s.kind == Symbol.Kind.Type || s.kind == Symbol.Kind.Namespace);
            }

            return true;
        }

        internal bool InScope(Symbol s, Type type)
        {
            return InScope(s, type, accessContext);
        }

        /// <summary>
        /// A candidate is dropped when an already collected symbol has the same or a matching type,
        /// so a version found earlier in the search, such as a derived override, hides later ones
        /// with the same signature.
        /// </summary>
        private bool Unique(IEnumerable list, Symbol candidate)
        {
            foreach (Symbol sym in list)
            {
                if (sym.type == candidate.type || sym.type.Matches(candidate.type))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks this scope's own table first and then walks parent scopes; an invisible local
        /// match does not stop the search from continuing outward. An alias found anywhere is
        /// replaced by its target before return.
        /// </summary>
        internal virtual Symbol Find(string name, Type type, Access access)
        {
            Accessing();
            
            Symbol symbol = null;
            if (symbols != null)
            {
                symbol = (Symbol)symbols[name];
            }
            if (symbol != null && !InScope(symbol, type, access))
            {
                symbol = null;
            }
            if (symbol == null && parent != null)
            {
                symbol = parent.Find(name, type, access);
            }
            if (symbol != null && symbol.kind == Symbol.Kind.Alias)
            {
                symbol = ((AliasSymbol)symbol).target;
            }
            return symbol;
        }

        internal Symbol Find(string name, Type type)
        {
            return Find(name, type, accessContext);
        }

        /// <summary>
        /// Adds TypesOrNamespace to the default filter so only type and namespace symbols match.
        /// </summary>
        internal Symbol FindType(string name, Type type)
        {
            return Find(name, type, accessContext | Access.TypesOrNamespace);
        }

        internal Symbol FindType(string name)
        {
            return FindType(name, typeContext);
        }

        internal Symbol Find(string name, Access access)
        {
            return Find(name, typeContext, access);
        }

        internal Symbol Find(string name)
        {
            return Find(name, typeContext, accessContext);
        }

        /// <summary>
        /// Adds visible symbols named name from this scope and then from every parent. After the
        /// first entry, only symbols of the same kind as that first entry are accepted, so a field
        /// found first blocks methods with the same name further out.
        /// </summary>
        internal virtual void CollectSymbols(ArrayList list, string name, Type type, Access access)
        {
            Accessing();
            
            Symbol symbol = null;
            if (symbols != null)
            {
                symbol = (Symbol)symbols[name];
            }

            if (symbol != null)
            {
                if (symbol.kind == Symbol.Kind.Alias)
                {
                    symbol = ((AliasSymbol)symbol).target;
                }

                if ((list.Count == 0) || (((Symbol)list[0]).kind == symbol.kind))
                {
                    //
                    // If symbol is a ListSymbol (Overloaded methods), add all list elements.
                    // Otherwise just add this one.
                    //
                    if (symbol is ISymbolList)
                    {
                        // Walks the whole overload chain, checking visibility and uniqueness per
                        // overload.
                        for (Symbol sym = symbol; sym != null; sym = ((ISymbolList)sym).Next)
                        {
                            if (InScope(sym, type, access) && Unique(list, sym))
                            {
                                list.Add(sym);
                            }
                        }
                    }
                    else
                    {
                        if (InScope(symbol, type, access) && Unique(list, symbol))
                        {
                            list.Add(symbol);
                        }
                    }
                }
            }

            if (parent != null)
            {
                parent.CollectSymbols(list, name, type, access);
            }
        }

        /// <summary>
        /// Returns an empty list when nothing visible matches.
        /// </summary>
        internal ArrayList CollectSymbols(string name, Type type)
        {
            Accessing();
            
            ArrayList list = new ArrayList();
            CollectSymbols(list, name, type, accessContext);
            return list;
        }

        internal ArrayList CollectSymbols(string name)
        {
            return CollectSymbols(name, typeContext);
        }

        internal delegate void Visitor(Scope scope, Symbol symbol);

        internal void VisitSymbols(Visitor visitor)
        {
            VisitSymbols(visitor, typeContext, accessContext);
        }

        /// <summary>
        /// Visits this scope's visible symbols before the parent's; a name present at several
        /// levels is visited once per level.
        /// </summary>
        internal virtual void VisitSymbols(Visitor visitor, Type type, Access access)
        {
            Accessing();
            
            if (symbols != null)
            {
                foreach (Symbol symbol in symbols.Values)
                {
                    if (InScope(symbol, type, access))
                    {
                        visitor(this, symbol);
                    }
                }
            }
            if (parent != null)
            {
                parent.VisitSymbols(visitor, type, access);
            }
        }

        /// <summary>
        /// Triggers lazy import and creates the table if needed, so callers always get a writable
        /// table.
        /// </summary>
        internal Hashtable Symbols
        {
            get
            {
                Accessing();
                
                if (symbols == null)
                {
                    symbols = new Hashtable();
                }
                return symbols;
            }
        }

        /// <summary>
        /// Does not call Accessing, so a lazily imported scope that has not been used yet reports
        /// 0.
        /// </summary>
        internal int Count
        {
            get
            {
                if (symbols == null)
                {
                    return 0;
                }
                return symbols.Count;
            }
        }

        /// <summary>
        /// Hook that runs before each lookup; empty here, overridden by imported scopes to load
        /// members on demand.
        /// </summary>
        internal virtual void Accessing()
        {
        }
    }

    /// <summary>
    /// Scope for classes and structs that continues lookups into the base type's scope after its
    /// own table and parent chain are exhausted.
    /// </summary>
    internal class ConcreteAggregateTypeScope : Scope
    {
        internal ConcreteAggregateType aggType;

        internal ConcreteAggregateTypeScope(ConcreteAggregateType type, Symbol container)
            : base(container, type)
        {
            this.aggType = type;
        }

        internal override Symbol Find(string name, Type type, Access access)
        {
            Symbol symbol = base.Find(name, type, access);
            if ((symbol == null) && aggType != null && aggType.superType != null)
            {
                symbol = aggType.superType.scope.Find(name, type, access);
            }
            return symbol;
        }

        /// <summary>
        /// Derived results are collected before base results, so Unique drops base members whose
        /// types match a derived one.
        /// </summary>
        internal override void CollectSymbols(ArrayList list, string name, Type type, Access access)
        {
            base.CollectSymbols(list, name, type, access);
            if (aggType != null && aggType.superType != null)
            {
                aggType.superType.scope.CollectSymbols(list, name, type, access);
            }
        }

        internal override void VisitSymbols(Visitor visitor, Type type, Access access)
        {
            base.VisitSymbols(visitor, type, access);
            if (aggType != null && aggType.superType != null)
            {
                aggType.superType.scope.VisitSymbols(visitor, type, access);
            }
        }
    }

    /// <summary>
    /// Class or struct scope that imports its reflected members the first time any lookup reaches
    /// it.
    /// </summary>
    internal class ImportedTypeScope : ConcreteAggregateTypeScope
    {
        internal System.Type stype;
        bool imported = false;
        System.Reflection.Assembly importedFrom = null;

        internal ImportedTypeScope(System.Type stype, ConcreteAggregateType type, Symbol container, System.Reflection.Assembly importedFrom)
            : base(type, container)
        {
            this.stype = stype;
            this.importedFrom = importedFrom;
        }

        internal override void Accessing()
        {
            if (!imported)
            {
                // The flag is set before importing so that lookups made during ImportMembers, for
                // example through Symbols, do not start a second import.
                imported = true;
                Importer.ImportMembers(this, stype, importedFrom);
            }
        }
    }

    /// <summary>
    /// Interface scope that searches its own members, then each inherited interface's scope in
    /// order.
    /// </summary>
    internal class InterfaceTypeScope : Scope
    {
        internal InterfaceType interfaceType;

        internal InterfaceTypeScope(InterfaceType interfaceType, Symbol container)
            : base(container, interfaceType)
        {
            this.interfaceType = interfaceType;
        }

        internal override Symbol Find(string name, Type type, Access access)
        {
            Symbol symbol = base.Find(name, type, access);

            if ((symbol == null) && interfaceType.implements != null)
            {
                // The first inherited interface containing a visible match wins; later ones are
                // not searched.
                foreach (InterfaceType implements in interfaceType.implements)
                {
                    symbol = implements.scope.Find(name, type, access);

                    if (symbol != null)
                    {
                        break;
                    }
                }
            }

            return symbol;
        }

        internal override void CollectSymbols(ArrayList list, string name, Type type, Access access)
        {
            base.CollectSymbols(list, name, type, access);
            if (interfaceType.implements != null)
            {
                foreach (InterfaceType implements in interfaceType.implements)
                {
                    implements.scope.CollectSymbols(list, name, type, access);
                }
            }
        }

        internal override void VisitSymbols(Visitor visitor, Type type, Access access)
        {
            base.VisitSymbols(visitor, type, access);
            if (interfaceType.implements != null)
            {
                foreach (InterfaceType implements in interfaceType.implements)
                {
                    implements.scope.VisitSymbols(visitor, type, access);
                }
            }
        }
    }

    /// <summary>
    /// Interface scope that imports its reflected members on first use, guarded by the same
    /// set-before-import flag as ImportedTypeScope.
    /// </summary>
    internal class ImportedInterfaceTypeScope : InterfaceTypeScope
    {
        internal System.Type stype;
        bool imported = false;
        System.Reflection.Assembly importedFrom = null;

        internal ImportedInterfaceTypeScope(System.Type stype, InterfaceType type, Symbol container, System.Reflection.Assembly importedFrom)
            : base(type, container)
        {
            this.importedFrom = importedFrom;
            this.stype = stype;
        }

        internal override void Accessing()
        {
            if (!imported)
            {
                imported = true;
                Importer.ImportMembers(this, stype, importedFrom);
            }
        }
    }
}
