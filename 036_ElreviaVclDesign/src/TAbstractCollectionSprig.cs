/*
 * Provides the factory that makes TAbstractCollectionSprig instances, either around a given item
 * or with no item. Its parent link is the TAbstractSprig factory prototype, so the factory chain
 * follows the class chain. The static constructor builds the one prototype and then makes sure the
 * sprig class itself is initialized.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TAbstractCollectionSprig : TAbstractSprig
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class AbstractCollectionSprigFactory : TAbstractSprig.AbstractSprigFactory
		{
			public AbstractCollectionSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TAbstractCollectionSprig).TypeHandle;
				this.FClassParent = TAbstractSprig.AbstractSprigFactory.AbstractSprigFactoryPrototype;
			}
			
			static AbstractCollectionSprigFactory()
			{
				TAbstractCollectionSprig.AbstractCollectionSprigFactory.AbstractCollectionSprigFactoryPrototype = new TAbstractCollectionSprig.AbstractCollectionSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractCollectionSprig).TypeHandle);
			}
			
			/// <summary>
			/// Wraps AItem in a new sprig, handing the item to the constructor unchanged.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TAbstractCollectionSprig(AItem);
return f;

			}

			/// <summary>
			/// Parameterless variant for callers that supply no item.
			/// </summary>
			public override object Create()
			{
object f;
f = new TAbstractCollectionSprig();
return f;

			}

		}

	}
}
