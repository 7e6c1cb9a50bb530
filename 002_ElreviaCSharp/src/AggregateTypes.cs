namespace Elrevia.CSharp {

/// <summary>A class: its base class (superType), interfaces and members.</summary>
internal class ClassType : ConcreteAggregateType {
    internal ClassType(Symbol symbol, AggregateType container, AggregateNode typeNode)
        : base(Kind.Class, symbol, container, typeNode) {
    }

    /// <summary>A class imported from an assembly, outside any source.</summary>
    internal ClassType(Symbol symbol) : this(symbol, null, null) {
    }
}

internal class StructType : ConcreteAggregateType {
    internal StructType(Symbol symbol, AggregateType container, AggregateNode typeNode)
        : base(Kind.Struct, symbol, container, typeNode) {
    }

    internal StructType(Symbol symbol) : this(symbol, null, null) {
    }
}

/// <summary>An interface: what it extends is its implements list, its members its own scope.</summary>
internal class InterfaceType : AggregateType {
    internal InterfaceType(Symbol symbol, AggregateType container, AggregateNode typeNode)
        : base(Kind.Interface, symbol, container, typeNode) {
        members = new InterfaceTypeScope(this, symbol);
    }

    internal InterfaceType(Symbol symbol) : this(symbol, null, null) {
    }
}

/// <summary>An enum: its members, then System.Enum's (EnumTypeScope); superType is System.Enum.</summary>
internal class EnumType : ConcreteAggregateType {
    internal new ScopedNode typeNode;
    /// <summary>The integral type its values have (int unless the enum names one).</summary>
    internal Type baseType;

    internal EnumType(Symbol symbol, AggregateType container)
        : base(Kind.Enum, symbol, container, null) {
        members = new EnumTypeScope(symbol, this);
    }

    internal EnumType(Symbol symbol) : this(symbol, null) {
    }

    internal override Node node {
        get { return typeNode; }
    }
}

/// <summary>Adds the interface a name resolves to to what a type implements.</summary>
internal class AddImplements : ITypeResolvable {
    AggregateType type;

    internal AddImplements(AggregateType type) {
        this.type = type;
    }

    void ITypeResolvable.SetType(Type t) {
        type.AddImplements(t);
    }
}

/// <summary>A delegate type: the signature of the methods it calls.</summary>
internal class DelegateType : Type {
    internal MethodType methodSignature;

    internal DelegateType(Symbol symbol, AggregateType container)
        : base(Kind.Delegate, symbol, container) {
    }

    internal DelegateType(Symbol symbol) : this(symbol, null) {
    }
}

/// <summary>A method's type: its parameters and its return type.</summary>
internal class MethodType : ExecutableType {
    internal Type returnType;

    internal MethodType(Symbol symbol, FormalParam parms, AggregateType container)
        : base(Kind.Method, symbol, parms, container) {
    }
}

/// <summary>
/// One case label of a switch section ("case expr:", or "default:" with no expression); not a
/// node of its own, the section's labels are linked through next.
/// </summary>
internal class SwitchLabel {
    internal Node expression;
    internal SwitchLabel next;

    internal SwitchLabel(Node expression) {
        this.expression = expression;
    }
}
}
