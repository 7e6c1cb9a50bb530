using System.Collections;

namespace Elrevia.Together.InternalAPI.Diagnostics
{
	/// <summary>
	/// Summary description for PerformerMiningDevice.
	/// </summary>
	public interface PerformerMiningDevice
	{
		/// <summary>
		/// Registration groups that can be passed to query.
		/// </summary>
		System.Collections.Generic.ICollection<RegistrationData> performerCategoryGroups();
		ICollection query( RegistrationData regData, object[] parms, QueryType queryType );
	}
	
	/// <summary>
	/// QueryType denotes the query level that should be used when searching for
	/// performers in the Performer Devices list.
	/// </summary>
	public enum QueryType
	{
		/// <summary>
		/// Levels go from the narrowest match, Exact, to the widest, AllSuitable.
		/// </summary>
		Exact = 0,
		HighPriority = 1,
		AllSuitable = 2
	}
}
