/*
 * Holds the values of one named property. It stores a single MetaPropertyValue until a second
 * distinct value is added, then switches to an ArrayList whose first item is the original value.
 * Add skips duplicates. Remove falls back to the single form when one value is left; removing the
 * only value deletes the whole property through the owner's setProperty. Setting Value replaces
 * everything with one value. Changes are reported to the diagram storage singleton.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using System;
using System.Collections;

internal class MetaPropertyList : IDSMetaProperties
{
    private string name;
    /// <summary>
    /// While this is true, values holds the authoritative list, and Count and the indexer read from
    /// it.
    /// </summary>
    private bool multiValued;
    private MetaPropertyValue singleValue;
    private ArrayList values;
    private IDSElement owner;

    public MetaPropertyList(string sName, string sValue, IDSElement owner)
    {
        this.name = sName;
        this.multiValued = false;
        this.singleValue = new MetaPropertyValue(sValue, this);
        this.values = null;
        this.owner = owner;
    }

    /// <summary>
    /// Uses string equality. A null sValue always returns false.
    /// </summary>
    public bool HasValue(string sValue)
    {
        bool flag = false;
        if (sValue != null)
        {
            if (!this.multiValued)
            {
                return sValue.Equals(this.singleValue.Value);
            }
            for (int i = 0; i < this.values.Count; i++)
            {
                MetaPropertyValue value = this[i] as MetaPropertyValue;
                if (sValue.Equals(value.Value))
                {
                    return true;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns null and changes nothing if the value is already present. For example, single "a"
    /// plus Add("b") becomes the list ["a","b"] with Count 2.
    /// </summary>
    public IDSMetaProperty Add(string sValue)
    {
        MetaPropertyValue value = null;
        if (!this.HasValue(sValue))
        {
            value = new MetaPropertyValue(sValue, this);
            if (!this.multiValued)
            {
                this.values = new ArrayList();
                this.multiValued = true;
                this.values.Add(this.singleValue);
            }
            this.values.Add(value);
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.owner, this.owner.IsReference);
        }
        return value;
    }

    /// <summary>
    /// Always installs a new MetaPropertyValue and drops the list, so any value objects handed out
    /// earlier are no longer in it. The owner and its diagram are reported as changed only if the
    /// list was multi-valued or the text differs.
    /// </summary>
    private MetaPropertyValue SetSingleValue(string v)
    {
        bool flag = false;
        if (this.multiValued || (this.values != null))
        {
            flag = true;
        }
        if ((this.singleValue != null) && (this.singleValue.Value != v))
        {
            flag = true;
        }
        this.multiValued = false;
        this.singleValue = new MetaPropertyValue(v, this);
        this.values = null;
        if (flag)
        {
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.owner, this.owner.IsReference);
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.owner.Diagram, false);
        }
        return this.singleValue;
    }

    /// <summary>
    /// In multi-valued form, removing "a" from ["a","b"] leaves the single value "b". In single
    /// form, removing any value deletes the whole property through owner.setProperty(name, null).
    /// </summary>
    public void Remove(IDSMetaProperty objProperty)
    {
        if (this.multiValued)
        {
            int index = this.values.IndexOf(objProperty);
            if (index >= 0)
            {
                this.values.RemoveAt(index);
                if (this.values.Count == 1)
                {
                    this.multiValued = false;
                    this.singleValue = this.values[0] as MetaPropertyValue;
                    this.values = null;
                }
            }
        }
        else if (this.owner != null)
        {
            this.owner.setProperty(this.name, null);
        }
        ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.owner, this.owner.IsReference);
    }

    public string Name =>
        this.name;

    public string Value
    {
        get
        {
            if (this.multiValued)
            {
                return this[0].Value;
            }
            return this.singleValue.Value;
        }
        set
        {
            this.SetSingleValue(value);
        }
    }

    public IDSElement DSElement =>
        this.owner;

    /// <summary>
    /// In single form this is 1 even when the stored value is null.
    /// </summary>
    public int Count =>
        (this.multiValued ? this.values.Count : 1);

    /// <summary>
    /// In single form, index 0 returns the value and any other index returns null. In multi-valued
    /// form, an out-of-range index throws from the ArrayList.
    /// </summary>
    public IDSMetaProperty this[int nIndex]
    {
        get
        {
            MetaPropertyValue value = null;
            if (this.multiValued)
            {
                return (this.values[nIndex] as MetaPropertyValue);
            }
            if (nIndex == 0)
            {
                value = this.singleValue;
            }
            return value;
        }
    }
}
