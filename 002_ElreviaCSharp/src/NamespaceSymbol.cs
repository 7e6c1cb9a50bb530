/*
 * Namespace symbols and the lookups that turn a dotted name into one. GetNamespaceOf creates each
 * missing segment and adds it to the enclosing scope, while FindNamespaceOf only looks and returns
 * null on a miss. Both run through LocateNamespaceOf, which walks Dot nodes left to right and
 * looks each right part up in the scope of the namespace found on its left. The string forms walk
 * the text instead and stop before its last segment. A name already taken by a non-namespace
 * symbol raises an error.
 */
namespace Elrevia.CSharp
{using System;
using Elrevia.Globalization;

// namespace foo {

internal class NamespaceSymbol : Symbol {  // fullName is foo
    internal Scope _scope;  // the scope which contains members of foo
    /// <summary>
    /// Set only by the string-based GetNamespaceOf, for namespaces it creates while walking a scope
    /// other than the current global one; LocateNamespaceOf never returns such a namespace directly
    /// but a fresh one linked to it.
    /// </summary>
    internal bool imported;

    internal NamespaceSymbol(string name) : base(Kind.Namespace, name) {
        _scope = new MultiScope(this, null);
    }
    public override string DocumentationIDString { get { return "N:" + fullName; } }
    internal override Scope scope { get { return _scope; } }

    internal static NamespaceSymbol GetNamespaceOf(Scope scope, Node name) {
        return LocateNamespaceOf(scope, name, true);
    }
    internal static NamespaceSymbol FindNamespaceOf(Scope scope, Node name) {
        return LocateNamespaceOf(scope, name, false);
    }

    /// <summary>
    /// get selects creating (true) or plain lookup (false) and is passed to every recursive call; a
    /// null result for a left part skips the right part, so the whole name gives null.
    /// </summary>
    private static NamespaceSymbol LocateNamespaceOf(Scope scope, Node name, bool get) {  // just foo
        NamespaceSymbol result = null;  // foo
        switch (name.kind) {
        case Node.Kind.Dot:
            BinaryOp dot = (BinaryOp)name;
            if (dot.left != null) {
                result = LocateNamespaceOf(scope, dot.left, get);  // bar
            }
            if (result != (NamespaceSymbol)null) {
                if (dot.right != null) {
                    result = LocateNamespaceOf(result.scope, dot.right, get);
                }
            }
            break;

        case Node.Kind.Unresolved: {  // bar
                string ident = ((Unresolved)name).name;

                Symbol symbol = scope.Find(ident);
                // The clash is reported with the other symbol's location and then treated as a
                // miss, so in get mode a namespace is still created and added after the error.
                if (symbol != null && symbol.kind != Symbol.Kind.Namespace) {
                    Messages.Error(name, GlobalResources.GetString("strNamespaceCollides"), Node.NameOf(name));
                    Messages.RelatedLocation(symbol.identLoc);
                    symbol = null;
                }
                if (symbol == null) {
                    if (get) {
                        result = new NamespaceSymbol(ident);
                        result.markLoc = name.markLoc;
                        result.startLoc = name.startLoc;
                        result.endLoc = name.endLoc;
                        result.type = new NamespaceType(result);
                        scope.Add(result);
                    } else {
                        result = null;
                    }
                } else {
                    result = (NamespaceSymbol)symbol;

                    if (result.imported) {
                        // this serve for cases like "using Foo = N1.N1" and "using N1", then
                        // "using N1" will had resulted a namespace not-imported and eventually
                        // cause confusion when searching a symbol.
                        NamespaceSymbol nsym = new NamespaceSymbol(ident);
                        // Only this parent link ties the new scope to the imported one; the new
                        // symbol itself is not marked imported and gets no source locations.
                        nsym.scope.parent = result.scope;

                        result = nsym;
                        result.type = new NamespaceType(result);
                        if (!scope.Add(nsym)) {
                            Messages.InternalError();
                        }
                    }
                }
            }
            break;

        case Node.Kind.Error:
            result = null;
            break;

        default:
            Messages.InternalError();
            break;
        }
        return result;
    }

    internal static NamespaceSymbol GetNamespaceOf(Node name) {
        return GetNamespaceOf(GlobalList.Current.scope, name);
    }

    internal static NamespaceSymbol GetNamespaceOf(Scope scope, string name) {  // just foo
        // Namespaces created while walking any scope other than the current global one are marked
        // imported.
        bool imported = scope != GlobalList.Current.scope;
        NamespaceSymbol result = null;
        int i = 0;
        // Example: "A.B.C" looks up or creates A, then B inside A, and returns B; the final
        // segment C is never looked at, and a name with no dot returns null.
        for (;;) {
            int j = i;
            while (i < name.Length && name[i++] != '.');
            if (i >= name.Length) {
                break;
            }
            string ident = name.Substring(j, i - j - 1);
            Symbol symbol = scope.Find(ident);
            if (symbol == (Symbol)null) {
                result = new NamespaceSymbol(ident);
                result.imported = imported;
                result.type = new NamespaceType(result);
                scope.Add(result);
                scope = result.scope;
            } else if (symbol.kind != Kind.Namespace) {
                Messages.Error(GlobalResources.GetString("strNamespaceCollides"), name.Substring(0, i - 1));
                // The colliding segment is skipped without moving scope, so the next segment is
                // looked up in the same scope.
                continue;
            } else {
                result = (NamespaceSymbol)symbol;
                scope = result.scope;
            }
        }
        return result;
    }

    internal static NamespaceSymbol GetNamespaceOf(string name) {
        return GetNamespaceOf(GlobalList.Current.scope, name);
    }
} // class NamespaceSymbol

// } // namespace foo
} // namespace Elrevia.CSharp
