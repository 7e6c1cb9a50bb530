using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// After an element's name is set, the elements whose properties show it (its children and
	/// the ones DependencyCache holds) are refreshed.
	/// </summary>
	public class PostPropertyRefreshDependantsPerformer : BasicPostPropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			Entity entity = element as Entity;
			if (entity != null)
				PerformerUtils.RefreshDepedantElements(entity);
		}
	}

	/// <summary>
	/// After a move the moved element's qualified name is another: it and the elements that show
	/// it are refreshed.
	/// </summary>
	public class PostMovePerformer : BasicPostMovePerformer
	{
		protected override void PostMove(Entity movedEntity, string oldUin, Entity oldParent, Reference parentReference)
		{
			if (movedEntity != null)
				PerformerUtils.RefreshDepedantElements(movedEntity);
		}
	}

	/// <summary>
	/// After an element's unique name changes, the diagram elements that show it take the new one
	/// as their origin and the design storage's references to it are rewritten (057's DSUtils);
	/// after a reference's origin changes its design element takes the new origin.
	/// </summary>
	public class PostUniqueNameChangePerformer : BasicPostUniqueNameChangePerformer
	{
		protected override void PostUniqueNameChanged(Entity element, string newPuin, string oldPuin)
		{
			if (DesignModelAccess.Model == null)
				return;
			// The matches are collected first and changed afterwards, as their origin is the key.
			ArrayList diagramElements = new ArrayList();
			foreach (string uid in DesignModelAccess.Model.FindReferencesByOrigin(oldPuin))
			{
				IDSElement diagramElement = DesignModelAccess.Model.FindByUid(uid);
				if (diagramElement != null)
					diagramElements.Add(diagramElement);
			}
			foreach (IDSElement diagramElement in diagramElements)
				diagramElement.OriginUid = newPuin;
			DSUtils.ReplaceReferences(oldPuin, newPuin);
		}

		protected override void PostOriginUniqueNameChanged(Reference reference, string newOriginEntityUin)
		{
			if (DesignModelAccess.Model == null)
				return;
			IDSElement dsElement = DesignModelAccess.Model.FindById(reference.getUniqueName().getID());
			if (dsElement != null)
				dsElement.OriginUid = DSUtils.UinHelper.getUid(newOriginEntityUin);
		}
	}
}
