namespace Elrevia.Together.ModelPerformers.Basics 
{
	using System; 
	using Elrevia.Together.OpenAPI3.Model.Elements; 
	using Elrevia.Together.OpenAPI3.Model.Enums; 
	using Elrevia.SCI;


  using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
  using Elrevia.Together.ModelBasics.BasicPerformers;



	/// <summary>
	/// Adapter for SciTag that supports the Property interface.
	/// </summary>
	public class SciTagPropertyAdapter : Property
	{
		/// <summary>
		/// The SciTag adapted
		/// </summary>
		private SciTag mySciTag = null;

		/// <summary>
		/// The element associated with the SciTag
		/// </summary>
		private Element element = null;

		/// <summary>
		/// The name of the property adapted.
		/// </summary>
		private string name = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">name of SciTag</param>
		/// <param name="tag">the SciTag to adapt</param>
		/// <param name="element">associated element</param>
		public SciTagPropertyAdapter(string name, SciTag tag, Element element)
		{
			this.name = name;
			this.mySciTag = tag;
			this.element = element;
		}

		#region Property implementation added

		/// <summary>
		/// Returns the name of the property.
		/// </summary>
		/// <returns>The name of the property</returns>
		public string getName() 
		{
			return name;
		}

		/// <summary>
		/// Returns the value of the property.
		/// </summary>
		/// <returns>The value of the property</returns>
		public string getValue() 
		{ 
			// Unlike the other members, this one does not check the tag for null.
			return mySciTag.Value; 
		} 

		/// <summary>
		/// Checks whether the property is writable. 
		/// </summary>
		/// <returns>true if the property is writable</returns>
		public bool isWritable() 
		{ 
			bool result = false;
			// With no tag, the property is read-only.
			if (mySciTag != null)
			{
				result = (!mySciTag.ReadOnly); 
			}

			return result;
    } 


	/// <summary>
	/// Checks whether the given value can be assigned to the property.
	/// The value cannot be set if the property is read-only or the new
	/// value cannot be set.
	/// </summary>
	/// <param name="newValue">the new property value</param>
	/// <returns>true if the value can be set</returns>
	public bool canSetValue(string newValue) 
	{
			bool result = false;
			// With no tag, no value can be set.
			if (mySciTag != null)
			{
				result = mySciTag.CanSetValue(newValue);
			}

			return result;
  }


		/// <summary>
		/// Sets the new value for the property.
		/// </summary>
		/// <param name="newValue">the new property value</param>
		public void setValue(string newValue) 
		{
			// Resetting the value with null or empty string means remove of the sci tag
			if ((newValue == null) || (newValue.Equals(string.Empty)))
			{
				SciUtils.RemoveSciTag(mySciTag);
			}
			else if (mySciTag != null) 
			{
				mySciTag.Value = newValue;
			}

			Element entity = getElement();
			((PropertyCache) entity).ClearPropertyCache(getName());
			int entityID = entity.getUniqueName().getID();
			
			Model model = ModelAccess.getInstance();
			if (model != null)
			{
				// Listeners are told of the change with the raw value, which is null or empty when
				// the tag was removed.
				model.ProcessExternalPropertyChange(entityID, getName(), newValue);
			}
		} 

		/// <summary>
		/// Returns a PropertyMap containing the subproperties or null
		/// if the property has no subproperties.
		/// </summary>
		/// <returns>a PropertyMap containing the subproperties or null</returns>
		public PropertyMap getSubproperties() 
		{
			// Tag properties are flat and never have subproperties.
			return null;
		} 

		#endregion

		#region Methods

		/// <summary>
		/// Retunns the element
		/// </summary>
		/// <returns>the element associated with the SciTag</returns>
		public Element getElement() 
		{
			return this.element;
		}

		#endregion
  }
}
