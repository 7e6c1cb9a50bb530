/*
 * Describes an array by its element type and rank, borrowing its members from one shared base
 * array type.
 */
namespace Elrevia.CSharp {
using System;

internal class ArrayType : Type {
    internal Type elementType;
    internal int rank;
    internal static Type baseArrayType;

    internal ArrayType(Symbol symbol, Type elementType, int rank, 
        AggregateType container)
        : base(Kind.Array, symbol, container) {
        this.elementType = elementType;
        this.rank = rank;
    }
    
    internal override Scope scope {
        // Null until baseArrayType is assigned.
        get { return baseArrayType != null ? baseArrayType.scope : null; }
    }
}
}
