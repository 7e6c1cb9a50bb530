/*
 * Gives TAdoDbxSchemaTableColumnNames a nested factory that keeps a shared instance in
 * ClassInstance and creates new TAdoDbxSchemaTableColumnNames objects through a parameterless
 * Create.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TAdoDbxSchemaTableColumnNames
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxSchemaTableColumnNames).TypeHandle;
            }
            /// <summary>
            /// Runs once. ClassInstance is set before RunClassConstructor triggers the outer type's
            /// static initialization.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxSchemaTableColumnNames.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxSchemaTableColumnNames).TypeHandle);
            }
            public virtual object Create()
            {
                // Each call yields a distinct instance.
                object Result = new TAdoDbxSchemaTableColumnNames ();
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxSchemaTableColumnNames
} // ZaldeTix
