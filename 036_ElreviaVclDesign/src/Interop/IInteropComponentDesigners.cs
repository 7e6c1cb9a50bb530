/*
 * COM-visible operations over the designers: remove or activate a designer, remove a root, and
 * deactivate the active designer.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("9038776D-3BC6-4A0F-82CE-297D38945437")]
	[ComVisible(true)]
	public interface IInteropComponentDesigners
	{
		void RemoveDesigner([In] IInteropComponentDesigner ADesigner);
		void ActivateDesigner([In] IInteropComponentDesigner ADesigner);
		void RemoveRoot([In] IInteropRoot ARoot);
		void DeactivateActiveDesigner();
	}
}
