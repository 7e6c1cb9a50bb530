/*
 * Provides TAdoDbxMetaDataColumnNames with a nested factory. The factory records the type handle,
 * keeps a shared instance in ClassInstance and creates new instances through a parameterless
 * Create.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Common;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxMetaDataColumnNames
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                // Points at TAdoDbxMetaDataColumnNames, the type this factory creates, rather than
                // at the factory type.
                FInstanceTypeHandle = typeof(TAdoDbxMetaDataColumnNames).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxMetaDataColumnNames.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxMetaDataColumnNames).TypeHandle);
            }
            /// <summary>
            /// Returns a new object on every call rather than reusing ClassInstance.
            /// </summary>
            public virtual object Create()
            {
                return new TAdoDbxMetaDataColumnNames ();
            }
        } // __Delphi__Constructors__
    } // TAdoDbxMetaDataColumnNames
} // ZaldeTix
