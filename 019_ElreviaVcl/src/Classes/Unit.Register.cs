using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {

	/// <summary>
	/// What the design environment hands the Classes unit to put registered components on its
	/// palette.
	/// </summary>
	public delegate void TRegisterComponentsProc(string Page, ClassReference[] ComponentClasses);

	/// <summary>What the design environment hands the Classes unit for components with no palette icon.</summary>
	public delegate void TRegisterNoIconProc(ClassReference[] ComponentClasses);

	public partial class Unit {
		/// <summary>Set by the design environment (036's component registry profiles through it).</summary>
		public static TRegisterNoIconProc RegisterNoIconProc;

		/// <summary>
		/// Set by the design environment; while it is unset no component can be registered.
		/// </summary>
		public static TRegisterComponentsProc RegisterComponentsProc;

		/// <summary>
		/// Puts the component classes on the palette page Page through RegisterComponentsProc;
		/// without one it raises EComponentError (SRegisterError).
		/// </summary>
		public static void RegisterComponents(string Page, params ClassReference[] ComponentClasses) {
			if (RegisterComponentsProc == null)
				throw new EComponentError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SRegisterError"));
			RegisterComponentsProc(Page, ComponentClasses);
		}

		/// <summary>
		/// Registers component classes that get no palette icon (made by their containers' editors)
		/// through RegisterNoIconProc, which the design-time core sets; without one nothing happens.
		/// </summary>
		public static void RegisterNoIcon(params ClassReference[] ComponentClasses) {
			if (RegisterNoIconProc != null)
				RegisterNoIconProc(ComponentClasses);
		}

		/// <summary>Marks a component transient (csTransient in its style: not streamed, not a design item) or clears it.</summary>
		public static void SetComponentTransient(System.ComponentModel.Component AComponent, bool Value) {
			TComponentStyle Style = TComponentHelper.ComponentStyle(AComponent);
			TComponentHelper.SetComponentStyle(AComponent, Value ? Style | TComponentStyle.csTransient : Style & ~TComponentStyle.csTransient);
		}
	}
}
