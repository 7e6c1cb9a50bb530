/*
 * Contract for a property grid wrapper that exposes the WinForms PropertyGrid, its window handle
 * and its items. It raises events when one item changes and when all items are saved.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet {
	public interface ITgPropertyGrid {
		PropertyGrid PropertyGridControl {
			get;
		}
		IntPtr getHandle();
		IPropertySheetItems Items {
			get;
		}

		event SaveEventHandler OnSaveData;
		event PropertyChangedEventHandler OnPropertyChanged;
	}
	public delegate void PropertyChangedEventHandler(ITgPropertyGrid objSender, IPropertySheetItem item);
	public delegate void SaveEventHandler(ITgPropertyGrid objSender, IPropertySheetItems items);
}
