/*
 * Adds to TAdoDbxConnection, a DbConnection, a nested factory that creates a connection either
 * with no arguments or from a connection string. Either way the connection is returned as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Common;
using System.Data.Common;
using System.Drawing;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxConnection : DbConnection,
        ICloneable, IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxConnection).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                // Only the static constructor assigns ClassInstance, so later factory instances
                // made with new do not replace it.
                ClassInstance = new ZaldeTix.TAdoDbxConnection.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxConnection).TypeHandle);
            }
            public virtual object Create()
            {
                object Result = new TAdoDbxConnection ();
                return Result;
            }
            /// <summary>
            /// [In] marks the parameter as input-only for interop marshaling and has no effect on
            /// this managed call. The string is passed through unchanged.
            /// </summary>
            public virtual object Create([In] string ConnectionString)
            {
                object Result = new TAdoDbxConnection (ConnectionString);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxConnection
} // ZaldeTix
