/*
 * Pairs a collection with an owner object and supplies a class-reference object that can build
 * such collections. The constructor hands the item class to the base collection and keeps the
 * owner, which GetOwner returns later. MetaTOwnedCollection records TOwnedCollection's type handle
 * and names the collection metaclass as its parent, so code holding only the reference can create
 * instances.
 */
namespace Elrevia.Vcl.Classes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    public partial class TOwnedCollection : TCollection
    {
        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }
        
        /// <summary>
        /// The base constructor receives the item class and runs before FOwner is assigned, so if
        /// it calls GetOwner during construction it gets null.
        /// </summary>
        public TOwnedCollection(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))]TCollectionItem.MetaTCollectionItem ItemClass) : base(ItemClass)
        {
            FOwner = AOwner;
        }
        
        /// <summary>
        /// Forces the Classes unit's type initializer to run before any collection is built.
        /// </summary>
        static TOwnedCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTOwnedCollection : TCollection.MetaTCollection
        {
            public MetaTOwnedCollection()
            {
                this.FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                this.FClassParent = TCollection.MetaTCollection.Instance;
            }
            
            static MetaTOwnedCollection()
            {
                Instance = new MetaTOwnedCollection();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnedCollection).TypeHandle);
            }
            
            public virtual object Create(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItemClass))]TCollectionItem.MetaTCollectionItem ItemClass)
            {
                return new TOwnedCollection(AOwner, ItemClass);
            }
        }
    }
}
