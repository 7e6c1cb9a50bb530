/*
 * Views a type through an InstanceScope built once, at construction, over the target's scope.
 */
namespace Elrevia.CSharp {
using System;

internal class InstanceType : FilterType {
    internal Scope instanceScope;

    internal InstanceType(Type targetType) : base(Kind.Instance, targetType) {
        instanceScope = new InstanceScope(targetType.scope, targetType.symbol);
    }

    internal override Scope scope {
        get { return instanceScope; }
    }
}
}
