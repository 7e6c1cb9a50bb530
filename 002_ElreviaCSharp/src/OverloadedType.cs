/*
 * Gathers overload candidates into a symbol array. With no symbol or container, its FullName is
 * null.
 */
namespace Elrevia.CSharp {
using System;
using System.Collections;

internal class OverloadedType : Type {
    internal Symbol[] symbols;
    
    internal OverloadedType(ArrayList list) : 
        base(Kind.Overloaded, null, null) {
        symbols = new Symbol[list.Count];

        for (int i = 0; i < list.Count; ++i) {
            // Each list item must be a Symbol, or the cast throws.
            symbols[i] = (Symbol)list[i];
        }
    }
}
}
