/*
 * Defines the specialised object types of a Delphi symbol model. Generic types record their type
 * parameters as symbols are added. Fragmented types spread their members over several ObjectType
 * fragments, and enumerations compute their bounds lazily. Variants invent fields on lookup, one
 * type is backed by a native compiler's symbol table, and class-reference types point at other
 * types. The compiler-backed type loads its members on demand: TypeParams, Ancestor and FindSymbol
 * call LoadSymbols. Under CompileInfo's lock, LoadSymbols resolves the native symbol through
 * GetCompilerSymbol, adds one CompilerSymbol per member, then reads the type parameters, default
 * property and ancestor. Fragmented types route lookups and additions through their fragment list,
 * and CurrentFragment decides where new symbols and the ancestor go.
 */
using System;
using System.Collections;

namespace Elrevia.Delphi
{
	/// <summary>
	/// Object type that keeps an ordered list of every SY_TYPEPAR symbol added to it. It also holds
	/// a queue of deferred generic instances, which callers add to one at a time and later take
	/// back as a whole.
	/// </summary>
	[Serializable]
	public class ParameterizedObjectType : ObjectType
	{
		[NonSerializedAttribute]
		private ArrayList typeParams;
		[NonSerializedAttribute]
		private ArrayList deferredGenericInstances;

		public ParameterizedObjectType(Symbol symbol, AggregateType container, TypeForm form) : 
			base(symbol, container, form)
		{
			this.typeParams = new ArrayList();
		}

		/// <summary>
		/// The clone takes this type as its ancestor and is marked as cloned and fully parsed.
		/// Because the list object is shared, a type parameter added through either type appears in
		/// both.
		/// </summary>
		public override SymType Clone(Symbol s)
		{
			ParameterizedObjectType t = new ParameterizedObjectType(s, Container, Form);
			t.Ancestor = this;
			t.cloned = true;
			t.typeParams = this.typeParams; // share the same list
			t.FullyParsed = true;
			return t;
		}
        
		public override Symbol AddSymbol(Symbol symbol)
		{
			Symbol symb = base.AddSymbol (symbol);
			// The base addition runs first. The symbol is then listed as a type parameter only if
			// it is SY_TYPEPAR and not already present, so adding the same symbol twice keeps the
			// list free of duplicates.
			if (symbol.Kind == SymKind.SY_TYPEPAR && !this.typeParams.Contains(symbol))
				this.typeParams.Add(symbol);
			return symb;

		}

		public ArrayList TypeParams
		{
			get
			{
				// LoadSymbols runs before the list is returned, so members that are loaded lazily
				// can be present first.
				LoadSymbols();
				return typeParams;
			}
			set
			{
				this.typeParams = value;
			}
		}

	    public ArrayList DeferredGenericInstances
	    {
	        get { return deferredGenericInstances; }
	    }

	    /// <summary>
	    /// The queue is created on the first add, so DeferredGenericInstances returns null until
	    /// something has been queued.
	    /// </summary>
	    public void AddDeferredGenericInstance(object genericInstance)
	    {
	        if (deferredGenericInstances == null)
	            deferredGenericInstances = new ArrayList();
	        deferredGenericInstances.Add(genericInstance);
	    }

	    /// <summary>
	    /// Hands over the queued list and clears the field, so the next AddDeferredGenericInstance
	    /// starts a new list. Returns null when nothing was queued.
	    /// </summary>
	    public ArrayList ReleaseDeferredGenericInstances()
	    {
	        ArrayList lst = deferredGenericInstances;
	        deferredGenericInstances = null;
	        return lst;
	    }

