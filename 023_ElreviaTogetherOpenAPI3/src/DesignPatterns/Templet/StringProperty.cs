using System;


namespace Elrevia.Together.OpenAPI3.DesignPatterns.Templet
{
	/// <summary>This is the default implementation of a string property.</summary>
	public class StringProperty : PatternMetaProperty
	{
		/// <summary>
		/// Initializes an instance of <code>StringProperty</code> by the specified values of its data members.
		/// </summary>
		/// <param name="name">internal name of the property</param>
		/// <param name="display">display name of name that may be shown in any UI component.</param>
		/// <param name="id">unique ID which is used for persistence.</param>
		/// <param name="template">Determines whether the property is a template (to be overwritten) property.</param>
		public StringProperty(String name, String display, String id, bool template)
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
			// The string is stored unchanged, so null stays null.
			return internalValue;
		}

		///<summary>
		/// Implementation of the appropriate member in the base class - it is recieves a internal value of a property
		/// that corresponds to persistent one.
		/// </summary>
		public override string GetInternalValue(string persistentValue)
		{
			return persistentValue;
		}

		///<summary>
		/// Implementation of the appropriate member in the base class - it is based on cheking if a specified
		/// internal value is a default value.
		/// </summary>
		public override bool IsDefaultValue(string internalValue)
		{
			// Null and the empty string both count as the default value.
			return (internalValue == null) || (internalValue.Length == 0);
		}
	}
}
