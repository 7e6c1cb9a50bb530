namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// The name and the values describing a property, together with the relation
	/// (AND or OR) between the values.
	/// </summary>
	public class PropertyNameValues
	{
		private string name;
		private string[] values;

		/// <summary>
		/// Constructs a new PropertyNameValues object which sets the
		/// property name and the correct relation between the values
		/// to OR.
		/// <example>
		/// Use this method as follows:
		/// <code>
		/// PropertyNameValues managementTokens = new PropertyNameValues(PropertyConstants.ModelElementProperties.MANAGEMENT_SET,true,"abstract","final");
		/// </code>
		/// </example>
		/// </summary>
		/// <param name="propName">the name of the property</param>
		/// <param name="OR_Union">marks the OR relation between the values</param>
		/// <param name="values">the value names of the property</param>
		public PropertyNameValues(string propName,bool OR_Union,params string[] values):this(propName,values)
		{
			// This constructor always sets the relation to OR, whatever value the flag has. It
			// runs after the chained constructor.
			this.isANDUnion = false;
		}
		
		/// <summary>
		/// The default is AND. Only the three-argument constructor changes it.
		/// </summary>
		private bool isANDUnion = true;
		/// <summary>
		/// Constructs a new PropertyNameValues object.
		/// By default the correct relation between the values is set to AND.
		/// <example>
		/// Use this method as follows:
		/// <code>
		/// PropertyNameValues containedNode = new PropertyNameValues(PropertyConstants.ModelElementProperties.CONTAINED_NODE,RegistryCategories.NODE_CATEGORY);
		/// </code>
		/// </example>
		/// </summary>
		/// <param name="propName">the name of the property</param>
		/// <param name="values">the value names of the property</param>
		public PropertyNameValues(string propName, params string[] values)
		{
			this.name = propName;
			// The array is kept by reference. Callers who later change their array change Values
			// too.
			this.values = values;
		}

		/// <summary>
		/// Get the name of this property.
		/// </summary>
		public string Name
		{
			get 
			{
				return name;
			}
		}

		/// <summary>
		/// Get the values for this property.
		/// </summary>
		public object[] Values
		{
			get
			{
				// A string array returned as object[]. Storing a non-string element into the
				// result throws ArrayTypeMismatchException.
				return values;
			}
		}

		/// <summary>
		/// Get the correct relation between the values of this property.
		/// </summary>
		public bool IsANDUnion
		{
			get
			{
				// True means AND. The OR constructor is the only path that makes this false.
				return isANDUnion;
			}
		}
	}
}
