using System;
using System.Collections;
using Elrevia.Studio;

namespace Elrevia.Delphi
{
	/// <summary>
	/// A unit read from compile data
	/// </summary>
	internal class CompilerUnit : Unit
	{
		IntPtr unitContext;
		ICompileInformation compileInfo;
		CompilerSymbolResolver csr = null;
		bool valid = false;
		bool unitContextSet = false;
		ArrayList assemblies = null;
		UnitFreeHooker hooker;
		string lastAssemblyGetter = null;
		bool hookerExecuted = false;
		bool madeWhenDebugging;
		bool childrenValid = false;
		/// <summary>
		/// Maps native unit pointers to their CompilerUnit objects, so each pointer has one
		/// wrapper; entries go when the unit is freed.
		/// </summary>
		static Hashtable unitContexts = new Hashtable();

		public static CompilerUnit NewCompilerUnit(string name, Symbol symbol, ICompileInformation compileInfo)
		{
			// Holds the compiler lock so the pointer stays valid while it is looked up and
			// wrapped.
			compileInfo.Lock();
			try 
			{
				IntPtr pUnit = compileInfo.GetUnit(name);
				if (pUnit != IntPtr.Zero)
				{
					CompilerUnit cunit = (CompilerUnit)unitContexts[pUnit];
					if (cunit != null)
					{
						// A cached unit is given the current compile information, which replaces
						// any stale object it kept.
						cunit.compileInfo = compileInfo;
						return cunit;
					}
				}
				return new CompilerUnit(name, symbol, compileInfo, pUnit, compileInfo.UnitFreeHooker);
			}
			finally 
			{
				compileInfo.UnLock();
			}
		}

		/// <summary>
		/// This as well known time state or time bomb ;)
		/// </summary>
		/// <param name="compileInfo">some existing exciting new ICompileInformation object (this should be the only valid ICompileInformation object (we usually do not care to create more at time, we really need more))</param>
		/// <remarks>This deciuon is reasonable, because we may create a CompilerUnit object many tiles and cache it in CompilerSymbolService, from there (as it returns to us) we need to actualize it with valid ICompileInformation object. If some actions output the dev system to read outdated compiler information, we have to carry and consume it carefully.</remarks>
		public void SetCompileInfo(ICompileInformation compileInfo)
		{
			this.compileInfo = compileInfo;
			if (compileInfo == null)
				DropCompilerSymbol();
		}

		public ICompileInformation CompileInfo 
		{
			get {return compileInfo;}
		}

		/// <summary>
		/// Ensures new CompilerUnit symbol to be created. This isn't known with any other symbol context, but can be checked for having valid unit context.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="symbol"></param>
		/// <param name="compileInfo"></param>
		/// <param name="hooker"></param>
		protected CompilerUnit(string name, Symbol symbol, 
			ICompileInformation compileInfo, UnitFreeHooker hooker) 
			: base(name, symbol)
		{
			this.compileInfo = compileInfo;
			this.hooker = hooker;
			GetUnitContext();
			valid = unitContext != IntPtr.Zero;
			EnsureUnitAssemblies();
		}

		public override string[] GetAssemblyLocations()
		{
			if (assemblies != null)
			{
				string[] ret = new string[assemblies.Count];
				assemblies.CopyTo(ret, 0);
				return ret;
			}
			return base.GetAssemblyLocations();
		}

		protected CompilerUnit(string name, Symbol symbol, 
			ICompileInformation compileInfo, IntPtr unitPtr, 
			UnitFreeHooker hooker) : base(name, symbol)
		{
			this.compileInfo = compileInfo;
			this.unitContext = unitPtr;
			this.hooker = hooker;
			valid = unitPtr != IntPtr.Zero;
			if (valid)
			{
				unitContexts[unitPtr] = this;
				hooker.UnitFreed += new UnitFreedEvent(UnitFreeHooker_UnitFreed);
				unitContextSet = true;
				EnsureUnitAssemblies();
			}
		}

		/// <summary>
		/// Rebuilds the list of assembly locations only when the semicolon-separated string
		/// changes. A change marks the children stale.
		/// </summary>
		private void EnsureUnitAssemblies()
		{
			if (unitContext != IntPtr.Zero)
			{
				string locs = compileInfo.GetAssemblyLocation(unitContext);
				if (lastAssemblyGetter != locs)
				{
					if (locs != null)
					{
						if (assemblies == null)
						{
							assemblies = new ArrayList();
						}
						else
						{
							assemblies.Clear();
						}
						string[] assems = ((string)locs).Split(new char[]{';'});
						for (int i = 0; i < assems.Length; i++)
						{
							if (assems[i] != "")
							{
								// The name "mscorlib" maps to the local path of the runtime's own
								// core library.
								if (assems[i] == "mscorlib")
								{
									assemblies.Add(new Uri((typeof(object).Assembly).EscapedCodeBase).LocalPath);
								}
								else
									assemblies.Add(assems[i]);
							}
						}
					}
					childrenValid = false;
					lastAssemblyGetter = locs;
				}
			}
		}

		public bool CompilerRequestMade
		{
			get{return unitContextSet;}
			set{unitContextSet = value;}
		}

		public bool MadeWhenDebugging
		{
			get{return madeWhenDebugging;}
		}

