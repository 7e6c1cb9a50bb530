using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Names of the class diagram's elements as their properties show them. Written from its
	/// callers (086's LinkedPropertyPerformer).
	/// </summary>
	public class ClassUtils
	{
		/// <summary>
		/// The name under which an element's property shows the element it links to (a use case's
		/// behavior, an attribute's type): the linked element's name, which the property's setter
		/// finds again in the design project (038's ProjectUtils.FindEntityByQName); "" for none.
		/// </summary>
		public static string GetClassName(Entity entity, Entity referencedType)
		{
			return referencedType == null ? "" : referencedType.getPropertyValue("$name");
		}
	}
}
