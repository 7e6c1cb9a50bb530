/*
 * Provides the metaclass for TInteropTopLevelsHandler, which is COM-visible and has a fixed Guid.
 * The nested metaclass is marked ComVisible(false), so it stays hidden from COM. Its factory
 * builds handlers with no arguments.
 */
using System;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TopLevels;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.Interop
{

	[Guid("CE9997C2-70FC-4A05-9C0F-48670F996BF3")]
	[ComVisible(true)]
	public partial class TInteropTopLevelsHandler : IInteropTopLevelsHandler
	{

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropTopLevelsHandler).TypeHandle;
			}

			static MetaClass()
			{
				TInteropTopLevelsHandler.MetaClass.Instance = new TInteropTopLevelsHandler.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropTopLevelsHandler).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307()
			{
				// Each call creates a separate handler instance.
				object result = new TInteropTopLevelsHandler();
				return result;
			}

		}

	}

}
