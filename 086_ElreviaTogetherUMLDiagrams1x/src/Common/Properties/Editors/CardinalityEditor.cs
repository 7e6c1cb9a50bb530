using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	/// <summary>
	/// A link's cardinality (in no file; written from its callers, the common property provider and
	/// CommonEditors.CARDINALITY): the multiplicity editor's values, typed ones allowed.
	/// </summary>
	internal class CardinalityEditor : ComboBoxEditor
	{
		public CardinalityEditor( ) : base( CommonEditors.CARDINALITY, false )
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
			return null ;
		}
	}
}
