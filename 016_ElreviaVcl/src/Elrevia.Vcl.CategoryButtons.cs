/*
 * Registers metadata objects for the item, category and action-link classes used by category and
 * grouped buttons. Each nested xRTTI stores its outer class's type handle and sets FClassParent to
 * its base class's metadata, so the chains mirror inheritance. TButtonItem and TGrpButtonItem go
 * through TBaseButtonItem to TBaseItem and then TCollectionItem, while TButtonCategory sits
 * directly under TBaseItem. CreateInstance builds an object for a collection, or for a client in
 * the action link's case.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public abstract partial class TBaseButtonItem : TBaseItem
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TBaseItem.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TBaseButtonItem).TypeHandle;
				FClassParent = TBaseItem.xRTTI.Instance;
			}
			static xRTTI()
			{
				// The static constructor assigns Instance and then forces the outer class's static
				// constructor to run, so that type's setup is done once this metadata can be
				// reached.
				Instance = new TBaseButtonItem.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseButtonItem).TypeHandle);
			}

			/// <summary>
			/// TBaseButtonItem is abstract and cannot be constructed, so this override ignores the
			/// collection and returns null; a caller gets null back rather than an item.
			/// </summary>
			public override object CreateInstance(TCollection Collection)
			{
				object obj = null;
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public abstract partial class TBaseItem : TCollectionItem
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TCollectionItem.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TBaseItem).TypeHandle;
				FClassParent = TCollectionItem.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TBaseItem.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseItem).TypeHandle);
			}

			/// <summary>
			/// As with TBaseButtonItem, the abstract TBaseItem yields null instead of a new item.
			/// </summary>
			public override object CreateInstance(TCollection Collection)
			{
				object obj = null;
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public partial class TButtonItemActionLink : TActionLink
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TActionLink.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TButtonItemActionLink).TypeHandle;
				FClassParent = TActionLink.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TButtonItemActionLink.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonItemActionLink).TypeHandle);
			}

			/// <summary>
			/// The action link is built from an untyped client object rather than from a
			/// collection, which is why this override takes object and matches TActionLink's
			/// metadata.
			/// </summary>
			public override object CreateInstance(object AClient)
			{
				object obj = new TButtonItemActionLink(AClient);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public partial class TButtonItem : TBaseButtonItem
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TBaseButtonItem.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TButtonItem).TypeHandle;
				FClassParent = TBaseButtonItem.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TButtonItem.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonItem).TypeHandle);
			}

			public override object CreateInstance(TCollection Collection)
			{
				object obj = new TButtonItem(Collection);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public partial class TButtonCategory : TBaseItem
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TBaseItem.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TButtonCategory).TypeHandle;
				FClassParent = TBaseItem.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TButtonCategory.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonCategory).TypeHandle);
			}

			public override object CreateInstance(TCollection Collection)
			{
				object obj = new TButtonCategory(Collection);
				return obj;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.ButtonGroup")]
	public partial class TGrpButtonItem : TBaseButtonItem
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TBaseButtonItem.xRTTI
		{
			/// <summary>
			/// TGrpButtonItem carries a different TUnitName from the rest of this file, but it
			/// still chains to TBaseButtonItem as TButtonItem does.
			/// </summary>
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TGrpButtonItem).TypeHandle;
				FClassParent = TBaseButtonItem.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TGrpButtonItem.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGrpButtonItem).TypeHandle);
			}

			public override object CreateInstance(TCollection Collection)
			{
				object obj = new TGrpButtonItem(Collection);
				return obj;
			}
		}
	}
}
