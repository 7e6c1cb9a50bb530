/*
 * Adds a field to a class code parent, renames it from the template's $name, and returns its
 * descriptor. A parent that is not a class, or a failed add, yields null.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAttributePerformer : NamedElementCreateTier
	{
		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciClass parentClass = parentElement as SciClass;
			if (parentClass != null)
			{
				SciElement element = SciUtils.AddNewField(parentClass, template);
				if (element != null)
				{
					this.afterCreateSciElement(element, template);
					result = SciUtils.CreateUNDescriptor(element);
				}
			}
			return result;
		}
	}
}
