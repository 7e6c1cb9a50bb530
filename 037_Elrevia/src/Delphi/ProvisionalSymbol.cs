namespace Elrevia.Delphi
{
   /// <summary>
   /// A parameter symbol whose type is not yet known.
   /// </summary>
   internal class ProvisionalSymbol : Symbol
   {
      /// <summary>
      /// Creates a ProvisionalSymbol of kind parameter in the given container.
      /// </summary>
      public ProvisionalSymbol(string name, Symbol container)
         : base(name, SymKind.SY_PAR, container)
      {
         // The type stays the error type until the real parameter type is known.
         SymType = SymType.ErrorType; // is ErrorType at the moment
      }
   }
}
