using System;

namespace Elrevia.Together.OpenAPI3.DesignPatterns.Templet
{
	/// <summary>This is the default implementation of a boolean property.</summary>
	public class BooleanProperty : PatternMetaProperty
	{
		/// <summary>
		/// Initializes an instance of <code>BooleanProperty</code> by the specified values of its data members.
		/// </summary>
		/// <param name="name">internal name of the property</param>
		/// <param name="display">display name of name that may be shown in any UI component.</param>
		/// <param name="id">unique ID which is used for persistence.</param>
		/// <param name="template">Determines whether the property is a template (to be overwritten) property.</param>
		public BooleanProperty(String name, String display, String id, bool template)
			: base(name, display, id, template)
		{
		}

		/// <summary>
		/// Implementation of the appropriate member in the base class - it is based on checking of the metaclass
		/// for some criteria.
		/// </summary>
		public override bool IsSourceCodeProperty
		{
			get { return false; }
		}

		///<summary>
		/// Implementation of the appropriate member in the base class - it is recieves a persistent value of a
		/// property that corresponds to internal one.
		/// </summary>
		public override string GetPersistentValue(string internalValue)
		{
			// Only the exact string "True" maps to "1". Any other value, including "true" or null,
			// is stored as "0".
			return (bool.TrueString.Equals(internalValue) ? "1" : "0");
		}

		///<summary>
		/// Implementation of the appropriate member in the base class - it is recieves a internal value of a property
		/// that corresponds to persistent one.
		/// </summary>
		public override string GetInternalValue(string persistentValue)
		{
			// Only "1" reads back as true, so a null or unknown persisted value becomes "False".
			// The conversion round-trips only for "True" and "False".
			return ("1".Equals(persistentValue) ? bool.TrueString : bool.FalseString);
		}

		///<summary>
		/// Implementation of the appropriate member in the base class - it is based on cheking if a specified
		/// internal value is a default value.
		/// </summary>
		public override bool IsDefaultValue(string internalValue)
		{
			// Every value other than "True" counts as the default, which matches how it is
			// persisted as "0".
			return !bool.TrueString.Equals(internalValue);
		}
	}
}
