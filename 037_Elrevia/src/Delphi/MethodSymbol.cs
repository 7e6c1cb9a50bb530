/*
 * Extends a symbol with a settable link to the method it overrides, and can follow that link back
 * to the root of the override chain.
 */
namespace Elrevia.Delphi
{
	/// <summary>
	/// A method symbol can contain virtual/override place information
	/// </summary>
	internal class MethodSymbol : Symbol
	{
		private Symbol baseMethodSym;

		public MethodSymbol(string name, SymKind kind, Symbol container)
			: base(name, kind, container)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
			this.baseMethodSym = null;
		}

		public Symbol BaseMethodSymbol
		{
			get { return this.baseMethodSym; }
			set { this.baseMethodSym = value; }
		}

		/// <summary>
		/// Follows BaseMethodSymbol links while each step is a MethodSymbol. For example, if C
		/// overrides B and B overrides A, C returns A. A method with no base returns itself, and
		/// the walk stops at the first base that is not a MethodSymbol and returns that base.
		/// </summary>
		public Symbol InitialSymbol
		{
			get
			{
				if (this.baseMethodSym != null)
				{
					Symbol parentSymbol = this.baseMethodSym;
					MethodSymbol methodSymbol = parentSymbol as MethodSymbol;
					while (methodSymbol != null && methodSymbol.BaseMethodSymbol != null)
					{
						parentSymbol = methodSymbol.BaseMethodSymbol;
						methodSymbol = parentSymbol as MethodSymbol;
					}
					return parentSymbol;
				}
				return this;
			}
		}
	}
}
