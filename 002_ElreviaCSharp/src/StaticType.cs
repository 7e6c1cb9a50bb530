/*
 * Views a type through a StaticScope built once, at construction, from the target's scope and
 * symbol.
 */
namespace Elrevia.CSharp {
using System;

internal class StaticType : FilterType {
    internal Scope staticScope;

    internal StaticType(Type targetType) : base(Kind.Static, targetType) {
        staticScope = new StaticScope(targetType.scope, targetType.symbol);
    }
    
    internal override Scope scope {
        get { return staticScope; }
    }
}
}
