/*
 * Rewires the two ends of an association link that is being pasted; the factory above hands out a
 * fresh performer on each request. ResolveLinkParticipants reads the old link's parent id, the
 * supplier id and the id of the client's parent. It then picks new ids through
 * Buffer.getCreatedId, where a result of zero or below is taken to mean that no pasted copy
 * exists. An end that was not copied either moves to the new parent or keeps its original id.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.DiagramClass.ModelPerformers {

/**
 * Factory class of <CODE>AssociationLinkPastePerformer</CODE>.
 */
public class AssociationLinkPastePerformerFactory : PerformerFactory {
    //
    // Implements abstract methods
    //

    /**
     * Create an <CODE>AssociationLinkPastePerformer</CODE> object.
     * @override
     * @return Performer
     */
    public Performer createPerformer() {
        return new AssociationLinkPastePerformer();
    }
}
/**
 * Performer for pasting a AssociationLink.
 */
public class AssociationLinkPastePerformer : BasicPasteLinkPerformer {
    //
    // Implements abstract methods
    //

    protected override void ResolveLinkParticipants(Entity oldChild,
            int newParentId, ref int newClientId, ref int newSupplierId) {

        int parentId = ((Element)oldChild.getParent()).getUniqueName().getID();
        int clientId = GetParticipantId(oldChild, "Client");
        int supplierId = GetParticipantId(oldChild, "Supplier");
        Element client = ModelAccess.getInstance().findElement(clientId);
        // -1 marks a client that cannot be found or that has no parent.
        int clientParentId = -1;
        if (client != null) {
            Element clientParent = client.getParent();
            if (clientParent != null) {
                clientParentId = clientParent.getUniqueName().getID();
            }
        }
        // When both ends sit on the link's parent, each end maps to its pasted copy if one exists.
        // Each end otherwise falls back to the new parent.
        if (supplierId == parentId && clientParentId == parentId) {
            // Both lookups use the same id here, because both ids equal parentId. If parent 10 was
            // pasted as 25, each end gets 25. If 10 has no copy, each end gets newParentId.
            newClientId = Buffer.getCreatedId(clientParentId);
            if (newClientId <= 0) {
                newClientId = newParentId;
            }
            newSupplierId = Buffer.getCreatedId(supplierId);
            if (newSupplierId <= 0) {
                newSupplierId = newParentId;
            }
        } else {
            // Example: the link is under 10, the client's parent is 10 and the supplier is 12, and
            // neither is copied. The client end goes to newParentId and the supplier keeps 12, so
            // the pasted link still points at the original supplier.
            newClientId = Buffer.getCreatedId(clientParentId);
            if (newClientId <= 0) {
                if (clientParentId == parentId) {
                    newClientId = newParentId;
                } else {
                    newClientId = clientParentId;
                }
            }
            newSupplierId = Buffer.getCreatedId(supplierId);
            if (newSupplierId <= 0) {
                if (supplierId == parentId) {
                    newSupplierId = newParentId;
                } else {
                    newSupplierId = supplierId;
                }
            }
        }
    }
}
}
