/*
 * Box styles passed to IDragBoxes.Add, either selection or item.
 */
namespace Elrevia.Vcl.Design.Designer
{
	public enum TDesignBoxStyle : byte
	{
		dbsSelection,
		dbsItem
	}
}
