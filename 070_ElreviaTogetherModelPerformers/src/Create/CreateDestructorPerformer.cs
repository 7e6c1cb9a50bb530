using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// CreateDestructorPerformer is an implementation of SciCreateNodePerformer.
	/// Its purpose is to create destructors in a class.
	/// </summary>
	/// 
	public class CreateDestructorPerformer : SciCreateNodePerformer
	{
		/// <summary>
		/// Destructors are added only to a class; any other parent gives null.
		/// </summary>
		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciClass parentClass = parentElement as SciClass;
			if (parentClass != null)
			{
				SciElement element = SciUtils.AddNewDestructor(parentClass, template);
				if (element != null)
					result = SciUtils.CreateUNDescriptor(element);
			}
			return result;
		}//CreateUNDescriptor
	}
}
