/*
 * Declares four root-list notifications, each taking the affected IRoot, with the same signatures
 * IInternalComponentDesigner declares for them.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner
{
	public interface IRootListUpdate
	{
		void RootListAdd([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootListRemove([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootGoingDormant([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
		void RootModified([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot);
	}
}
