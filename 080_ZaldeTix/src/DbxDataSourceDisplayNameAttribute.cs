/*
 * Pairs DbxDataSourceDisplayNameAttribute with a nested factory whose only Create returns a new
 * attribute, built by the parameterless constructor and typed as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class DbxDataSourceDisplayNameAttribute : DisplayNameAttribute
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                // The inherited FInstanceTypeHandle is set to the attribute's type handle, not the
                // factory's own. Each factory instance therefore refers to the type it builds.
                FInstanceTypeHandle = typeof(DbxDataSourceDisplayNameAttribute).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.DbxDataSourceDisplayNameAttribute.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(DbxDataSourceDisplayNameAttribute).TypeHandle);
            }
            public virtual object Create()
            {
                object Result = new DbxDataSourceDisplayNameAttribute ();
                return Result;
            }
        } // __Delphi__Constructors__
    } // DbxDataSourceDisplayNameAttribute
} // ZaldeTix
