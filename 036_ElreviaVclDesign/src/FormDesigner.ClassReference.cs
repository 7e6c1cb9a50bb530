/*
 * Builds FormDesigner instances for the component-root framework. The constructor records
 * FormDesigner's type handle and the root factory as its parent. The static constructor publishes
 * a shared Instance and then forces FormDesigner's type initializer to run. CreateInstance passes
 * its arguments unchanged to the FormDesigner constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Vcl.Design.Units;

namespace Elrevia.Vcl.Design
{
	internal partial class FormDesigner
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DesignerFactory : TComponentRoot.ClassHandle
		{
			#region Constructors
			public DesignerFactory()
			{
				FInstanceTypeHandle = typeof(FormDesigner).TypeHandle;
				FClassParent = TComponentRoot.ClassHandle.Instance;
			}

			static DesignerFactory()
			{
				Instance = new FormDesigner.DesignerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(FormDesigner).TypeHandle);
			}
			#endregion

			public virtual object CreateInstance([In] IComponentDesigner Designer, [In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] IDatedStream RootStream, [In] IDatedStream DesignStream, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem)
			{
				return new FormDesigner(Designer, AModule, AFileName, Existing, RootStream, DesignStream, ARootName, AAncestor, AFileSystem);
			}
		}

	}
}
