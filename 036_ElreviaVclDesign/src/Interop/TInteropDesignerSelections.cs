/*
 * Supplies the public metaclass of TInteropDesignerSelections, a singleton that knows the class's
 * type handle and puts an IDesignerSelections into a new instance. The static constructor
 * publishes Instance and then runs TInteropDesignerSelections's own static initialisation.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{
	#region [ Elrevia.Vcl.Design.Interop.TInteropDesignerSelections ]

	public partial class TInteropDesignerSelections : IInteropDesignerSelections, IGetDesignerSelections
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropDesignerSelections).TypeHandle;
			}
			static MetaClass()
			{
				TInteropDesignerSelections.MetaClass.Instance = new TInteropDesignerSelections.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropDesignerSelections).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IDesignerSelections ASelection)
			{
				// There is no caching, so two calls with the same selection give two distinct
				// objects.
				object result = new TInteropDesignerSelections(ASelection);
				return result;
			}
		}
	}

	#endregion
}
