/*
 * Holds the metaclass name "node"; the Node alias makes Kernel.Element its parent type.
 */
using System;
using Node=Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Element;


namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
	public class TogetherNode
	{
		public const string METACLASS = "node";

		public class generalizations
		{
			public static readonly Type Element = typeof(Node);
		}
	}
}
