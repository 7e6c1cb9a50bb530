/*
 * Caches import scopes under a string key built from a collection of names, holding each scope
 * only through a weak reference so the cache never keeps it alive. ImportIdentFor builds the key,
 * RecordImports stores it, ImportsFor looks it up and drops entries whose scope was collected, and
 * Clear swaps in a fresh table.
 */
using System;
using System.Collections;
using System.Text;

namespace Elrevia.CSharp
{
    internal class ImportManager
    {
        /// <summary>
        /// Appends each item followed by ';', so {"A","B"} gives "A;B;"; the key follows the
        /// enumeration order, and a non-string item throws at the foreach cast.
        /// </summary>
        internal static string ImportIdentFor(ICollection collection)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string item in collection)
            {
                builder.Append(item);
                builder.Append(";");
            }
            return builder.ToString();
        }

        internal static Scope ImportsFor(string ident)
        {
            WeakReference reference = (WeakReference)imports[ident];
            if (reference != null)
            {
                // A collected target means a stale entry, which is removed so the caller sees null
                // and can record a new scope.
                if (reference.IsAlive)
                    return ((Scope)reference.Target);
                else
                    imports.Remove(ident);
            }
            return null;
        }

        internal static void RecordImports(string ident, Scope scope)
        {
            imports[ident] = new WeakReference(scope);
        }

        internal static void Clear()
        {
            imports = new Hashtable();
        }

        private static Hashtable imports = new Hashtable();
    }
}
