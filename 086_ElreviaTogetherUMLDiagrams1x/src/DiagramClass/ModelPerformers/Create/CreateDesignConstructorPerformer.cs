using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates a constructor of a design class: a design node named as its class. Written from
	/// its callers (the class model providers, "Create" of the design constructor).
	/// </summary>
	public class CreateDesignConstructorPerformer : DMCreateNodePerformer
	{
		protected override string generateNewElementName(IDSElement dsElement, string sShapetype, Entity template)
		{
			string className = dsElement == null ? null : dsElement.getProperty("$name");
			return className ?? base.generateNewElementName(dsElement, sShapetype, template);
		}
	}
}
