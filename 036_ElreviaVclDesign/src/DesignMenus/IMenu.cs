/*
 * The root menu contract, which exposes its collection of top-level items.
 */
namespace Elrevia.Vcl.Design.DesignMenus
{
	public interface IMenu
	{
		IMenuItems Items();
	}

}
