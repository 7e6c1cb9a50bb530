/*
 * Provides the factory for TTransientCollectionSprig nodes, chained under the TTransientSprig
 * factory prototype, which in turn sits under the TAbstractSprig and TSprig factories. The static
 * constructor builds the one prototype and then runs the sprig class's static constructor. Create
 * builds a sprig around an item or without one.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TTransientCollectionSprig : TTransientSprig
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class TransientCollectionSprigFactory : TTransientSprig.TransientSprigFactory
		{
			public TransientCollectionSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TTransientCollectionSprig).TypeHandle;
				this.FClassParent = TTransientSprig.TransientSprigFactory.TransientSprigFactoryPrototype;
			}
			
			static TransientCollectionSprigFactory()
			{
				TTransientCollectionSprig.TransientCollectionSprigFactory.TransientCollectionSprigFactoryPrototype = new TTransientCollectionSprig.TransientCollectionSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTransientCollectionSprig).TypeHandle);
			}
			
			/// <summary>
			/// AItem reaches the constructor unchanged.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TTransientCollectionSprig(AItem);
return f;

			}

			/// <summary>
			/// Variant for when no item is supplied.
			/// </summary>
			public override object Create()
			{
object f;
f = new TTransientCollectionSprig();
return f;

			}

		}

	}
}
