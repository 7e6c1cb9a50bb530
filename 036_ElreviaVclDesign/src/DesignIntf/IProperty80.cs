/*
 * Extends IProperty with an Edit overload that takes a host and a double-click flag.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IProperty80 : IProperty
	{
		void Edit([In] IPropertyHost Host, bool DblClick);
	}
}
