/*
 * One value of a property, linked to the MetaPropertyList that supplies its name and its owning
 * element for change reporting. Setting a non-null value updates it in place and registers the
 * element as changed. Setting null removes this value from its list.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;

internal class MetaPropertyValue : IDSMetaProperty
{
    private string propertyValue;
    private MetaPropertyList owner;

    public MetaPropertyValue(string sValue, MetaPropertyList source)
    {
        this.propertyValue = sValue;
        this.owner = source;
    }

    public string Name =>
        this.owner.Name;

    public string Value
    {
        get
        {
            return this.propertyValue;
        }
        // Null is a removal request. Remove drops this value, or the whole property if it is the
        // only one.
        set
        {
            if (value != null)
            {
                this.propertyValue = value;
                ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.Owner.DSElement, this.Owner.DSElement.IsReference);
            }
            else
            {
                this.owner.Remove(this);
            }
        }
    }

    public IDSMetaProperties Owner =>
        this.owner;
}
