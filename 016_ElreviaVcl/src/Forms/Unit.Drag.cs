using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		/// <summary>
		/// With TopForm true, climbs to the outermost parent and returns it only if it is a form.
		/// With TopForm false, stops at the first form. Returns null if none is found.
		/// </summary>
		public static Vcl.Forms.TCustomForm GetParentForm(TControl Control, [DefaultParameterValue(true)]bool TopForm) {
			while ((TopForm || !(Control is TCustomForm)) && Control.Parent != null) Control = ((Vcl.Controls.TControl)Control.Parent);
			if (Control is TCustomForm) return ((Vcl.Forms.TCustomForm)Control); else return ((Vcl.Forms.TCustomForm)null);
		}
	}
}
