/*
 * Wraps one code-insight symbol query: the constructor runs insite.GetSymbols with a scope,
 * context, flags and filter, and keeps the returned symbol handles and best-match index.
 * SetSortOrder and SetFilter rerun that query with changed flags or filter. GetItems turns a
 * window of handles into SymbolInfo records through FillSymbolInfo, which resolves each handle
 * under CSharpLanguage.barrier and formats its name, kind, type and parameters. The project's
 * mapper is locked from construction until the finalizer runs. Two comparers order symbols by
 * lowercased name and strings by length.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.CSharp
{
    class SymbolsInfo : ISymbolsInfo
    {
        internal SymbolsInfo(CSharpProject project, IInsite insite,
            IntPtr symbolOrScope, IntPtr sourceContext, QueryFlags flags, string filter)
        {
            this.filter = filter;
            this.project = project;
            this.insite = insite;
            this.scope = symbolOrScope;
            this.context = sourceContext;
            this.flags = flags;
            insite.GetSymbols(symbolOrScope, sourceContext, flags, filter,
                out symbols, out bestMatch);
            count = symbols.Length;
            // Paired with UnlockMapper in the finalizer, so the mapper stays locked until the
            // garbage collector finalizes this object, not merely until the last use.
            project.LockMapper();
        }

        ~SymbolsInfo()
        {
            project.UnlockMapper();
        }

        /// <summary>
        /// A null type, or one with no symbol behind it, yields the localized unknown-type text
        /// instead of a name.
        /// </summary>
        public static string typeName(Type type)
        {
            if (type == null || type.symbol == null)
                return GlobalResources.GetString("strUnknownType");
            else
                return CSharpTypes.GetTypeName(type);
        }

        private static string GetTypeNameString(Symbol symbol)
        {
            switch (symbol.kind)
            {
                // Methods show their return type, taken from the MethodType, rather than the
                // method's own type.
                case Symbol.Kind.Method:
                    return typeName(((MethodType)symbol.type).returnType);
                default:
                    return typeName(symbol.type);
            }
        }

        /// <summary>
        /// Keeps only the part after the last dot, so "System.Text.StringBuilder" becomes
        /// "StringBuilder"; a name with no dot, or whose only dot is at index 0, is returned
        /// unchanged.
        /// </summary>
        private static string GetSimpleName(string s)
        {
            int index = s.LastIndexOf('.');
            if (index > 0)
                s = s.Remove(0, index + 1);
            return s;
        }

        private static string GetSimpleTypeNameString(Symbol symbol)
        {
            return GetSimpleName(GetTypeNameString(symbol));
        }

        /// <summary>
        /// Walks the linked parameter list into text such as "(ref int a, params string[] b)"; a
        /// comma goes before every parameter but the first, and the cast throws if the symbol's
        /// type is not an ExecutableType.
        /// </summary>
        public static string GetParamString(Symbol symbol)
        {
            FormalParam first = ((ExecutableType)symbol.type).parms;
            StringBuilder builder = new StringBuilder();
            builder.Append("(");
            for (FormalParam parms = first; parms != null; parms = parms.next)
            {
                if (parms != first)
                    builder.Append(", ");
                switch (parms.modifier)
                {
                    case ParamModifier.Ref:
                        builder.Append("ref ");
                        break;
                    case ParamModifier.Out:
                        builder.Append("out ");
                        break;
                    case ParamModifier.Params:
                        builder.Append("params ");
                        break;
                    case ParamModifier.Arglist:
                        builder.Append("...");
                        // The continue skips the type and name, so a variable argument list shows
                        // only "...".
                        continue;
                }
                builder.Append(GetSimpleName(typeName(parms.type)));
                if (parms.name != null)
                {
                    builder.Append(" ");
                    builder.Append(parms.name);
                }
            }
            builder.Append(")");
            return builder.ToString();
        }

        public static SymbolKind SymbolDotKindToSymbolKind(Symbol symbol)
        {
            // Const fields map to Const, parameters to Param and locals to Local; every other
            // symbol keeps its own kind where 032's SymbolKind has it (both run alike up to Label).
            FieldSymbol fieldSymbol = symbol as FieldSymbol;
            if (fieldSymbol != null)
            {
                if (fieldSymbol.fieldKind == FieldSymbol.FieldKind.Const)
                    return SymbolKind.Const;
                if (fieldSymbol.fieldKind == FieldSymbol.FieldKind.Parameter)
                    return SymbolKind.Param;
                if (fieldSymbol.fieldKind == FieldSymbol.FieldKind.Local)
                    return SymbolKind.Local;
            }
            return symbol.kind <= Symbol.Kind.Label ? (SymbolKind)symbol.kind : SymbolKind.Unknown;
        }

        /// <summary>
        /// A handle that maps to no symbol leaves si untouched; any exception is logged and
        /// swallowed, so si may be left partly filled.
        /// </summary>
        private void FillSymbolInfo(ref SymbolInfo si, IntPtr sym)
        {
            try
            {
                lock (CSharpLanguage.barrier)
                {
                    Symbol symbol = project.IntToSymbol(sym);
                    if (symbol != null)
                    {
                        si.Symbol = sym;
                        si.Name = symbol.name;
                        si.Kind = SymbolDotKindToSymbolKind(symbol);
                        
                        si.TypeName = GetSimpleTypeNameString(symbol);
                        // Only methods get a parameter string, which keeps GetParamString's cast
                        // away from fields and types.
                        if (si.Kind == SymbolKind.Method)
                            si.Params = GetParamString(symbol);
                    }
                }
            }catch (Exception e)
            {
                CSharpLanguage.LogException(e);
            }
        }
        #region ISymbolsInfo Members

        string ISymbolsInfo.GetHelpInsightHtml(IntPtr symbol)
        {
            lock (CSharpLanguage.barrier)
            {
                Symbol sym = project.IntToSymbol(symbol);
                if (sym != null)
                {
                    return project.GetDocInfoFromSymbol(sym);
                }
            }
            return null;
        }

        int ISymbolsInfo.SetSortOrder(bool sortByName, out int bestMatchIndex)
        {
            if (sortByName)
                flags |= QueryFlags.OrderByName;
            else
                flags = (flags & QueryFlags.OrderByName) ^ flags;
            insite.GetSymbols(scope, context,
                flags, filter,
                out symbols, out bestMatchIndex);
            return symbols.Length;
        }

        int ISymbolsInfo.SetFilter(string filter, out int bestMatchIndex)
        {
            // The new filter is kept so later sort changes query with it, and count is refreshed
            // for GetItems.
            this.filter = filter;
            insite.GetSymbols(scope, context, flags, this.filter,
                out symbols, out bestMatchIndex);
            return (count = symbols.Length);
        }

        #endregion

        #region ISymbolsInfo Items

        int ISymbolsInfo.GetCount()
        {
            return count;
        }

        /// <summary>C# code insight tells no completion context apart.</summary>
        TCodeCompletionContext ISymbolsInfo.GetCompletionContext()
        {
            return TCodeCompletionContext.ccNone;
        }

        int ISymbolsInfo.GetBestMatchIndex()
        {
            return bestMatch;
        }

        int ISymbolsInfo.GetItems(int offset, int length, out SymbolInfo[] items)
        {
            int index;
            // Clamps the requested window to the results: with count 10, offset 8 and length 5,
            // last is 12 and extra is 3, so last becomes 9 and 2 items are returned.
            if (count == 0 || offset >= count)
            {
                items = new SymbolInfo[0];
                return 0;
            }
            int last = offset + length - 1;
            int extra = last - (count - 1);
            if (extra > 0)
            {
                last -= extra;
                length -= extra;
            }

            index = 0;
            items = new SymbolInfo[length];
            for (int i = offset; i <= last; i++)
            {
                // Handles are stored as ints and are turned back into IntPtr for the project
                // lookup.
                FillSymbolInfo(ref items[index], new IntPtr(symbols[i]));
                index++;
            }
            return length;
        }

        #endregion

        /// <summary>
        /// Replaced by every query; count mirrors its length as of the last constructor or
        /// SetFilter call.
        /// </summary>
        private int[] symbols;
        private int bestMatch;
        private IInsite insite;
        private int count;
        private CSharpProject project;
        private IntPtr scope;
        private IntPtr context;
        private QueryFlags flags;
        private string filter;
    }

    public class SymbolsComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            // Lowercases both names with the current culture, then compares them ordinally, so
            // names that differ only in case sort as equal.
            return string.CompareOrdinal(((Symbol)x).name.ToLower(), ((Symbol)y).name.ToLower());
        }

        #endregion

        public static SymbolsComparer Default = new SymbolsComparer();
    }

    public class ParametersComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            // Orders strings from shorter to longer by the difference of their lengths; strings of
            // equal length compare as equal.
            return ((string)x).Length - ((string)y).Length;
        }

        #endregion
    }
}
