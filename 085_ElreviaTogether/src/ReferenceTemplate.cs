/*
 * A ReferenceLink built without a registry item that keeps its property values in its own
 * Hashtable and compares by identity. Any non-null property name can be set, and names that were
 * never set read back as null. setPropertyValue always returns null rather than a Property.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

internal class ReferenceTemplate : ReferenceLink {

    private Hashtable properties;

    public ReferenceTemplate(ExtendedModelAccess objModel) : base( objModel) {
        properties = new Hashtable();
    }

    /**
     * Returns the PropertyValue of the Property.
     * @param propertyName a Property's name
     * @return The Property's value
     */
    public override String getPropertyValue(System.String propertyName) {
        return (String) properties[propertyName];
    }

    public override bool canSetPropertyValue(String propertyName, String propertyValue) {
        return (propertyName != null);
    }

    public override Property setPropertyValue(String propertyName, String propertyValue) {
        if (canSetPropertyValue(propertyName, propertyValue)) {
            // A null name is refused without error. A null value is stored and then reads back
            // like an unset name, but hasProperty still reports it as present.
            properties[propertyName] = propertyValue;
        }
        return null;
    }

    public override bool hasProperty(System.String propertyName) {
        return properties.ContainsKey(propertyName);
    }

    public override int GetHashCode() {
        return properties.GetHashCode();
    }

    public override bool Equals(System.Object obj) {
        return ReferenceEquals(this, obj);
    }

    public override String ToString() {
        return "Reference template";
    }

}
