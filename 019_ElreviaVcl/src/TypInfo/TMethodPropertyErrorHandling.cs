/*
 * Declares three exception types that share EMethodPropertyError as their base. Each one offers
 * the usual parameterless, message and message-plus-inner-exception constructors, which pass
 * straight to the base. Each one also forces the class constructor of Unit to run, so a handler
 * that catches EMethodPropertyError covers all three.
 */
namespace Elrevia.Vcl.TypInfo {
    public class EMethodPropertyAccessError : EMethodPropertyError {
        static EMethodPropertyAccessError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EMethodPropertyAccessError() : base() {
        }
        public EMethodPropertyAccessError(string message) : base(message) {
        }
        public EMethodPropertyAccessError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
    /// <summary>
    /// Like its siblings, it adds no state of its own and is told apart only by its type.
    /// </summary>
    public class EMethodPropertyDelegateError : EMethodPropertyError {
        static EMethodPropertyDelegateError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EMethodPropertyDelegateError() : base() {
        }
        public EMethodPropertyDelegateError(string message) : base(message) {
        }
        public EMethodPropertyDelegateError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
    /// <summary>
    /// Same constructor set as the others, so a message and an inner exception can be attached when
    /// it is raised.
    /// </summary>
    public class EMethodNotFoundError : EMethodPropertyError {
        static EMethodNotFoundError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public EMethodNotFoundError() : base() {
        }
        public EMethodNotFoundError(string message) : base(message) {
        }
        public EMethodNotFoundError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
