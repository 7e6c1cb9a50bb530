/*
 * Offers common multiplicities as a combo box of four values whose labels are the same literal
 * strings.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class MultiplicityEditor : ComboBoxEditor
	{
		public MultiplicityEditor( ) : base( "$property.editor.common.multiplicity", false )
		{
		}

		protected override string[,] GetData()
		{
			return new string[,] {
				{ "0..1", "0..1" },
				{ "1", "1" },
				{ "0..*", "0..*" },
				{ "1..*", "1..*" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			// No resource provider is returned, which matches rows whose second entry is the
			// literal display text rather than a key.
			return null ;
		}
	}
}
