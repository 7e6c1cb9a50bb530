namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    /// <summary>
    /// mt:AssociationClassLinkAspect, mt:AssociationClassConnectorAspect,
    /// mt:sc:AssociationClassLinkAspect, mt:sc:AssociationClassConnectorAspect,
    /// mt:design:ImplementationLink, mt:sc:ImplementationLink,
    /// mt:design:GeneralizationLink, mt:sc:GeneralizationLink,
    /// mt:design:AssociationLink, mt:sc:AssociationLink
    /// </summary>
    public interface Link
    {
        /// <summary>
        /// return a Client/Class(-1) or Class(1)/ClassDiagram(0)
        /// </summary>
        Element Source
        {get;}

        /// <summary>
        /// return a Supplier/Interface(-1) or Interface(1)/ClassDiagram(0)
        /// </summary>
        Element Destination
        {get;}

        /// <summary>
        /// Participants are passed as Entity, while Source and Destination return Element.
        /// </summary>
        bool canSetParticipants(Entity source, Entity dest);

        /// <summary>
        /// Returns bool, so setting the participants can report failure. canSetParticipants takes
        /// the same pair.
        /// </summary>
        bool setParticipants(Entity source, Entity dest);
    }
}
