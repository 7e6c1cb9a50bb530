/*
 * Provides TLocalizableConnectionStringCategory, a CategoryAttribute, with a nested factory. The
 * factory creates the attribute either with no category argument or with a given category string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class TLocalizableConnectionStringCategory : CategoryAttribute
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(TLocalizableConnectionStringCategory).TypeHandle;
            }
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.TLocalizableConnectionStringCategory.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(TLocalizableConnectionStringCategory).TypeHandle);
            }
            /// <summary>
            /// The parameterless constructor decides the category here; the factory adds nothing.
            /// </summary>
            public virtual object Create()
            {
                object Result = new TLocalizableConnectionStringCategory ();
                return Result;
            }
            /// <summary>
            /// The category string is passed through unchanged. CategoryAttribute resolves the text
            /// it shows from this string through its virtual GetLocalizedString the first time
            /// Category is read.
            /// </summary>
            public virtual object Create(string category)
            {
                object Result = new TLocalizableConnectionStringCategory (category);
                return Result;
            }
        } // __Delphi__Constructors__
    } // TLocalizableConnectionStringCategory
} // ZaldeTix
