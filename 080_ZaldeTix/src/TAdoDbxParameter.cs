/*
 * Gives TAdoDbxParameter, a cloneable and disposable DbParameter, a nested factory with two Create
 * overloads. One takes only a TDBXContext, and the other takes a TDBXParameterEx together with a
 * TAdoDbxConnection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Common;
using System.Data.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxParameter : DbParameter,
        ICloneable, IDisposable
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxParameter).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxParameter.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxParameter).TypeHandle);
            }
            /// <summary>
            /// There is no parameterless overload here, so every parameter built through this
            /// factory receives either a context or a TDBXParameterEx plus a connection.
            /// </summary>
            public virtual object Create(TDBXContext DbxContext)
            {
                object Result = new TAdoDbxParameter (DbxContext);
                return Result;
            }
            public virtual object Create(TDBXParameterEx DbxParameter, TAdoDbxConnection Connection)
            {
                object Result = new TAdoDbxParameter (DbxParameter, Connection);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxParameter
} // ZaldeTix
