/*
 * Holds the metaclass name "diagram", which Package's diagram aggregation refers to, and names
 * NamedElement as its parent.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
    public class DesignDiagram
	{
		public const string METACLASS = "diagram";

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type NamedElement = typeof (Kernel.NamedElement);
		}

		#endregion
	}
}
