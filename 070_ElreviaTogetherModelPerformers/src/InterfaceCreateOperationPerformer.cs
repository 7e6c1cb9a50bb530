/*
 * Factory and performer that add a new method, built from the performer's template, to the parent
 * code class. The method's descriptor is handed back to the shared interface creation step.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class InterfaceCreateOperationPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new InterfaceCreateOperationPerformer();
		}
	}

	public class InterfaceCreateOperationPerformer : InterfaceCreateNodePerformer
	{
		protected override UniqueNameDescriptor CreateUNDescriptor(SciClass parentInterface)
		{
			UniqueNameDescriptor newElemUN = null;

			SciElement newSciOperation =
				SciUtils.AddNewMethod(parentInterface, Template);

			// If the method could not be added, the descriptor stays null and the base step sets
			// nothing.
			if (newSciOperation != null)
				newElemUN = CMUtil.CreateUNDescriptor(newSciOperation);

			return newElemUN;
		}
	}
}
