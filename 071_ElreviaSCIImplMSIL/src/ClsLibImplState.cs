using System;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// Where a library element is asked for something a compiled assembly cannot give or do, the
	/// caller reports it here and then does what the action names (nothing, null, false).
	/// </summary>
	internal class ClsLibImplState
	{
		/// <summary>
		/// The last state reported, for a caller that wants to know why nothing happened.
		/// </summary>
		internal static ImplState LastState;

		internal static void IndicateState(ImplState state, ImplAction action)
		{
			LastState = state;
			System.Diagnostics.Debug.WriteLine("MSIL library: " + state + ", " + action);
		}
	}
}
