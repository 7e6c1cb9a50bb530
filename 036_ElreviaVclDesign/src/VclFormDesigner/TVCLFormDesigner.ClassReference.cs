/*
 * Gives TVCLFormDesigner a metaclass derived from TComponentDesigner.Klass, with FClassParent set
 * to that class's singleton. It overrides the inherited IDesignEnvironment factory, so a
 * TComponentDesigner.Klass reference to this singleton creates a TVCLFormDesigner.
 */
using System;
using Elrevia.Vcl.Design.ComponentDesigner;

namespace Elrevia.Vcl.Design.VclFormDesigner
{

	partial class TVCLFormDesigner : TComponentDesigner, IComponentDesigner, IInternalComponentDesigner
	{

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class MetaClass : TComponentDesigner.Klass
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TVCLFormDesigner).TypeHandle;
				this.FClassParent = TComponentDesigner.Klass.Instance;
			}

			static MetaClass()
			{
				TVCLFormDesigner.MetaClass.Instance = new TVCLFormDesigner.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVCLFormDesigner).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IDesignEnvironment AEnvironment)
			{
				// The environment goes straight to the constructor without a check.
				return new TVCLFormDesigner(AEnvironment);
			}

		}

	}

}
