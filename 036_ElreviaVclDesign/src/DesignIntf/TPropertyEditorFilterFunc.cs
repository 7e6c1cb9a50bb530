/*
 * A predicate over an IProperty editor that returns a bool for each one tested.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate bool TPropertyEditorFilterFunc(IProperty ATestEditor);
}
