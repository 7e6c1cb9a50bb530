/*
 * Extends an enum type's member scope so that lookups missing its own members fall through to the
 * System.Enum scope, while collecting and visiting cover both scopes.
 */
using System;
using System.Collections;

namespace Elrevia.CSharp
{
    internal class EnumTypeScope : Scope
    {
        internal EnumTypeScope(Symbol container, AggregateType type) : base(container, type) { }

        internal override Symbol Find(string name, Type type, Access access)
        {
            Symbol symbol = base.Find(name, type, access);
            if (symbol == null)
            {
                // A member declared on the enum itself shadows a same-named one in the System.Enum
                // scope; only a miss reaches here.
                symbol = CSharpTypes.SystemEnum.scope.Find(name, type, access);
            }
            return symbol;
        }
        internal override void CollectSymbols(ArrayList list, string name, Type type, Access access)
        {
            base.CollectSymbols(list, name, type, access);
            // Unlike Find, collection does not stop at the enum's own matches, so a name present
            // in both scopes gives entries from each, the enum's first.
            CSharpTypes.SystemEnum.scope.CollectSymbols(list, name, type, access);
        }

        internal override void VisitSymbols(Scope.Visitor visitor, Type type, Access access)
        {
            base.VisitSymbols(visitor, type, access);
            CSharpTypes.SystemEnum.scope.VisitSymbols(visitor, type, access);
        }
    }
}
