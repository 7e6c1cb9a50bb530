/*
 * Constants for the Object Flow metaclass, which Activity's object flow aggregation names. It
 * declares no properties and has two parents: the Uml14 ModelElement, picked through the alias,
 * and BinaryLink.
 */
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml14.Kernel;

using ModelElement=Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.ModelElement;


namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    public class Object_Flow
	{
		public const string METACLASS = "Object Flow";

		#region Nested type: properties

		public class properties
		{
		}

		#endregion

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type ModelElement = typeof (ModelElement);
			public static readonly System.Type BinaryLink = typeof (BinaryLink);
		}

		#endregion
	}
}
