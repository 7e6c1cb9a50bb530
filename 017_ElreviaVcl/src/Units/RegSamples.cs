/*
 * Holds the RegSamples unit class. Its static constructor readies the sample units in turn: spin,
 * calendar, color grid, gauges, directory outline and collapse panel. Its Register method puts the
 * seven sample component classes on one palette page.
 */
using Elrevia.Delphi;
using DelphiClassRef = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Units {
	public sealed class RegSamples {
		public static void InitializeUnit()
		{
		}
		static RegSamples() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (RegSamples).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Spin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Calendar).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ColorGrd.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Gauges).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DirOutln).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (CollPanel).TypeHandle);
			InitializeUnit();
		}
			/// <summary>
			/// The constant is a namespace-qualified resource key rather than display text;
			/// LoadResString resolves it against the RegSamples type to get the page name.
			/// </summary>
			[TResourceKeyString()]
		public const string sSamplesPalettePage = "Elrevia.Vcl.RegSamples:sSamplesPalettePage";
		/// <summary>
		/// Loads the page name first, then passes it to RegisterComponents in a single call
		/// together with seven class references, each the shared instance for one sample component
		/// class.
		/// </summary>
		public static void Register() { 
			string pageName = Elrevia.Delphi.Units.System.LoadResString(typeof (RegSamples), sSamplesPalettePage);
			DelphiClassRef[] componentClasses = {  Elrevia.Vcl.TSpinButton.SpinButtonFactory.Instance,
												Elrevia.Vcl.TSpinEdit.SpinEditFactory.Instance,
												Elrevia.Vcl.TCalendar.CalendarFactory.Instance,
												Elrevia.Vcl.ColorGrd.TColorGrid.ColorGridClassRef.Instance,
												Elrevia.Vcl.TGauge.GaugeFactory.Instance,
												Elrevia.Vcl.TDirectoryOutline.DirectoryOutlineFactory.Instance,
												Elrevia.Vcl.TCollapsePanel.CollapsePanelClass.Instance2 };
			Elrevia.Vcl.Classes.Unit.RegisterComponents(pageName, componentClasses);
		}
	}
}
