using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		/// <summary>
		/// Same as GetParentForm, but throws EInvalidOperation naming the control when no form
		/// exists.
		/// </summary>
		public static Vcl.Forms.TCustomForm ValidParentForm(TControl Control, [DefaultParameterValue(true)]bool TopForm) {
			Vcl.Forms.TCustomForm __result = default(Vcl.Forms.TCustomForm);
			__result = GetParentForm(Control, TopForm);
			if (__result == null) throw Elrevia.Vcl.Classes.EInvalidOperation.CreateFmt(new Elrevia.Vcl.Classes.EInvalidOperationClass(), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SParentRequired"), new object[]{Control.Name});
			return __result;
		}
	}
}
