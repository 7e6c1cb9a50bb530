/*
 * Pastes a diagram and places it as a shortcut in the target reference collection. PastePerformer,
 * the shared base, re-pastes each Dependency Link child of a pasted element under its copy,
 * skipping links that SciUtils marks as automatic, and then runs the base post-paste step.
 * ClassDiagramPastePerformer.DoPaste pastes the diagram element and adds it as a shortcut through
 * AddAsShortCut. It positions that shortcut only when the buffer holds a copy, and creates
 * shortcuts from the original diagram only when it does not.
 */
using System;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.DiagramClass.ModelPerformers {

/**
 * Factory class of <CODE>ClassDiagramPastePerformer</CODE>.
 */
public class ClassDiagramPastePerformerFactory : PerformerFactory {
    /**
     * Create a <CODE>ClassDiagramPastePerformer</CODE> object.
     * @override
     * @return Performer
     */
    public Performer createPerformer() {
        return new ClassDiagramPastePerformer();
    }
}
public class PastePerformer : SciPastePerformer {
	protected override void PostPasteElement(Entity oldEntity, Entity newEntity) {
		EntityEnumeration childEntities = oldEntity.childEntities();
		while (childEntities.hasMoreElements()) {
			Entity child = (Entity)childEntities.next();
			if ("Dependency Link".Equals(child.getUniqueName().getMetaclass()) &&
				!SciUtils.IsAutoDependencyLink(child)) {
					ModelAccess.getInstance().getModelClipboard().Paste(newEntity, child, null);
			}
		}
		base.PostPasteElement(oldEntity, newEntity);
	}
}

/**
 * Performer for pasting an ClassDiagram.
 */
public class ClassDiagramPastePerformer : PastePerformer {
    protected override bool DoPaste() {
        bool bRet = false;
		Entity originalDiagram = this.GetEntity(this.Subject);
		if (originalDiagram != null) {
			Entity newDiagram = this.PasteElement(originalDiagram);
			if (newDiagram != null) {
                ReferenceCollection baseCollection = NewReferenceCollection;

                Reference newReference = this.AddAsShortCut(
                    baseCollection, newDiagram);
                //set a new location for the new diagram only when it was
                //copied and added to a reference collection
                if (this.Buffer.IsCopied && newReference != null) {
                    this.SetElementLocation(newReference);
                }

				// This step runs whether or not the shortcut was added. DoPaste reports success as
				// soon as the diagram element itself was pasted.
				if (!this.Buffer.IsCopied) {
					this.CreateShortcuts(newDiagram, originalDiagram);
				}
				bRet = true;
			}
		}
        return bRet;
    }

    /// <summary>
    /// Returns null when either argument is null or when the collection refuses a shortcut to the
    /// element, so callers must check the result before using it.
    /// </summary>
    private Reference AddAsShortCut(ReferenceCollection baseCollection,
        Entity objElement) {
            Reference shortCut = null;
            if (baseCollection != null && objElement != null) {
                Reference t = ModelAccess.getInstance().createReferenceTemplate();
                t.setPropertyValue("Shortcut",
                    Boolean.TrueString );
                if (baseCollection.canAddReference(objElement, t)) {
                    shortCut = baseCollection.addReference(objElement, t);
                }
            }
            return shortCut;
        }
}
}
