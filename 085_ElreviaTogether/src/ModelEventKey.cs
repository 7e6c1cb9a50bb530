/*
 * Identifies a model event by its change kind and the ID of the element involved. It stores the ID
 * rather than the element, and GetElement looks the element up again through the ModelAccess
 * singleton on each call. Equals defers to IsSameEvent, and the hash is the sum of the kind's hash
 * and the ID's hash.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

internal partial class ModelEventKey {
    private int elementId;
    private object additionalData;

    public ModelEventKey(ChangeKind enType, Element element) : this(enType, element, null) {
    }

    public ModelEventKey(ChangeKind enType, Element element, object additionalData) {
        this.eventType = enType;
        // A null element leaves elementId at its default of 0.
        if (element != null) {
            this.elementId = element.getUniqueName().getID();
        }
        this.additionalData = additionalData;
    }

    public ChangeKind GetEventType() {
        return this.eventType;
    }

    public Element GetElement() {
        return ModelAccess.getInstance().findElement(this.elementId);
    }

    public object GetAdditionalData() {
        return this.additionalData;
    }

    public override bool Equals(System.Object obj) {
        return ((obj is ModelEventKey) && (this.IsSameEvent((ModelEventKey) obj)));
    }

    public override int GetHashCode() {
        return this.eventType.GetHashCode() + this.elementId.GetHashCode();
    }
}
