namespace Elrevia.Delphi
{
    internal class ErrorSymbol : Symbol
    {
        /// <summary>
        /// Creates an ErrorSymbol from container symbol of kind var.
        /// </summary>
        public ErrorSymbol(string name, Symbol container)
            : base(name, SymKind.SY_VAR, container)
        {
            // Flagged as referenced and assigned as well as error.
            SymType = SymType.ErrorType; // is ErrorType at the moment
            SetFlag(SymFlags.SF_REFERENCED | SymFlags.SF_ASSIGNED | SymFlags.SF_ERROR);
        }
    }

    internal class PreProcErrorSymbol : ErrorSymbol
    {
        public PreProcErrorSymbol(string name, Symbol container) : base(name, container) { }
    }
}
