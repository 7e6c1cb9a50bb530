/*
 * Hands out an IProperty through a single method.
 */
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{
	public interface IGetProperty
	{
		IProperty GetProperty();
	}
}
