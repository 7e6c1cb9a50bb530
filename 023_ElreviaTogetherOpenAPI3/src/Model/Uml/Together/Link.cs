/*
 * Holds the metaclass name "link" and names Kernel.Element as its parent type.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
    public class Link
	{
		public const string METACLASS = "link";

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type Element = typeof (Kernel.Element);
		}

		#endregion
	}
}
