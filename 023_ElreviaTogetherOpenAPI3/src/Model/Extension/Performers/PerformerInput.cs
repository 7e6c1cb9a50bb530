using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
	/// <summary>
	/// This interface represenst the acting context information for
	/// the performers.
	/// </summary>
	public class PerformerInput
	{
		#region factory methods
		public static PerformerInput Create()
		{
			return new PerformerInput();
		}
		#endregion
		#region member data
		/// <summary>
		/// Keyed by the boxed integer code. Each code holds a single value.
		/// </summary>
		private Hashtable data = new Hashtable();
		#endregion
		#region methods

		public PerformerInput()
		{
			
		}

		/// <summary>
		/// Adds desired parameter data
		/// </summary>
		/// <param name="nCode">The parameter's code</param>
		/// <param name="objValue">The object to be used</param>
		public void addData (int nCode, Object objValue)
		{
			// Overwrites any earlier value for the same code.
			data[nCode] = objValue;
		}
		/// <summary>
		/// Retrieves the value for basic info for an output object.
		/// The return value should be converted / cast to a particular Java object
		/// depending upon the action type.
		/// </summary>
		/// <param name="nCode">the code for action executed.</param>
		/// <returns>The result as an object reference.</returns>
		public Object getData (int nCode)
		{
			// Returns null for a code that was never added.
			return data[nCode];
		}
		#endregion
	}
}
