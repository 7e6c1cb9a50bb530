namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>
	/// Name and value of a project property
	/// </summary>
	public class PropertyInfo
	{
		/// <summary>
		/// Constructs the property info
		/// </summary>
		/// <param name="Name">property name</param>
		/// <param name="Value">property value</param>
		public PropertyInfo( string Name, string Value )
		{
			_name = Name;
			_value = Value;
		}

		/// <summary>
		/// Property name
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Property value
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
		}

		private string _name;
		private string _value;
	}
}
