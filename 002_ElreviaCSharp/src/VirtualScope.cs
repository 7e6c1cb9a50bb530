/*
 * Forwards to a target scope. Non-alias symbols are added to the target, and lookups try the
 * target before the opened scopes and this scope's own aliases.
 */
using System;
using System.Collections;

namespace Elrevia.CSharp
{
    internal class VirtualScope : MultiScope
    {
        private Scope target;

        internal VirtualScope(Scope target, Symbol container, Type typeContext) : base(container, typeContext)
        {
            this.target = target;
        }

        internal VirtualScope(Scope target, Symbol container) : this(target, container, null) { }

        internal override bool Add(Symbol symbol)
        {
            // Only aliases stay in this scope's own table; every other symbol is stored in the
            // target, where Find locates it first.
            if (symbol.kind != Symbol.Kind.Alias)
            {
                return target.Add(symbol);
            }

            return base.Add(symbol);
        }

        internal override Symbol Find(string name, Type type, Access access)
        {
            Symbol symbol = null;
            // Find accepts a null target, but CollectSymbols and VisitSymbols dereference it
            // directly.
            if (target != null)
            {
                symbol = target.Find(name, type, access);
            }
            if (symbol == null)
            {
                symbol = base.Find(name, type, access);
            }
            return symbol;
        }

        internal override void CollectSymbols(ArrayList list, string name, Type type, Access access)
        {
            // Collection reads only the target, so aliases and opened scopes held here are not
            // included.
            target.CollectSymbols(list, name, type, access);
        }

        internal override void VisitSymbols(Scope.Visitor visitor, Type type, Access access)
        {
            target.VisitSymbols(visitor, type, access);
            base.VisitSymbols(visitor, type, access);
        }
    }
}
