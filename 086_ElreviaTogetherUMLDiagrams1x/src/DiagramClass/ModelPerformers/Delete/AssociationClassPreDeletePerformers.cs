using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete
{
	/// <summary>
	/// Before an association class is deleted, its other half (the link aspect its connector points
	/// to, ClassUtils.CollectAssociationClass) is deleted too: neither half stands alone. Written
	/// from its callers (the class model provider) and 026's PostAssociationClassNamePropertyPerformer,
	/// which keeps the two halves' names in step.
	/// </summary>
	public class AssociationClassPreDeletePerformer : BasicPreDeletePerformer
	{
		protected override void PreDelete(Entity entity)
		{
			if (entity != null)
				DeleteOtherHalf(entity, ClassUtils.CollectAssociationClass(entity).LinkAspect);
		}

		/// <summary>
		/// Deletes the other half unless it is gone or its own deletion is what runs now (deleting
		/// one half deletes the other, whose pre-delete would come back to the first).
		/// </summary>
		protected static void DeleteOtherHalf(Entity entity, Entity otherHalf)
		{
			if (otherHalf == null || otherHalf == entity || otherHalf.isDeleted() || deleting.Contains(otherHalf))
				return;
			deleting.Add(entity);
			try
			{
				otherHalf.delete();
			}
			catch (VetoException)
			{
			}
			finally
			{
				deleting.Remove(entity);
			}
		}

		private static readonly ArrayList deleting = new ArrayList();
	}

	/// <summary>
	/// Before an association class's link aspect is deleted, its class is deleted too (see
	/// AssociationClassPreDeletePerformer).
	/// </summary>
	public class AssociationClassLinkAspectPreDeletePerformer : AssociationClassPreDeletePerformer
	{
		protected override void PreDelete(Entity entity)
		{
			if (entity != null)
				DeleteOtherHalf(entity, ClassUtils.CollectAssociationClass(entity).Class);
		}
	}

	/// <summary>
	/// Before an association class's connector is deleted, the link aspect it points to loses the
	/// @associationAsClass mark (the class's uin) that AssociationClassConnectorLinkPostSetParticipantsPerformer
	/// gave it.
	/// </summary>
	public class AssociationClassConnectorLinkPreDeletePerformer : BasicPreDeletePerformer
	{
		protected override void PreDelete(Entity entity)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Link connector = entity as Elrevia.Together.OpenAPI3.Model.Elements.Link;
			if (connector == null || connector.Source == null || connector.Destination == null)
				return;
			PropertyMap linkAspect = (PropertyMap)connector.Destination;
			if (linkAspect.getPropertyValue(ASSOCIATION_AS_CLASS) != connector.Source.getUniqueName().getUin())
				return;
			try
			{
				linkAspect.setPropertyValue(ASSOCIATION_AS_CLASS, null);
			}
			catch (VetoException)
			{
			}
		}

		private const string ASSOCIATION_AS_CLASS = "@associationAsClass";
	}
}
