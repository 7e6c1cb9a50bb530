namespace Elrevia.Together.InternalAPI.UI.Properties
{
	/// <summary>
	/// An Element's property data.
	/// </summary>
	public class ElementPropertyData
	{
		string m_name;
		string m_value;
		/// <summary>
		/// Starts false and becomes true only when Name or Value is given a different string.
		/// </summary>
		bool m_bChanged;

		/// <summary>
		/// Constructs an Element's property data.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <param name="val">Property value.</param>
		public ElementPropertyData(string name, string val)
		{
			m_name = name;
			m_value = val;
		}

		/// <summary>
		/// Gets or sets the property name.
		/// </summary>
		/// <returns>Property name.</returns>
		public string Name
		{
			get{return m_name;}
			set
			{
				// String == compares content, so assigning an equal string leaves Changed
				// untouched.
				if (m_name != value)
				{
					m_name = value;
					m_bChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the property value.
		/// </summary>
		/// <returns>Property value.</returns>
		public string Value
		{
			get{return m_value;}
			set 
			{
				if (m_value != value)
				{
					m_value = value;
					m_bChanged = true;
				}
			}
		}

		/// <summary>
		/// Gets whether the property data has changed.
		/// </summary>
		/// <returns>True if changed, otherwise false.</returns>
		public bool Changed
		{
			get{return m_bChanged;}
		}

		/// <summary>
		/// Sets whether the property data has changed.
		/// </summary>
		/// <param name="changed">True if changed, otherwise false.</param>
		protected void SetChanged(bool changed)
		{
			// Lets subclasses clear the flag; the setters in this class only ever set it to true.
			m_bChanged = changed;
		}
	}
}
