/*
 * Base for stored diagrams and their elements. It keeps identity data (a uid, a numeric id where
 * -1 means unresolved, and an origin uid that marks a reference), a child list, and a table
 * mapping each property name to its MetaPropertyList. setProperty and addProperty report changes
 * to the diagram storage singleton for both the element and its diagram. "ReadOnly" is never
 * stored; it is computed from the diagram's file state. Delete calls the subclass's DoDelete and,
 * only on success, fires Deleted and registers the deletion. PropertyEnumerator flattens
 * multi-valued properties into one sequence of name/value pairs.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.DesignModel.DSModel.Impl;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal abstract class DiagramElementBase : IDSElement
{
    /// <summary>
    /// Called by Delete after DoDelete succeeds. StoredDiagram attaches its OnElementDeleted
    /// handler here.
    /// </summary>
    public ElementChangeHandler Deleted = null;
    /// <summary>
    /// Raised by setId on every call, even when the id is unchanged.
    /// </summary>
    public ElementNotifyHandler IdChanged = null;
    private StoredDiagram diagram;
    private int id;
    /// <summary>
    /// Maps each property name to a MetaPropertyList. A name without a value has no entry at all,
    /// so lookups return null.
    /// </summary>
    private Hashtable properties;
    private bool isReference;
    private bool isLink;
    private bool isShortcut;
    private string uid;
    /// <summary>
    /// Assigned only through setOriginUid, which also sets isReference to true.
    /// </summary>
    private string originUid = null;
    private ArrayList children = new ArrayList();

    /// <summary>
    /// Passes -1 as the id, so elements built this way start out unresolved.
    /// </summary>
    protected DiagramElementBase(StoredDiagram owner, string uid, string originUid, bool isLink, bool isReference) : this(owner, uid, -1, originUid, isLink, isReference)
    {
    }

    protected DiagramElementBase(StoredDiagram owner, string uid, int nID, string originUid, bool isLink, bool isReference)
    {
        this.diagram = owner;
        this.isLink = isLink;
        this.isReference = isReference;
        this.isShortcut = false;
        this.uid = (uid != null) ? uid : UinHelper.createUid(this);
        // When an origin uid is given, setOriginUid forces isReference to true whatever the
        // isReference argument says, pairs the origin with the uid in storage's _8(), and
        // registers a change. All of this happens before the id is assigned.
        if (originUid != null)
        {
            this.setOriginUid(originUid);
        }
        this.id = nID;
        this.properties = new Hashtable();
    }

    public bool IsShortcut
    {
        get
        {
            return this.isShortcut;
        }
        set
        {
            this.isShortcut = value;
        }
    }

    /// <summary>
    /// True only when sValue is non-null and not already among sName's values. For example, with
    /// values {"a","b"}: "b" gives false and "c" gives true. When sName has no entry, any non-null
    /// value gives true.
    /// </summary>
    public bool CanAddProperty(string sName, string sValue)
    {
        bool flag = false;
        if (sValue != null)
        {
            MetaPropertyList list = this.properties[sName] as MetaPropertyList;
            flag = (list == null) || !list.HasValue(sValue);
        }
        return flag;
    }

    public IEnumerator GetChildElements() =>
        this.GetChildren().GetEnumerator();

    public IEnumerator GetProperties(string sPropertyName)
    {
        ArrayList list = new ArrayList();
        // ReadOnly is built on demand as a one-value list from getProperty, so its value is either
        // "True" or null.
        if ("ReadOnly".Equals(sPropertyName))
        {
            list.Add(new MetaPropertyList("ReadOnly", this.getProperty("ReadOnly"), this)[0]);
        }
        else
        {
            MetaPropertyList values = this.properties[sPropertyName] as MetaPropertyList;
            if (values != null)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    list.Add(values[i]);
                }
            }
        }
        return list.GetEnumerator();
    }

    /// <summary>
    /// Lists every value of every stored property in hashtable order, then appends the computed
    /// ReadOnly value as the last item.
    /// </summary>
    public IEnumerator GetProperties()
    {
        ArrayList list = new ArrayList();
        IDictionaryEnumerator enumerator = this.properties.GetEnumerator();
        while (enumerator.MoveNext())
        {
            MetaPropertyList values = enumerator.Value as MetaPropertyList;
            int index = 0;
            while (index < values.Count)
            {
                list.Add(values[index]);
                index++;
            }
        }
        MetaPropertyList readOnly = new MetaPropertyList("ReadOnly", this.getProperty("ReadOnly"), this);
        list.Add(readOnly[0]);
        return list.GetEnumerator();
    }

    /// <summary>
    /// Unlike GetProperties, this yields name/value string pairs and leaves out ReadOnly.
    /// </summary>
    public IDictionaryEnumerator getProperties() =>
        new PropertyEnumerator(this.properties);

    public virtual void AddChild(StoredDiagramElement element)
    {
        this.children.Add(element);
    }

    public virtual void RemoveChild(StoredDiagramElement element)
    {
        this.children.Remove(element);
    }

    public virtual void ClearProperties()
    {
        this.properties.Clear();
    }

    public virtual string getUid() =>
        this.uid;

    public string getOriginUid() =>
        this.originUid;

    /// <summary>
    /// Deleted handlers and registerDeleted run only when DoDelete returns true.
    /// </summary>
    public bool Delete()
    {
        bool flag = this.DoDelete();
        if (flag)
        {
            if (this.Deleted != null)
            {
                this.Deleted(this);
            }
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerDeleted(this);
        }
        return flag;
    }

    /// <summary>
    /// Works depth-first. Each child unlinks its own subtree before its uid is passed to storage's
    /// _7()._3. The child list is then cleared and the diagram pointer set to null. For a
    /// reference, its origin/uid pair is also removed from _8().
    /// </summary>
    public virtual void Unlink()
    {
        IEnumerator enumerator = this.GetChildren().GetEnumerator();
        while (enumerator.MoveNext())
        {
            DiagramElementBase current = enumerator.Current as DiagramElementBase;
            if (current != null)
            {
                current.Unlink();
                DSDiagramStorageImpl._1()._7()._3(current.getUid());
            }
        }
        this.GetChildren().Clear();
        this.diagram = null;
        if (this.IsReference)
        {
            DSDiagramStorageImpl._1()._8().remove(this.getOriginUid(), this.getUid());
        }
    }

    protected abstract bool DoDelete();

    public void setUid(string uid)
    {
        this.uid = uid;
    }

    /// <summary>
    /// IdChanged fires on every call, including one that repeats the current id.
    /// </summary>
    public void setId(int nNewId)
    {
        this.id = nNewId;
        if (this.IdChanged != null)
        {
            this.IdChanged(this);
        }
    }

    /// <summary>
    /// Removes the previous origin/uid pair before adding the new one. On the first call the
    /// previous origin is still null.
    /// </summary>
    public void setOriginUid(string originUid)
    {
        DSDiagramStorageImpl._1()._8().remove(this.originUid, this.getUid());
        this.originUid = originUid;
        this.isReference = true;
        DSDiagramStorageImpl._1()._8().add(originUid, this.getUid());
        ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this, true);
    }

    /// <summary>
    /// For "ReadOnly", a diagram asks itself and an element asks its Diagram; the result is
    /// TrueString or null, never "False". For any other name, a multi-valued property returns its
    /// first value.
    /// </summary>
    public string getProperty(string sName)
    {
        string sValue = null;
        if ("ReadOnly".Equals(sName))
        {
            bool readOnly = (this is IDSDiagram) ? ((IDSDiagram) this).IsReadonly : this.Diagram.IsReadonly;
            return (readOnly ? bool.TrueString : null);
        }
        MetaPropertyList list = this.properties[sName] as MetaPropertyList;
        if (list != null)
        {
            sValue = list.Value;
        }
        return sValue;
    }

    /// <summary>
    /// A null value removes the whole list. A non-null value on an existing name replaces every
    /// value with one through MetaPropertyList.Value, which does its own change reporting. The
    /// reports below therefore run only when a name is added, or when an existing name is removed.
    /// </summary>
    public virtual void setProperty(string sName, string sValue)
    {
        bool flag = false;
        if (sValue == null)
        {
            if (this.properties[sName] != null)
            {
                flag = true;
            }
            this.properties.Remove(sName);
        }
        else
        {
            MetaPropertyList list = this.properties[sName] as MetaPropertyList;
            if (list == null)
            {
                list = new MetaPropertyList(sName, sValue, this);
                this.properties[sName] = list;
                flag = true;
            }
            else
            {
                list.Value = sValue;
            }
        }
        if (flag)
        {
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this, this.IsReference);
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.Diagram, false);
        }
    }

    /// <summary>
    /// A new name goes through setProperty, and the returned value is its first entry. An existing
    /// name appends through MetaPropertyList.Add, which returns null if the value is already
    /// present. With a non-null sValue, the element and its diagram are registered as changed even
    /// when nothing was added. A null sValue returns null and changes nothing.
    /// </summary>
    public IDSMetaProperty addProperty(string sName, string sValue)
    {
        IDSMetaProperty property = null;
        if (sValue != null)
        {
            MetaPropertyList list = this.properties[sName] as MetaPropertyList;
            if (list == null)
            {
                this.setProperty(sName, sValue);
                list = this.properties[sName] as MetaPropertyList;
                if (list != null)
                {
                    property = list[0];
                }
            }
            else
            {
                property = list.Add(sValue);
            }
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this, this.IsReference);
            ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerChanged(this.Diagram, false);
        }
        return property;
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers and subclasses edit the children directly.
    /// </summary>
    [SpecialName]
    protected ArrayList GetChildren() =>
        this.children;

    public bool IsResolved =>
        (this.id != -1);

    public bool IsReference =>
        this.isReference;

    public bool IsLink =>
        this.isLink;

    public int Id =>
        this.id;

    /// <summary>
    /// The setter casts to StoredDiagram, so any other IDSDiagram implementation throws
    /// InvalidCastException.
    /// </summary>
    public IDSDiagram Diagram
    {
        get
        {
            return this.diagram;
        }
        set
        {
            this.diagram = (StoredDiagram) value;
        }
    }

    /// <summary>
    /// Yields one entry per stored value. A property "p" with values {"x","y"} produces ("p","x")
    /// and then ("p","y").
    /// </summary>
    private class PropertyEnumerator : IDictionaryEnumerator
    {
        private IDictionaryEnumerator inner = null;
        /// <summary>
        /// -1 before the first MoveNext; after that, the position within the current property's
        /// value list.
        /// </summary>
        private int valueIndex = -1;
        /// <summary>
        /// Once this is true, MoveNext keeps returning false, and Key and Value return null.
        /// </summary>
        private bool finished = false;

        public PropertyEnumerator(Hashtable htSource)
        {
            this.inner = htSource.GetEnumerator();
        }

        public bool MoveNext()
        {
            bool canMove = false;
            if (!this.finished)
            {
                // The first call only advances the hashtable enumerator to its first entry.
                if (this.valueIndex < 0)
                {
                    this.valueIndex = 0;
                    canMove = this.inner.MoveNext();
                }
                else
                {
                    MetaPropertyList list = this.inner.Value as MetaPropertyList;
                    // A table value that is not a MetaPropertyList leaves canMove false, which
                    // ends the enumeration.
                    if (list != null)
                    {
                        // If the current list has more values, step within it. Otherwise move to
                        // the next table entry and start again at index 0.
                        if ((this.valueIndex + 1) < list.Count)
                        {
                            this.valueIndex++;
                            canMove = true;
                        }
                        else
                        {
                            this.valueIndex = 0;
                            canMove = this.inner.MoveNext();
                        }
                    }
                }
            }
            this.finished = !canMove;
            return canMove;
        }

        public void Reset()
        {
            this.valueIndex = -1;
            this.inner.Reset();
        }

        public DictionaryEntry Entry =>
            new DictionaryEntry(this.Key, this.Value);

        public object Key
        {
            get
            {
                string str = null;
                if (!this.finished)
                {
                    str = this.inner.Key as String;
                }
                return str;
            }
        }

        public object Value
        {
            get
            {
                string v = null;
                if (!this.finished)
                {
                    MetaPropertyList list = this.inner.Value as MetaPropertyList;
                    if (list != null)
                    {
                        v = list[this.valueIndex].Value;
                    }
                }
                return v;
            }
        }

        public object Current =>
            this.Entry;
    }
}
