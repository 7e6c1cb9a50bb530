/*
 * Exposes an underlying instance through a single untyped accessor.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IImplementation
	{
		object GetInstance();
	}
}
