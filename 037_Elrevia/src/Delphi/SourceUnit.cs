/*
 * Models a unit parsed from Delphi source, keeping its own symbol table plus an ordered list of
 * the units it uses. Declaring a dotted unit name also registers each leading namespace prefix as
 * a symbol. SymbolLookup searches the unit's own symbols first, then the used units, and stores
 * any hit as an ImportedSymbol so the next lookup finds it locally.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi
{
	/// <summary>
	/// A unit implemented in Delphi source
	/// </summary>
	internal class SourceUnit : Unit
	{
		private ArrayList	unitUses = null;
		private string filename;
		private IOTAProject project;
		private CompiledNode cMethod;

		public SourceUnit(string name, Symbol symbol, string filename, IOTAProject project, CompiledNode node) : base(name, symbol)
		{
			this.filename = filename;
			this.project = project;
			this.cMethod = node;
			SetSymbol(symbol);
		}

		public CompiledNode CompiledNode
		{
			get{return cMethod;}
		}

		/// <summary>
		/// Takes the current symbol out of the table before swapping it, so that replacing the
		/// symbol never leaves both entries in place.
		/// </summary>
		public override void SetSymbol(Symbol s)
		{
			RemoveSymbol(Symbol);
			base.SetSymbol(s);
			AddSymbol(s);
			AddNameSpaceDeclarations(s.Name, true);
		}

		public string Filename
		{
			get {return filename;}
		}

		public IOTAProject Project
		{
			get{return project;}
		}

		public Symbol UseUnit(Unit unit, string unitName, bool inInterface)
		{
			if (unitUses == null)
				unitUses = new ArrayList();
			// Inserts at the front, so SymbolLookup searches the most recently used unit first.
			unitUses.Insert(0, unit);
			ImportedSymbol newName = new ImportedSymbol(unit.Symbol, unit);
			newName = AddSymbol(newName, unitName) as ImportedSymbol;
			if (newName != null)
			{
				newName.SymType = unit;
				newName.OriginalSymbol = unit.Symbol;
				if (inInterface)
					newName.SetFlag(SymFlags.SF_INTERFACED);
				AddNameSpaceDeclarations(unitName, inInterface);
			}
			return newName;
		}

		public ArrayList UsedUnits
		{
			get
			{
				if (unitUses == null)
					unitUses = new ArrayList();
				return unitUses;
			}
		}

		private void AddNameSpaceDeclarations(string unitName, bool inInterface)
		{
			if (unitName != null)
			{
				// For "A.B.C", i runs 1 then 3, adding "A" and "A.B"; a name with no dot, or a
				// leading dot, adds nothing.
				for (int i = unitName.IndexOf('.');i > 0;i = unitName.IndexOf('.', i+1))
				{
					string name = unitName.Substring(0, i);
					if (this.FindSymbol(name) == null)
					{
						Symbol newName = new ImportedSymbol(name, this.Symbol);
						if (inInterface)
							newName.SetFlag(SymFlags.SF_INTERFACED);
						this.AddSymbol(newName);
						newName.SymType = new NamespaceUnit(name, newName);
					}
				}
			}
		}

		public override Symbol SymbolLookup(string name)
		{
			Symbol found = this.FindSymbol(name);
			if (found == null && unitUses != null)
			{
				foreach (Unit testUnit in unitUses)
				{
					found = testUnit.FindSymbol(name);
					// Symbols flagged SF_COPY are passed over, and the search goes on to the next
					// used unit.
					if (found != null && found.ContainsFlag(SymFlags.SF_COPY))
						found = null;//copies do not make sence except for "is used"...manipulation
					if (found != null)
					{
						// Wrapping the hit and adding it to this unit means repeat lookups stop at
						// FindSymbol above.
						found = new ImportedSymbol(found, testUnit);
						AddSymbol(found);
						return found;
					}
				}
			}
			return found;
		}
	}
}
