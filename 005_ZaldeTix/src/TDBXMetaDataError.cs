/*
 * An exception type for metadata errors that adds nothing to TDBXError except constructors
 * forwarding to its base. Before the type is first used, its static constructor makes the runtime
 * run the type initializer of DBXMetaDataError.
 */
namespace ZaldeTix
{
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, TUnitName("ZaldeTix.DBXMetaDataError")]
    public class TDBXMetaDataError : TDBXError
    {
        static TDBXMetaDataError()
        {
            // The runtime runs a type initializer at most once, so this call does nothing if
            // DBXMetaDataError is already initialized.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataError).TypeHandle);
        }

        public TDBXMetaDataError()
        {
        }

        /// <summary>
        /// Deserialization constructor that goes with the Serializable attribute.
        /// </summary>
        protected internal TDBXMetaDataError(SerializationInfo Info, StreamingContext Context): base(Info, Context)
        {
        }

        /// <summary>
        /// The error code is fixed at 30 when only a message is given.
        /// </summary>
        public TDBXMetaDataError([In] string Message)
            : base(30, Message)
        {
        }

        public TDBXMetaDataError(int ErrorCode, [In] string ErrorMessage)
            : base(ErrorCode, ErrorMessage)
        {
        }

        public TDBXMetaDataError(int ErrorCode, [In] string ErrorMessage, [In] Exception InnerException)
            : base(ErrorCode, ErrorMessage, InnerException)
        {
        }

        public TDBXMetaDataError(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
