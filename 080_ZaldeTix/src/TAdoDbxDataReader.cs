/*
 * Gives TAdoDbxDataReader, a disposable DbDataReader, a nested factory with a single internal
 * Create. That Create passes a context, a TDBXCommand, a TDBXReader, the CommandBehavior and the
 * connection to the reader's constructor.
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
    public partial class TAdoDbxDataReader : DbDataReader,
        IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxDataReader).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxDataReader.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxDataReader).TypeHandle);
            }
            /// <summary>
            /// Because this is internal, readers come from this factory only within the same
            /// assembly. There is no parameterless overload, and all five arguments are passed in
            /// the order given.
            /// </summary>
            internal virtual object Create(TDBXContext DBXContext, TDBXCommand DbxCommand, TDBXReader DbxReader, CommandBehavior Behavior, TAdoDbxConnection DbConnection)
            {
                object Result = new TAdoDbxDataReader (DBXContext, DbxCommand, DbxReader, Behavior, DbConnection);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxDataReader
} // ZaldeTix
