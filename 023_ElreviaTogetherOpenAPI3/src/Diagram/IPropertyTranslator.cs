using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// Convert properties to diagram shape label text and others.
	/// </summary>
	public interface IPropertyTranslator
	{
		IDiagramOptions DiagramOptions
		{
			set;
		}

		/// Convert a property map to a text (usually the label of a shape).
		String propertiesToText(PropertyMap props);

		/// Convert a text (usually the label of a shape) to a property map.
		Hashtable textToProperties(String text);
		
		/// <summary>
		/// Convert a text (usually the label of a shape) to a property value String.
		/// </summary>
		/// <param name="propName">e.g. {declText,id,bounds, etc.}</param>
		/// <returns>property value associated with property name</returns>
		String textToPropertyValue(String propName);
	}
}
