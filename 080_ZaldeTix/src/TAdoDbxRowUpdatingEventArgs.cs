/*
 * Adds to TAdoDbxRowUpdatingEventArgs, a RowUpdatingEventArgs, a nested factory that builds the
 * event arguments from a DataRow, an IDbCommand, a StatementType and a DataTableMapping.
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
    public partial class TAdoDbxRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxRowUpdatingEventArgs).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                // Runs once; it stores the shared factory before forcing the event-args type's
                // static constructor.
                ClassInstance = new ZaldeTix.TAdoDbxRowUpdatingEventArgs.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxRowUpdatingEventArgs).TypeHandle);
            }
            /// <summary>
            /// Arguments are forwarded in order with no checks. The result must be cast back to
            /// TAdoDbxRowUpdatingEventArgs before it is used as event arguments.
            /// </summary>
            public virtual object Create(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            {
                object Result = new TAdoDbxRowUpdatingEventArgs (dataRow, command, statementType, tableMapping);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxRowUpdatingEventArgs
} // ZaldeTix
