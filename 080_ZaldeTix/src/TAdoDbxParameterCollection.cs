/*
 * Adds to TAdoDbxParameterCollection, a disposable DbParameterCollection, a nested factory. Its
 * single internal Create builds a collection from a TDBXContext and a TDBXParameterList.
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
    public partial class TAdoDbxParameterCollection : DbParameterCollection,
        IDisposable
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxParameterCollection).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                // Assigned before RunClassConstructor, so the shared factory exists when
                // TAdoDbxParameterCollection's static constructor executes.
                ClassInstance = new ZaldeTix.TAdoDbxParameterCollection.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxParameterCollection).TypeHandle);
            }
            /// <summary>
            /// Because this is internal, code outside the assembly cannot get a collection through
            /// this factory. Both arguments go to the constructor unchanged.
            /// </summary>
            internal virtual object Create(TDBXContext DBXContext, TDBXParameterList DbxParameters)
            {
                object Result = new TAdoDbxParameterCollection (DBXContext, DbxParameters);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxParameterCollection
} // ZaldeTix
