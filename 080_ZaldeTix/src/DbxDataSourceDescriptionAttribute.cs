/*
 * Gives DbxDataSourceDescriptionAttribute, a DescriptionAttribute subclass, a nested factory. The
 * factory records the attribute's type handle, stores a shared instance in ClassInstance and
 * creates new attributes through a parameterless Create.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class DbxDataSourceDescriptionAttribute : DescriptionAttribute
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(DbxDataSourceDescriptionAttribute).TypeHandle;
            }
            /// <summary>
            /// A static constructor runs at most once per application domain. It sets ClassInstance
            /// first and then makes sure the attribute type's own static constructor has executed.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.DbxDataSourceDescriptionAttribute.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(DbxDataSourceDescriptionAttribute).TypeHandle);
            }
            public virtual object Create()
            {
                object Result = new DbxDataSourceDescriptionAttribute ();
                return Result;
            }
        } // __Delphi__Constructors__
    } // DbxDataSourceDescriptionAttribute
} // ZaldeTix
