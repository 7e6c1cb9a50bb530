namespace Elrevia.Vcl.ListActns
{
	// The ListActns unit's item compare (the lists' default sort), moved unchanged out of
	// Unit.cs.
	public partial class Unit
	{
		/// <summary>
		/// Compares two items by position: both indexes are resolved through the indexer and the
		/// items' own CompareItems decides the order. The sign of the result follows CompareItems.
		/// </summary>
		internal static int CompareListItems(TListControlItems items, int index1, int index2)
		{
			return items.CompareItems(items[index1] , items[index2]);
		}
	}
}
