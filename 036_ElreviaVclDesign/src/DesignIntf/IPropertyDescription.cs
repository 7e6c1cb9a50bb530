/*
 * Supplies one descriptive string through GetDescription.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IPropertyDescription
	{
		string GetDescription();
	}
}
