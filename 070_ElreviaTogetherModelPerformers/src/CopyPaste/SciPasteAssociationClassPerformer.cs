using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    /// <summary>
    /// Pastes an AssociationClass in model.
    /// </summary>
    public class SciPasteAssociationClassPerformer : SciPasteNodePerformer
    {
        /// <summary>
        /// Overriden in order to break the association if the moved AssociationClass is
        /// contained elsewhere than a corresponding associated class declaration.
        /// </summary>
        /// <param name="element">The AssociationClass to be moved.</param>
        /// <param name="container">The new container for moved AssociationClass. This is updated
        /// to correspond to real model/code container.</param>
        /// <param name="template">Entity envelope used to hold properly AssociationClass settings.
        /// For undo usage.</param>
        /// <returns>null in case the move failed, a unique name descriptor otherwise.</returns>
        protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
        {
            UniqueNameDescriptor descriptor = null;
            try
            {
                // The container as it was before it is mapped to the real code container; it is
                // handed to PostMoveElement as the target.
                Entity oldContainer = container;
                Entity entity = ModelSearchHelper.GetEntity(element);
                if (entity != null)
                {
                    // Holds the destination of the connector aspect, if there is one, so its
                    // SciElement property can be updated to the moved code element.
                    Entity container2 = null;
                    EntityEnumeration children = ((Container)entity).children();
                    while (children.hasMoreElements())
                    {
                        Entity linkEntity = children.next();
                        if (linkEntity.getUniqueName().getMetaclass() == "AssociationClassConnectorAspect")
                        {
                            container2 = ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)linkEntity).Destination as Entity;
                            // Only the first connector aspect is taken.
                            break;
                        }
                    }
                    // basic move operation
                    SciContainer sciContainer = GetSciContainer(container, element);
                    // Each failed lookup returns the still-null descriptor, which tells the caller
                    // the move failed.
                    if (sciContainer == null)
                    {
                        return descriptor;
                    }
                    // The ref container is replaced with the model container that matches the code
                    // container.
                    container = GetEntityContainer(sciContainer as SciObject, container);
                    SciElement elementCode = SciUtils.FindCodeElement(element);
                    if (elementCode == null)
                    {
                        return descriptor;
                    }
                    SciElement sciElement = this.MoveSciElement(sciContainer, elementCode);
                    if (sciElement == null)
                    {
                        return descriptor;
                    }
                    // This runs only after the code element has moved, so the connector never
                    // points at a missing SciElement.
                    if (container2 != null)
                    {
                        container2.setObjectPropertyValue("SciElement", sciElement);
                    }
                    this.BindSciObject(element, sciElement);

                    descriptor = this.CreateUniqueNameDescriptor(sciElement, element, container);

                    PostMoveElement(element, entity, container, oldContainer, template, descriptor);
                }
            }
            catch (Exception exception)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", this, exception);
            }
            return descriptor;
        }
    }
}
