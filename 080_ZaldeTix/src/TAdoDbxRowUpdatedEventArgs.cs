/*
 * Gives TAdoDbxRowUpdatedEventArgs, a RowUpdatedEventArgs, a nested factory. Its Create takes the
 * same four values as the base event arguments: the row, the command, the statement type and the
 * table mapping.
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
    public partial class TAdoDbxRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxRowUpdatedEventArgs).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxRowUpdatedEventArgs.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxRowUpdatedEventArgs).TypeHandle);
            }
            /// <summary>
            /// command is typed IDbCommand, so any ADO.NET command can be passed, not only a
            /// TAdoDbxCommand. statementType tells whether a Select, Insert, Update, Delete or
            /// Batch statement produced the event.
            /// </summary>
            public virtual object Create(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            {
                object Result = new TAdoDbxRowUpdatedEventArgs (dataRow, command, statementType, tableMapping);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxRowUpdatedEventArgs
} // ZaldeTix
