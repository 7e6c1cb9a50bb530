/*
 * A collection of property sheet items that can be added to, read by index, and searched by Name.
 */
namespace Elrevia.Together.InternalAPI.UI.PropertySheet {
	public interface IPropertySheetItems {
		int Count {
			get;
		}
		IPropertySheetItem this[int nIndex] {
			get;
		}
		void Add(IPropertySheetItem objPropertySheetItem);
		IPropertySheetItem FindByName(string sName);
	}
}
