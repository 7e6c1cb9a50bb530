using System;

namespace Elrevia.Vcl.ExtActns
{
	// The ExtActns unit's download state that TDownLoadURL (TURLAction.cs) reads under hashed
	// names; the left-out Unit.cs is another version of the unit (its status table has 55
	// entries, for a TURLDownloadStatus other than the 47 this one has).
	public partial class Unit
	{
		/// <summary>
		/// The urlmon BINDSTATUS code of each TURLDownloadStatus, in its order (dsFindingResource
		/// is code 1 ... dsSessionCookiesAllowed 47).
		/// </summary>
		internal static readonly uint[] dii = {
			1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24,
			25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47 };

		/// <summary>Whether urlmon.dll was looked for (dij) and has URLDownloadToFile (b).</summary>
		internal static bool dij;
		internal static bool b;

		/// <summary>
		/// The position of Value in Table (a status's place in TURLDownloadStatus); an Exception
		/// (SInvalidEnumValue) for a value the table does not hold.
		/// </summary>
		internal static int a(uint[] Table, uint Value)
		{
			int Index = Array.IndexOf(Table, Value);
			if (Index < 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SInvalidEnumValue));
			return Index;
		}
	}

	/// <summary>The result TDownLoadURL's progress callback gives: go on (S_OK) or stop (E_ABORT).</summary>
	internal static class dx
	{
		internal static readonly int[] a = { 0, unchecked((int)0x80004004) };
	}
}
