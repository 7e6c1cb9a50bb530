/*
 * Holds what named aggregate types share: a member scope, an optional list of implemented types
 * and the declaring syntax node. Implements is true for the type itself or for anything reached by
 * recursing through each recorded type's own Implements.
 */
namespace Elrevia.CSharp {
using System;
using System.Collections;

internal abstract class AggregateType : Type {
    internal Scope members;
    internal ArrayList implements;
    internal AggregateNode typeNode;

    internal AggregateType(Kind kind, Symbol symbol, AggregateType container,
            AggregateNode typeNode) : base(kind, symbol, container) {
        this.members = new Scope(symbol, container);
        this.typeNode = typeNode;
    }

    /// <summary>
    /// The list is created on first use, so a null list just means nothing was added.
    /// </summary>
    internal void AddImplements(Type t) {
        if (implements == null)
            implements = new ArrayList();
        implements.Add(t);
    }

    internal override bool Implements(Type t) {
        if (base.Implements(t))
            return true;
        if (implements != null) {
            foreach (Type n in implements) {
                if (n.Implements(t))
                    return true;
            }
        }
        return false;
    }

    internal override Scope scope {
        get { return members; }
    }
    
    internal override Node node {
        get { return typeNode; }
    }
}
}
