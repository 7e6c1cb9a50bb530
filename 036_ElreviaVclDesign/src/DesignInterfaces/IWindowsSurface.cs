/*
 * Exposes a surface's window handle as a read-only int.
 */
namespace Elrevia.Vcl.Design.DesignInterfaces
{
	public interface IWindowsSurface
	{
		[global::System.ComponentModel.BrowsableAttribute(false)]
		int Handle { get; }
	}
}
