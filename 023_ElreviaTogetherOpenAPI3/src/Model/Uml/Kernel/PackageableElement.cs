/*
 * Holds the PackageableElement metaclass name and names NamedElement as its only parent type.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class PackageableElement
	{
		public const string METACLASS = "PackageableElement";

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type NamedElement = typeof (NamedElement);
		}

		#endregion
	}
}
