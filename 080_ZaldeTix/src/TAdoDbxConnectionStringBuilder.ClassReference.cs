/*
 * Provides TAdoDbxConnectionStringBuilder, a DbConnectionStringBuilder, with a nested factory
 * whose single Create returns a fresh builder from the parameterless constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxConnectionStringBuilder : DbConnectionStringBuilder
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxConnectionStringBuilder).TypeHandle;
            }
            /// <summary>
            /// Sets ClassInstance first, then forces the builder type's static constructor.
            /// RunClassConstructor does nothing when that constructor has already run.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxConnectionStringBuilder.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxConnectionStringBuilder).TypeHandle);
            }
            /// <summary>
            /// Each call returns a new builder; no instance is reused.
            /// </summary>
            public virtual object Create()
            {
                return new TAdoDbxConnectionStringBuilder ();
            }
        } // __Delphi__Constructors__
    } // TAdoDbxConnectionStringBuilder
} // ZaldeTix
