/*
 * Wraps a copy of a symbol taken from elsewhere, keeping a link to the original symbol and to the
 * unit it came from. Both constructors set SF_COPY.
 */
namespace Elrevia.Delphi
{
   /// <summary>
   /// A regular symbol that came from a different place than where it's contained
   /// </summary>
   internal class ImportedSymbol : Symbol
   {
      private Symbol original;
      private Elrevia.Delphi.Unit fromUnit;
      public override void Dispose()
      {
         base.Dispose();
         this.original = null;
         this.fromUnit = null;
      }

      public ImportedSymbol(Symbol original, Unit fromUnit)
         : base(original)
      {
         this.original = original;
         this.fromUnit = fromUnit;
         SetFlag(SymFlags.SF_COPY);
      }

      /// <summary>
      /// Builds a namespace-kind placeholder with no original symbol and no source unit.
      /// OriginalSymbol can be assigned later, but FromUnit stays null.
      /// </summary>
      public ImportedSymbol(string name, Symbol container)
         : base(name, SymKind.SY_NAMESPACE, container)
      {
         SetFlag(SymFlags.SF_COPY);
      }

      public Symbol OriginalSymbol
      {
         get { return original;}
			set { this.original = value;}
      }

      public Unit FromUnit
      {
         get {return fromUnit;}
      }
   }
}
