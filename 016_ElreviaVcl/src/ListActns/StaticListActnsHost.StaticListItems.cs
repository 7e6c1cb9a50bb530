namespace Elrevia.Vcl.ListActns
{
    // TStaticListItems' start, constructor and class reference, moved unchanged out of
    // StaticListActnsHost.StaticListItemsHost.cs (its Notify and Update, which mirror the items
    // into linked combo boxes and list views, wait there for TCustomComboBoxEx).
    public partial class TStaticListItems : TListControlItems
    {
        /// <summary>Unit initialization routine</summary>
        static TStaticListItems() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <summary>Constructor</summary>
        /// <param name="AOwner">Owner</param>
        /// <param name="ItemClass">Collection item class</param>
        public TStaticListItems(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Classes.TCollectionItemClass))] Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass)
        {
        }

        /// <summary>Metaclass implementation of Elrevia.Vcl.ListActns.TStaticListItems</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class mk : TListControlItems.mf
        {
            public mk()
			{
				// The metaclass records the concrete instance type and its parent metaclass so
				// that virtual construction builds a TStaticListItems.
				FInstanceTypeHandle = typeof(TStaticListItems).TypeHandle;
				FClassParent = TListControlItems.mf.crc;
			}

            static mk()
            {
				// Publishes the single metaclass instance before forcing the class constructor of
				// TStaticListItems to run.
				crh = new TStaticListItems.mk();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(TStaticListItems).TypeHandle );
            }

            /// <summary>Constructor</summary>
            /// <param name="AOwner">Owner</param>
            /// <param name="ItemClass">Collection item class</param>
            public override object Create(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.Classes.TCollectionItemClass))] Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass)
            {
                return new TStaticListItems(AOwner, ItemClass);
            }
        }
    }
}
