using System;

namespace Elrevia.Together.OpenAPI3.Properties
{
	/// <summary>
	/// Names of the properties that the design model keeps for an element beside its UML
	/// properties (PropertySet); they are reserved like those.
	/// </summary>
	public class DSProperties
	{
		/// <summary>
		/// Behaviors of a state: on activity, on exit, on entry
		/// </summary>
		public const string DO_ACTIVITY = "@mod__doActivity";

		public const string EXIT_ACTIVITY = "@mod__exitActivity";

		public const string ENTRY_ACTIVITY = "@mod__entryActivity";
	}
}
