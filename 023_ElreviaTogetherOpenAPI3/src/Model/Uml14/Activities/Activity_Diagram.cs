/*
 * Holds the "Activity Diagram" metaclass name; the alias picks the Together DesignDiagram
 * constants class as its parent type.
 */
using DesignDiagram=Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram;


namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    public class Activity_Diagram
	{
		public const string METACLASS = "Activity Diagram";

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type DesignDiagram = typeof (DesignDiagram);
		}

		#endregion
	}
}
