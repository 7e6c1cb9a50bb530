/*
 * Creates an activity node whose membership in a partition is recorded as a link, not as
 * containment. GetRealParent and ResolveParentReference move the model and diagram parent from a
 * target partition up to its enclosing Activity20. CreateEntity then links the new element to the
 * partitions listed in the context, or else to the drop-target partition.
 * ShouldLinkPartitionToCreatedElement is the test all three share.
 */
using System.Collections;
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Actions;

using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Actions
{
	/// <summary>
	/// Base representation of CreateActivityNodeAction.
	/// </summary>
	internal class CreateActivityChildNodeAction: BaseCreateNodeAction
	{
		/// <summary>
		/// Context parameter key. When its value is an IList of int element ids, those partitions
		/// are linked to the new element instead of the drop target.
		/// </summary>
		public const string PARTITION_REFERENCES_IDS = "partition_references_ids";

		public CreateActivityChildNodeAction(ActionInitializer initializer, string metaclassToCreate)
			: base(initializer, metaclassToCreate)
		{
		}

		protected override Entity CreateEntity(Entity parent, string metaclass, Entity template, IActionContext context)
		{
			try
			{
				Entity createdEntity = base.CreateEntity(parent, metaclass, template, context);

				IList prnts = context.GetParameter(PARTITION_REFERENCES_IDS) as IList;
				if (prnts != null)
				{
					// Each id is looked up in the model, and ids that don't resolve to a Reference
					// are skipped.
					foreach (int id in prnts)
					{
						Reference ref_prn = ModelAccess.getInstance().findElement(id) as Reference;
						if (ref_prn != null)
						{
							ActivityUtils.Model.LinkPartitionToElement(ref_prn.getEntity(), createdEntity);
						}
					}
				}
				else if (createdEntity != null && ShouldLinkPartitionToCreatedElement(context))
				{
					Entity realSource = GetRealSubject(context);
					ActivityUtils.Model.LinkPartitionToElement(realSource, createdEntity);
				}

				return createdEntity;
			}
			catch (VetoException)
			{
			}
			// A veto during creation is swallowed, so the caller gets null instead of an
			// exception.
			return null;    
		}

		protected override Entity GetRealParent(IActionContext context)
		{
			Entity realSource = base.GetRealSubject(context);
			if (realSource == null)
				return null;

			Entity realParent = realSource;
			if (ShouldLinkPartitionToCreatedElement(context))
			{
				// Partitions own only nested partitions, so the node is created under the
				// Activity20 that encloses the partition.
				realParent = ModelSearchHelper.FindParentByMetaclass(realSource, "Activity20");
			}
			return realParent;
		}

		protected override Reference ResolveParentReference(IActionContext context, ref bool skipLocation)
		{
			if (ShouldLinkPartitionToCreatedElement(context))
			{
				Reference reference = context.Subject as Reference;
				if (reference != null)
					reference = ModelSearchHelper.FindParentReferenceByMetaclass(reference, "Activity20");
				return reference;
			}
			return base.ResolveParentReference(context, ref skipLocation);
		}

		/// <summary>
		/// True only when the drop target is an ActivityPartition and the element being made is not
		/// itself a partition. A partition dropped on a partition stays an ordinary child.
		/// </summary>
		private bool ShouldLinkPartitionToCreatedElement(IActionContext c)
		{
			Entity realSource = this.GetRealSubject(c);
			if (realSource == null)
				return false;

			// we should link partition only if drop target of create action is other partition
			if ("ActivityPartition" == realSource.getMetaInfo().TheRegistrationClass &&
				"ActivityPartition" != this.ElementRegistrationClass)
				return true;
			return false;
		}
	}
}
