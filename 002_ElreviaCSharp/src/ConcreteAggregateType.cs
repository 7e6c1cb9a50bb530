namespace Elrevia.CSharp {
using System;

/// <summary>
/// Having this intermediate class provides a uniform
/// enclosure for class, struct, and enum types
/// creating a common lowest-common-denominator class
/// for them.
/// </summary>
internal abstract class ConcreteAggregateType : AggregateType, ITypeResolvable {
    internal ClassType superType;
        
    internal ConcreteAggregateType(Type.Kind kind, Symbol symbol, AggregateType container,
            AggregateNode typeNode) : base(kind, symbol, container, typeNode) {
        // Replaces the plain Scope built by the base constructor with one tied to this type.
        members = new ConcreteAggregateTypeScope(this, symbol);
    } 
    
        
    /// <summary>
    /// The resolved base type must be a ClassType or the cast throws.
    /// </summary>
    void ITypeResolvable.SetType(Type type) {
        superType = (ClassType) type;
    }

    /// <summary>
    /// Follows the superType chain; a null superType ends the walk.
    /// </summary>
    internal override bool InheritsFrom(Type t) {
        return base.InheritsFrom(t) || 
            (superType != null && superType.InheritsFrom(t));
    }

    /// <summary>
    /// Interfaces implemented by any superclass count as implemented here too.
    /// </summary>
    internal override bool Implements(Type t) {
        return base.Implements(t) ||
            (superType != null && superType.Implements(t));
    }
    
}
}
