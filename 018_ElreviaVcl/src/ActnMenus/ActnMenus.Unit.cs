using Elrevia.Delphi;

namespace Elrevia.Vcl.ActnMenus
{
	public partial class Unit
	{
		/// <summary>
		/// Creates the style list on first use. Styles are keyed by GetStyleName, so a second style
		/// with a name already registered is silently ignored, even if it is a different object.
		/// </summary>
		public static void RegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			if (object.ReferenceEquals(Elrevia.Vcl.ActnMan.Unit.ActionBarStyles, null)) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles = new Elrevia.Vcl.ActnMan.TActionBarStyleList();
			if (Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf(AStyle.GetStyleName()) == -1) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.AddObject(AStyle.GetStyleName(), (object)AStyle);
		}
		
		/// <summary>
		/// Looks the style up by object, not by name, so a style that was skipped at registration
		/// because of a duplicate name is not found here. When the list becomes empty it is freed
		/// and set to null. The list must already exist: nothing here checks ActionBarStyles for
		/// null.
		/// </summary>
		public static void UnRegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			int index = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOfObject((object)AStyle);
			if (index != -1) Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.Delete(index);
			if (Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.Count == 0) {
				object styles = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref styles);
				Elrevia.Vcl.ActnMan.Unit.ActionBarStyles = styles as Elrevia.Vcl.ActnMan.TActionBarStyleList;
			}
		}
	}
}
