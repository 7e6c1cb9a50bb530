/*
 * Gives TDragSprigs, which derives from TDragControlObject, a metaclass chained under
 * TDragControlObject.MetaTDragControlObject. It overrides the inherited TControl factory, so a
 * virtual call through the parent metaclass type builds a TDragSprigs.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TDragSprigs ]
	public partial class TDragSprigs : TDragControlObject, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TDragControlObject.MetaTDragControlObject
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TDragSprigs).TypeHandle;
				this.FClassParent = TDragControlObject.MetaTDragControlObject.Instance;
			}
			static MetaClass()
			{
				TDragSprigs.MetaClass.Instance = new TDragSprigs.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragSprigs).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(TControl AControl)
			{
				// AControl is passed on without checks.
				object result = new TDragSprigs(AControl);
				return result;
			}
		}
	}

	#endregion
}
