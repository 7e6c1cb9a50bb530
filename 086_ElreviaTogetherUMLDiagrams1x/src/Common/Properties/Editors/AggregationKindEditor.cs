using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	/// <summary>
	/// An attribute's aggregation kind (in no file; written from its callers, the common property
	/// provider and CommonEditors.AGGREGATION_KIND): the values AggregationKindPropertyPerformer
	/// reads and writes, labelled by the resource keys the member's label reads.
	/// </summary>
	internal class AggregationKindEditor : ComboBoxEditor
	{
		public AggregationKindEditor( ) : base( CommonEditors.AGGREGATION_KIND, true )
		{
		}

		protected override string[,] GetData()
		{
			return new string[,] {
				{ "$aggregationNone", "aggregation.none" },
				{ "$aggregationShared", "aggregation.shared" },
				{ "$aggregationComposite", "aggregation.composite" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResourcesAccess.ResManager.CallerResourceProvider() ;
		}
	}
}
