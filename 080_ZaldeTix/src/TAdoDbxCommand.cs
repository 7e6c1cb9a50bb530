/*
 * Attaches a nested factory to TAdoDbxCommand, a DbCommand that is also cloneable and disposable.
 * The factory forwards to two constructors: one taking a TDBXContext and a TAdoDbxConnection, and
 * one with no arguments.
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
    public partial class TAdoDbxCommand : DbCommand,
        ICloneable, IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxCommand).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxCommand.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxCommand).TypeHandle);
            }
            /// <summary>
            /// This overload is internal, so only code in the same assembly can build a command
            /// already tied to a context and a connection. The public parameterless overload is
            /// open to any caller.
            /// </summary>
            internal virtual object Create(TDBXContext DBXContext, TAdoDbxConnection DbConnection)
            {
                object Result = new TAdoDbxCommand (DBXContext, DbConnection);
                return Result;
            }
            public virtual object Create()
            {
                object Result = new TAdoDbxCommand ();
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxCommand
} // ZaldeTix
