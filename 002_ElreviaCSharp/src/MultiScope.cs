/*
 * Layers extra opened scopes over a scope's own symbols: lookups search the opened scopes newest
 * first and then the own table, while visiting walks its own symbols and then each opened scope in
 * opening order.
 */
using System;
using System.Collections;

namespace Elrevia.CSharp
{
    internal class MultiScope : Scope
    {
        private ArrayList scopes;

        internal MultiScope(Symbol container, Type typeContext) : base(container, typeContext) { }

        internal void Open(Scope scope)
        {
            // The list is created on the first Open, so a scope with nothing opened keeps it null,
            // which the null checks below guard.
            if (scopes == null)
            {
                scopes = new ArrayList();
            }
            scopes.Add(scope);
        }

        internal override Symbol Find(string name, Type type, Access access)
        {
            Symbol symbol = null;
            if (scopes != null)
            {
                // Searching backwards lets the most recently opened scope win: if A then B were
                // opened and both define a name, B's symbol is returned.
                for (int i = scopes.Count - 1; i >= 0; --i)
                {
                    symbol = ((Scope)scopes[i]).Find(name, type, access);
                    if (symbol != null)
                    {
                        break;
                    }
                }
            }
            if (symbol == null)
            {
                symbol = base.Find(name, type, access);
            }
            return symbol;
        }

        internal override void VisitSymbols(Scope.Visitor visitor, Type type, Access access)
        {
            base.VisitSymbols(visitor, type, access);
            if (scopes != null)
            {
                foreach (Scope scope in scopes)
                {
                    scope.VisitSymbols(visitor, type, access);
                }
            }
        }
    }
}
