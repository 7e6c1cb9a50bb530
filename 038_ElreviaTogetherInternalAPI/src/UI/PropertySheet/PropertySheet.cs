/*
 * Builds an empty item list and a grid, then selects the list into the grid so the grid's own tab
 * turns each item into a row.
 */
namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	public class PropertySheet
	{
		private IPropertySheetItems m_objPropSheetItems;
		private ITgPropertyGrid m_objPropertyGrid;

		/// <summary>
		/// Initializes an instance of PropertySheet class
		/// </summary>
		public PropertySheet()
		{
			m_objPropSheetItems = new PropertySheetItems();
			m_objPropertyGrid	= new TgPropertyGrid();
			
			m_objPropertyGrid.PropertyGridControl.SelectedObject = m_objPropSheetItems;
		}
		
		public ITgPropertyGrid TgPropertyGrid
		{
			get {return m_objPropertyGrid;}
		}
   	}
}
