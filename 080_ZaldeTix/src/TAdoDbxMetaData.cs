/*
 * Gives the internal TAdoDbxMetaData a nested factory whose Create copies the restriction array
 * first. It then passes the copy, the command and the identifier count to the constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data.Common;
namespace ZaldeTix
{
    internal partial class TAdoDbxMetaData
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TAdoDbxMetaData).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TAdoDbxMetaData.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxMetaData).TypeHandle);
            }
            public virtual object Create(string Command, string[] Restrictions, int UniqueIdentifiers)
            {
                // A null array skips the copy and reaches the constructor as null.
                if (Restrictions != null)
                {
                    // Clone makes a shallow copy. If the caller later changes element 0 of its own
                    // array from "A" to "B", the new object still sees "A". The strings themselves
                    // are shared.
                    Restrictions = ((string[])(Restrictions.Clone()));
                }
                object Result = new TAdoDbxMetaData (Command, Restrictions, UniqueIdentifiers);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TAdoDbxMetaData
} // ZaldeTix
