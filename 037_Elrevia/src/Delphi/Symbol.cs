/*
 * Models the types of a Delphi-style symbol table. SymType pairs a Symbol with a TypeForm and
 * builds qualified names by walking the chain of containing AggregateType objects up to the Unit
 * at its root. AggregateType keeps its child symbols in a case-insensitive dictionary where the
 * first symbol added under a name wins, plus a lazily built list that add, replace and remove must
 * keep in step. Lookup runs FindSymbol on the local table, optionally filtered to kinds valid
 * where a type is expected, and SymbolLookup then climbs outward through containers.
 * SourceUnitType instead falls back to the units it uses, held by weak reference, and caches each
 * hit locally as an ImportedSymbol.
 */
using Elrevia.Studio.Delphi.STAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Elrevia.Delphi
{
    /// <summary>
    /// Only cachedFullName lacks NonSerialized, so it is the one field that serialization carries;
    /// the symbol, container, form and unit link are not.
    /// </summary>
    [Serializable]
    public class SymType : IDisposable, IDelphiSymType
    {
        #region Fields
        /// <summary>
        /// Owned by this type: Dispose disposes it.
        /// </summary>
        [NonSerialized]
        private Symbol symbol;
        /// <summary>
        /// Enclosing aggregate, or null at top level; FullName, DisplayFullName and Unit walk this
        /// chain outward.
        /// </summary>
        [NonSerialized]
        private AggregateType container;
        [NonSerialized]
        public readonly TypeForm Form;
        /// <summary>
        /// Filled on the first FullName read and cleared only by SetSymbol; assigning Container
        /// later does not clear it, so set the container before FullName is read.
        /// </summary>
        private string cachedFullName;
        /// <summary>
        /// Weak, so the cache does not keep a unit alive; Unit rebuilds it once the target is
        /// collected.
        /// </summary>
        [NonSerialized]
        private WeakReference cachedUnit;
        /// <summary>
        /// Shared singletons built in the static constructor; both have form TF_VOID and are
        /// recognised by reference comparison.
        /// </summary>
        public static SymType ErrorType;
        public static SymType VoidType;
        #endregion Fields

        /// <summary>
        /// Some types have a container already.
        /// </summary>
        public SymType(Symbol symbol, AggregateType container, TypeForm form)
        {
            this.symbol = symbol;
            this.container = container;
            this.Form = form;
        }
        
        /// <summary>
        /// Some types have no container, or don't know it when they are created.
        /// </summary>
        public SymType(Symbol symbol, TypeForm form)
        {
            this.symbol = symbol;
            this.Form = form;
        }
        
        /// <summary>
        /// Some type have no symbol.
        /// </summary>
        public SymType(TypeForm TypeForm)
        {
            // Leaves symbol null, so Name and DisplayName fall back to the built-in placeholder
            // texts.
            this.Form = TypeForm;
        }

        public virtual void Dispose()
        {
            // The field is cleared before the old symbol is disposed, so if disposing the symbol
            // leads back into this Dispose, it finds null and does not dispose the symbol a second
            // time.
            if (symbol != null)
            {
                Symbol oldSymbol = symbol;
                symbol = null;
                oldSymbol.Dispose();
            }
            container = null;
        }

        public virtual void SetSymbol(Symbol value)
        {
            symbol = value;
            // Name comes from the symbol, so the cached qualified name would otherwise keep the
            // old name.
            cachedFullName = null;
        }

        public virtual SymType Clone(Symbol s)
        {
            // The error singleton is returned unchanged, so every clone of it is still recognised
            // by reference.
            if (this == ErrorType)
                return ErrorType;
            
            // A void clone is built without a container; every other form keeps this type's
            // container and form but points to the new symbol s.
            if (Form == TypeForm.TF_VOID)
                return new SymType(s, TypeForm.TF_VOID);
            
            return new SymType(s, container, Form);
        }

        /// <summary>
        /// A nested aggregate type need to know its container.
        /// </summary>
        public AggregateType Container
        {
            get
            {
                return container;
            }

            set
            {
                // The shared error type can never gain a container, so its FullName never has a
                // qualifying prefix.
                if (this != ErrorType)
                    container = value;
            }
        }

        /// <summary>
        /// All types (except void and error) point to their own symbol.
        /// </summary>
        public Symbol Symbol
        {
            get
            {
                return symbol;
            }
        }

        public virtual string Name
        {
            get
            {
                // Fallbacks apply only without a symbol and are tried in order: a void form, then
                // the error singleton, then "$Unnamed".
                if (symbol != null)
                    return symbol.Name;

                if (Form == TypeForm.TF_VOID)
                    return "Void";
                
                if (this == ErrorType)
                    return "Error_Type";
                
                return "$Unnamed";
            }
        }

        public virtual string DisplayName
        {
            get
            {
                if (symbol != null)
                    return symbol.DisplayName;
                return Name;
            }
        }

		public virtual string DocumentationIDString
		{
            get
            {
			    // XmlConvert.EncodeName replaces characters not allowed in an XML name, such as
			    // '<' in a generic name, with _xHHHH_ escapes.
			    return XmlConvert.EncodeName(DisplayFullName);
            }
		}

		/// <summary>
		/// Picks the spelling to use when this type is referenced from inside scope: fully
		/// qualified if the name is hidden there, '&amp;'-escaped or qualified if it is a keyword,
		/// else the plain display name.
		/// </summary>
		public virtual string GetTypeDeclaration(AggregateType scope)
		{
			if (scope != null)
			{
				// If ft was redefined in a _different_ scope, return
				// a fully qualified name.
				Symbol symbol = scope.FindSymbolIgnoreAccess(Name);
				// A symbol under the same name but bound to another SymType means a plain name
				// would resolve to the wrong type in scope. FindSymbolIgnoreAccess is used so that
				// hidden members also count.
				if (symbol != null && symbol.SymType != this)
					return DisplayFullName;
			}
			
			// Check for standard types of kind SY_TYPE only
			if (Scanner.IsKeyword(Name) && string.Compare(Name, "string", true, System.Globalization.CultureInfo.InvariantCulture) != 0 && string.Compare(Name, "FILE", true, System.Globalization.CultureInfo.InvariantCulture) != 0)
			{
				// With no container, FullName equals Name, so a keyword name gets '&'. A type in
				// container "Unit1" gives "Unit1.X", which is normally not a keyword, so the
				// qualified name is returned.
				if (Scanner.IsKeyword(FullName))
				{
					// A type is declared to be named like a keyword.
					return '&' + DisplayFullName;
				}
				else
				{
					// A standard type, declared in System unit.
					return DisplayFullName;
				}
			}
			
			// This was a _redefinition_ for a standard type, or a user-defined
			// type, having no conflict.
			return DisplayName;
		}

        /// <summary>
        /// Form-level cast table, one direction only. For example, TF_INT to TF_REAL is true, but
        /// TF_REAL to TF_INT is false. TF_LSTRING is tested against TF_LONG and TF_POINTER:
        /// TF_LSTRING to TF_REAL is true through TF_LONG, and to TF_OBJECT through TF_POINTER.
        /// </summary>
        public static bool CanCastForm(TypeForm fromForm, TypeForm toForm)
        {
            // Some pseudo-types are replaced with more standard ones for partial check.
            if (fromForm == TypeForm.TF_LSTRING)
                return (CanCastForm(TypeForm.TF_LONG, toForm) || CanCastForm(TypeForm.TF_POINTER, toForm));
            
            // Any form casts to itself. Source forms with no case below, such as TF_ARRAY or
            // TF_PROCEDURE, cast only to themselves.
            if (toForm == fromForm)
                return true;
            
            switch (fromForm)
            {
                case TypeForm.TF_BOOL:
                case TypeForm.TF_ENUM:
                    return (toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_INT:
                    return (toForm == TypeForm.TF_LONG || toForm == TypeForm.TF_REAL || toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_LONG:
                    return (toForm == TypeForm.TF_INT || toForm == TypeForm.TF_REAL || toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_CHAR:
                case TypeForm.TF_WCHAR:
                    return (toForm == TypeForm.TF_STRING || toForm == TypeForm.TF_LSTRING || toForm == TypeForm.TF_WSTRING || toForm == TypeForm.TF_USTRING ||
                        toForm == TypeForm.TF_WCHAR || toForm == TypeForm.TF_CHAR || toForm == TypeForm.TF_POINTER || toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_STRING:
                case TypeForm.TF_LSTRING:
                case TypeForm.TF_WSTRING:
                    return (toForm == TypeForm.TF_STRING || toForm == TypeForm.TF_LSTRING || toForm == TypeForm.TF_WSTRING || toForm == TypeForm.TF_USTRING ||
                        toForm == TypeForm.TF_POINTER || toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_REAL:
                    return (toForm == TypeForm.TF_VARIANT);
                
                case TypeForm.TF_POINTER:
                    return (toForm == TypeForm.TF_INTERFACE || toForm == TypeForm.TF_DISPINTERFACE || toForm == TypeForm.TF_OBJECT || toForm == TypeForm.TF_INSTANCE ||
                        toForm == TypeForm.TF_GENINST || toForm == TypeForm.TF_CLASSREF || toForm == TypeForm.TF_INT || toForm == TypeForm.TF_LONG || toForm == TypeForm.TF_ARRAY ||
                        toForm == TypeForm.TF_STRING || toForm == TypeForm.TF_LSTRING ||
                        toForm == TypeForm.TF_WSTRING || toForm == TypeForm.TF_USTRING ||
                        toForm == TypeForm.TF_CHAR || toForm == TypeForm.TF_WCHAR || toForm == TypeForm.TF_PROCEDURE);
                
                // Variants convert to most scalar, string and interface forms, but not to object,
                // pointer or class reference forms.
                case TypeForm.TF_VARIANT:
                    return (toForm == TypeForm.TF_STRING || toForm == TypeForm.TF_LSTRING || toForm == TypeForm.TF_WSTRING || toForm == TypeForm.TF_USTRING ||
                        toForm == TypeForm.TF_WCHAR || toForm == TypeForm.TF_CHAR || toForm == TypeForm.TF_BOOL || toForm == TypeForm.TF_ENUM || toForm == TypeForm.TF_REAL ||
                        toForm == TypeForm.TF_INT || toForm == TypeForm.TF_LONG || toForm == TypeForm.TF_INTERFACE || toForm == TypeForm.TF_DISPINTERFACE);
                
                case TypeForm.TF_OBJECT:
                    return (toForm == TypeForm.TF_DISPINTERFACE || toForm == TypeForm.TF_INTERFACE || toForm == TypeForm.TF_INSTANCE || toForm == TypeForm.TF_GENINST ||
                        toForm == TypeForm.TF_POINTER);
                
                case TypeForm.TF_INSTANCE:
                case TypeForm.TF_GENINST:
                    return (toForm == TypeForm.TF_INTERFACE || toForm == TypeForm.TF_OBJECT || toForm == TypeForm.TF_INSTANCE || toForm == TypeForm.TF_GENINST ||
                        toForm == TypeForm.TF_POINTER || toForm == TypeForm.TF_CLASSREF);
                
                case TypeForm.TF_INTERFACE:
                case TypeForm.TF_DISPINTERFACE:
                    return (toForm == TypeForm.TF_INSTANCE || toForm == TypeForm.TF_GENINST || toForm == TypeForm.TF_OBJECT || toForm == TypeForm.TF_POINTER ||
                        toForm == TypeForm.TF_INTERFACE ||  toForm == TypeForm.TF_DISPINTERFACE || toForm == TypeForm.TF_VARIANT);
                
                // A class reference can only become a generic parameter or a pointer, while
                // instances (case above) may become class references.
                case TypeForm.TF_CLASSREF:
                    return (toForm == TypeForm.TF_GENPARAM || toForm == TypeForm.TF_POINTER);
                
                case TypeForm.TF_GENPARAM:
                    return (toForm == TypeForm.TF_POINTER);
                
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds the name outer-first. For example, "Inner" in container "TOuter" inside unit
        /// "Unit1" gives "Unit1.TOuter.Inner".
        /// </summary>
        public string FullName
        {
            get
            {
                if (cachedFullName == null)
                {
                    StringBuilder s = new StringBuilder(Name);
                    for (AggregateType c = Container; c != null; c = c.Container)
                    {
                        // The dot goes in first and then the container name before it, so after
                        // the loop the outermost name leads.
                        s.Insert(0, ".");
                        s.Insert(0, c.Name);
                    }
                    cachedFullName = s.ToString();
                }
                return cachedFullName;
            }
        }

        /// <summary>
        /// Same walk as FullName but over DisplayName and not cached, so each call reflects the
        /// current display names.
        /// </summary>
        public string DisplayFullName
        {
            get
            {
                StringBuilder s = new StringBuilder(DisplayName);
                for (AggregateType c = Container; c != null; c = c.Container)
                {
                    s.Insert(0, ".");
                    s.Insert(0, c.DisplayName);
                }
                return s.ToString();
            }
        }

        public Unit Unit
        {
            get
            {
                // A unit is its own unit. Any other type walks to its outermost container, which
                // must be a Unit or the cast throws. A type with no container yields null.
                if (cachedUnit == null || !cachedUnit.IsAlive)
                {
                    if (this is Unit)
                        cachedUnit = new WeakReference(this as Unit);
                    else if (container != null)
                    {
                        AggregateType a = container;
                        while (a.Container != null)
                            a = a.Container;
                        cachedUnit = new WeakReference((Unit)a);
                    }
                }
                if (cachedUnit != null)
                    return (cachedUnit.Target as Unit);
                return null;
            }
        }

        /// <summary>
        /// Each singleton gets its own SY_TYPE symbol, named from resources and flagged
        /// SF_COMPILER, and the symbol is linked back to the type so lookups through the symbol
        /// reach it.
        /// </summary>
        static SymType()
        {
            Symbol s = new Symbol(Studio.GlobalResources.GetString("strErroneousType"), SymKind.SY_TYPE, (Symbol)null);
            ErrorType = new SymType(s, TypeForm.TF_VOID);
            s.SymType = ErrorType;
            s.SetFlag(SymFlags.SF_COMPILER);
            s = new Symbol(Studio.GlobalResources.GetString("strVoidType"), SymKind.SY_TYPE, (Symbol)null);
            VoidType = new SymType(s, TypeForm.TF_VOID);
            s.SymType = VoidType;
            s.SetFlag(SymFlags.SF_COMPILER);
        }
    }

    /// <summary>
    /// Key comparer for every child-symbol table. Equality is invariant-culture and
    /// case-insensitive, and hashing keeps a one-entry cache of the last string instance seen.
    /// </summary>
    class HashtableSymbolComparer : IEqualityComparer<string> 
    {
        private object lastObject;
        private int lastHash;

        public static IEqualityComparer<string> Instance
        {
            get { return instance; }
        }
        
        bool IEqualityComparer<string>.Equals(string x, string y)
        {
            // Case-insensitive, so "TFoo" and "tfoo" address the same table entry.
            return StringComparer.InvariantCultureIgnoreCase.Equals(x, y);
        }

        // A special string hash cache is needed for fast DefProc algorithm 
        // and Semantic caches.
        int IEqualityComparer<string>.GetHashCode(string s)
        {
            // Cache last computed hash code
            if (object.ReferenceEquals(s, lastObject))
                return lastHash;
            // The cache is keyed by object identity, so a different string instance with the same
            // text is hashed again. lastHash is set on both paths below.
            lastObject = s;

            // For normal string run fast hash
            for (int i = 0; i < s.Length; i++)
            {
                // One character at or above 128 sends the whole string to the culture-aware hash.
                // Pure ASCII names such as "TList" take the cheaper ordinal path.
                if (s[i] >= 128)
                {
                    lastHash = StringComparer.InvariantCultureIgnoreCase.GetHashCode(s);
                    return lastHash;
                }
            }
            lastHash = StringComparer.OrdinalIgnoreCase.GetHashCode(s);
            return lastHash;
        }

        /// <summary>
        /// One shared instance backs every table made by NewHashTable, so its last-hash cache is
        /// shared across all of them.
        /// </summary>
        private static HashtableSymbolComparer instance = new HashtableSymbolComparer();
    }

    /// <summary>
    /// A structured type provides symbol lookup functions.
    /// </summary>
    [Serializable]
    public abstract class AggregateType : SymType
    {
        #region Fields
        /// <summary>
        /// Name to symbol. Created on the first add and keyed with HashtableSymbolComparer.
        /// </summary>
        [NonSerialized]
        public Dictionary<string, Symbol> childSymbols;
        /// <summary>
        /// Ordered view of childSymbols, null until ChildSymbolList builds it. Once built, adds
        /// append to it and replaces swap in place, while RemoveSymbol discards it so it is
        /// rebuilt.
        /// </summary>
        private List<Symbol> childSymbolList;
        /// <summary>
        /// True only inside FindSymbolIgnoreAccess unless set through IgnoreAccess.
        /// </summary>
        private bool ignoreAccess;
        #endregion Fields

        #region Constructors
        public AggregateType(Symbol symbol, AggregateType container, TypeForm form) :
            base(symbol, container, form)
        {
        }

        public AggregateType(Symbol symbol, TypeForm form) : 
            base(symbol, form)
        {
        }

        public AggregateType(TypeForm form) : base(form)
        {
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// The base disposes this type's own symbol, and then every child symbol is disposed before
        /// the table is dropped.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            ClearChildSymbols();
            childSymbols = null;
        }

        public virtual IntPtr GetCompilerSymbol()
        {
            // Zero stands for no compiler-side symbol in the base class.
            return IntPtr.Zero;
        }

        private static Dictionary<string, Symbol> NewHashTable()
        {
            return new Dictionary<string, Symbol>(HashtableSymbolComparer.Instance);
        }
        
        /// <summary>
        /// Disposes through the list when it exists, otherwise through the dictionary values, so
        /// each child is disposed once. Both hold the same symbols while the list is built.
        /// </summary>
        protected void ClearChildSymbols()
        {
            if (childSymbolList != null)
            {
                foreach (Symbol sym in childSymbolList)
                    sym.Dispose();
            }
            else if (childSymbols != null)
            {
                foreach (Symbol sym in childSymbols.Values)
                {
                    sym.Dispose();
                }
            }
            // The dictionary is kept but emptied, while the list is dropped so it is rebuilt on
            // demand.
            if (childSymbols != null)
                childSymbols.Clear();
            childSymbolList = null;
        }
        
        /// <summary>
        /// Adds one symbol with a specified name.
        /// </summary>
        public virtual Symbol AddSymbol(Symbol symbol)
        {
            // Keyed by the symbol's own name. If that name is taken, the earlier symbol is
            // returned and nothing is added, so callers should use the result.
            return AddSymbolToTable(symbol, symbol.Name, ref childSymbols);
        }
        
        /// <summary>
        /// Replaces one symbol with a specified symbol, the name used as key 
        /// is the same.
        /// </summary>
        public virtual void ReplaceSymbol(Symbol symbol)
        {
            // Key is symbol.Name. When the list is built, the name must already be present or the
            // dictionary indexer throws KeyNotFoundException. Without a list, the assignment
            // simply adds a new entry.
            if (childSymbols != null && symbol != null)
            {
                if (childSymbolList != null)
                {
                    // The slot of the old symbol is reused so the list keeps its order.
                    int index = childSymbolList.IndexOf(childSymbols[symbol.Name]);
                    if (index != -1)
                        childSymbolList[index] = symbol;
                }
                childSymbols[symbol.Name] = symbol;
            }
        }

        public virtual void RemoveSymbol(Symbol symbol)
        {
            if (childSymbols != null && symbol != null)
            {
                // Removes whatever entry holds that name, not necessarily this instance. The
                // removed symbol is not disposed.
                childSymbols.Remove(symbol.Name);
                childSymbolList = null;
            }
        }

        /// <summary>
        /// Adds one symbol with a specified name.
        /// </summary>
        protected Symbol AddSymbol(Symbol symbol, string name)
        {
            // The key may differ from symbol.Name. Such entries cannot later be reached by
            // ReplaceSymbol or RemoveSymbol, which key by symbol.Name.
            return AddSymbolToTable(symbol, name, ref childSymbols);
        }
        
        /// <summary>
        /// Lets subclasses fill their own tables. The ordered list is only updated when the table
        /// is childSymbols.
        /// </summary>
        protected Symbol AddSymbolToTable(Symbol symbol, ref Dictionary<string, Symbol> table)
        {
            return AddSymbolToTable(symbol, symbol.Name, ref table);
        }

        /// <summary>
        /// Returns the given symbol once it is added, or when it has no name.
        /// If a symbol with the same name is already in the table, that one is
        /// returned and nothing is added.
        /// </summary>
        private Symbol AddSymbolToTable(Symbol symbol, string name, ref Dictionary<string, Symbol> table)
        {
            // An unnamed symbol is returned without being stored anywhere.
            if (name == null)
                return symbol;
            if (table == null)
            {
                // Through the ref parameter this assigns the caller's field directly, so a new
                // childSymbols table is visible at once. A fresh table needs no duplicate check.
                table = NewHashTable();
            }
            else
            {
                Symbol s = null;
                if (table.TryGetValue(name, out s))
                {
                    return s;
                }
            }
            table.Add(name, symbol);
            // Reference comparison: it holds only when the table passed by ref is the childSymbols
            // field.
            if (table == childSymbols && childSymbolList != null)
                childSymbolList.Add(symbol);
            return symbol;
        }
        
        /// <summary>
        /// Handle possible compiler symbols by default, or return the same otherwise.
        /// </summary>
        protected virtual Symbol ResolveCompilerSymbol(Symbol s)
        {
            // Identity in the base class; CheckTypeNamespace calls this for SY_COMPILER symbols.
            return s;
        }

        protected bool IsEnumerationValue(Symbol s)
        {
            // True for a symbol typed as an enumeration whose containing symbol is itself typed as
            // an enumeration.
            return s.SymType != null && s.SymType.Form == TypeForm.TF_ENUM && s.Container != null && s.Container.SymType != null && s.Container.SymType.Form == TypeForm.TF_ENUM;
        }

        protected Symbol CheckTypeNamespace(Symbol s, bool typeNamespace)
        {
            // With typeNamespace false, every symbol passes unfiltered.
            if (!typeNamespace || s == null)
                return s;
            SymKind K = s.Kind;
            // A compiler symbol is resolved first. If resolution yields null, K stays SY_COMPILER
            // and the switch returns that null.
            if (K == SymKind.SY_COMPILER)
            {
                s = ResolveCompilerSymbol(s);
                if (s != null)
                    K = s.Kind;
            }
            switch (K)
            {
                case SymKind.SY_TYPEPAR:
                case SymKind.SY_CONST:
                case SymKind.SY_STANDARDPROC:
                case SymKind.SY_TYPE:
                case SymKind.SY_PARAMTYPE:
                case SymKind.SY_NAMESPACE:
                case SymKind.SY_COMPILER:
                    return s;
                case SymKind.SY_FIELD:
                    // Fields are accepted where a type is expected only when flagged SF_CONST.
                    if ((s.Flags & SymFlags.SF_CONST) != SymFlags.SF_NONE)
                        return s;
                    return null;
            }
            // enumeration values may be exposed as types because their type name may be skipped
            if (IsEnumerationValue(s))
                return s;
            return null;
        }
        
        public virtual Symbol FindSymbol(string name, bool typeNamespace)
        {
            // Searches this table only, with no container walk; see SymbolLookup.
            return CheckTypeNamespace(FindSymbolInTable(name, childSymbols), typeNamespace);
        }
        
        public Symbol FindSymbol(string name)
        {
            return FindSymbol(name, false);
        }

        /// <summary>
        /// The flag is reset in finally even if the lookup throws. It ends as false even if it was
        /// true before the call.
        /// </summary>
        public Symbol FindSymbolIgnoreAccess(string name)
        {
            ignoreAccess = true;
            try
            {
                return FindSymbol(name, false);
            }
            finally
            {
                ignoreAccess = false;
            }
        }

        /// <summary>
        /// Innermost scope first, recursing outward through containers, so an inner name shadows an
        /// outer one.
        /// </summary>
        public virtual Symbol SymbolLookup(string name, bool typeNamespace)
        {
            Symbol s = FindSymbol(name, typeNamespace);
            if (s == null && Container != null)
                s = Container.SymbolLookup(name, typeNamespace);
            return s;
        }

        protected Symbol FindSymbolInTable(string name, Dictionary<string, Symbol> table)
        {
            Symbol s;
            // Guards the null name because Dictionary.TryGetValue throws ArgumentNullException on
            // a null key. A missing table also yields null.
            if (table != null && name != null && table.TryGetValue(name, out s))
                return s;
            return null;
        }

		public bool IgnoreAccess
		{
			get { return ignoreAccess; }
			set { ignoreAccess = value; }
		}

        /// <summary>
        /// Null when no symbol was ever added. The list is returned live, so callers that change it
        /// change this view.
        /// </summary>
        public List<Symbol> ChildSymbolList
        {
            get
            {
                if (childSymbols != null) 
                {
                    if (childSymbolList == null) 
                    {
                        // Built in dictionary enumeration order at this moment, after which adds
                        // are appended.
                        childSymbolList = new List<Symbol>(childSymbols.Count);
                        foreach (object o in childSymbols.Values)
                        {
                            childSymbolList.Add(o as Symbol);
                        }
                    }
                    return childSymbolList;
                }
                return null;
            }
        }
        #endregion Methods

    }

    /// <summary>
    /// A unit type is an aggregate type storing various unit data.
    /// </summary> 
    [Serializable]
    public abstract class Unit : AggregateType 
    {
        #region Fields
        /// <summary>
        /// Returned by Name in place of the symbol's name, so FullName and DisplayName use it.
        /// </summary>
        private string unitName;
        [NonSerialized]
        private ArrayList classHelpers;
        [NonSerialized]
        private ArrayList objectFragments;
        #endregion Fields

        /// <summary>
        /// The symbol must not be null: the constructor links it back to this unit through the
        /// Symbol property.
        /// </summary>
        public Unit(string unitName, Symbol symbol)
            : base(symbol, TypeForm.TF_NAMESPACE)
        {
            this.unitName = unitName;
            Symbol.SymType = this;
        }

        public override void Dispose()
        {
            base.Dispose();
            classHelpers = null;
            objectFragments = null;
            unitName = null;
        }

        public override SymType Clone(Symbol s)
        {
            // Units are never cloned, so callers of Clone must handle null.
            return null;
        }

        public override void SetSymbol(Symbol s)
        {
            // A symbol without a name keeps the previous unit name. The base still clears the
            // cached full name.
            if (s != null && s.Name != null)
                unitName = s.Name;
            base.SetSymbol(s);
        }

        // Return all assembly locations for all .NET units in this context.
        // (CPAS opening unit could be TPCUnitType returned by SourceUnitType).
        public virtual string[] GetAssemblyLocations()
        {
            // Empty in the base class.
            return new string[0];
        }

        public void AddClassHelper(ObjectType helper)
        {
            // The list is created even when the helper is rejected. Only TF_HELPER types with a
            // HelperFor are kept, and duplicates are not checked.
            if (classHelpers == null)
                classHelpers = new ArrayList();
            if (helper != null && helper.Form == TypeForm.TF_HELPER && helper.HelperFor != null)
                classHelpers.Add(helper);
        }

        public virtual bool Valid
        {
            get { return true; }
        }

        public override string Name
        {
            get { return unitName; }
        }

        /// <summary>
        /// Virtual, so subclasses can populate lazily; ClassHelpers and ObjectFragments call these
        /// on every read.
        /// </summary>
        protected virtual void EnsureClassHelpers()
        {
            if (classHelpers == null)
                classHelpers = new ArrayList();
        }

        protected virtual void EnsureObjectFragments()
        {
            if (objectFragments == null)
                objectFragments = new ArrayList();
        }

        /// <summary>
        /// kind is indexed by (int)SymKind and must cover every kind present. SY_COMPILER entries
        /// are deferred and resolved through cu, or dropped when cu is null. The result is null,
        /// not an empty list, when nothing matches.
        /// </summary>
        public ArrayList CollectSymbols(CompilerUnitType cu, bool[] kind)
        {
            ArrayList lst = null;
            ArrayList compilerSyms = null;
            
            // Reading ChildSymbolList builds the ordered list if it is not built yet.
            if (ChildSymbolList != null)
            {
                foreach (Symbol sym in ChildSymbolList)
                {
                    if (sym.Kind == SymKind.SY_COMPILER)
                    {
                        if (cu != null) // postpond compiler symbol
                        {
                            if (compilerSyms == null)
                                compilerSyms = new ArrayList();
                            compilerSyms.Add(sym);
                        }
                    }
                    else if (kind[(int)sym.Kind]) // add symbol directly
                    {
                        if (lst == null)
                            lst = new ArrayList();
                        lst.Add(sym);
                    }
                }
                // after compiler has been created, resolve compiler symbols
                if (compilerSyms != null)
                {
                    foreach (Symbol compilerSymbol in compilerSyms)
                    {
                        // The resolved symbol may be null if cu does not know the name, and is
                        // then skipped; it must pass both SY_COMPILER and its own kind.
                        Symbol sym = cu.FindSymbol(compilerSymbol.Name);
                        if (sym != null && kind[(int)compilerSymbol.Kind] && kind[(int)sym.Kind])
                        {
                            if (lst == null)
                                lst = new ArrayList();
                            lst.Add(sym);
                        }
                    }
                }                
            }
            return lst;
        }

        public ArrayList ClassHelpers
        {
            get
            {
                EnsureClassHelpers();
                return classHelpers;
            }
        }

        public ArrayList ObjectFragments
        {
            get
            {
                EnsureObjectFragments();
                return objectFragments;
            }
        }

    } // Unit

    /// <summary>
    /// Namespace Unit.
    /// </summary>
    [Serializable]
    internal class NamespaceUnitType : Unit
    {
        /// <summary>
        /// Placeholder unit for a dotted-name prefix, created by AddSubNamespaceSymbols.
        /// </summary>
        public NamespaceUnitType(string name, Symbol symbol) : 
            base(name, symbol)
        {}
    }
    
    /// <summary>
    /// A unit read from a source file. It tracks the units it uses and falls back to them in
    /// SymbolLookup.
    /// </summary>
    [Serializable]
    public class SourceUnitType : Unit
    {
        #region Fields
        /// <summary>
        /// Newest use at index 0, so units used later are searched first. References are weak, and
        /// dead ones are pruned by GetUsedUnits.
        /// </summary>
        private List<WeakReference> usedUnits;
        private string filename;
        private bool isSystemUnit;
        [NonSerialized]
        private Studio.ToolsAPI.IOTAProject project;
        private CompiledNode compiledNode;
        #endregion Fields

        #region Constructors
        public SourceUnitType(string name, Symbol symbol, string filename, Studio.ToolsAPI.IOTAProject project, CompiledNode node) :
            base(name, symbol)
        {
            this.filename = filename;
            this.project = project;                        
            this.compiledNode = node;
            // Exact, case-sensitive comparison with "System".
            this.isSystemUnit = name == "System";
            // The base constructor already set the unit name. This overridden call also files the
            // unit's own symbol in its table along with its dotted prefixes; for example,
            // "Vcl.Forms" also adds "Vcl".
            SetSymbol(symbol);
        }
        #endregion Constructors

        #region Methods
        public override void Dispose()
        {
            base.Dispose();
            usedUnits = null;
            project = null;
            filename = null;
            compiledNode = null;
        }

        public CompiledNode CompiledNode
        {
            get 
            { 
                return compiledNode; 
            }
        }

        public override void SetSymbol(Symbol s)
        {
            // Removes the old self-entry by name. s must not be null, because s.Name is read
            // below.
            RemoveSymbol(Symbol);
            base.SetSymbol(s);
            AddSymbol(s);
            AddSubNamespaceSymbols(s.Name, true);
        }

        public string Filename
        {
            get { return filename; }
        }

        public Studio.ToolsAPI.IOTAProject Project
        {
            get { return project; }
        }

        // If an identical refernce already exists it will be returned by the function
        public Symbol UseUnit(Unit unit, string unitName, bool inInterface)
        {
            // Every call inserts a new weak reference, even for a unit already used. If the name
            // is taken by a non-ImportedSymbol, the cast gives null and null is returned. An
            // existing ImportedSymbol is retargeted to this unit, and the SF_INTERFACED flag is
            // only ever added.
            if (usedUnits == null)
                usedUnits = new List<WeakReference>();
            usedUnits.Insert(0, new WeakReference(unit));
            if (unit is CompilerUnitType)
                (unit as CompilerUnitType).AddReferencedBy(this);
            ImportedSymbol s = new ImportedSymbol(unit.Symbol, unit);
            s = AddSymbol(s, unitName) as ImportedSymbol;
            if (s != null)
            {
                s.SymType = unit;
                s.OriginalSymbol = unit.Symbol;
                if (inInterface)
                    s.SetFlag(SymFlags.SF_INTERFACED);
                AddSubNamespaceSymbols(unitName, inInterface);
            }
            return s;
        }

        public ArrayList GetUsedUnits()
        {
            if (usedUnits == null)
                usedUnits = new List<WeakReference>();
            ArrayList result = new ArrayList();
            // Dead references are removed during the scan, and i-- keeps the index right. For [A,
            // dead, B], i=1 is removed, and the next step reads B at index 1.
            for (int i = 0; i < usedUnits.Count; i++)
            {
                WeakReference wr = usedUnits[i];
                if (wr.IsAlive)
                    result.Add(wr.Target);
                else
                    usedUnits.RemoveAt(i--);
            }
            return result;
        }

        /// <summary>
        /// For "A.B.C" this adds "A" and "A.B" if absent. A name beginning with '.' gets no
        /// prefixes at all, because the loop stops at i = 0. Returns the last symbol created, or
        /// null.
        /// </summary>
        internal Symbol AddSubNamespaceSymbols(string unitName, bool inInterface)
        {
            Symbol s = null;
            if (unitName != null)    // unitName may be nil for unit autocreation routine
            {
                // putting a prefix for each namespace (e.g. "System.IO" --> "System")
                for (int i = unitName.IndexOf('.'); i > 0; i = unitName.IndexOf('.', i + 1))
                {
                    string prefix = unitName.Substring(0, i);
                    // Any existing symbol with the prefix name, of whatever kind, blocks the
                    // placeholder.
                    if (FindSymbol(prefix) == null)
                    {
                        s = new ImportedSymbol(prefix, Symbol);
                        if (inInterface)
                            s.SetFlag(SymFlags.SF_INTERFACED);
                        AddSymbol(s);
                        s.SymType = new NamespaceUnitType(prefix, s);
                    }
                }
            }
            return s;
        }

        public void RemoveObjectFragments(Unit unit)
        {
            // Every element must be an ObjectFragmentType, or the foreach cast throws
            // InvalidCastException.
            foreach (ObjectFragmentType t in ObjectFragments)
            {
                t.RemoveUnitFragments(unit);
            }
        }

        /// <summary>
        /// Overrides the container walk: the local table first, then used units newest first. A hit
        /// is wrapped as an ImportedSymbol and stored locally, so a repeat lookup is answered from
        /// the local table.
        /// </summary>
        public override Symbol SymbolLookup(string name, bool typeNamespace)
        {
            Symbol s = FindSymbol(name, typeNamespace);
            if (s == null && usedUnits != null)
            {
                foreach (WeakReference wrUnit in usedUnits)
                {
                    if (wrUnit.IsAlive)
                    {
                        Unit unit = (Unit) wrUnit.Target;
                        s = unit.FindSymbol(name, typeNamespace);
                        // Symbols for which ContainsFlagMask(SF_INTERFACED_IMPL) is true are
                        // skipped and the search moves on to the next unit.
                        if (s != null && s.ContainsFlagMask(SymFlags.SF_INTERFACED_IMPL))
                            s = null;
                        if (s != null)
                        {
                            // In the System unit, a hit typed as a compiler object type ends the
                            // whole search with null instead of trying later units.
                            if (isSystemUnit && s.SymType is CompilerObjectType)
                                return null;
                            s = new ImportedSymbol(s, unit);
                            AddSymbol(s);
                            return s;
                        }
                    }
                }
            }
            return s;
        }
        #endregion Methods
    }
}
