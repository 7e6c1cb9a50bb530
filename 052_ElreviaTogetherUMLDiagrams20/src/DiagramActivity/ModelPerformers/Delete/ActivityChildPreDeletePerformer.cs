/*
 * Runs before an activity element is deleted to keep partition membership links consistent.
 * Deleting a partition nested in another partition re-links the members of it and its
 * subpartitions to the parent partition. Deleting any non-partition element deletes the links
 * FindLinksFromAssociatedPartitions returns for it. A partition whose parent is not a partition
 * gets no extra handling.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3;

using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Delete
{
	class ActivityChildPreDeletePerformer : BasicPreDeletePerformer
	{
		protected override void PreDelete(Entity entity)
		{
			string metaclass = entity.getMetaInfo().TheRegistrationClass;

			if ("ActivityPartition" == metaclass)
			{
				Entity parentPartition = entity.getParent();
				if ("ActivityPartition" == parentPartition.getMetaInfo().TheRegistrationClass)
				{
					Entity[] partitionLinks = ActivityUtils.Model.GetLinksFromPartitionAndSubpartitions(entity);
					foreach (Entity child in partitionLinks)
					{
						// Each link's destination is the member element. Elements already marked
						// deleted are not re-linked.
						Entity elementInPartition = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)child).Destination as Entity;
						if (elementInPartition != null && ! elementInPartition.isDeleted())
							ActivityUtils.Model.LinkPartitionToElement(parentPartition, elementInPartition);
					}
				}
			}
			else
			{
				Entity[] containedNodeLinks = ActivityUtils.Model.FindLinksFromAssociatedPartitions(entity);
				foreach (Entity e in containedNodeLinks)
				{
					e.delete();
				}
			}
		}
	}
}
