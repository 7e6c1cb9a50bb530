using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// CreateEventPerformer is an implementation of SciCreateNodePerformer.
	/// Its purpose is to create events in a class.
	/// </summary>
	/// 
	public class CreateEventPerformer : SciCreateNodePerformer
	{
		/// <summary>
		/// Events are added only to a class, so any other parent gives null. The
		/// afterCreateSciElement hook here has no effect unless it is overridden.
		/// </summary>
		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciClass parentClass = parentElement as SciClass;
			if (parentClass != null)
			{
				SciElement element = SciUtils.AddNewEvent(parentClass, template);
				if (element != null)
				{
					this.afterCreateSciElement(element, template);
					result = SciUtils.CreateUNDescriptor(element);
				}
			}
			return result;
		}//CreateUNDescriptor
	}
}
