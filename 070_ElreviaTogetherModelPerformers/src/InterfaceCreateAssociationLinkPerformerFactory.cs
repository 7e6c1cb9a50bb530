/*
 * Supplies the performer for association links on interfaces; its creation check always answers
 * false, so link creation is refused whenever that check is consulted.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelPerformers
{
	public class InterfaceCreateAssociationLinkPerformerFactory :PerformerFactory
	{
		public Performer createPerformer()
		{
			return new InterfaceCreateAssociationLinkPerformer();
		}
	}

	public class InterfaceCreateAssociationLinkPerformer : BasicCreateLinkPerformer
	{
		protected override bool DoCanCreate()
		{
			return false;
		}

		protected override void DoCreate()
		{
		}
	}
}
