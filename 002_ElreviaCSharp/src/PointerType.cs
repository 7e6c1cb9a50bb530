/*
 * Records a pointer's target type. With no scope, Instance, Static and ThisType return the pointer
 * itself.
 */
namespace Elrevia.CSharp {
using System;

internal class PointerType : Type {
    internal Type targetType;

    internal PointerType(Symbol symbol, Type targetType, AggregateType container)
        : base(Kind.Pointer, symbol, container) {
        this.targetType = targetType;
    }
}
}
