/*
 * Gives TAdoDbxException, a serializable DbException, a nested factory that builds the exception
 * either from a TDBXError or from a plain message string. The exception is returned, not thrown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
namespace ZaldeTix
{
    [Serializable, TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxException : DbException
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxException).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxException.__Delphi__Constructors__();
                // Runs after ClassInstance is set, so the shared factory exists when
                // TAdoDbxException's static constructor executes.
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxException).TypeHandle);
            }
            /// <summary>
            /// protected internal means this can be called from the same assembly or from classes
            /// derived from this nested factory.
            /// </summary>
            protected internal virtual object Create(TDBXError DBXError)
            {
                object Result = new TAdoDbxException (DBXError);
                return Result;
            }
            protected internal virtual object Create(string Message)
            {
                object Result = new TAdoDbxException (Message);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxException
} // ZaldeTix
