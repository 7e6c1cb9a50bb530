using System;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Base class of the diagram filters of a category.
	/// </summary>
	public abstract class BaseFilter : IDiagramFilter
	{
		/// <summary>
		/// The filter's category, fixed at construction and read through Category.
		/// </summary>
		private String category;
		
		/// <summary>
		/// Constructs a filter for the given category.
		/// </summary>
		public BaseFilter(String category) 
		{
			this.category = category;
		}
		
		public abstract bool isToHide(IDiagramElement diagramElement);

		public string Category
		{
			get{ return category; }
		}
	}
}
