using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.Grids
{
	/// <summary>The pick-list editor's state under the names its members use (no file declared them).</summary>
	public partial class TInplaceEditList
	{
		internal TCustomListBox FPickList;
		internal TWinControl FActiveList;
		internal int FButtonWidth;
		internal int FDropDownRows;
		internal TEditStyle FEditStyle;
		internal bool FListVisible;
		internal bool FPickListLoaded;
		internal bool FPressed;
		internal bool FTracking;
		internal bool FMouseInControl;
		internal TNotifyEvent FOnEditButtonClick;
		internal TOnGetPickListItems FOnGetPickListItems;

		public partial class ClassInfo
		{
			/// <summary>The class reference's one instance, made by its static constructor.</summary>
			public static ClassInfo Instance;
		}
	}
}
