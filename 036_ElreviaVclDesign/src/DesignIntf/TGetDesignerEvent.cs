/*
 * An event handler type that returns a designer through its out parameter.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate void TGetDesignerEvent(object Sender, out IDesigner ADesigner);
}
