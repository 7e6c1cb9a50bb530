/*
 * Keeps design-side diagram storage in step with unique-name changes. When an entity is renamed,
 * every diagram element whose origin is the old name is pointed at the new name, and DSUtils then
 * replaces the remaining references from old to new. When only a reference's origin changes, the
 * single design element with that reference's ID gets the uid derived from the new origin uin.
 */
using System;
using System.Collections.Generic;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Lookup;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class PostUniqueNameChangePerformer : BasicPostUniqueNameChangePerformer
	{
		protected override void PostUniqueNameChanged(Entity element, string newPuin, string oldPuin)
		{
			System.Collections.IList diagramElements = new System.Collections.ArrayList();

			// All matches are gathered into a list before any origin is changed, so setOriginUid
			// never runs while the storage enumerator is still live.
			System.Collections.IEnumerator enumerator = DSDiagramStorageAccess.getInstance().FindReferencesByOrigin(oldPuin);

			while(enumerator.MoveNext())
			{
				IDSDiagramElement diagramElement = DSDiagramStorageAccess.getInstance().FindByUid(enumerator.Current as String) as IDSDiagramElement;

				if(diagramElement != null)
				{
					diagramElements.Add(diagramElement);
				}
			}

			foreach(object iterator in diagramElements)
			{
				IDSDiagramElement diagramElement = iterator as IDSDiagramElement;

				if(diagramElement != null)
				{
					diagramElement.setOriginUid(newPuin);
				}
			}

			// Runs after the origins are updated; it is given the full puins, unlike
			// PostOriginUniqueNameChanged, which converts its uin with UinHelper.getUid.
			DSUtils.ReplaceReferences(oldPuin, newPuin);
		}

		protected override void PostOriginUniqueNameChanged(Reference reference, string newOriginEntityUin)
		{
			IDSElement dsElement = DSDiagramStorageAccess.getInstance().FindById(reference.getUniqueName().getID());

			if(dsElement != null)
			{
				dsElement.setOriginUid(Elrevia.Together.DesignModel.DSModel.DSUtils.UinHelper.getUid(newOriginEntityUin));
			}
		}
	}
}