		private void GetUnitContext()
		{
			if (!unitContextSet)
			{
				unitContextSet = true;
				unitContext = compileInfo.GetUnit(Name);
				if (unitContext != IntPtr.Zero)
				{
					hooker.UnitFreed += new UnitFreedEvent(UnitFreeHooker_UnitFreed);
					valid = true;
				}
				else
				{
					madeWhenDebugging = compileInfo.DebuggerRunning;
				}
			}
		}

		/// <summary>
		/// Runs when the compiler frees a unit; every reference to the freed pointer is dropped,
		/// and the next access asks again.
		/// </summary>
		private void UnitFreeHooker_UnitFreed(IntPtr param)
		{
			if (param == unitContext)
			{
				if (unitContexts.Contains(unitContext))
					unitContexts.Remove(unitContext);
				unitContext = IntPtr.Zero;
				// Unsubscribes, so a later unit freed at the same address does not invalidate this
				// one.
				hooker.UnitFreed -= new UnitFreedEvent(UnitFreeHooker_UnitFreed);
				unitContextSet = false;
				childrenValid = false;
				Invalidate();
			}
		}

		private void Invalidate()
		{
			if (csr != null)
			{
				csr.Dispose();
				csr = null;
			}
		}

		public void DropCompilerSymbol()
		{
			if (unitContext != IntPtr.Zero)
				UnitFreeHooker_UnitFreed(unitContext);
		}

		public override IntPtr GetCompilerSymbol()
		{
			if (unitContext == IntPtr.Zero)
				GetUnitContext();
			return unitContext;
		}

		/// <summary>
		/// Loads class helpers only once per unit object, and only while it has a compiler context.
		/// </summary>
		protected override void EnsureClassHelpers()
		{
			base.EnsureClassHelpers();
			if (!hookerExecuted && Valid)
			{
				hookerExecuted = true;
				compileInfo.Lock();
				try
				{
					EnsureChildrenValid();
					IntPtr[] helpers = compileInfo.GetClassHelpers(this.GetCompilerSymbol());
					for (int i = 0; i < helpers.Length;i++)
					{
						IntPtr helper = helpers[i];
						string tag = compileInfo.GetSymbolText(helper);
						Symbol cHelper = this.FindSymbol(tag);
						// Placeholder compiler symbols are resolved into full ones before their
						// type is added as a helper.
						if (cHelper != null && cHelper.Kind == SymKind.SY_COMPILER)
							cHelper = CompSymResolver.CreateCompilerSymbol(helper, cHelper, null, IntPtr.Zero);
						if (cHelper != null)
							AddClassHelper(cHelper.SymType as ObjectType);
					}
				}
				finally
				{
					compileInfo.UnLock();
				}
			}
		}

		//uniť, když nemám unit context, nemohu získat ani jiná primární data
		public override bool Valid
		{
			get 
			{
				if (!unitContextSet)
					GetUnitContext();
				return valid;
			}
		}

		private CompilerSymbolResolver CompSymResolver
		{
			get
			{
				if (csr == null)
					csr = new CompilerSymbolResolver(this, this);
				return csr;
			}
		}

		/// <summary>
		/// Rebuilds child symbols from the compiler. If the assembly locations changed, the unit
		/// context is dropped and fetched again first.
		/// </summary>
		private void EnsureChildrenValid()
		{
			if (Valid)
			{
				if (childrenValid)
				{
					EnsureUnitAssemblies();
					if (!childrenValid)
					{
						unitContextSet = false;
						DropCompilerSymbol();
					}
				}
				if (!childrenValid)
				{
					childrenValid = true;
					compileInfo.Lock();
					try 
					{
						ClearChildSymbols();
						IntPtr cUnit = this.GetCompilerSymbol();
						if (cUnit != IntPtr.Zero)
						{
							EnsureUnitAssemblies();
							IntPtr[] symbolsFromUnit = compileInfo.BrowserGetSymbolsFromUnit(cUnit);
							for (int i = 0; i < symbolsFromUnit.Length;i++)
							{
								String name = compileInfo.GetSymbolText(symbolsFromUnit[i]);
								Symbol toAdd = new CompilerSymbol(name, SymKind.SY_COMPILER, this.Symbol);
								AddSymbol(toAdd);
							}
						}
						else if (valid)
						{
							// With no context found now, the children stay stale, and the next
							// call tries again.
							childrenValid = false;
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
		/// Children found by name are placeholders, and are resolved into full compiler symbols
		/// under the lock on each lookup.
		/// </summary>
		public override Symbol FindSymbol(string symbolName)
		{
			EnsureChildrenValid();
			Symbol sym = base.FindSymbol (symbolName);
			if (sym != null && sym.Kind == SymKind.SY_COMPILER && Valid)
			{
				compileInfo.Lock();
				try 
				{
					IntPtr unitPtr = this.GetCompilerSymbol();
					if (unitPtr != IntPtr.Zero)
					{
						IntPtr symbolFromUnit = compileInfo.GetSymbolFromUnit(unitPtr, symbolName);
						sym = CompSymResolver.CreateCompilerSymbol(symbolFromUnit, sym, null, IntPtr.Zero);
					}
				}
				finally 
				{compileInfo.UnLock();}
			}
			return sym;
		}
	}
}
