/*
 * Defines the factory for TAbstractSprig, which is the parent named by both the TTransientSprig
 * and TAbstractCollectionSprig factories. Its own parent is the TSprig factory prototype. The two
 * Create overloads mirror the two constructors, one with an item and one without.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TAbstractSprig : TSprig
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class AbstractSprigFactory : TSprig.SprigFactory
		{
			public AbstractSprigFactory()
			{
				this.FInstanceTypeHandle = typeof(TAbstractSprig).TypeHandle;
				this.FClassParent = TSprig.SprigFactory.SprigFactoryPrototype;
			}
			
			static AbstractSprigFactory()
			{
				// Builds the single prototype before forcing TAbstractSprig's static constructor,
				// so the prototype is set while that constructor runs.
				TAbstractSprig.AbstractSprigFactory.AbstractSprigFactoryPrototype = new TAbstractSprig.AbstractSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractSprig).TypeHandle);
			}
			
			/// <summary>
			/// The item is forwarded as given.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem)
			{
object f;
f = new TAbstractSprig(AItem);
return f;

			}

			public override object Create()
			{
object f;
f = new TAbstractSprig();
return f;

			}

		}

	}
}
