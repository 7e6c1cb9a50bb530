using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// CreateConstructorPerformer is an implementation of SciCreateNodePerformer.
	/// Its purpose is to create constructors in a class.
	/// </summary>
	/// 
	public class CreateConstructorPerformer : SciCreateNodePerformer
	{
		/// <summary>
		/// Constructors are added only to a class, and the template name is not applied.
		/// </summary>
		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciClass parentClass = parentElement as SciClass;
			if (parentClass != null)
			{
				SciElement element = SciUtils.AddNewConstructor(parentClass, template);
				if (element != null)
					result = SciUtils.CreateUNDescriptor(element);
			}
			return result;
		}// CreateUNDescriptor
	}// CreateConstructorPerformer
}
