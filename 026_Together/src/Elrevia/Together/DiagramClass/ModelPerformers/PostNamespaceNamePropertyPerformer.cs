/*
 * Extends the name handling for namespaces: after the base dependency reset, it finds the
 * namespace's SCI counterpart and moves its model folder from the old name to the new one.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class PostNamespaceNamePropertyPerformer : PostNamePropertyPerformer
	{

		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			base.PostSetValue(element, propName, newValue, oldValue);

			SciNamespace sciNamespace = SciHelper.FindSciElement(element) as SciNamespace;

			SciUtils.MoveNamespaceModelFolder(newValue, oldValue, sciNamespace);
		}
	}
}
