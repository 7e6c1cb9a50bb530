/*
 * Constants describing the Comment metaclass: its name, a string note-text property, one
 * aggregation of note links and two parent types. Private nested subclasses fix the constructor
 * arguments, and the public nested classes expose one shared instance of each as static readonly
 * fields.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class Comment
	{
		public const string METACLASS = "Comment";
		public const string NOTE_TEXT = "@body";

		#region Nested type: NOTE_TEXTPropertyData

		private class NOTE_TEXTPropertyData : PropertyData
		{
			internal NOTE_TEXTPropertyData()
				: base(NOTE_TEXT, TYPE, false, false, "null", false)
			{
			}
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
		}

		#endregion

		#region Nested type: properties

		public class properties
		{
			public static readonly PropertyData NOTE_TEXT = new NOTE_TEXTPropertyData();
		}

		#endregion

		#region Nested type: OWNEDNOTELINKAggregationData

		private class OWNEDNOTELINKAggregationData : ProviderAggregationData
		{
			/// <summary>
			/// "Note Link" matches NoteLink.METACLASS and is the aggregated metaclass;
			/// "ownedNoteLink" is the aggregation name.
			/// </summary>
			internal OWNEDNOTELINKAggregationData()
				: base("Note Link", "ownedNoteLink")
			{
			}
		}

		#endregion

		#region Nested type: aggregations

		public class aggregations
		{
			public static readonly ProviderAggregationData OWNED_NOTE_LINK = new OWNEDNOTELINKAggregationData();
		}

		#endregion

		#region Nested type: associations

		public class associations
		{
		}

		#endregion

		#region Nested type: generalizations

		public class generalizations
		{
			public static readonly System.Type TogetherNode = typeof (TogetherNode);
			public static readonly System.Type TopLevelElement = typeof (TopLevelElement);
		}

		#endregion
	}
}
