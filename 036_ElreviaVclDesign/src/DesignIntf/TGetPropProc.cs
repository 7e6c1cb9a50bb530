/*
 * A callback invoked with one IProperty, the type IProperty.GetProperties takes.
 */
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate void TGetPropProc(IProperty Prop);

}
