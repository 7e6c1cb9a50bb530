/*
 * Scope wrappers that only change how lookups are filtered. InstanceScope and StaticScope set an
 * instance or static access context and pass null for the type when collecting or visiting
 * symbols; ThisScope sets the instance context and nothing more. OpenNamespaceScope adds
 * ExcludeNamespaces to its context and to the access of every Find and visit.
 */
namespace Elrevia.CSharp
{using System;
using System.Collections;

internal class InstanceScope : VirtualScope {
    /// <summary>
    /// Takes its type context from the scope it wraps.
    /// </summary>
    internal InstanceScope(Scope target, Symbol container) : base(target, container, target.typeContext) {
        accessContext = Access.Instance;
    }
    internal override void CollectSymbols(ArrayList list, string name, Type type, Access access) {
        base.CollectSymbols(list, name, null, access);
    }

    internal override void VisitSymbols(Visitor visitor, Type type, Access access) {
        base.VisitSymbols(visitor, null, access);
    }
} // class InstanceScope

internal class StaticScope : VirtualScope {
    internal StaticScope(Scope target, Symbol container) : base(target, container, target.typeContext) {
        accessContext = Access.Static;
    }
    internal override void CollectSymbols(ArrayList list, string name, Type type, Access access) {
        base.CollectSymbols(list, name, null, access);
    }

    internal override void VisitSymbols(Visitor visitor, Type type, Access access) {
        base.VisitSymbols(visitor, null, access);
    }
} // class StaticScope

internal class ThisScope : VirtualScope {
    internal ThisScope(Scope target, Symbol container) : base(target, container, target.typeContext) {
        accessContext = Access.Instance;
    }
} // class ThisScope

internal class OpenNamespaceScope : VirtualScope {
	/// <summary>
	/// Unlike the other wrappers, no type context is passed, and the container is taken from the
	/// target.
	/// </summary>
	internal OpenNamespaceScope(Scope target) : base(target, target.container) {
		accessContext = Access.ExcludeNamespaces;
	}
	
	internal override Symbol Find(string name, Type type, Access access) {
		return base.Find(name, type, access | Access.ExcludeNamespaces);
	}
	internal override void VisitSymbols(Visitor visitor, Type type, Access access) {
		base.VisitSymbols(visitor, type, access | Access.ExcludeNamespaces);
	}
} // class OpenNamespaceScope
} // namespace Elrevia.CSharp
