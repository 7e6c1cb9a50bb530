/*
 * Metaclass for TCollection, whose only __Create overload needs the metaclass of the items the
 * collection will hold. The IWeak alias names IPersistentHelper in the class's interface list.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

using IWeak = Elrevia.Vcl.Classes.IPersistentHelper;
namespace Elrevia.Vcl.Classes
{
public partial class TCollection : System.MarshalByRefObject, IDesignCollection, System.IDisposable, IWeak
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTCollection : Elrevia.Delphi.ClassReference
    {
        public MetaTCollection()
        {
            FInstanceTypeHandle = typeof(TCollection).TypeHandle;
        }
        static MetaTCollection()
        {
            Instance = new TCollection.MetaTCollection();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollection).TypeHandle);
        }
        /// <summary>
        /// ItemClass is a MetaTCollectionItem object, tagged through TAliasType with
        /// TCollectionItemClass, and it is handed as is to the TCollection constructor.
        /// </summary>
        public virtual object __Create([TAliasType(typeof(TCollectionItemClass))] TCollectionItem.MetaTCollectionItem ItemClass)
        {
            return new TCollection(ItemClass);
        }
    }
}
}
