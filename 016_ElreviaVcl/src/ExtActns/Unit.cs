/*
 * Holds a table of unsigned ids, two flags and a helper that finds a value's position in an id
 * array. Loading the type fills the table and clears both flags. It then forces the listed units'
 * static constructors to run, and finally calls Initialization, which has an empty body.
 */
using System;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static Elrevia.Vcl.Consts.Unit;

namespace Elrevia.Vcl.ExtActns
{
	public class Unit
	{
		#region Variables
		internal static readonly uint[] SBrowseButtonTextResID;

		internal static bool DetectURLsAdvisorLaunched;

		internal static bool FMappedObjectRegistered;
		#endregion

		#region Initialization
		static Unit()
		{
			// The 55 entries run 1 to 33 and then 26 to 47, so 26 through 33 each appear twice; if
			// this table is searched with IndexOfEnumValue, 26 gives index 25, not 33.
			SBrowseButtonTextResID = new uint[55] {
				1u,
				2u,
				3u,
				4u,
				5u,
				6u,
				7u,
				8u,
				9u,
				10u,
				11u,
				12u,
				13u,
				14u,
				15u,
				16u,
				17u,
				18u,
				19u,
				20u,
				21u,
				22u,
				23u,
				24u,
				25u,
				26u,
				27u,
				28u,
				29u,
				30u,
				31u,
				32u,
				33u,
				26u,
				27u,
				28u,
				29u,
				30u,
				31u,
				32u,
				33u,
				34u,
				35u,
				36u,
				37u,
				38u,
				39u,
				40u,
				41u,
				42u,
				43u,
				44u,
				45u,
				46u,
				47u
			};

			DetectURLsAdvisorLaunched = false;
			FMappedObjectRegistered = false;
			// RunClassConstructor runs a type's static constructor at most once, so these calls
			// only make sure each dependency is initialized before Initialization runs.
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.UrlMon.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Mapi.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);

			// Initialization code
			Initialization();
		}
		#endregion

		#region Misc Functions
		/// <summary>
		/// Scans c from index 0 upward and returns the first index whose element equals d; for
		/// example c = {5, 7, 5} with d = 5 gives 0.
		/// </summary>
		internal static int IndexOfEnumValue(uint[] c, uint d) {
			int result;

			result = 0;
			if (c != null)
				for (int _stop = c.Length - 1; result <= _stop; result++)
					if (d == c[result])
						return result;
			// This line is reached both when c is null and when d is absent, so both cases raise
			// the same Exception carrying SInvalidEnumValue.
			throw new Exception(SInvalidEnumValue);
		}
		#endregion

		#region Initialization
		public static void Initialization()
		{
		}
		#endregion
	}
}
