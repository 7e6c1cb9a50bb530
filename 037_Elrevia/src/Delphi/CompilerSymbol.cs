/*
 * Defines a symbol that gets the compiler and interfaced flags when constructed. For a method, it
 * can also find the inherited method it overrides: it walks up the ancestors of its container's
 * object type until it finds one whose procedure type matches its own.
 */
namespace Elrevia.Delphi
{
	/// <summary>
	/// A symbol used for internal purposes, not to be shown to the user.
	/// </summary>
	internal class CompilerSymbol : Symbol
	{
		public Symbol BaseMethodSymbol
		{
			get
			{
				if (Kind == SymKind.SY_METHOD && Container != null)
				{
					ObjectType container = Container.SymType as ObjectType;
					if (container == null || container.Ancestor == null)
						return null;
					else
						container = container.Ancestor;

					// The search starts at the immediate ancestor, so a method declared in the
					// container itself is never returned. The nearest ancestor with a matching
					// method wins, and if none matches the result is null.
					while (container != null)
					{
						Symbol sym = container.FindSymbolIgnoreAccess(Name);
						if (sym != null && sym.Kind == Elrevia.Delphi.SymKind.SY_METHOD)
						{
							ProcedureType pt2 = (ProcedureType)sym.SymType;
							ProcedureType pt = ProcedureType.MatchProcedureType(pt2, this.SymType as ProcedureType);
							if (pt != null)
								return pt.Symbol;
						}
						container = container.Ancestor;
					}
				}
				return null;
			}
		}

		public CompilerSymbol(string name, SymKind kind, Symbol container)
			: base(name, kind, container)
		{
			SetFlag(SymFlags.SF_COMPILER);
			SetFlag(SymFlags.SF_INTERFACED);
		}
	}
}
