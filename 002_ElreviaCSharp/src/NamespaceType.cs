namespace Elrevia.CSharp {
using System;

/// <summary>
/// <p>Instances of <c>NamespaceType</c> represent namespaces discovered
/// in the C# source code.</p>
/// <p>Namespaces declare a scope <see cref="Scope"/> that includes all
/// symbols declared in the namespace.</p>
/// </summary>
internal class NamespaceType : Type {
    internal NamespaceSymbol nameSpace;

    internal NamespaceType(NamespaceSymbol symbol) 
            : base(Kind.Namespace, symbol, null) {
        nameSpace = symbol;
    }
    
    /// <summary>
    /// A namespace built with a null symbol has no scope, so Instance, Static and ThisType return
    /// the namespace itself.
    /// </summary>
    internal override Scope scope {
        get { 
            if (nameSpace == null)
                return null;
            return nameSpace.scope; 
        }
    }
}
}
