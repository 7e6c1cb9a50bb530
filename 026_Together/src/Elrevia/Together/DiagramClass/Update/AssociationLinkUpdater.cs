/*
 * Resolves one end of an association link to a diagram element that can take a link, climbing to
 * the containing element when asked and the found shape is not connectable.
 */
using Elrevia.Together.DiagramBasics.Update;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Properties;
namespace Elrevia.Together.DiagramClass.Update
{
    public class AssociationLinkUpdater : LinkUpdater
    {
        /// <summary>
        /// Looks up the element by the reference's ID. With upToContainer, a non-connectable shape
        /// is replaced by its ContainerHolder, one level only. The result is dropped to null when
        /// it lacks a connectable shape. A null reference or an ID with no element also gives null.
        /// </summary>
        protected override IDiagramElement resolveParticipantElement(Reference reference, bool upToContainer)
        {
            if (reference == null) return null;
            IDiagramElement de = Diagram.findDiagramElement(reference.getUniqueName().getID());
            if (de != null && de.Shape != null)
            {
                if (upToContainer && !de.Shape.Connectable)
                {
                    de = de.ContainerHolder;
                }
                if (de != null)
                {
                    if ((de.Shape == null) || !(de.Shape.Connectable))
                    {
                        de = null;
                    }
                }
            }
            return de;
        }
    }
}
