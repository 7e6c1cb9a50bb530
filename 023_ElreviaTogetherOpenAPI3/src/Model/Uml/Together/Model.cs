/*
 * Holds the Model metaclass name and makes the Kernel Package constants class, picked through the
 * alias, its parent type.
 */
using Package=Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Packages.Package;


namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
    public class Model
	{
		public const string METACLASS = "Model";

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type Package = typeof (Package);
		}

		#endregion
	}
}
