/*
 * Resolves a dependency link's end: references to an "Operation" are resolved locally by ID, with
 * one optional climb to the container and a connectability check, while every other metaclass goes
 * to the inherited LinkUpdater logic.
 */
using Elrevia.Together.DiagramBasics.Update;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Properties;

namespace Elrevia.Together.DiagramClass.Update
{
    public class DependencyLinkUpdater : LinkUpdater
    {

        protected override IDiagramElement resolveParticipantElement(Reference reference, bool upToContainer)
        {
            if (reference == null) return null;
            IDiagramElement de = null;
            // Calling Equals on the literal means a null metaclass simply takes the base path.
            if ("Operation".Equals(reference.getUniqueName().getMetaclass()))
            {
                de = Diagram.findDiagramElement(reference.getUniqueName().getID());
                if (de != null && de.Shape != null)
                {
                    // The climb goes up one level only; if the holder is not connectable either,
                    // the end resolves to null below.
                    if (upToContainer && !de.Shape.Connectable)
                    {
                        de = de.ContainerHolder;
                    }
                    if (de != null && ((de.Shape == null) || !(de.Shape.Connectable)))
                    {
                        de = null;
                    }
                }
            }
            else
            {
                de = base.resolveParticipantElement(reference, upToContainer);
            }
            return de;
        }
    }
}
