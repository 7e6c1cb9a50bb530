/*
 * Supplies the factory for TTransientSprig, chained under the TAbstractSprig factory prototype. It
 * is itself named as parent by the TTransientCollectionSprig factory. A static constructor makes
 * the single prototype, and the two Create overloads build a sprig with or without an item.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TTransientSprig : TAbstractSprig
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class TransientSprigFactory : TAbstractSprig.AbstractSprigFactory
		{
			public TransientSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TTransientSprig).TypeHandle;
				this.FClassParent = TAbstractSprig.AbstractSprigFactory.AbstractSprigFactoryPrototype;
			}
			
			static TransientSprigFactory()
			{
				// The prototype is stored before the TTransientSprig class constructor runs, so it
				// is set during that run.
				TTransientSprig.TransientSprigFactory.TransientSprigFactoryPrototype = new TTransientSprig.TransientSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTransientSprig).TypeHandle);
			}
			
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TTransientSprig(AItem);
return f;

			}

			public override object Create()
			{
object f;
f = new TTransientSprig();
return f;

			}

		}

	}
}
