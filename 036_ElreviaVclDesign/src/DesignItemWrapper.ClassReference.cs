/*
 * Builds DesignItemWrapper objects through a class reference that records the wrapper's type,
 * keeps one shared instance in amo and wraps an item together with a designer.
 */
using System;
using Elrevia.Vcl.Units.Menus;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
	internal partial class DesignItemWrapper : IItemWrapper
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class InstanceHandle : Elrevia.Delphi.ClassReference
		{
			public InstanceHandle() :
				base()
			{
				FInstanceTypeHandle = typeof(DesignItemWrapper).TypeHandle;
			}
			
			static InstanceHandle()
			{
				amo = new DesignItemWrapper.InstanceHandle();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignItemWrapper).TypeHandle);
			}
			
			/// <summary>
			/// Passes AItem and ADesigner on unchanged; callers get the new wrapper as a plain
			/// object and must cast it.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.In] IItemEx AItem, TDesigner ADesigner)
			{
				object d = new DesignItemWrapper(AItem, ADesigner);
				return d;
			}
		}
	}
}
