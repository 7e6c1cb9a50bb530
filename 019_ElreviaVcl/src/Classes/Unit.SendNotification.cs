namespace Elrevia.Vcl.Classes {
	public partial class Unit {
		/// <summary>
		/// Asked by the Notification override of a run-time subclass (036's Proxies unit) after
		/// the design-time handlers ran: whether the inherited Notification runs too. The
		/// component is always told, as a compiled class's own override would be.
		/// </summary>
		public static bool SendNotification(object Instance, System.ComponentModel.Component AComponent, TOperation Operation) {
			return true;
		}
	}
}
