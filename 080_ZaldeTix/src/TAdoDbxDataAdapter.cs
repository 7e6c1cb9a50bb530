/*
 * Adds to TAdoDbxDataAdapter, a DbDataAdapter, a nested factory whose four Create overloads match
 * its constructors. They build an adapter with no arguments, from a select TAdoDbxCommand, from
 * select text plus a connection string, or from select text plus a TAdoDbxConnection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
using System.Drawing;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxDataAdapter : DbDataAdapter
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxDataAdapter).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxDataAdapter.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxDataAdapter).TypeHandle);
            }
            public virtual object Create()
            {
                object Result = new TAdoDbxDataAdapter ();
                return Result;
            }
            public virtual object Create(TAdoDbxCommand Command)
            {
                object Result = new TAdoDbxDataAdapter (Command);
                return Result;
            }
            /// <summary>
            /// Both arguments are strings, so order matters: the first is the command text and the
            /// second the connection string. Swapping them still compiles.
            /// </summary>
            public virtual object Create([In] string selectCommandText, [In] string selectConnectionString)
            {
                object Result = new TAdoDbxDataAdapter (selectCommandText, selectConnectionString);
                return Result;
            }
            /// <summary>
            /// C# picks this overload when the second argument is typed TAdoDbxConnection. A bare
            /// null as the second argument is ambiguous between this overload and the string one
            /// and does not compile.
            /// </summary>
            public virtual object Create([In] string selectCommandText, TAdoDbxConnection selectConnection)
            {
                object Result = new TAdoDbxDataAdapter (selectCommandText, selectConnection);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxDataAdapter
} // ZaldeTix
