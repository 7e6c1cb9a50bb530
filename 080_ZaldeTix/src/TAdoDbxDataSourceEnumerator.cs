/*
 * Attaches a nested factory to the abstract TAdoDbxDataSourceEnumerator. An abstract class cannot
 * be instantiated, so the factory's Create builds nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public abstract partial class TAdoDbxDataSourceEnumerator : DbDataSourceEnumerator
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxDataSourceEnumerator).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                // ClassInstance is still assigned and the enumerator's static constructor still
                // forced, even though this factory produces no enumerator instances.
                ClassInstance = new ZaldeTix.TAdoDbxDataSourceEnumerator.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxDataSourceEnumerator).TypeHandle);
            }
            /// <summary>
            /// Always returns null, so any caller must check the result before using it.
            /// </summary>
            public virtual object Create()
            {
                object Result = null;
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxDataSourceEnumerator
} // ZaldeTix
