/*
 * Compilation-unit symbols, each holding a source offset, a virtual scope that wraps the global
 * scope current at construction, and a list for its types.
 */
namespace Elrevia.CSharp
{using System;
using System.Collections;

internal class CompilationUnitSymbol : Symbol {
    internal int offset;
    internal MultiScope _scope;
    internal ArrayList types;

    internal CompilationUnitSymbol(string name, int offset) : base(Kind.CompilationUnit, name) {
        this.offset = offset;
        _scope = new VirtualScope(GlobalList.Current.scope, this, null);
        types = new ArrayList();
    }
    internal override Scope scope { get { return _scope; } }

    /// <summary>
    /// Uses the namespace form of a documentation ID: N: followed by the full name.
    /// </summary>
    public override string DocumentationIDString { get { return "N:" + fullName; } }
}// class CompilationUnitSymbol
} // namespace Elrevia.CSharp
