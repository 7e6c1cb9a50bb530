/*
 * Translates handles from the compiler's ICompileInformation interface into the Symbol and SymType
 * objects of the tools code model. CreateCompilerSymbol and FindTypeForSymbol are the public entry
 * points. Each sets the shared container field, which names the AggregateType that new symbols and
 * types are parented to, and restores it in a finally block so nested resolutions each see their
 * own scope. Type lookups go through InternalFindTypeForSymbol. It checks a weak-reference cache
 * keyed by handle, maps simple forms to SystemUnit standard types, and otherwise builds procedure,
 * array, enum, generic-parameter or named types, recursing for element, parameter, result and
 * pointed-to types.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.Studio.ToolsAPI;
using System.Collections.Generic;
using static Elrevia.Delphi.Compiler;
using TypeCode = Elrevia.Delphi.Compiler.TypeCode;

namespace Elrevia.Delphi
{
  /// <summary>
  /// Dispose only drops references; after it, any resolving call fails on the null compilerUnit,
  /// because every compiler query goes through CompileInfo.
  /// </summary>
  public class CompilerSymbolResolver : IDisposable
  {
    /// <summary>
    /// Source of CompileInfo for every compiler query, and handed to each CompilerObjectType this
    /// class creates.
    /// </summary>
    private CompilerUnitType compilerUnit;
    /// <summary>
    /// Handles currently inside CreateCompilerSymbol; a nested call for a handle already listed
    /// returns null, which stops resolution that leads back to the same symbol from recursing
    /// forever.
    /// </summary>
    private ArrayList resolveStack;
    /// <summary>
    /// Weak references let cached types be collected when nothing else holds them; dead entries are
    /// replaced in AddCompSymbolType and removed in FindCachedCompSymbolType.
    /// </summary>
    private Dictionary<IntPtr, WeakReference> compSymbolTypeCache;
    /// <summary>
    /// Scope for new symbols: CompilerSymbols built here take container.Symbol as parent, so most
    /// resolution paths need it non-null.
    /// </summary>
    private AggregateType container;
    /// <summary>
    /// Filled lazily by the SystemUnit property; Dispose leaves it set.
    /// </summary>
    private SystemUnit systemUnit;

    public CompilerSymbolResolver(CompilerUnitType compilerUnit)
    {
      this.compilerUnit = compilerUnit;
      resolveStack = new ArrayList();
      compSymbolTypeCache = new Dictionary<IntPtr, WeakReference>();
    }

    public void Dispose()
    {
      compilerUnit = null;
      resolveStack = null;
      compSymbolTypeCache = null;
      container = null;
    }

    private ICompileInformation CompileInfo
    {
      get { return compilerUnit.CompileInfo; }
    }

    /// <summary>
    /// After clearing, the same handle resolves to a newly built SymType object, so identity
    /// comparisons across the clear no longer match.
    /// </summary>
    public void DisposeSymbolTypeCache()
    {
      compSymbolTypeCache.Clear();
    }

    /// <summary>
    /// Strips a generic arity suffix, e.g. "TList`1" becomes "TList"; null and names without a
    /// backquote come back unchanged. This undoes the form MangleSymbolName produces.
    /// </summary>
    public static string GetCompilerSymbolName(string name)
    {
      if (name != null)
      {
        int i = name.IndexOf('`');
        if (i != -1)
          name = name.Substring(0, i);
      }
      return name;
    }

    /// <summary>
    /// Fills symbol, or a new CompilerSymbol when symbol is null, with the kind, flags, type, value
    /// and visibility of compSymbol. Returns null for a zero handle or one already on resolveStack.
    /// On the non-null path container is dereferenced, so it must not be null.
    /// </summary>
    public Symbol CreateCompilerSymbol(IntPtr compSymbol, Symbol symbol, string symbolName, IntPtr scopeSymbol, AggregateType container)
    {
      // Saved so that nested calls, which set their own container, hand the caller's scope back
      // even when an exception escapes.
      AggregateType oldContainer = this.container;
      this.container = container;
      try
      {
        if (compSymbol != IntPtr.Zero && !resolveStack.Contains(compSymbol))
        {
          // Pushed before any recursive resolution so that re-entry for this handle returns null;
          // the inner finally pops it on every exit path.
          resolveStack.Add(compSymbol);
          try
          {
            SymKind symKind = CompileInfo.GetSymbolKind(compSymbol);
            if (symbol == null)
              symbol = new CompilerSymbol(symbolName, symKind, container.Symbol);
            else
              symbol.Kind = symKind;
            symbol.SetFlag(CompileInfo.GetSymbolFlags(compSymbol));
            // A namespace gets a compiler unit named by dotted concatenation, e.g. container "Vcl"
            // with symbolName "Forms" gives "Vcl.Forms"; a null symbolName keeps the container's
            // name.
            if (symKind == SymKind.SY_NAMESPACE)
            {
              string baseNamespace = container.Name;
              if (symbolName != null)
                baseNamespace += "." + symbolName;
            
              symbol.SymType = CompilerUnitType.NewCompilerUnit(baseNamespace, symbol, CompileInfo);
            }
            else if (symKind == SymKind.SY_TYPE)
            {
              // A type symbol that is its own type symbol is a definition and gets a newly built
              // type. Otherwise it is an alias: the target is looked up, and building is the
              // fallback when the lookup reports ErrorType.
              IntPtr typeSym = CompileInfo.GetTypeSymbol(compSymbol);
              if (typeSym == compSymbol)
                symbol.SymType = CreateTypeForSymbol(symbol, compSymbol, scopeSymbol);
              else if (symbol != null)
              {
                symbol.SymType = InternalFindTypeForSymbol(typeSym, scopeSymbol);
                if (symbol.SymType == SymType.ErrorType)
                  symbol.SymType = CreateTypeForSymbol(symbol, compSymbol, scopeSymbol);
              }
            }
            else if (Symbol.IsMethodSymbol(symKind))
              symbol.SymType = CreateTypeForSymbol(symbol, compSymbol, scopeSymbol);
            else
            {
              // Variables, constants, properties and similar are typed through their declared type
              // symbol. Without one, the type is anonymous and is built under the placeholder name
              // "$UnnamedType".
              IntPtr typeSym = CompileInfo.GetTypeSymbol(compSymbol);
              if (typeSym != IntPtr.Zero)
              {
                symbol.SymType = InternalFindTypeForSymbol(typeSym, scopeSymbol);
                if (symbol.SymType == SymType.ErrorType)
                  symbol.SymType = CreateTypeForSymbol(symbol, compSymbol, scopeSymbol);
              }
              else
                symbol.SymType = CreateTypeForSymbol(new CompilerSymbol("$UnnamedType", SymKind.SY_TYPE, container.Symbol), compSymbol, scopeSymbol);
              // Constants also carry the compiler's value. Properties whose type resolved to a
              // procedure type are marked PF_PROPERTY so they are told apart from methods.
              if (symbol.Kind == SymKind.SY_CONST)
                symbol.Value = CompileInfo.GetSymbolValue(compSymbol);
              else if (symbol.Kind == SymKind.SY_PROPERTY && symbol.SymType is ProcedureType)
                ((ProcedureType)symbol.SymType).SetFlag(ProcFlags.PF_PROPERTY);
            }
            // Interface members are reported public regardless of what the compiler reports for
            // them.
            if (container.Form != TypeForm.TF_INTERFACE)
              symbol.Visibility = CompileInfo.GetSymbolVisibility(compSymbol);
            else
              symbol.Visibility = SymbolVisibility.SV_PUBLIC;
            return symbol;
          }
          finally
          {
            resolveStack.Remove(compSymbol);
          }
        }
        return null;
      }
      finally
      {
        this.container = oldContainer;
      }
    }

    /// <summary>
    /// Queried through the IProjectInformation cast, so CompileInfo must implement that interface.
    /// The value may be null, and it is queried again on each access while it stays null; callers
    /// check for null before use.
    /// </summary>
    private SystemUnit SystemUnit
    {
      get
      {
        if (systemUnit == null)
          systemUnit = ((IProjectInformation)CompileInfo).SystemUnit;
        return systemUnit;
      }
    }

    /// <summary>
    /// Returns a type for forms that need no declaration lookup; null means there is no system unit
    /// or the form is not simple, and the caller must go on resolving. TF_STRING and TF_USTRING are
    /// absent here, so they fall through to the named lookup.
    /// </summary>
    private SymType GetTypeFromSimpleForm(TypeForm form, IntPtr compSymbol)
    {
      if (SystemUnit == null)
        return null;
      switch (form)
      {
        case TypeForm.TF_VOID: return SystemUnit.StdVoid; 
        case TypeForm.TF_BOOL: return SystemUnit.StdBool;
        case TypeForm.TF_CHAR: return SystemUnit.StdChar;
        case TypeForm.TF_WCHAR: return SystemUnit.StdWChar;
        // TF_INT lands here only from CreateUnnamedTypeFromType, or when there is no system unit;
        // InternalFindTypeForSymbol resolves sized integers by type code first.
        case TypeForm.TF_INT: return SystemUnit.StdLong;
        case TypeForm.TF_LONG: return SystemUnit.StdLong;
        case TypeForm.TF_REAL:
          // Real forms are split by type code, e.g. TC_DOUBLE returns the type of the system
          // symbol "Double"; any other code uses StdReal.
          switch ((TypeCode)CompileInfo.CompilerAccess.GetTypeCodeFromSym(compSymbol))
          {
            case TypeCode.TC_EXTENDED: return SystemUnit.FindSymbol("Extended").SymType;
            case TypeCode.TC_DOUBLE: return SystemUnit.FindSymbol("Double").SymType;
            case TypeCode.TC_SINGLE: return SystemUnit.FindSymbol("Single").SymType;
            default: return SystemUnit.StdReal;
          }
        case TypeForm.TF_SET: 
          SymType symType;
          // A cached set type is reused. A new SetType is not cached here;
          // InternalFindTypeForSymbol caches it after this returns, while
          // CreateUnnamedTypeFromType does not.
          if (FindCachedCompSymbolType(compSymbol, out symType))
            return symType;
          string symName = CompileInfo.GetSymbolTypeName(compSymbol);
          if (symName == null)
            symName = "$$";
          return new SetType(new CompilerSymbol(symName, SymKind.SY_TYPE, container.Symbol), null);
        case TypeForm.TF_LSTRING:
        // Both long and wide string forms map to the WideString system type.
        case TypeForm.TF_WSTRING: return SystemUnit.FindSymbol("WideString").SymType;
        case TypeForm.TF_FILE: return SystemUnit.FindSymbol("File").SymType;
        case TypeForm.TF_TEXT: return SystemUnit.FindSymbol("File").SymType;
        default: return null;
      }
    }

    /// <summary>
    /// Static, so the counter is shared by every resolver instance and never reset; generated names
    /// therefore keep increasing for the life of the process.
    /// </summary>
    private static int lastValue; 

    /// <summary>
    /// Produces names such as "$$3" on the third call across all instances, parented to the current
    /// container.
    /// </summary>
    private Symbol CreateNewCompilerSymbol()
    {
      lastValue += 1;
      return new CompilerSymbol("$$" + lastValue.ToString(), SymKind.SY_TYPE, container.Symbol);
    }
    
    /// <summary>
    /// Prefers the compiler's type name and generates a "$$n" name only when the handle is zero or
    /// the compiler gives no name.
    /// </summary>
    private Symbol CreateNewCompilerSymbol(IntPtr compSymbol)
    {
      string symName = null;
      if (compSymbol != IntPtr.Zero)
        symName = CompileInfo.GetSymbolTypeName(compSymbol);
      if (symName == null)
        return CreateNewCompilerSymbol();
      else
        return new CompilerSymbol(symName, SymKind.SY_TYPE, container.Symbol);
    }

    /// <summary>
    /// Public form of InternalFindTypeForSymbol that first makes container the scope for any
    /// symbols created during the lookup.
    /// </summary>
    public SymType FindTypeForSymbol(IntPtr compSymbol, IntPtr scopeSymbol, AggregateType container)
    {
      AggregateType oldContainer = this.container;
      this.container = container;
      try
      {
        return InternalFindTypeForSymbol(compSymbol, scopeSymbol);
      }
      finally
      {
        this.container = oldContainer; 
      }
    }

    /// <summary>
    /// Called with startIndex on an opening bracket; returns the index just past its matching
    /// close, recursing into nested pairs. For "A&lt;B&lt;C&gt;&gt;" from 1: it reaches '&lt;' at
    /// 3, the inner call stops on '&gt;' at 5 and returns 6, and the outer call stops on '&gt;' at
    /// 6 and returns 7.
    /// </summary>
    private int SkipBrackets(string str, int startIndex, char openBracket, char endBracket)
    {
      int result = startIndex;
      result +=1;
      while (str[result] != endBracket && (result < str.Length))
        if (str[result] == openBracket)
          result = SkipBrackets(str, result, openBracket, endBracket);
        else
          result +=1;
      if (result < str.Length)
        result +=1;
      return result;
    }

    /// <summary>
    /// Turns a generic name into base name, backquote and top-level argument count. For
    /// "TDictionary&lt;string,TList&lt;Integer&gt;&gt;", the one top-level comma gives 2 and the
    /// nested brackets are skipped, so the result is "TDictionary`2". The name must contain '&lt;'.
    /// </summary>
    string MangleSymbolName(string symName)
    {
      StringBuilder result = new StringBuilder();
      int ptr = symName.IndexOf('<');
      result.Append(symName.Substring(0, ptr));
      int paramCount = 1;
      ptr +=1;
      while (symName[ptr] != '>')
      {
        if (symName[ptr] == ',')
          paramCount +=1;
        if (symName[ptr] == '<')
          ptr = SkipBrackets(symName, ptr, '<', '>');
        else
          ptr +=1;
      }
      result.Append('`');
      result.Append(paramCount.ToString());
      return result.ToString();
    }

    /// <summary>
    /// The first live type stored for a handle is kept; a later store only replaces an entry whose
    /// target has been collected.
    /// </summary>
    private void AddCompSymbolType(IntPtr compSymbol, SymType symType)
    {
      WeakReference symTypeRef;
      if (!compSymbolTypeCache.TryGetValue(compSymbol, out symTypeRef))
        compSymbolTypeCache.Add(compSymbol, new WeakReference(symType));
      else
        if (!symTypeRef.IsAlive)
        {
          compSymbolTypeCache.Remove(compSymbol);
          compSymbolTypeCache.Add(compSymbol, new WeakReference(symType));
        }
      else
        _ = symTypeRef.Target;
    }

    /// <summary>
    /// A hit on a live reference returns its target. A dead entry is removed and reported as a miss
    /// so the caller rebuilds the type.
    /// </summary>
    private bool FindCachedCompSymbolType(IntPtr compSymbol, out SymType symType)
    {
      WeakReference symTypeRef;
      if (compSymbolTypeCache.TryGetValue(compSymbol, out symTypeRef))
        if (symTypeRef.IsAlive)
        {
          symType = (SymType)symTypeRef.Target;
          return true;
        }
        else
          compSymbolTypeCache.Remove(compSymbol);
      symType = null;
      return false;
    }

    /// <summary>
    /// Used for parameter and result types with the procedure type as container, so generic
    /// parameters of the procedure are found by walking outward from it.
    /// </summary>
    private SymType InternalFindTypeForSymbolInContainer(AggregateType container, IntPtr compSymbol, IntPtr scopeSymbol)
    {
      AggregateType oldContainer = this.container;
      try
      {
        this.container = container;
        return InternalFindTypeForSymbol(compSymbol, scopeSymbol);
      }
      finally
      {
        this.container = oldContainer; 
      }
    }
    
    /// <summary>
    /// Resolution order: cache, sized integers, simple forms, generic parameters, procedure types,
    /// arrays, anonymous enums, and finally lookup by qualified name in the declaring unit. A zero
    /// handle gives ErrorType.
    /// </summary>
    private SymType InternalFindTypeForSymbol(IntPtr compSymbol, IntPtr scopeSymbol)
    {
      if (compSymbol != IntPtr.Zero)
      {
        SymType result;
        if (FindCachedCompSymbolType(compSymbol, out result))
          return result;
        TypeForm tf = CompileInfo.GetSymbolTypeKind(compSymbol);

        // Some TypeCode-based types have their own TypeForm and AST, for these types, we do not need to look any deeper. We already know their type.
        if (tf == TypeForm.TF_INT && SystemUnit != null)
        {
          // Sized integers map to standard types by type code and are returned uncached; e.g.
          // TC_UINT_8 gives StdByte, and unknown codes give StdLong.
          TypeCode tc = (TypeCode)CompileInfo.CompilerAccess.GetTypeCodeFromSym(compSymbol);
          switch (tc)
          {
            case TypeCode.TC_INT_8: return SystemUnit.StdShort;           // -128..127     ($0000...$007F) and ($FF80...$FFFF)
            case TypeCode.TC_UINT_8: return SystemUnit.StdByte;           //    0..255     ($0000...$00FF)
            case TypeCode.TC_INT_16: return SystemUnit.StdInt;           //  -32768..32767 ($8000...$7FFF) 
            case TypeCode.TC_UINT_16: return SystemUnit.StdWord;          //    0..65535   ($0000...$FFFF)
            case TypeCode.TC_INT_32: return SystemUnit.StdLong;          //  -2147483648..2147483647($80000000...$7FFFFFFF)
            case TypeCode.TC_UINT_32: return SystemUnit.StdULong;         //    0..4294967295      ($00000000...$FFFFFFFF)
            case TypeCode.TC_INT_64: return SystemUnit.StdInt64;         //  -9.2E18..9.2E18      ($8000000000000000...$7FFFFFFFFFFFFFFF)
            case TypeCode.TC_UINT_64: return SystemUnit.StdUInt64;        //     0..1.8E19         ($0000000000000000...$FFFFFFFFFFFFFFFF)
            default: return SystemUnit.StdLong;
          }
        }
        // Types from GetTypeFromSimpleForm are cached under the handle so later lookups skip the
        // compiler queries.
        result = GetTypeFromSimpleForm(tf, compSymbol);
        if (result != null)
        {
          AddCompSymbolType(compSymbol, result);
          return result;
        }
        // Walks the containers outward. The first procedure or object type that declares the name
        // supplies its type-parameter symbol. The first container of any other kind ends the walk
        // with a fresh SY_TYPEPAR symbol. An empty name, or running out of containers, gives
        // ErrorType.
        if (tf == TypeForm.TF_GENPARAM)
        {
          string typeName = CompileInfo.GetSymbolTypeName(compSymbol);
          Symbol symbol = null;
          if (typeName != "")
            for (AggregateType symContainer = container; symContainer != null; symContainer = symContainer.Container)
            {
              if (symContainer is ParameterizedProcedureType)
              {
                symbol = ((ParameterizedProcedureType)symContainer).FindTypeParam(typeName);
                if (symbol != null)
                {
                  // The found type-parameter symbol is retyped with a new TF_GENPARAM type owned
                  // by the current container, replacing whatever type it had before.
                  symbol.SymType = new SymType(symbol, container, TypeForm.TF_GENPARAM);
                  AddCompSymbolType(compSymbol, symbol.SymType);
                  return symbol.SymType;
                }
              }
              else
                if (symContainer is CompilerObjectType)
                {
                  symbol = ((CompilerObjectType)symContainer).FindTypeParam(typeName);
                  if (symbol != null)
                  {
                    symbol.SymType = new SymType(symbol, container, TypeForm.TF_GENPARAM);
                    AddCompSymbolType(compSymbol, symbol.SymType);
                    return symbol.SymType;
                  }
                }
              else
                {
                  symbol = new CompilerSymbol(typeName, SymKind.SY_TYPEPAR, container.Symbol);
                  symbol.SymType = new SymType(symbol, container, TypeForm.TF_GENPARAM);
                  AddCompSymbolType(compSymbol, symbol.SymType);
                  return symbol.SymType;
                }
            }
          return SymType.ErrorType;
        }
        if (tf == TypeForm.TF_PROCEDURE)
        {
          // Procedure types are named after the compiler's type name or a generated "$$n", and
          // their overloads are read from scopeSymbol.
          result = CreateProcedureType(CreateNewCompilerSymbol(compSymbol), compSymbol, scopeSymbol);
          AddCompSymbolType(compSymbol, result);
          return result;
        }
        if (tf == TypeForm.TF_ARRAY)
        {
          string typeName = CompileInfo.GetSymbolTypeName(compSymbol);
          Symbol symbol = null;

          // A non-empty compiler name is used directly; otherwise CreateNewCompilerSymbol queries
          // the name again and falls back to "$$n" only when that name is null.
          if (typeName != "")
            symbol = new CompilerSymbol(typeName, SymKind.SY_TYPE, container.Symbol);
          else
            symbol = CreateNewCompilerSymbol(compSymbol);
          result = CreateArrayType(symbol, compSymbol, scopeSymbol);
          AddCompSymbolType(compSymbol, result);
          return result;
        }
        if (tf == TypeForm.TF_ENUM)
        {
          string typeUnitName = CompileInfo.GetSymbolTypeUnitName(compSymbol);
          string symName = CompileInfo.GetSymbolTypeName(compSymbol);
          // Subranges (names containing "..") and enums with no unit are found by name in the
          // enclosing containers. When none matches, a new EnumerationType is declared in the
          // current container, so later lookups reuse it. Enums with a unit fall through to the
          // named lookup.
          if (symName != null && (symName.IndexOf("..") > 0 || typeUnitName == null))
          {
            AggregateType enumContainer = container;
            Symbol symbol = null;
            while (enumContainer != null)
            {
              symbol = enumContainer.FindSymbol(symName);
              if (symbol != null)
              {
                AddCompSymbolType(compSymbol, symbol.SymType);
                return symbol.SymType;
              }
              enumContainer = enumContainer.Container;
            }
            symbol = new CompilerSymbol(symName, SymKind.SY_TYPE, container.Symbol);
            container.AddSymbol(symbol);
            symbol.SymType = new EnumerationType(symbol, container, false);
            AddCompSymbolType(compSymbol, symbol.SymType);
            return symbol.SymType;
          }
        }

        string symName2 = CompileInfo.GetSymbolTypeName(compSymbol);
        // Unnamed types resolve to VoidType and are not cached.
        if (symName2 == null || symName2 == "(unnamed)")
          return SymType.VoidType;
        string originalSymName2 = symName2;
        // Mangling drops the argument list, so dots inside type arguments are not taken for
        // qualifiers; e.g. "A.TList<B.C>" walks "A" and ends at "TList`1". The unmangled name is
        // kept for the final lookup.
        bool isGeneric = symName2.IndexOf('<') > 0;
        if (isGeneric)
          symName2 = MangleSymbolName(symName2);
        // Names without a unit resolve in the system unit; otherwise UseUnit supplies the
        // declaring unit as the starting scope.
        string symUnitName = CompileInfo.GetSymbolTypeUnitName(compSymbol);
        AggregateType symModule;
        if (symUnitName == null)
          symModule = SystemUnit;
        else
          symModule = ((IProjectInformation)CompileInfo).UseUnit(null, symUnitName);

        int idEnd = symName2.IndexOf('.');
        if (idEnd > 0)
        {
          // Text up to a closing brace is dropped, and a leading unit name is removed
          // case-insensitively. E.g. unit "System.Classes" with "System.Classes.TList" leaves
          // "TList", and the recomputed index of -1 skips the walk.
          int idEndPS = symName2.IndexOf('}');
          if (idEndPS > -1)
          {
            symName2 = symName2.Substring(idEndPS + 1).Trim();
            idEnd = -1;
          }
          if (symName2.StartsWith(symUnitName + '.', StringComparison.OrdinalIgnoreCase))
          {
            symName2 = symName2.Substring(symUnitName.Length + 1);
            idEnd = -1;
          }
          if (idEnd == -1)
            idEnd = symName2.IndexOf('.');
        }

        AggregateType symScope = symModule;
        // Each qualifier must name a symbol with a type, taken as the next AggregateType scope;
        // any missing step gives ErrorType.
        while (idEnd > 0)
        {
          string currName = symName2.Substring(0, idEnd);
          Symbol scopeSymbol2 = symScope.FindSymbol(currName);
          if (scopeSymbol2 == null || scopeSymbol2.SymType == null)
            return SymType.ErrorType;
          symScope = (AggregateType)scopeSymbol2.SymType;
          symName2 = symName2.Remove(0, idEnd +1);
          idEnd = symName2.IndexOf('.');
        }
        Symbol symbol2;
        if (isGeneric)
        {
          // A generic instance missing from its scope is added as an SY_COMPILER symbol before
          // CreateCompilerSymbol fills it, so lookups made during that fill can already find it.
          // Object types then load their generic details, receiving the enclosing object's type
          // parameters when the container is a CompilerObjectType.
          symbol2 = symScope.FindSymbol(originalSymName2);
          if (symbol2 == null)
          {
            CompilerSymbol compSym = new CompilerSymbol(originalSymName2, SymKind.SY_COMPILER, symScope.Symbol);
            symScope.AddSymbol(compSym);
            symbol2 = CreateCompilerSymbol(compSymbol, compSym, originalSymName2, scopeSymbol, symScope);
            if (symbol2.SymType is CompilerObjectType)
            {
              ArrayList args = null;
              if (container is CompilerObjectType)
                args = ((CompilerObjectType)container).TypeParams;
              ((symbol2.SymType as CompilerObjectType)).LoadGenericTypeCompilerSymbol(compSymbol, args);
            }
          }
        }
        else
          symbol2 = symScope.FindSymbol(symName2);
        // When the name is not found, some forms still get a standard or newly built type. Only
        // the set and array results are cached; any other form gives ErrorType.
        if (symbol2 == null)
        {
          if (SystemUnit != null)
            switch (tf)
            {
              case TypeForm.TF_LONG: return SystemUnit.StdLong;
              case TypeForm.TF_REAL: return SystemUnit.StdReal;
              case TypeForm.TF_SET: result = new SetType(new CompilerSymbol("$$", SymKind.SY_TYPE, container.Symbol), null);
                                    AddCompSymbolType(compSymbol, result);
                                    return result;
              case TypeForm.TF_STRING: return SystemUnit.StdString;
              case TypeForm.TF_LSTRING:
              case TypeForm.TF_WSTRING:
              case TypeForm.TF_USTRING: return SystemUnit.FindSymbol("string").SymType;
              case TypeForm.TF_ARRAY: result = CreateArrayType(CreateNewCompilerSymbol(compSymbol), compSymbol, scopeSymbol);
                                      AddCompSymbolType(compSymbol, result);
                                      return result;
              case TypeForm.TF_VARIANT: return new VariantType(null, container);
              case TypeForm.TF_FILE: return SystemUnit.FindSymbol("File").SymType;
              case TypeForm.TF_TEXT: return SystemUnit.FindSymbol("File").SymType;
            }
          return SymType.ErrorType;
        }
        // A symbol found without a type gives ErrorType and is not cached, so a later call asks
        // again.
        if (symbol2.SymType == null)
          return SymType.ErrorType;
        AddCompSymbolType(compSymbol, symbol2.SymType);
        return symbol2.SymType;
      }
      return SymType.ErrorType;
    }

    /// <summary>
    /// Builds a new type for a declaration, with symbol as the type's own symbol; unlike
    /// InternalFindTypeForSymbol, it neither reads nor fills the cache.
    /// </summary>
    private SymType CreateTypeForSymbol(Symbol symbol, IntPtr compSymbol, IntPtr scopeSymbol)
    {
      TypeForm form = CompileInfo.GetSymbolTypeKind(compSymbol);
      switch (form)
      {
        case TypeForm.TF_ENUM:
        case TypeForm.TF_INSTANCE:
        case TypeForm.TF_RECORD:
        case TypeForm.TF_OBJECT:
          return new CompilerObjectType(symbol, container, form, compilerUnit);
        case TypeForm.TF_INTERFACE:
          // A method-reference interface that is not a property array, has an Invoke member and
          // has exactly one scope member is modeled as a procedure type from Invoke's parameters
          // and result. Its kind becomes SY_PARAMTYPE when generic, else SY_TYPE. Any other
          // interface becomes an ordinary object type.
          if ((symbol.Flags & SymFlags.SF_METHODREF) != 0 && ((symbol.Flags & SymFlags.SF_PROPARRAY) == 0))
          {
            IntPtr unboundMethod = CompileInfo.GetSymbolFromScope("Invoke", compSymbol);
            if (unboundMethod != IntPtr.Zero)
            {
              IntPtr[] delegateScope = CompileInfo.BrowserGetSymbolsFromScope(compSymbol);
              if (delegateScope != null && delegateScope.Length == 1)
              {
                // 1/ determine if the method ref is also parameterised!
                IntPtr[] anGenericTypes = CompileInfo.BrowserGetClassTypeParams(compSymbol);
                ProcedureType procType;
                if (anGenericTypes != null && anGenericTypes.Length > 0)
                {
                  procType = new ParameterizedProcedureType(symbol, container);
                  AddProcedureTypeTypeParams(procType as ParameterizedProcedureType, anGenericTypes);
                  symbol.Kind = SymKind.SY_PARAMTYPE;
                }
                else
                {
                  procType = new ProcedureType(symbol, container);
                  symbol.Kind = SymKind.SY_TYPE;
                }
                // The interface itself is passed as the scope, so Invoke's overloads and types are
                // looked up inside it.
                GetParamList(procType, unboundMethod, compSymbol);
                GetResultType(procType, unboundMethod, compSymbol);
                symbol.SymType = procType;
                return procType;
              }
            }
          }
          return new CompilerObjectType(symbol, container, form, compilerUnit);
        case TypeForm.TF_HELPER:
          ObjectType helper = new CompilerObjectType(symbol, container, form, compilerUnit);
          // The helped type is resolved recursively; a result that is not an ObjectType leaves
          // HelperFor null.
          helper.HelperFor = InternalFindTypeForSymbol(CompileInfo.CompilerAccess.GetHelpedTypeFromSym(compSymbol), scopeSymbol) as ObjectType;
          return helper;
        case TypeForm.TF_VOID: return SymType.VoidType;
        case TypeForm.TF_BOOL:
        case TypeForm.TF_CHAR:
        case TypeForm.TF_WCHAR:
        case TypeForm.TF_INT: 
          // Declared ordinal types get their own OrdType rather than the shared standard types the
          // lookup path returns.
          return new OrdType(symbol, form);
        case TypeForm.TF_POINTER: 
          // The pointed-to type is resolved first; Container is assigned after construction.
          SymType pointedType = InternalFindTypeForSymbol(CompileInfo.GetPointedType(compSymbol), scopeSymbol);
          PointerType ptrType = new PointerType(symbol, pointedType);
          ptrType.Container = container;
          return ptrType;
        case TypeForm.TF_CLASSREF:
          // The TObject type is passed when the system unit declares it, otherwise null.
          SymType baseType = InternalFindTypeForSymbol(CompileInfo.GetClassRefType(compSymbol), scopeSymbol);
          Symbol sltObject = null;
          if (SystemUnit != null)
            sltObject = SystemUnit.FindSymbol("TObject");
          SymType stObject;
          if (sltObject != null)
            stObject = sltObject.SymType;
          else
            stObject = null;
          return new ClassRefType(symbol, baseType, null, container, stObject);
        case TypeForm.TF_PROCEDURE:
          return CreateProcedureType(symbol, compSymbol, scopeSymbol);
        case TypeForm.TF_LONG:
          return new OrdType(symbol, form);
        case TypeForm.TF_REAL:
          return new RealType(symbol, RealSubType.RST_REAL);
        case TypeForm.TF_SET: return new SetType(symbol, null);
        case TypeForm.TF_STRING:
        case TypeForm.TF_LSTRING:
        case TypeForm.TF_WSTRING:
        case TypeForm.TF_USTRING: 
          return new SymType(symbol, form);
        case TypeForm.TF_GENINST:
          // A generic instantiation resolves through its underlying type handle; without one it
          // becomes VoidType.
          IntPtr type = CompileInfo.GetTypeFromSymbol(compSymbol);
          if (type != IntPtr.Zero)
            return CreateUnnamedTypeFromType(type, scopeSymbol);
          else
            return SymType.VoidType;
        case TypeForm.TF_GENPARAM: return SymType.VoidType;
        case TypeForm.TF_ARRAY: return CreateArrayType(symbol, compSymbol, scopeSymbol);
        case TypeForm.TF_VARIANT: return new VariantType(symbol, container);
        case TypeForm.TF_FILE:
          // File and text types come from the system unit; without one the result is ErrorType.
          if (SystemUnit != null)
            return SystemUnit.FindSymbol("file").SymType;
          return SymType.ErrorType;
        case TypeForm.TF_TEXT: 
          if (SystemUnit != null)
            return SystemUnit.FindSymbol("text").SymType;
          return SymType.ErrorType;
        default: return SymType.ErrorType;
      }
    }

    //* arrays
    private SymType CreateArrayType(Symbol symbol, IntPtr compSymbol, IntPtr scopeSymbol)
    {
      // The element type comes from the element symbol, else from the raw element type. When
      // neither yields more than VoidType, StdLong is used. A zero index handle means an open
      // index over StdLong. A generic element type makes a ParameterizedArrayType that also
      // declares the element's type-parameter symbol.
      IntPtr scopeSym = CompileInfo.CompilerAccess.GetArrayOfSym(compSymbol);
      SymType elType = SymType.VoidType;
      if (scopeSym != IntPtr.Zero)
        elType = InternalFindTypeForSymbol(scopeSym, scopeSymbol);
      else 
      {
        IntPtr type = CompileInfo.CompilerAccess.GetArrayOfType(compSymbol);
        if (type != IntPtr.Zero)
          elType = CreateUnnamedTypeFromType(type, scopeSymbol);
        if (elType == SymType.VoidType)
          elType = SystemUnit.StdLong;
      }
      IntPtr indexScopeSym = CompileInfo.GetArrayIndexTypeFromSym(compSymbol);
      SymType indexSymType;
      if (indexScopeSym == IntPtr.Zero)
        indexSymType = new OpenIndexType(SystemUnit.StdLong);
      else
        indexSymType = InternalFindTypeForSymbol(indexScopeSym, scopeSymbol);
      if (elType != null && elType.Form == TypeForm.TF_GENPARAM)
      {
        ParameterizedArrayType arrayType = new ParameterizedArrayType(symbol, elType, indexSymType, -1, systemUnit.StdArray);
        arrayType.AddSymbol(elType.Symbol);
        return arrayType;
      }
      else
        return new ArrayType(symbol, elType, indexSymType, -1, (ObjectType)systemUnit.StdArray);
    }

    /// <summary>
    /// Same construction from a type handle with no symbol, except that a missing element symbol
    /// goes straight to StdLong.
    /// </summary>
    private SymType CreateArrayTypeFromType(Symbol newSymbol, IntPtr arrayType, IntPtr scopeSymbol)
    {
      IntPtr scopeSym = CompileInfo.CompilerAccess.GetArrayOfSymFromType(arrayType);
      SymType elType;
      if (scopeSym != IntPtr.Zero)
        elType = InternalFindTypeForSymbol(scopeSym, scopeSymbol);
      else
        elType = SystemUnit.StdLong;
      IntPtr indexScopeSym = CompileInfo.CompilerAccess.GetArrayIndexSymFromType(arrayType);
      SymType indexSymType;
      if (indexScopeSym == IntPtr.Zero)
        indexSymType = new OpenIndexType(SystemUnit.StdLong);
      else
        indexSymType = InternalFindTypeForSymbol(indexScopeSym, scopeSymbol);
      if (elType != null && elType.Form == TypeForm.TF_GENPARAM)
      {
        ParameterizedArrayType result = new ParameterizedArrayType(newSymbol, elType, indexSymType, -1, systemUnit.StdArray);
        result.AddSymbol(elType.Symbol);
        return result;
      }
      else
        return new ArrayType(newSymbol, elType, indexSymType, -1, (ObjectType)systemUnit.StdArray);
    }

    /// <summary>
    /// Each handle becomes an SY_TYPEPAR symbol named by its text, with VoidType as placeholder
    /// type; these are what FindTypeParam later finds. A null procType adds nothing.
    /// </summary>
    private void AddProcedureTypeTypeParams(ParameterizedProcedureType procType, IntPtr[] syms)
    {
      if (procType != null)
        for (int i = 0; i < syms.Length; i++)
        {
          string name = CompileInfo.GetSymbolText(syms[i]);
          Symbol symbol = new CompilerSymbol(name, SymKind.SY_TYPEPAR, procType.Symbol);
          symbol.SymType = SymType.VoidType;
          procType.AddSymbol(symbol);
        }
    }

    /// <summary>
    /// Builds one procedure type per overload and chains them. With three overloads, the passed
    /// symbol gets P1 flagged PF_OVERLOAD; a new symbol B gets P2 and P1.NextOverload = B; a new C
    /// gets P3 and P2.NextOverload = C. P1 is returned. An empty overload array returns null.
    /// </summary>
    private SymType CreateProcedureType(Symbol symbol, IntPtr compSymbol, IntPtr scopeSymbol)
    {
      ProcedureType procType = null;
      ProcedureType lastProcType = null;
      IntPtr[] overloads = CompileInfo.GetSymbolOverloads(scopeSymbol, compSymbol);

      for (int i = 0; i < overloads.Length; i++)
      {
        ProcedureType currProcType;
        IntPtr[] aTypeParams = CompileInfo.BrowserGetClassTypeParams(overloads[i]);
        if (procType == null)
        {
          if ((aTypeParams != null) && (aTypeParams.Length > 0))
          {
            procType = new ParameterizedProcedureType(symbol, container);
            AddProcedureTypeTypeParams(procType as ParameterizedProcedureType, aTypeParams);
          }
          else
           procType = new ProcedureType(symbol, container);
          symbol.SymType = procType;
          if (overloads.Length > 1)
            procType.SetFlag(ProcFlags.PF_OVERLOAD);
          currProcType = procType;
        }
        else
        {
          // Later overloads get their own symbols, with the arity suffix stripped and their own
          // visibility, but the kind of the first.
          string symName = GetCompilerSymbolName(symbol.Name);
          symbol = new CompilerSymbol(symName, symbol.Kind, container.Symbol);
          symbol.Visibility = CompileInfo.GetSymbolVisibility(overloads[i]);
          if ((aTypeParams != null) && (aTypeParams.Length > 0))
          {
            currProcType = new ParameterizedProcedureType(symbol, container);
            AddProcedureTypeTypeParams(currProcType as ParameterizedProcedureType, aTypeParams);
          }
          else
            currProcType = new ProcedureType(symbol, container);
          symbol.SymType = currProcType;
          currProcType.SetFlag(ProcFlags.PF_OVERLOAD);
          lastProcType.NextOverload = symbol;
        }
        // Parameters and result are resolved with the current overload's procedure type as
        // container, so its type parameters are visible to them.
        GetParamList(currProcType, overloads[i], scopeSymbol);
        GetResultType(currProcType, overloads[i], scopeSymbol);
        if (symbol.Kind == SymKind.SY_CONSTRUCTOR)
          currProcType.SetFlag(ProcFlags.PF_CONSTRUCTOR);
        lastProcType = currProcType;
      }
      return procType;
    }

    /// <summary>
    /// Adds parameters in compiler order, each parented to the procedure's symbol. A parameter with
    /// a default value is flagged SF_INITIALIZED. A parameter without a type symbol gets an
    /// anonymous type built from the parameter itself.
    /// </summary>
    private void GetParamList(ProcedureType procType, IntPtr symbol, IntPtr scopeSymbol)
    {
      IntPtr[] paramSymbols = CompileInfo.GetParameterSymbols(symbol);
      for (int i = 0; i < paramSymbols.Length; i++)
      {
        string name = CompileInfo.GetSymbolText(paramSymbols[i]);
        SymKind kind = CompileInfo.GetSymbolKind(paramSymbols[i]);
        Symbol parSymbol = new CompilerSymbol(name, kind, procType.Symbol);
        IntPtr typeSym = CompileInfo.GetTypeSymbol(paramSymbols[i]);
        if (typeSym != IntPtr.Zero)
          parSymbol.SymType = InternalFindTypeForSymbolInContainer(procType, typeSym, scopeSymbol);
        else
          parSymbol.SymType = CreateTypeForSymbol(new CompilerSymbol("$UnnamedType", SymKind.SY_TYPE, procType.Symbol), paramSymbols[i], scopeSymbol);
        if (CompileInfo.GetParameterDefaultValue(symbol, paramSymbols[i]) != null)
          parSymbol.SetFlag(SymFlags.SF_INITIALIZED);
        procType.AddParam(parSymbol);
      }
    }

    /// <summary>
    /// A result type symbol marks the procedure as a function. Otherwise a raw result type marks it
    /// only when that type is not VoidType, and with neither the result is void.
    /// </summary>
    private void GetResultType(ProcedureType procType, IntPtr symbol, IntPtr scopeSymbol)
    {
      IntPtr typeSym = CompileInfo.GetResultType(symbol);
      if (typeSym != IntPtr.Zero)
      {
        procType.SetFlag(ProcFlags.PF_FUNC);
        procType.ResultType = InternalFindTypeForSymbolInContainer(procType, typeSym, scopeSymbol);
      }
      else
      {
        IntPtr type = CompileInfo.GetResultTypeType(symbol);
        if (type != IntPtr.Zero)
        {
          procType.ResultType = CreateUnnamedTypeFromType(type, scopeSymbol);
          if (procType.ResultType != SymType.VoidType)
            procType.SetFlag(ProcFlags.PF_FUNC);
        }
        else
          procType.ResultType = SymType.VoidType;
        // Assume a void return if no other types are available.
      }
    }

    /// <summary>
    /// For types known only by handle: simple forms first, then arrays under a generated name and
    /// generic instances through their symbol; anything else gives VoidType.
    /// </summary>
    private SymType CreateUnnamedTypeFromType(IntPtr type, IntPtr scopeSymbol)
    {
      TypeForm form = CompileInfo.BrowserGetTypeCodeType(type);
      SymType st = GetTypeFromSimpleForm(form, type);
      if (st != null)
        return st;
      switch (form)
      {
        case TypeForm.TF_ARRAY: return CreateArrayTypeFromType(CreateNewCompilerSymbol(type), type, scopeSymbol);
        case TypeForm.TF_GENINST:
          IntPtr genInstSym = CompileInfo.BrowserGetGenInstTypeSymbol(type);
          if (genInstSym != IntPtr.Zero)
            return InternalFindTypeForSymbol(genInstSym, scopeSymbol);
          break;
        default: break;
      }
      return SymType.VoidType;
    }
  }
}
