/*
 * Provides the exception base for method-property errors. Its constructors pass straight to
 * EPropertyError, so catching EPropertyError also catches these errors.
 */
namespace Elrevia.Vcl.TypInfo {
    public class EMethodPropertyError : EPropertyError {
        static EMethodPropertyError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EMethodPropertyError() : base() {
        }
        public EMethodPropertyError(string message) : base(message) {
        }
        public EMethodPropertyError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
