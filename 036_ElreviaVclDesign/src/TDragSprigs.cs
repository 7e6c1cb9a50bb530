/*
 * Supplies the factory that creates TDragSprigs drag objects for a control. It is chained under
 * the MetaTDragControlObject instance, the class reference of its base TDragControlObject, and it
 * builds its one prototype in the static constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TDragSprigs : TDragControlObject, System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class DragSprigsFactory : TDragControlObject.MetaTDragControlObject
		{
			public DragSprigsFactory()
			{
				this.FInstanceTypeHandle = typeof(TDragSprigs).TypeHandle;
				this.FClassParent = TDragControlObject.MetaTDragControlObject.Instance;
			}
			
			static DragSprigsFactory()
			{
				TDragSprigs.DragSprigsFactory.DragSprigsFactoryPrototype = new TDragSprigs.DragSprigsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragSprigs).TypeHandle);
			}
			
			/// <summary>
			/// AControl is passed to the constructor unchanged, and the result is typed as object.
			/// </summary>
			public override object CreateInstance(TControl AControl)
			{
object b;
b = new TDragSprigs(AControl);
return b;

			}

		}

	}
}
