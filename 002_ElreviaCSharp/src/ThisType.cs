/*
 * Views a type through a ThisScope built once from the target's scope.
 */
namespace Elrevia.CSharp {
using System;

internal class ThisType : FilterType {
    internal Scope thisScope;

    internal ThisType(Type targetType) : base(Kind.This, targetType) {
        thisScope = new ThisScope(targetType.scope, targetType.symbol);
    }

    internal override Scope scope {
        get { return thisScope; }
    }
}
}
