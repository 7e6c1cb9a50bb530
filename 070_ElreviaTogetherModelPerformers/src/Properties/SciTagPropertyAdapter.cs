using System;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Adapter for a SciTag to offer it as a designer property in PropertyCache.
	/// </summary>
	public class SciTagPropertyAdapter : Property
	{
		private  SciTag tag;
		private Element element;
		
		/// <summary>
		/// Simple constructor.
		/// </summary>
		/// <param name="tag"></param>
		public SciTagPropertyAdapter(SciTag tag, Element element)
		{
			this.tag = tag;
			this.element = element;
		}
	
		/// <summary>
		/// Returns the tag's name.
		/// </summary>
		/// <returns>The name of the tag.</returns>
		public virtual String getName()
		{
			// getName is also used after setValue to clear the cached entry, so it must return the
			// same name before and after the change.
			return tag.Name;
		}
	
		/// <summary>
		/// Returns the tag's value.
		/// </summary>
		/// <returns>The value of the tag.</returns>
		public virtual String getValue()
		{
			return tag.Value;
		}
	
		/// <summary>
		/// Tells if the property is writable (meaning its setValue() method can be called) or not.
		/// </summary>
		/// <returns><code>true</code> if the property's value can be set, <code>false</code> otherwise.</returns>
		public virtual bool isWritable()
		{
			bool isWritable = false;

			// Every accessor except isWritable and canSetValue dereferences tag without a check,
			// so a null tag only yields a read-only property here.
			if (tag != null)
			{
				isWritable = !tag.ReadOnly;
			}

			return isWritable;
		}

		/// <summary>
		/// Tells if the set value operation can be done.
		/// </summary>
		/// <param name="newValue">The new value that will be set to the property.</param>
		/// <returns><code>true</code> if the set value operation is valid, <code>false</code> otherwise.</returns>
		public virtual bool canSetValue(String newValue)
		{
			bool canSetValue = false;

			if (tag != null)
			{
				// A null or empty value is a request to delete the tag, so the delete permission
				// is checked instead of the value.
				if ((newValue == null) || newValue.Equals(String.Empty)) // means remove tag
				{
					canSetValue = tag.CanDelete();
				}
				else
				{
					canSetValue = tag.CanSetValue(newValue);
				}
			}
						
			return canSetValue;
		}
	
		/// <summary>
		/// Sets the property's value. 
		/// </summary>
		/// <param name="newValue">The value to set.</param>
		public virtual void setValue(String newValue)
		{
			// Null or empty deletes the whole tag rather than storing an empty value.
			if ((newValue == null) || newValue.Equals(String.Empty)) // means remove tag
			{
				SciUtils.RemoveSciTag(tag);					
			}
			else 
			{
				// The null check covers only the value-setting branch.
				if (tag != null)
				{
					tag.Value = newValue;
				}
			}

		  ((PropertyCache) element).ClearPropertyCache(getName(), true);
		}
	
		/// <summary>
		/// These are not sub-properties.
		/// </summary>
		/// <returns><code>null</code></returns>
		public PropertyMap getSubproperties()
		{
			return null;
		}

		/// <summary>
		/// Returns the element the property depends on.
		/// </summary>
		public Element getElement()
		{
			return this.element;
		}

		/// <value>Returns the SCI Tag that is associated with this property.</value>
		protected SciTag Tag
		{
			get { return tag; }
			set { tag = value; }
		}

	}
}
