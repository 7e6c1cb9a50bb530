/*
 * Metaclass for TCollectionItem, the type that a TCollection's item class argument refers to. It
 * records the type handle, keeps a singleton in Instance, and builds items through a virtual
 * __Create that takes a TCollection.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

using IWeak = Elrevia.Vcl.Classes.IPersistentHelper;
namespace Elrevia.Vcl.Classes
{
public partial class TCollectionItem : System.MarshalByRefObject, IDesignCollectionItem, System.IDisposable, IWeak
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTCollectionItem : Elrevia.Delphi.ClassReference
    {
        public MetaTCollectionItem()
        {
            FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle;
        }
        static MetaTCollectionItem()
        {
            Instance = new TCollectionItem.MetaTCollectionItem();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollectionItem).TypeHandle);
        }
        /// <summary>
        /// The collection argument goes straight to the TCollectionItem constructor; this method
        /// adds no checks of its own, including for null.
        /// </summary>
        public virtual object __Create(TCollection Collection)
        {
            return new TCollectionItem(Collection);
        }
    }
}
}
