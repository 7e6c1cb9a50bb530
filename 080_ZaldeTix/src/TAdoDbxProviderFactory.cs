/*
 * Gives TAdoDbxProviderFactory, a disposable DbProviderFactory, a nested factory whose only Create
 * takes a TDBXContext.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxProviderFactory : DbProviderFactory,
        IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxProviderFactory).TypeHandle;
            }
            /// <summary>
            /// ClassInstance is set first, then TAdoDbxProviderFactory's static constructor is
            /// forced to run if it has not already.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxProviderFactory.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxProviderFactory).TypeHandle);
            }
            /// <summary>
            /// This method is private and non-virtual. Only code inside __Delphi__Constructors__
            /// can call it, and derived factories cannot override it.
            /// </summary>
            private object Create(TDBXContext DbxContext)
            {
                object Result = new TAdoDbxProviderFactory (DbxContext);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxProviderFactory
} // ZaldeTix
