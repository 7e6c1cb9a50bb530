/*
 * Factory and performer that add a new property, built from the performer's template, to the
 * parent code class. The property's descriptor is returned to the shared interface creation step.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class InterfaceCreatePropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new InterfaceCreatePropertyPerformer();
		}
	}

	public class InterfaceCreatePropertyPerformer : InterfaceCreateNodePerformer
	{
		protected override UniqueNameDescriptor CreateUNDescriptor(SciClass parentInterface)
		{
			UniqueNameDescriptor newElemUN = null;
			SciElement newSciProperty =
				SciUtils.AddNewProperty(parentInterface, Template);
			// A failed add leaves the descriptor null, so the base step skips setting it.
			if (newSciProperty != null)
				newElemUN = CMUtil.CreateUNDescriptor(newSciProperty);

			return newElemUN;
		}
	}
}
