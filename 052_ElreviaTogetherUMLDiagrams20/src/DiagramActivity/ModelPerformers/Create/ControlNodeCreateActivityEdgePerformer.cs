using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Create 
{
	internal class ControlNodeCreateActivityEdgePerformer : DMCreateLinkPerformer
	{
		public ControlNodeCreateActivityEdgePerformer()
		{
		}

		/// <summary>
		/// Creation inside an Action20 is always allowed after the base check. Otherwise the ends
		/// are checked against the control node limits.
		/// </summary>
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{

			bool ret = false;
			if (base.CanCreate(parent, childMetaclass, template, source, destination))
			{
			        // This is created for creates inside action by drag&drop
				if (parent.getUniqueName().getMetaclass() == "Action20")
				{
					ret = true;
				}
				else
				{
					// This is created for resource based create. This means create is performed from OWTC drag&drop. Always we need to check
					// for source becaose there if unlimited autoconnect set then wrong no participant strucyres may occurs.

					// if we want to create crate empty link then source is activity participant
					bool hasSource = true;
					
					// Not always we want to check for source participancy. When we create connections from Diagram buttons usually it's set explicit
					// that there is not source participant: the value of performer is null. In this case we just need destination and 
					if (template != null)
					{
						// A template whose setParticipant flag is true means there is no source
						// participant yet. Only the destination is validated then. A non-bool
						// value keeps the source check.
						object participating = template.getObjectPropertyValue("setParticipant");
						if (participating is bool)
							hasSource = ! ((bool)participating);
					}
					
					ret = ControlNodeUtils.ValidateActivityEdgeMetaclass(hasSource ? source : null, destination, childMetaclass);

				}
			}
			return ret;
		}
	}
}
