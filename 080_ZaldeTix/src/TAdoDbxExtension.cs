/*
 * Adds to TAdoDbxExtension a nested factory whose one Create builds an extension for a given
 * TAdoDbxConnection and returns it as object.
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
    public partial class TAdoDbxExtension
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxExtension).TypeHandle;
            }
            /// <summary>
            /// Runs at most once: it assigns the shared ClassInstance, then triggers
            /// TAdoDbxExtension's static initialization.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxExtension.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxExtension).TypeHandle);
            }
            /// <summary>
            /// There is no parameterless overload, so every instance made here receives the
            /// Connection argument, passed through unchecked.
            /// </summary>
            public virtual object Create(TAdoDbxConnection Connection)
            {
                object Result = new TAdoDbxExtension (Connection);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxExtension
} // ZaldeTix
