/*
 * Adds to TAdoDbxTransaction, a disposable DbTransaction, a nested factory. Its single internal
 * Create passes a TDBXTransaction, the TAdoDbxConnection and an IsolationLevel to the
 * transaction's constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data;
using System.Data.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxTransaction : DbTransaction,
        IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxTransaction).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxTransaction.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxTransaction).TypeHandle);
            }
            /// <summary>
            /// This is internal and has no parameterless overload. Transactions therefore come from
            /// this factory only inside the assembly and always with an isolation level, which is
            /// passed as given.
            /// </summary>
            internal virtual object Create(TDBXTransaction DbxTransaction, TAdoDbxConnection Connection, IsolationLevel Isolation)
            {
                return new TAdoDbxTransaction (DbxTransaction, Connection, Isolation);
            }
        } // __Delphi__Constructors__
    } // TAdoDbxTransaction
} // ZaldeTix
