/*
 * Gives TAdoDbxCommandBuilder, a DbCommandBuilder, a nested factory with two Create overloads. One
 * takes no arguments, and the other passes a TAdoDbxDataAdapter to the matching constructor.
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
    public partial class TAdoDbxCommandBuilder : DbCommandBuilder
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxCommandBuilder).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                // The shared instance is stored before RunClassConstructor, so it exists by the
                // time TAdoDbxCommandBuilder's static initialization runs.
                ClassInstance = new ZaldeTix.TAdoDbxCommandBuilder.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxCommandBuilder).TypeHandle);
            }
            public virtual object Create()
            {
                object Result = new TAdoDbxCommandBuilder ();
                return Result;
            }
            /// <summary>
            /// Adapter is passed straight through without a null check, so how a null adapter is
            /// handled depends on the constructor.
            /// </summary>
            public virtual object Create(TAdoDbxDataAdapter Adapter)
            {
                object Result = new TAdoDbxCommandBuilder (Adapter);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxCommandBuilder
} // ZaldeTix
