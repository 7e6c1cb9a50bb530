using System;
using System.Collections; 
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi
{
    /// <summary>
    /// Represents a unit and is used by the Compiler. This class is a 'virtual' unit in that
    /// there is not a one-to-one correspondence between a Compiler unit and this representation.
    /// Never index child symbols of this class, as any symbol within this type could be out of date.
    /// It is best to use FindSymbol to get a symbol if you need to access the child symbols.
    /// </summary>
    [Serializable]
    public class CompilerUnitType : Unit
    {
        [NonSerialized]
        private IntPtr unitPtr; // TUnitSymbol, the compiler unit

        [NonSerialized]
        private static Hashtable cachedUnits = new Hashtable();

        [NonSerialized]
        private ICompileInformation compileInfo;
        [NonSerialized]
        private CompilerSymbolResolver resolver;
        [NonSerialized]
        private bool isValid;
        [NonSerialized]
        private ArrayList assemblyLocations;

        /// <summary>
        /// List (weak binding) of units references this unit, this can make it easier to invalidate
        /// </summary>
        [NonSerialized]
        private List<WeakReference> referencedBy;
        
        [NonSerialized]
        private bool helpersAdded;
        [NonSerialized]
        private UnitFreeHooker hooker;
        private string lastAssemblyLocations;

        /// <summary>
        /// Used in conjunction with unitPtr being zero, this flags whether a request for the compiler
        /// unit has been made. So you can in some cases attempt the compiler request multiple times.
        /// </summary>
        [NonSerialized]
        private bool compilerRequestMade;
        [NonSerialized]
        private bool madeWhenDebugging;

        [NonSerialized]
        private bool symbolsLoaded;

        /// <summary>
        /// Returns true if this unit has compiler information.
        /// </summary>
        public bool IsValid()
        {
            return unitPtr != IntPtr.Zero;
        }

        /// <summary>
        /// Create a new unit
        /// </summary>
        /// <param name="name">The name of the unit</param>
        /// <param name="symbol">The associated symbol, can be null</param>
        /// <param name="compileInfo">The compiler information for this unit</param>
        internal static CompilerUnitType NewCompilerUnit(string name, Symbol symbol, ICompileInformation compileInfo)
        {
            // Make sure all calls to unsafe code are wrapped in lock
            compileInfo.Lock(); 
            try
            {
                // Unit names are not case sensitive, so be sure to fix the casing
                IntPtr ptr = compileInfo.GetUnit(name);
                if (ptr != IntPtr.Zero)
                {
                    // We can get around creating all the symbols by retrieving a unit we've already created
                    // assuming it hasn't been thrown away.
                    CompilerUnitType type = (CompilerUnitType)cachedUnits[ptr];
                    if (type != null)
                    {
                        // The cached object keeps the compile info it was built with, so it is
                        // refreshed with the caller's.
                        type.compileInfo = compileInfo; // make sure this object is up to date (it should be)
                        return type;
                    }

                    // just have to grab the name
                    IntPtr unitSymbol = compileInfo.GetUnitSymbol(ptr);
                    if (unitSymbol != IntPtr.Zero)
                    {
                        // Replaces the requested name with the compiler's own text. Unit names are
                        // case-insensitive, so "sysutils" and "SysUtils" produce the same name.
                        name = compileInfo.GetSymbolText(unitSymbol);
                    }
                }

                if (symbol == null)
                {
                    symbol = new CompilerSymbol(name, SymKind.SY_NAMESPACE, null);
                }
                
                // With ptr zero this constructor neither caches the unit nor hooks UnitFreed, and
                // it leaves compilerRequestMade false, so the first Valid or GetCompilerSymbol
                // retries the compiler lookup.
                return new CompilerUnitType(name, symbol, compileInfo, ptr, compileInfo.UnitFreeHooker);
            }
            finally
            {
                compileInfo.UnLock();
            }
        }

        /// <summary>
        /// Set the compile information generally used only when deserializing
        /// </summary>
        /// <param name="compileInfo">The compile information</param>
        internal void SetCompileInfo(ICompileInformation compileInfo)
        {
            this.compileInfo = compileInfo;
            // The cached symbol types came from the previous compile info, so they are discarded
            // whenever it changes.
            if (resolver != null)
            {
                resolver.DisposeSymbolTypeCache();
            }
            if (compileInfo == null)
            {
                // A null compile info cannot serve the unit, so the unit is released as if the
                // compiler had freed it.
                DropCompilerSymbol();
            }
        }

        /// <summary>
        /// The current compile info for this unit
        /// </summary>
        internal ICompileInformation CompileInfo
        {
            get { return compileInfo; }
        }

        /// <summary>
        /// Constructor, creates a unit and requests its compiler unit
        /// </summary>
        internal CompilerUnitType(string name, Symbol symbol, ICompileInformation compileInfo, UnitFreeHooker hooker) : base(name, symbol) 
        {
            this.compileInfo = compileInfo;
            this.hooker = hooker;

            // Sets compilerRequestMade, so this constructor always makes exactly one compiler
            // request. When the result is zero, Valid will not retry until something clears the
            // flag.
            GetUnitPointer(); // see if unit is available
            isValid = unitPtr != IntPtr.Zero;
            // Does nothing when unitPtr is zero, so assemblyLocations stays null and
            // GetAssemblyLocations falls back to the base class.
            UpdateAssemblyLocations();
        }

        /// <summary>
        /// Returns the assembly locations of this unit
        /// </summary>
        public override string[] GetAssemblyLocations()
        {            
            if (assemblyLocations != null)
            {
                string[] returnLocations = new string[assemblyLocations.Count];
                // A copy is returned, so callers cannot change the cached list.
                assemblyLocations.CopyTo(returnLocations, 0);

                return returnLocations;
            }

            return base.GetAssemblyLocations();
        }

        /// <summary>
        /// Create the unit with a specific unit pointer. This is internal because this constructor
        /// should really only be used by PascalCompilerRefactoring.GetUnit.
        /// </summary>
        /// <param name="name">The name of the unit</param>
        /// <param name="symbol">The symbol for the unit</param>
        /// <param name="compileInfo">The compiler information</param>
        /// <param name="unitPtr">The unit pointer (FUnitId)</param>
        internal CompilerUnitType(string name, Symbol symbol, ICompileInformation compileInfo, IntPtr unitPtr, UnitFreeHooker hooker) : base(name, symbol) 
        {
            this.compileInfo = compileInfo;
            this.unitPtr = unitPtr;
            this.hooker = hooker;

            isValid = unitPtr != IntPtr.Zero;
            if (isValid)
            {
                // Only non-zero pointers are cached. This means a unit the compiler has not yet
                // produced is never shared.
                cachedUnits[unitPtr] = this;
                hooker.UnitFreed += OnUnitFreed;

                // we are assuming the user made the call
                compilerRequestMade = true;
                // Requires compileInfo to be set, which is done at the top of this constructor.
                UpdateAssemblyLocations();
            }
        }

        private void UpdateAssemblyLocations()
        {
            if (unitPtr != IntPtr.Zero)
            {                
                string newLocations = compileInfo.GetAssemblyLocation(unitPtr);
                // Comparing the raw string means an unchanged location list causes no rebuild and
                // no symbol reload. A change to null also forces a reload but keeps the previous
                // list.
                if (lastAssemblyLocations != newLocations)
                {
                    if (newLocations != null)
                    {
                        if (assemblyLocations == null)
                        {
                            assemblyLocations = new ArrayList();
                        }
                        else
                        {
                            assemblyLocations.Clear();
                        }

                        // Locations are separated by ';'. Empty entries from trailing or doubled
                        // separators are skipped, so "a.dll;;b.dll;" gives two entries.
                        string[] locations = newLocations.Split(';');
                        for (int i = 0; i < locations.Length; i++)
                        {
                            if (locations[i] != "")
                            {
                                if (locations[i] == "mscorlib")
                                {
                                    // mscorlib is pointed at the .NET runtime assembly
                                    Uri mscorlibMartyrdom = new Uri(typeof(object).Assembly.EscapedCodeBase);
                                    assemblyLocations.Add(mscorlibMartyrdom.LocalPath);

                                }
                                else
                                {
                                    assemblyLocations.Add(locations[i]);
                                }
                            }
                        }
                    }

                    // force the symbols to be re-evaluated
                    symbolsLoaded = false;
                    lastAssemblyLocations = newLocations;
                }
            }
        }

        /// <summary>
        /// True when we've made a compiler request to get the unit pointer
        /// </summary>
        public bool CompilerRequestMade
        {
            get { return compilerRequestMade; }
            set { compilerRequestMade = value; }
        }

        /// <summary>
        /// Was this unit created while the debugger was running?
        /// </summary>
        public bool MadeWhenDebugging
        {
            get { return madeWhenDebugging; }
        }

        /// <summary>
        /// Retrieve the unit pointer from the compiler if no request has been made yet.
        /// </summary>
        private void GetUnitPointer()
        {
            if (!compilerRequestMade)
            {
                // The request is made by the unit's current name. After NewCompilerUnit that name
                // carries the compiler's casing.
                unitPtr = compileInfo.GetUnit(Name); // force it to happen
                compilerRequestMade = true;

                if (unitPtr != IntPtr.Zero)
                {
                    hooker.UnitFreed += OnUnitFreed;
                    isValid = true;
                }
                else
                {
                    // This is important to note so we can try again later.
                    // At design time we can get a null unit pointer (e.g. immediate code completion after keyword 'program')
                    // If we get it at debug time we must cache it for future code completion. We will re-evaluate if the debugger
                    // stops running.
                    madeWhenDebugging = compileInfo.DebuggerRunning;
                    isValid = false;
                }
            }
        }

        /// <summary>
        /// Event handler for when a unit has been freed by the compiler
        /// </summary>
        /// <param name="unit"></param>
        private void OnUnitFreed(IntPtr unit)
        {
            // Every live instance hears every freed unit, so only the matching pointer is acted
            // on.
            if (unit == unitPtr)
            {
                // no longer valid
                if (cachedUnits.Contains(unitPtr))
                {
                    cachedUnits.Remove(unitPtr);
                }
                unitPtr = IntPtr.Zero;                
                // The handler is detached because a new unit pointer attaches it again in
                // GetUnitPointer. Keeping it attached would register it twice once the unit comes
                // back.
                hooker.UnitFreed -= OnUnitFreed;

                // we need to throw away our symbol type cache
                if (resolver != null)
                {
                    resolver.DisposeSymbolTypeCache();
                }

                // we don't want to actually make a request if we don't have a compile or debug run
                // however, remember that if we do call GetUnitPointer, we could be getting our unit
                // back (a new one), so everything must be valid for that call.
                compilerRequestMade = false;
                symbolsLoaded = false;
                ClearChildSymbols();
                helpersAdded = false;

                // invalidate all the units
                if (referencedBy != null)
                {
                    foreach (WeakReference wf in referencedBy)
                    {
                        // Target is read three times. A referencing unit collected after the
                        // IsAlive check would make a later read null. Only nodes that are still
                        // valid are invalidated.
                        if (wf.IsAlive && (wf.Target as SourceUnitType).CompiledNode != null 
                            && (wf.Target as SourceUnitType).CompiledNode.Valid)
                        {
                            (wf.Target as SourceUnitType).CompiledNode.Invalidate();
                        }
                    }

                    // The list is discarded rather than kept. Source units that still reference
                    // this unit must register again through AddReferencedBy after it is reloaded.
                    referencedBy = null;
                }
            }
        }

        /// <summary>
        /// Drop the compiler symbol for this type. The compiler frees symbols for the most part at 
        /// its leisure, such as when you close a project. This is an external hook to invalidate 
        /// symbols you know are getting out of date.
        /// </summary>
        public void DropCompilerSymbol()
        {
            if (unitPtr != IntPtr.Zero)
            {
                // Runs the same cleanup as a compiler free, including invalidating referencing
                // source units. It does nothing when no unit pointer is held.
                OnUnitFreed(unitPtr);
            }
        }

        /// <summary>
        /// Add a unit which references this unit so we can invalidate symbols
        /// </summary>
        /// <param name="unit">The unit that is referencing it</param>
        public void AddReferencedBy(SourceUnitType unit)
        {
            if (unit != null)
            {
                // add the unit to the referenced by list, we use a weak binding so that
                // we don't hold onto a source unit forever if it isn't being used
                if (referencedBy == null)
                {
                    referencedBy = new List<WeakReference>();
                }
                else
                {
                    // check the existing references first
                    for (int i = referencedBy.Count - 1; i >= 0; i--)
                    {
                        WeakReference wr = referencedBy[i];

                        // remove dead references
                        if (!wr.IsAlive)
                        {
                            referencedBy.RemoveAt(i);
                            continue;
                        }

                        // no need to add duplicates
                        else if (wr.Target == unit)
                        {
                            // A unit already registered is not added twice, although any dead
                            // entries after it in the list are left for a later call.
                            return;
                        }
                    }
                }

                // add a new reference
                referencedBy.Add(new WeakReference(unit));
            }
        }

        /// <summary>
        /// Retrieve the compiler symbol pointer for this symbol. You must be sure this pointer is valid.
        /// Use Valid to determine if the symbol is still valid.
        /// </summary>
        public override IntPtr GetCompilerSymbol()
        {
            if (unitPtr == IntPtr.Zero)
            {
                // This may contact the compiler only while no request is pending. Once a request
                // returned zero, this method keeps returning zero until compilerRequestMade is
                // cleared.
                GetUnitPointer();
            }
            return unitPtr;
        }

        /// <summary>
        /// Make sure any class helpers from this unit (and available to it) are added to this unit.
        /// </summary>
        protected override void EnsureClassHelpers()
        {
            base.EnsureClassHelpers();

            // Valid may itself issue the first compiler request.
            if (!helpersAdded && Valid)
            {
                compileInfo.Lock();
                try
                {
                    // force this first since FindSymbol and class helpers need it
                    LoadSymbols();

                    // get the class helpers, this is the only way and the compiler does some special checking here
                    // for class helpers that are out of date -- just a word to the wise
                    IntPtr unitSym = GetCompilerSymbol();
                    IntPtr[] helpers = compileInfo.GetClassHelpers(unitSym);
                    // Set before the loop, so an exception while adding helpers still leaves the
                    // flag set and the helpers are not requested again until OnUnitFreed clears
                    // it.
                    helpersAdded = true;

                    foreach (IntPtr helper in helpers)
                    {
                        string name = compileInfo.GetSymbolText(helper);
                        Symbol existing = FindSymbol(name);

                        // class helpers are not children of this unit...so we need to set that up, wish there
                        // were a better way to do this...
                        if (existing != null && existing.Kind == SymKind.SY_COMPILER)
                        {
                            // A helper found only as a placeholder is resolved first, so that
                            // AddClassHelper receives a resolved symbol rather than the
                            // placeholder.
                            existing = SymbolResolver.CreateCompilerSymbol(helper, existing, null, compileInfo.GetUnitSymbol(unitSym), this);
                        }

                        if (existing != null)
                        {
                            // add the helpers, we have to let the unit cache take care of the removing
                            AddClassHelper(existing.SymType as ObjectType);
                        }
                    }
                }
                finally
                {
                    compileInfo.UnLock();
                }
            }
        }

        /// <summary>
        /// If true the unit is valid. This flag will change over time as the compiler
        /// frees its symbols.
        /// </summary>
        public override bool Valid
        {
            get 
            {
                // Make compiler request if need be
                if(!compilerRequestMade)
                {
                    GetUnitPointer();
                }
                return isValid; 
            }
        }

        /// <summary>
        /// The symbol resolver for this unit type
        /// </summary>
        public CompilerSymbolResolver SymbolResolver
        {
            // The resolver is created lazily and kept for the object's lifetime. Only its symbol
            // type cache is discarded on free or on a compile info change.
            get { return (resolver = resolver != null ? resolver : new CompilerSymbolResolver(this)); }
        }

        /// <summary>
        /// Force symbols to be loaded from the compiler
        /// </summary>
        private void LoadSymbols()
        {
            if (Valid)
            {
                // Check assemblies since the compiler can add the System assembly really late in the game
                if (symbolsLoaded)
                {
                    // This call resets symbolsLoaded to false only when the compiler now reports
                    // different assembly locations. That is the only way a loaded unit gets
                    // reloaded here.
                    UpdateAssemblyLocations();
                    if (!symbolsLoaded)
                    {                        
                        // Get rid of current compiler symbol and all child symbols we own
                        compilerRequestMade = false; // getting around weirdness of drop compiler symbols
                        // OnUnitFreed clears compilerRequestMade itself. Setting it beforehand
                        // means nothing is left pending if DropCompilerSymbol does nothing because
                        // unitPtr is already zero, so the next GetCompilerSymbol asks the compiler
                        // for a fresh unit.
                        DropCompilerSymbol();
                    }
                }    
                if (!symbolsLoaded)
                {
                    compileInfo.Lock();
                    try
                    {
                        // Symbols are cleared so we don't accidentally add the same symbol twice. The symbol
                        // type cache is cleared in OnUnitFreed. Don't call drop compiler symbol here.
                        ClearChildSymbols();

                        IntPtr unitSym = GetCompilerSymbol();
                        if (unitSym != IntPtr.Zero)
                        {
                            // Set before linking so that a FindSymbol reached again while
                            // MakeSureUnitIsLinked runs finds the unit marked as loaded and does
                            // not restart loading. The catch below clears it again on failure.
                            symbolsLoaded = true;
                            // Force the compiler to link the unit since it is causing stack over
                            // flow problems if the pascal code calls new too early.

                            try
                            {
                                CompileInfo.CompilerAccess.MakeSureUnitIsLinked(unitSym);

                                // The compiler can do really strange things and switch around assemblies.                                
                                UpdateAssemblyLocations();

                                // Set a second time because the earlier call to
                                // UpdateAssemblyLocations resets symbolsLoaded to false whenever
                                // the assembly locations have changed. Without this line the unit
                                // would reload its symbols on every request.
                                symbolsLoaded = true;

                                // the compiler still retains ownership of the symbols from the browser
                                IntPtr[] symbols = compileInfo.BrowserGetSymbolsFromUnit(unitSym);
                                foreach (IntPtr symbol in symbols)
                                {
                                    string symbolName = compileInfo.GetSymbolText(symbol);
                                    SymKind kind = compileInfo.GetSymbolKind(symbol);

                                    // Each browser symbol is added only as a SY_COMPILER
                                    // placeholder that carries the name. The full symbol is built
                                    // later by ResolveCompilerSymbol when FindSymbol returns it.
                                    // The kind read above goes unused.
                                    CompilerSymbol cs = new CompilerSymbol(symbolName, SymKind.SY_COMPILER, Symbol);
                                    AddSymbol(cs);
                                }
                            }
                            catch
                            {
                                // if we had a problem stop checking this unit
                                symbolsLoaded = false;
                                // Rethrown after clearing the flag, so the caller sees the failure
                                // and the next LoadSymbols attempts the load again.
                                throw;
                            }
                        }
                    }
                    finally
                    {
                        compileInfo.UnLock();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the symbols and resolves a found compiler symbol to its complete symbol
        /// </summary>
        public override Symbol FindSymbol(string symbolName, bool typeNamespace)
        {
            LoadSymbols();
            Symbol symbol = base.FindSymbol(symbolName, typeNamespace);

            // always resolve the compiler symbols, so we get the right child symbols
            if (symbol != null && symbol.Kind == SymKind.SY_COMPILER)
            {
                // Placeholders are replaced by the resolved symbol so callers get its child
                // symbols and type.
                symbol = CheckTypeNamespace(ResolveCompilerSymbol(symbol), typeNamespace);
            }

            return symbol;
        }

        protected override Symbol ResolveCompilerSymbol(Symbol symbol)
        {
            if (symbol != null && symbol.Kind == SymKind.SY_COMPILER && Valid)
            {
                compileInfo.Lock();
                try
                {
                    // Complete this symbol by finding it and resolving any of its child symbols/its type
                    IntPtr unitSym = GetCompilerSymbol();
                    if (unitSym != IntPtr.Zero)
                    {
                        // The symbol is looked up again by name in the current compiler unit, so a
                        // placeholder from an earlier load resolves against the present one.
                        IntPtr existingSymbol = compileInfo.GetSymbolFromUnit(unitSym, symbol.Name);                        
                        symbol = SymbolResolver.CreateCompilerSymbol(existingSymbol, symbol, null, compileInfo.GetUnitSymbol(unitSym), this);
                    }
                }
                finally
                {
                    compileInfo.UnLock();
                }
            }
            return symbol;
        }

    }
}
