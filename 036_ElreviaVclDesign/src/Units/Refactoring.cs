/*
 * Declares resource keys for three refactoring strings and keeps one shared SelectionSnapshot. The
 * snapshot is created during static initialization and freed by a registered finalization handler.
 */
namespace Elrevia.Vcl.Design.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Design;

	public sealed class Refactoring
	{
		[TResourceKeyString]
		public const String StrVCLFormsRequire = "Elrevia.Vcl.Design.Refactoring:StrVCLFormsRequire";

		[TResourceKeyString]
		public const String StrRenamePropertyOnComp = "Elrevia.Vcl.Design.Refactoring:StrRenamePropertyOnComp";

		[TResourceKeyString]
		public const String StrVCLDesignerUpdates = "Elrevia.Vcl.Design.Refactoring:StrVCLDesignerUpdates";

		internal static SelectionSnapshot Instance;

		// Initialization
		static Refactoring()
		{
			// The System and SysUtils units are initialized first, and the finalization handler is
			// registered before CreateInstance runs, so Instance is freed when the unit finalizes.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			CreateInstance();
		}

		// Finalization
		public static void Finalization()
		{
			try
			{
				Instance.Free();
			}
			finally
			{
			}
		}

		// Initialization code
		public static void CreateInstance()
		{
			Instance = new SelectionSnapshot();
		}
	}
}