	    /// <summary>
	    /// Two parameterized object types are equal when they have the same number of type
	    /// parameters, the same form and the same display name. The parameters themselves are not
	    /// compared. Reading TypeParams here triggers LoadSymbols on both types.
	    /// </summary>
	    public override bool Equals(object obj)
		{
			if (obj == this)
				return true;

			if (obj is ParameterizedObjectType)
			{
				ParameterizedObjectType otherObject = (ParameterizedObjectType) obj;
				return this.TypeParams.Count == otherObject.TypeParams.Count
					&& this.Form == otherObject.Form
					&& this.DisplayName == otherObject.DisplayName;
			}
			else
				return base.Equals(obj);
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
    
	/// <summary>
	/// Object type assembled from ObjectType fragments. Lookups search every fragment in the order
	/// they were added. CurrentFragment is the last fragment added, unless it is set directly, and
	/// it receives new symbols and the ancestor.
	/// </summary>
	[Serializable]
	internal class ObjectFragmentType : ObjectType
	{
		[NonSerializedAttribute]
		private ArrayList fragments;
        [NonSerialized]
        private ObjectType currentFragment;

		public ObjectFragmentType(Symbol symbol, AggregateType container, TypeForm form) : base(symbol, container, form)
		{
			this.fragments = new ArrayList();
		}

		public override void Dispose()
		{
			base.Dispose();
			if (fragments != null)
				fragments.Clear();
			fragments = null;
			currentFragment = null;
		}

		/// <summary>
		/// Returns the first match in fragment order, or null. This type's own symbol table is not
		/// searched.
		/// </summary>
		public override Symbol FindSymbol(string name, bool typeNamespace) 
        {
            foreach (ObjectType parFiles in fragments)
            {
                Symbol symFiles2 = parFiles.FindSymbol(name, typeNamespace);
                if (symFiles2 != null) 
                    return symFiles2;
            }
	        return null;
        }

	    /// <summary>
	    /// If any fragment's childSymbols already holds a symbol with this name, that existing
	    /// symbol is returned and nothing is added. Otherwise the symbol goes into the current
	    /// fragment, or into this type's own table when there is no current fragment.
	    /// </summary>
	    public override Symbol AddSymbol(Symbol symbol)
		{
		    Symbol sym; 
            foreach (ObjectType parFiles in fragments)
            {
                if (parFiles.childSymbols != null)
                {
                    if (parFiles.childSymbols.TryGetValue(symbol.Name, out sym))
                        return sym;
                }
            }
            if (currentFragment != null)
                return currentFragment.AddSymbol(symbol);
            else
                return base.AddSymbol(symbol);
        }

		/// <summary>
		/// A fragment is listed only once but always becomes current, so adding an existing
		/// fragment again switches back to it.
		/// </summary>
		public void AddFragment(ObjectType fragment)
		{
			if (fragments.IndexOf(fragment) < 0)
				fragments.Add(fragment);
			this.currentFragment = fragment;
		}

		/// <summary>
		/// The loop runs backwards so that RemoveAt does not shift indexes that are still to be
		/// visited. CurrentFragment is left unchanged.
		/// </summary>
		public void RemoveUnitFragments(Unit unit)
		{
			if (fragments != null)
			{
				for (int index = fragments.Count - 1; index >= 0; --index) 
				{
					if (((ObjectType)fragments[index]).Unit == unit)
						fragments.RemoveAt(index);
				}
			}
		}
        
		/// <summary>
		/// Checks that every other fragment names the same ancestor as the current fragment,
		/// compared case-insensitively, with a missing ancestor counting as the empty name. For
		/// example, if the current ancestor is TFoo, a fragment with tfoo passes, while one with
		/// TBar returns false with Expected = TBar and Found = TFoo. With no current fragment, or
		/// fewer than two fragments, the method returns true and both outputs are null.
		/// </summary>
		public bool ValidFragmentHeritage(out string Expected, out string Found)
		{
			if (currentFragment != null && fragments.Count > 1)
			{
				if (currentFragment.Ancestor != null)
					Found = currentFragment.Ancestor.Symbol.Name;
				else
					Found = ""; // Found should != Expected

				foreach (ObjectType fragment in fragments)
				{
					if (fragment != currentFragment)
					{
						if (fragment.Ancestor != null)
						{
							if (String.Compare(fragment.Ancestor.Symbol.Name, Found, true) == 0)
								continue;
							else
							{
								Expected = fragment.Ancestor.Symbol.Name;
								return false;
							}
						}
						else if (String.Compare(Found, "", true) != 0)
						{
							Expected = "";
							return false;
						}
					}
				}
			}
			Expected = null;
			Found = null;
			return true;
		}

		public ObjectType CurrentFragment
		{
			get { return currentFragment; }
			set { this.currentFragment = value; }
		}

		/// <summary>
		/// While a current fragment is set, the ancestor is read from and written to that fragment,
		/// so the value follows CurrentFragment as it moves. The type's own ancestor is used only
		/// when there is no current fragment.
		/// </summary>
		public override ObjectType Ancestor
		{
			get { if (this.CurrentFragment != null)
					return this.CurrentFragment.Ancestor;
				else
					return base.Ancestor; }
			set { if (this.CurrentFragment != null)
					this.CurrentFragment.Ancestor = value;
				else
					base.Ancestor = value; }
		}

		/// <summary>
		/// Uses the symbol's full namespace name. The fallbacks cover types without a symbol: the
		/// void form, the shared error type, and anything else.
		/// </summary>
		public override string Name
		{
			get { if (this.Symbol != null)
					return this.Symbol.FullNamespaceName;
				else if (this.Form == TypeForm.TF_VOID)
					return "Void";
				else if (this == SymType.ErrorType)
					return "Error_Type";
				else
					return "$Unnamed";
			}
		}
	}
    
	/// <summary>
	/// Enumeration type whose lowest and highest members are found, on first request, from the
	/// integer values of the member symbols.
	/// </summary>
	[Serializable]
	internal class EnumerationType : ObjectType
	{
		#region Private Fields
		private bool scopedEnums;
		private Symbol loBound;
		private Symbol hiBound;
		#endregion

		#region Constructors
		//
		// Constructors
		//
		public EnumerationType(Symbol symbol, AggregateType container, bool scopedEnums)
			: base(symbol, container, TypeForm.TF_ENUM)
		{
			this.scopedEnums = scopedEnums;
		}
		#endregion

		#region Public Properties (1)

		//
		// Enum Properties
		//
		public bool ScopedEnums
		{
			get { return this.scopedEnums; }
		}
		#endregion

		#region Public Methods (1)

		/// <summary>
		/// Only the scoped flag is carried over; members and cached bounds are not copied to the
		/// clone.
		/// </summary>
		public override SymType Clone(Symbol s)
		{
			return new EnumerationType(s, Container, this.scopedEnums);
		}
		#endregion

		#region Bounds

		//
		// Smallest Bound
		//
		public Symbol LoBound
		{
			// Computed on first read and then cached. With no members the bound stays null, and
			// the computation is attempted again on every read.
			get
			{
				if (this.loBound == null)
					UpdateLoHiBound();
				return this.loBound;
			}
		}

		//
		// Largest Bound
		//
		public Symbol HiBound
		{
			get
			{
				if (this.hiBound == null)
					UpdateLoHiBound();
				return this.hiBound;
			}
		}

		//
		// UpdateLoHiBound
		//
		private void UpdateLoHiBound()
		{
			// The first member with an int Value seeds both bounds, because the bound fields are
			// still null at that point; the starting value 0 of min and max is never compared
			// against. Ties keep the earlier member. For example, values 3, -1, 3 give LoBound at
			// -1 and HiBound at the first 3.
			int min = 0;
			int max = 0;
			if (ChildSymbolList != null)
			{
				foreach (Symbol symbol in ChildSymbolList)
				{
					if (symbol.Value is int)
					{
						int val = (int)symbol.Value;
						if (this.loBound == null || val < min)
						{
							min = val;
							this.loBound = symbol;
						}
						if (this.hiBound == null || val > max)
						{
							max = val;
							this.hiBound = symbol;
						}
					}
				}
				// If no member has an int Value, the first and last listed members serve as the
				// bounds.
				if (ChildSymbolList.Count > 0)
				{
					if (this.loBound == null)
						this.loBound = (Symbol)ChildSymbolList[0];
					if (this.hiBound == null)
						this.hiBound = (Symbol)ChildSymbolList[ChildSymbolList.Count - 1];
				}
			}
		}
		#endregion
	}

	[Serializable]
	internal class VariantType : ObjectType
	{
		public VariantType(Symbol symbol, AggregateType container)
			: base(symbol, container, TypeForm.TF_VARIANT)
		{}

		/// <summary>
		/// The clone takes this variant as its ancestor.
		/// </summary>
		public override SymType Clone(Symbol s)
		{
			ObjectType t = new VariantType(s, Container);
			t.Ancestor = this;
			return t;
		}

		/// <summary>
		/// When the base lookup fails and the name is not sought as a type, a new field symbol is
		/// made. It is owned by this type's symbol and typed as a new variant contained in this
		/// type, so chained access such as a.b.c keeps resolving. The new symbol is not added to
		/// the table, so every failing lookup builds a fresh one.
		/// </summary>
		public override Symbol FindSymbol(string name, bool typeNamespace)
		{
			Symbol symbol = base.FindSymbol(name, typeNamespace);
			if (symbol == null && !typeNamespace)
			{
				symbol = new Symbol(name, SymKind.SY_FIELD, this.Symbol);
				symbol.SymType = new VariantType(symbol, this);
			}
			return symbol;
		}
	}

    /// <summary>
    /// Object type whose members, type parameters, default property, ancestor and implemented
    /// interfaces are read lazily from the native compiler through CompileInfo. Native symbols are
    /// IntPtr handles, and IntPtr.Zero means not found.
    /// </summary>
    [Serializable]
	public class CompilerObjectType :	ObjectType
	{
		#region Private Fields

		[NonSerializedAttribute]
		private CompilerUnitType CompilerUnitType;
		/// <summary>
		/// Stays null until GetTypeParameters finds at least one parameter or
		/// LoadGenericTypeCompilerSymbol supplies a list.
		/// </summary>
		private ArrayList typeParams;
		/// <summary>
		/// Non-zero only while LoadGenericTypeCompilerSymbol runs. While it is set,
		/// GetCompilerSymbol returns it and LoadSymbols builds fully resolved members.
		/// </summary>
		[NonSerializedAttribute]
		private IntPtr  genericTypeCompilerSymbol;
		/// <summary>
		/// Both flags are set once the native scope is found, so later calls skip the work. They
		/// stay false when the scope is missing, and symbolsLoaded is reset on failure, so that
		/// work can be retried.
		/// </summary>
		private bool 	interfaceRequestMade;
		private bool 	symbolsLoaded;

		#endregion Private Fields

		#region Constructors

		//
		// Constructors
		//
		public CompilerObjectType(Symbol symbol, AggregateType container, TypeForm form, CompilerUnitType CompilerUnitType)
			: base(symbol, container, form)
		{
			this.CompilerUnitType = CompilerUnitType;
		}

		#endregion Constructors

		/// <summary>
		/// Type parameter symbols are disposed along with the type.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (typeParams != null)
			{
				foreach (Symbol param in typeParams)
					param.Dispose();
				typeParams = null;
			}
			CompilerUnitType = null;
		}

		internal ICompileInformation CompileInfo
		{
			get { return CompilerUnitType.CompileInfo; }
		}

		#region Public Properties

		//
		// TypeParams
		//
		public ArrayList TypeParams
		{
			get
			{
				LoadSymbols();
				return typeParams;
			}
		}
		#endregion Public Properties

		#region Methods

		//
		// Methods
		//
		// OVERRIDDEN METHODS
		public override SymType Clone(Symbol s)
		{
			// The clone shares the unit type and takes this type as its ancestor. Its own flags
			// start false, so it loads its members separately.
			ObjectType t = new CompilerObjectType(s, Container, Form, CompilerUnitType);
			t.Ancestor = this;
			return t;
		}
		// AggregateType
		public override ObjectType Ancestor
		{
			// Loads members first, because GetAncestor assigns the ancestor during LoadSymbols.
			get
			{
				LoadSymbols();
				return base.Ancestor;
			}
			set
			{
				base.Ancestor = value;
			}
		}
		#endregion Methods

		/// <summary>
		/// Loads members from a given native symbol instead of resolving one by name. The handle is
		/// held only while LoadSymbols runs and is cleared in finally, even when loading throws.
		/// The supplied list replaces any existing type parameters. Because the handle is non-zero,
		/// GetTypeParameters is skipped. If the members were already loaded, nothing is read.
		/// </summary>
		internal void LoadGenericTypeCompilerSymbol(IntPtr symbol, System.Collections.ArrayList derivedTypeParams)
		{
			genericTypeCompilerSymbol = symbol;
			try
			{
				this.typeParams = derivedTypeParams;
				LoadSymbols();
			}
			finally
			{
				genericTypeCompilerSymbol = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Resolution order is: the temporary generic handle if set, then a lookup in the unit when
		/// the container is a Unit. Otherwise it does a scope lookup by Name and retries with the
		/// name converted by GetCompilerSymbolName when the first lookup gives IntPtr.Zero. A
		/// missing or invalid unit gives IntPtr.Zero.
		/// </summary>
		public override IntPtr GetCompilerSymbol()
		{
			if (Unit != null && Unit.Valid)
			{
				if (genericTypeCompilerSymbol != IntPtr.Zero)
					return genericTypeCompilerSymbol;
				if (Container is Unit)
					return CompileInfo.GetSymbolFromUnit(Container.GetCompilerSymbol(), Name);
				IntPtr result = CompileInfo.GetSymbolFromScope(Name, Container.GetCompilerSymbol() );
				if (result == IntPtr.Zero)
				{
					result = CompileInfo.GetSymbolFromScope(CompilerSymbolResolver.GetCompilerSymbolName(Name), Container.GetCompilerSymbol()); 
				}
				return result;
			}
			else
				return IntPtr.Zero;
		}

		private CompilerSymbolResolver SymbolResolver
		{
			get { return CompilerUnitType.SymbolResolver; }
		}

		/// <summary>
		/// The unit is linked before interfaces are queried. Each implemented interface that the
		/// resolver maps to an ObjectType is registered; handles that resolve to anything else are
		/// skipped.
		/// </summary>
		protected override void EnsureInterfaces()
		{
			if (!interfaceRequestMade && Unit != null && Unit.Valid)
			{
				// All native queries run under CompileInfo's lock, which is released in finally.
				CompileInfo.Lock();
				try
				{
					IntPtr scope = this.GetCompilerSymbol();
					if (scope != IntPtr.Zero)
					{
						IntPtr myUnitcompilerSym = Unit.GetCompilerSymbol();
						interfaceRequestMade = true;
						if (myUnitcompilerSym != IntPtr.Zero)
							CompileInfo.CompilerAccess.MakeSureUnitIsLinked(myUnitcompilerSym);

						IntPtr[] imps = CompileInfo.GetImplementedInterfaces(scope);
						for (int i = 0; i < imps.Length; i++)
						{
							ObjectType interfaceType = SymbolResolver.FindTypeForSymbol(imps[i], scope, this) as ObjectType;
							if (interfaceType != null)
								ImplementsInterface(interfaceType);
						}
					}
					else
						interfaceRequestMade = false;
				}
				finally
				{
					CompileInfo.UnLock();
				}
			}
		}

		/// <summary>
		/// Each native member becomes a CompilerSymbol owned by this type's symbol. Its visibility
		/// comes from the compiler, except when the container is absent or is an interface, in
		/// which case the member is public.
		/// </summary>
		protected override void LoadSymbols()
		{
			if (!symbolsLoaded && Unit != null && Unit.Valid)
			{
				CompileInfo.Lock();
				try
				{
					IntPtr scope = this.GetCompilerSymbol();

					if (scope != IntPtr.Zero)
					{
						IntPtr[] symbols = CompileInfo.BrowserGetSymbolsFromScope(scope);
						// The flag is set before any member is added, so a re-entrant call to
						// LoadSymbols during the loop returns at once instead of loading again.
						symbolsLoaded = true;
						try
						{
							for (int i = 0; i < symbols.Length; i++)
							{
								string name = CompileInfo.GetSymbolText(symbols[i]);
								CompilerSymbol symbol = new CompilerSymbol(name, SymKind.SY_COMPILER, Symbol);

								if (Container != null && Container.Form != TypeForm.TF_INTERFACE)
									symbol.Visibility = CompileInfo.GetSymbolVisibility(symbols[i]);
								else
									symbol.Visibility = SymbolVisibility.SV_PUBLIC;

								// With a generic handle the resolver builds each member fully;
								// otherwise the bare CompilerSymbol is added.
								if (genericTypeCompilerSymbol != IntPtr.Zero)
									AddSymbol(SymbolResolver.CreateCompilerSymbol(symbols[i], symbol, null,
																				  scope, this));
								else
									AddSymbol(symbol);
							}
							// In the generic path the type parameters were already supplied, so
							// they are read from the compiler only in the non-generic path.
							if (genericTypeCompilerSymbol == IntPtr.Zero)
								GetTypeParameters(scope);
							
							GetDefaultProperty(scope);
							GetAncestor(scope);
						}
						catch
						{
							symbolsLoaded = false;
							throw;
						}
					}
				}
				finally
				{
					CompileInfo.UnLock();
				}
			}
		}
		

		/// <summary>
		/// The property name reported by the compiler is looked up among this type's own members.
		/// </summary>
		private void GetDefaultProperty(IntPtr compilerSym)
		{
			IntPtr defProp = CompileInfo.GetDefaultProperty(compilerSym);
			if (defProp != IntPtr.Zero)
			{
				string propName = CompileInfo.GetSymbolText( defProp );
				if (propName != null)
					this.DefaultProperty = this.FindSymbol(propName);
			}
		}

		/// <summary>
		/// The ancestor becomes null when the resolver returns something other than an ObjectType.
		/// </summary>
		private void GetAncestor(IntPtr compilerSym)
		{
			IntPtr ancestorSym = CompileInfo.GetInheritedScope(compilerSym);
			if (ancestorSym != IntPtr.Zero)
			{
				SymType ancestor = SymbolResolver.FindTypeForSymbol(ancestorSym, IntPtr.Zero, this);
				this.Ancestor = ancestor as ObjectType;
			}
		}

		/// <summary>
		/// The list is created only when the compiler reports at least one parameter, so with none
		/// TypeParams stays null and HasTypeParams is false. Each parameter is appended as an
		/// SY_TYPEPAR symbol typed as VoidType.
		/// </summary>
		private void GetTypeParameters(IntPtr compilerSym)
		{
			IntPtr[] typePars = CompileInfo.BrowserGetClassTypeParams(compilerSym);                       
			if (typePars.Length > 0 && typeParams == null)
				typeParams = new ArrayList();

			for (int i = 0; i < typePars.Length; i++)
			{
				string name = CompileInfo.GetSymbolText(typePars[i]);
				Symbol symbol = new CompilerSymbol(name, SymKind.SY_TYPEPAR, this.Symbol);
				symbol.SymType =  SymType.VoidType;
				typeParams.Add(symbol);
			}
		}

		/// <summary>
		/// Matches the name exactly and case-sensitively, returning the first hit. Reading
		/// TypeParams triggers LoadSymbols.
		/// </summary>
		public Symbol FindTypeParam(string name)
		{
			if (TypeParams != null)
			{
				foreach (Symbol symbol in TypeParams)
				{
					if (symbol.Name == name)
						return symbol;
				}
			}
			return null;
		}

		public bool HasTypeParams()
		{
			return TypeParams != null && TypeParams.Count > 0;
		}

		/// <summary>
		/// Turns the symbol into a variable and fills it from the native member of the same name in
		/// this type's scope, retrying with the converted name. The unit is linked first. If the
		/// scope cannot be resolved, the symbol only gets its new kind.
		/// </summary>
		public override void CreateCompilerSymbol(Symbol symbol)
		{
			symbol.Kind = SymKind.SY_VAR;
			CompileInfo.Lock();
			try
			{
				CompilerUnitType ut = Unit as CompilerUnitType;
				if (ut != null)
				{
					IntPtr unitSym = ut.GetCompilerSymbol();
					if (unitSym != IntPtr.Zero)
						CompileInfo.CompilerAccess.MakeSureUnitIsLinked(unitSym);
				}

				IntPtr scope = this.GetCompilerSymbol();
				if (scope != IntPtr.Zero)
				{
					IntPtr compilerSym = CompileInfo.GetSymbolFromScope(symbol.Name, scope);
					if (compilerSym == IntPtr.Zero)
					{
						compilerSym = CompileInfo.GetSymbolFromScope(CompilerSymbolResolver.GetCompilerSymbolName(symbol.Name), scope); 
					}
					SymbolResolver.CreateCompilerSymbol(compilerSym, symbol, null, scope, this);
				}
			}
			finally
			{
				CompileInfo.UnLock();
			}
		}
        /// <summary>
        /// Members are loaded before the base lookup runs.
        /// </summary>
        public override Symbol FindSymbol(string symbolName, bool typeNamespace)
        {
            LoadSymbols();
            return base.FindSymbol(symbolName, typeNamespace);
        }
    }

    /// <summary>
    /// Class-reference type that points at another type. Member lookups fall through to that type,
    /// and a reference that failed to resolve at construction is retried once, by name.
    /// </summary>
    [Serializable]
    internal class ClassRefType : ObjectType
    {
        #region Private Fields

        private	SymType referencedType;
        /// <summary>
        /// Holds a name only while the referenced type is ErrorType; it is cleared at the first
        /// retry.
        /// </summary>
        private string className;

        #endregion Private Fields

        #region Constructors

        //
        // Constructors
        //
        public ClassRefType(Symbol symbol, SymType referencedType, string className, AggregateType container, SymType ancestor)
            : base(symbol, container, TypeForm.TF_CLASSREF)
        {
            this.referencedType = referencedType;
            // Track names of types for resolution later. Don't track names of VoidTypes 
            this.className = (this.referencedType == SymType.ErrorType) ? className : null;
            // The type makes itself the SymType of its own symbol.
            if (symbol != null)
                symbol.SymType = this;
            this.Ancestor = ancestor as ObjectType;
        }

        #endregion Constructors
        
        public override void Dispose()
        {
            base.Dispose ();
            referencedType = null;
        }

        public override SymType Clone(Symbol s)
        {
            return new ClassRefType(s, referencedType, className, Container, Ancestor);
        }

        /// <summary>
        /// This type's own members are searched first, then those of the referenced type when it is
        /// aggregate.
        /// </summary>
        public override Symbol FindSymbol(string name, bool typeNamespace) 
        {
            Symbol symbol = base.FindSymbol(name, typeNamespace);
            if (symbol == null)
            {
                AggregateType aggType = ReferencedType as AggregateType;
                if (aggType != null)
                    return aggType.FindSymbol(name, typeNamespace); 
            }
            return symbol;
        }
		
        /// <summary>
        /// Two class references are equal when they point at the same type object or at types that
        /// are Equal. Reading ReferencedType may trigger name resolution on both sides.
        /// </summary>
        public override bool Equals(object value) 
        {
            ClassRefType classRefType = value as ClassRefType;
			
            if (classRefType != null)
            {
                if (ReferencedType == classRefType.ReferencedType ||
                    this.referencedType != null && this.referencedType.Equals(classRefType.referencedType))
                    return true;
            }
            return  false;
        }
		
        public override int GetHashCode() 
        {
            if (ReferencedType != null)
                return base.GetHashCode() + referencedType.GetHashCode();
            else
                return base.GetHashCode();
        }

        /// <summary>
        /// Resolved the class type name at this point if it wasn't possible earlier.
        /// This can happen with mutually-recursive classes within the host unit 
        /// </summary>
        public SymType ReferencedType 
        {
            get
            {
                // See if we can resolve the target type reference by name
                if (this.referencedType == SymType.ErrorType && className != null)
                {
                    // The name is cleared before the lookup, so resolution is attempted only once,
                    // even when no symbol is found.
                    string nameToResolve = this.className;
                    this.className = null;
                    Symbol symbol = Container.FindSymbol(nameToResolve);
                    if (symbol != null)
                        this.referencedType = symbol.SymType;
                }
                return referencedType;
            }
        }
    }
}
