/*
 * Adds a new property to a class in the code model from the inherited Template, and returns a
 * unique-name descriptor for it so the base create-node performer can locate the created element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Extension.Core;
using Elrevia.Together.OpenAPI3.Model.Exceptions;

namespace Elrevia.Together.ModelPerformers
{
	public class ClassCreatePropertyPerformer : ClassCreateNodePerformer
	{
		protected override UniqueNameDescriptor  CreateUNDescriptor(SciClass parentClass)
		{
			UniqueNameDescriptor  newKey = null;
			SciElement newSciElement = SciUtils.AddNewProperty(parentClass, Template);
			// If no property was added, no descriptor is built and null is returned.
			if ( newSciElement != null) {
				newKey = CMUtil.CreateUNDescriptor(newSciElement);
			}
			return newKey;
		}
	}
}
