/*
 * Creates one TWinHelpViewer when the unit loads, registers it with the help manager, and shuts it
 * down at program finalization. The static constructor hooks Finalization to System.Finalize
 * before calling Initialization. Finalization calls InternalShutDown only when registration filled
 * in FHelpManager, then clears the interface globals.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.HelpIntfs;

namespace Elrevia.Vcl.WinHelpViewer
{
	public class Unit
	{
		#region Global Constants

		[Elrevia.Delphi.TResourceKeyString]
		public const string hNoKeyword = "Elrevia.Vcl.WinHelpViewer:hNoKeyword";
		#endregion Global Constants

		#region Global Variables

		public static IWinHelpTester WinHelpTester;

		public static string ViewerName;

		internal static TWinHelpViewer WinHelpViewer;

		internal static ICustomHelpViewer WinHelpViewerInt;
		#endregion Global Variables

		#region Global functions

		#region Unit initialization

		static Unit() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.HelpIntfs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			Elrevia.Delphi.Units.System.Finalize += new _FinalizeHandler(Finalization);
			Initialization();
		}
		#endregion Unit initialization

		#region Utility functions

		/// <summary>
		/// The enumeration runs the finder's tester callback during the call, so the flags reset
		/// here hold the outcome of that scan by the time the finder is returned.
		/// </summary>
		internal static TWinHelpFinder FindHelpWinAPI()
		{
			TWinHelpFinder Result = new TWinHelpFinder();
			Result.FFound = false;
			Result.FSearchCompanion = false;
			Result.FCompanionEnumerated = 0;
			Elrevia.Vcl.Windows.Unit.EnumWindows(new Elrevia.Vcl.Windows.TFNWndEnumProc(Result.WindowEnumerationTester), 0);

			return Result;
		}

		public static void Finalization() 
		{
			try
			{
				if (WinHelpViewer.FHelpManager != null)
					WinHelpViewer.InternalShutDown();
				WinHelpViewerInt = null;
				WinHelpTester = null;
			}
			finally
			{
			}
		} // Finalization

		public static void Initialization() 
		{
			WinHelpViewer = new TWinHelpViewer();
			// The manager comes back through the out argument straight into the viewer's
			// FHelpManager field.
			Elrevia.Vcl.HelpIntfs.Unit.RegisterViewer(WinHelpViewerInt, out WinHelpViewer.FHelpManager);
		} // Initialization
		#endregion Utility functions
		#endregion Global functions
	}
}
