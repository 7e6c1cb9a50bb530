/*
 * Wraps a target type under a filter kind, and hashes like that target to stay consistent with
 * Type's equality operators.
 */
namespace Elrevia.CSharp {
using System;

internal class FilterType : Type {
    internal Type targetType;

    public override int GetHashCode() {
        return targetType.GetHashCode();
    }
    
    internal FilterType(Kind kind, Type targetType)
        : base(kind, targetType.symbol, targetType.container) {
        this.targetType = targetType;
    }

    internal override Type UnfilteredType {
        // Follows nested filters down to the innermost type.
        get { return targetType.UnfilteredType; }
    }
}
}
