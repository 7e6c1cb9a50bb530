namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Represents single property value.
	/// </summary>
	internal class DSMetaProperty : IDSMetaProperty
	{
		private string value;
		private DSMetaProperties source;

		public DSMetaProperty(string sValue, DSMetaProperties objSource)
		{
			value   = sValue;
			source  = objSource;
		}
		
		/// <summary>
		/// Gets property name.
		/// </summary>
		public string Name { get { return source.Name; } }

		/// <summary>
		/// Gets or sets property value as a string.
		/// </summary>
		public string Value 
		{ 
			get { return value; }
			set
			{
				// Assigning null removes this value from its property instead of storing null.
				if (value != null)
				{
					this.value = value;
				}
				else
				{
					// When this is the only value, the whole property is removed from the element.
					source.Remove(this);
				}
			}
		}
		
		/// <summary>
		/// Gets property owner.
		/// </summary>
		public IDSMetaProperties Owner { get { return source; } }
	}
}
