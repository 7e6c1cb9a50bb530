using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// After an operation's "@stereotype" changes (OperationStereotypeEditor: constructor,
	/// destructor, update, query, external), the operation and its classifier are refreshed, so
	/// the operation's meta type and the compartments that show operations and constructors apart
	/// (ClassViewmap, InterfaceShape) follow the new stereotype. Written from its callers (the class
	/// model provider registering it for "@stereotype" of operations).
	/// </summary>
	public class PostSetOperationStereotypePropertyPerformer : BasicPostPropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			Entity operation = ModelSearchHelper.GetEntity(element);
			if (operation != null && newValue != oldValue)
				PerformerUtils.RefreshDepedantElements(operation);
		}
	}
}
