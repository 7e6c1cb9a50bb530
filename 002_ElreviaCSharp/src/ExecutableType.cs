namespace Elrevia.CSharp {
using System;

/// <summary>
/// Represents a formal parameter in a parameter list.
/// </summary>
internal class FormalParam {
    internal ParamModifier modifier;
    internal Type type;
    internal string name;
    internal Symbol symbol;
    internal FormalParam next;

    internal FormalParam(ParamModifier modifier, Type type, string name,
            Symbol symbol) {
        this.modifier = modifier;
        this.type = type;
        this.name = name;
        this.symbol = symbol;
    }

    /// <summary>
    /// Walks both linked lists in step; each pair must agree on modifier and type. Lists of
    /// different length fail, since one ends first and a != b. Two empty lists match.
    /// </summary>
    internal static bool Matches(FormalParam a, FormalParam b) {
        while (a != null && b != null) {
            if (a.modifier != b.modifier || a.type != b.type)
                return false;
            a = a.next;
            b = b.next;
        }
        return a == b;
    }
}

/// <summary>
/// Represents executable things in C#, such as methods and
/// constructors, together with their list of parameters
/// (which go in the "parms" field).
/// </summary>
internal class ExecutableType : Type {
    public FormalParam parms;

    internal ExecutableType(Kind kind, Symbol symbol, 
        FormalParam parms, AggregateType container) : 
        base(kind, symbol, container) {
        this.parms = parms;
    }

    /// <summary>
    /// Kinds must match before the cast, so a method never matches a constructor with the same
    /// parameters. The cast assumes a Type of this kind is a MethodType.
    /// </summary>
    internal override bool Matches(Type t) {
        return base.Matches(t) || 
            (t.kind == this.kind && 
             FormalParam.Matches(this.parms, ((MethodType) t).parms));
    }
}
}
