/*
 * A diagram stored as an element. It owns the top-level elements as children, keeps its file name
 * in "$name" alongside a data file path, and has a dirty flag that can be mirrored onto the file
 * proxy. CreateElement builds each element: it reuses the id and origin of an already resolved
 * element with the same uid from storage's _7(), subscribes to the element's delete and id events,
 * and attaches it under the given parent or at top level. Renaming a resolved diagram moves its
 * data file, file proxy and persistence entry; the new "$name" is stored only when that move
 * succeeds.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.DesignModel.DSModel.Impl.caches;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

internal class StoredDiagram : DiagramElementBase, IDSDiagram, IDSElement
{
    private string presentationName;
    private int parentId;
    private string diagramFileName;
    private string dataFile = null;
    private bool dirty = false;

    /// <summary>
    /// The id is still -1 here, so "$name" is stored directly rather than through RenameFile. The
    /// dirty flag is set without touching the file proxy.
    /// </summary>
    public StoredDiagram(string uid, int nParentId, string sFileName) : base(null, uid, null, false, false)
    {
        this.parentId = nParentId;
        this.diagramFileName = sFileName;
        this.setProperty("$name", sFileName);
        ((DSDiagramStorageImpl) DSDiagramStorageAccess.getInstance()).registerCreated(this);
        this.setDirty(true, false);
    }

    public StoredDiagram(int parentId, string fileName) : this(null, parentId, fileName)
    {
    }

    /// <summary>
    /// Given a uid whose existing element is resolved, the new element copies its id and origin and
    /// is registered as changed. Otherwise any unresolved entry's uid is dropped via _7()._3, and
    /// the new element is added to _7() and registered as created. A null parent makes the element
    /// top-level; otherwise any existing element is replaced under the parent.
    /// </summary>
    private IDSDiagramElement CreateElement(IDSDiagramElement parent, string uid, string originUid, bool isLink, bool isReference)
    {
        StoredDiagramElement element = new StoredDiagramElement(this, uid, originUid, isLink, isReference);
        element.Deleted += new ElementChangeHandler(this.OnElementDeleted);
        element.IdChanged += new ElementNotifyHandler(this.OnElementIdChanged);
        // The lookup runs only when a uid is passed in; generated uids skip it.
        IDSElement existing = (uid == null) ? null : DSDiagramStorageImpl._1()._7().f(uid);
        if ((existing != null) && existing.IsResolved)
        {
            element.setId(existing.Id);
            if (existing.getOriginUid() != null)
            {
                element.setOriginUid(existing.getOriginUid());
            }
            DSDiagramStorageImpl._1().registerChanged(element, false);
        }
        else
        {
            if (existing != null)
            {
                DSDiagramStorageImpl._1()._7()._3(element.getUid());
            }
            DSDiagramStorageImpl._1()._7().f(element);
            DSDiagramStorageImpl._1().registerCreated(element);
        }
        if (parent == null)
        {
            base.GetChildren().Add(element);
            return element;
        }
        // The parent must be a StoredDiagramElement; otherwise the cast yields null and AddChild
        // throws.
        StoredDiagramElement parentElement = parent as StoredDiagramElement;
        if (existing != null)
        {
            parentElement.RemoveChild(existing as StoredDiagramElement);
        }
        parentElement.AddChild(element);
        return element;
    }

    /// <summary>
    /// Always generates a fresh uid, then sets "$metaclass" on the new element.
    /// </summary>
    private IDSDiagramElement CreateElement(string metaclass, IDSDiagramElement parent, bool isLink, bool isReference)
    {
        IDSDiagramElement element = this.CreateElement(parent, null, null, isLink, isReference);
        element.setProperty("$metaclass", metaclass);
        return element;
    }

    public IDSDiagramElement CreateLink(IDSDiagramElement parent, string uid) =>
        this.CreateElement(parent, uid, null, true, false);

    public IDSDiagramElement CreateLink(string metaclass, IDSDiagramElement parent) =>
        this.CreateElement(metaclass, parent, true, false);

    public IDSDiagramElement CreateNode(IDSDiagramElement parent, string uid) =>
        this.CreateElement(parent, uid, null, false, false);

    public IDSDiagramElement CreateNode(string metaclass, IDSDiagramElement parent) =>
        this.CreateElement(metaclass, parent, false, false);

    /// <summary>
    /// The origin uid is set at construction, which marks the element as a reference and pairs it
    /// in _8().
    /// </summary>
    public IDSDiagramElement CreateReference(IDSDiagramElement parent, string uid, string originUid, string entityType)
    {
        StoredDiagramElement reference = (StoredDiagramElement) this.CreateElement(parent, uid, originUid, false, true);
        reference.SetReferencedType(entityType);
        return reference;
    }

    /// <summary>
    /// Switches FileName temporarily to derive the new data path. If the target already exists, the
    /// rename fails and FileName is restored. If no old data file exists, only FileName changes and
    /// the result is true. Otherwise the project file is renamed with storage's _2 switched off and
    /// restored to true even if that throws. The content moves from the old proxy to a new one, the
    /// edit is queried, persistence is rebound under the diagram's uin, and the proxies are swapped
    /// in the registry. Any exception restores only FileName.
    /// </summary>
    public bool RenameFile(string newName)
    {
        bool renamed = true;
        string oldDataFile = FilesAndDiagrams.GetDiagramDataFile(this);
        string oldFileName = this.FileName;
        DSDiagramStorageImpl._1()._10()._1(this);
        this.FileName = newName;
        string virtualFileName = FilesAndDiagrams.GetDiagramDataFile(this);
        string fileName = Path.GetFileName(virtualFileName);
        // An existing target skips the move below; the result is reported as failure and the name
        // is rolled back.
        if (File.Exists(virtualFileName))
        {
            renamed = false;
        }
        try
        {
            if (renamed && File.Exists(oldDataFile))
            {
                try
                {
                    DSDiagramStorageImpl._1()._2(false);
                    FilesAndDiagrams.RenameDiagramFileInProject(this, oldDataFile, fileName);
                }
                finally
                {
                    DSDiagramStorageImpl._1()._2(true);
                }
                FileProxy fileProxy = FileRegistry.Instance.getFileProxy(oldDataFile);
                string content = null;
                if (fileProxy != null)
                {
                    content = fileProxy.GetContent();
                    fileProxy.DeleteInternal();
                }
                FileProxy newProxy = FileRegistry.Instance.getFileProxy(virtualFileName);
                // If a proxy already exists for the new path and its _5() is true, it goes to
                // FileRegistry's _1 before a new proxy is created.
                if ((newProxy != null) && newProxy._5())
                {
                    FileRegistry.Instance._1(newProxy);
                }
                newProxy = FileRegistry.Instance.createFileProxy(virtualFileName);
                newProxy._1(content);
                IIdeService service = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                QueryEditFlags edit = (QueryEditFlags) 9;
                QueryEditResultFlags resultFlags;
                service.QEQS_QueryEditFile(virtualFileName, edit, true, out resultFlags);
                PersistedUnit persistence = PersistenceFactory._1(virtualFileName);
                DSDiagramStorageImpl._1()._10()._1(UinHelper.getUin(this), persistence);
                this.SetDataFile(virtualFileName);
                FileRegistry.Instance._1()._2(fileProxy);
                FileRegistry.Instance._1()._1(newProxy);
            }
        }
        catch (Exception)
        {
            renamed = false;
        }
        if (!renamed)
        {
            this.FileName = oldFileName;
        }
        return renamed;
    }

    /// <summary>
    /// Assigns the handlers rather than adding to them, replacing any that were attached before.
    /// </summary>
    internal void BindEvents(StoredDiagramElement element, IDSDiagramElement parent)
    {
        element.Deleted = new ElementChangeHandler(this.OnElementDeleted);
        element.IdChanged = new ElementNotifyHandler(this.OnElementIdChanged);
    }

    /// <summary>
    /// Hides the base GetChildren and returns the data file path. Inside this class, the child list
    /// must be reached through base.GetChildren().
    /// </summary>
    [SpecialName]
    internal new string GetChildren() =>
        this.dataFile;

    [SpecialName]
    internal void SetDataFile(string value)
    {
        this.dataFile = value;
    }

    public object accept(IDSVisitor visitor) =>
        visitor.visitDiagram(this);

    /// <summary>
    /// Invalid names fail. When a data file exists, the check also fails if that file is read-only,
    /// the target already exists, or checkCanCreateNewFile refuses. When no data file exists, any
    /// valid name passes. FileName is switched only to derive the target path and is always
    /// restored in the finally block.
    /// </summary>
    public bool CanSetName(string name)
    {
        bool flag = true;
        if (!FilesAndDiagrams.validateFilename(name))
        {
            return false;
        }
        string diagramDataFile = FilesAndDiagrams.GetDiagramDataFile(this);
        string fileName = this.FileName;
        string virtualFileName = null;
        try
        {
            if (File.Exists(diagramDataFile))
            {
                if ((File.GetAttributes(diagramDataFile) & FileAttributes.ReadOnly) != 0)
                {
                    flag = false;
                }
                if (flag)
                {
                    this.FileName = name;
                    virtualFileName = FilesAndDiagrams.GetDiagramDataFile(this);
                    flag = flag && (!File.Exists(virtualFileName));
                }
                if (flag)
                {
                    flag = flag && FilesAndDiagrams.checkCanCreateNewFile(virtualFileName);
                }
            }
        }
        finally
        {
            this.FileName = fileName;
        }
        return flag;
    }

    /// <summary>
    /// Does nothing and returns false while storage's _5() is true. Otherwise it deletes the
    /// top-level elements and releases the file proxy, dirty state and persistence entry. Errors in
    /// that file step are swallowed, and the result is true.
    /// </summary>
    protected override bool DoDelete()
    {
        bool flag = false;
        if (!DSDiagramStorageImpl._1()._5())
        {
            this.DeleteChildren();
            base.GetChildren().Clear();
            string diagramDataFile = FilesAndDiagrams.GetDiagramDataFile(this);
            try
            {
                FileProxy fileProxy = FileRegistry.Instance.getFileProxy(diagramDataFile);
                // If no proxy exists for the path, the null dereference ends this block through
                // the catch below.
                fileProxy.DeleteInternal();
                fileProxy._2(false);
                this.setDirty(false, false);
                FileRegistry.Instance._1()._2(fileProxy);
                DSDiagramStorageImpl._1()._10()._1(this);
            }
            catch (Exception)
            {
            }
            flag = true;
        }
        return flag;
    }

    internal bool IsDirty() =>
        this.dirty;

    public int getParentId() =>
        this.parentId;

    /// <summary>
    /// No data file path gives true, and a missing file gives false. An existing file is read-only
    /// if it has the ReadOnly, System or Offline attribute. IO and argument errors count as
    /// read-only; FileNotFound counts as writable.
    /// </summary>
    public bool IsReadonly
    {
        get
        {
            bool flag = false;
            try
            {
                FileAttributes attributes;
                string diagramDataFile = FilesAndDiagrams.GetDiagramDataFile(this);
                if (diagramDataFile != null)
                {
                    if (!File.Exists(diagramDataFile))
                    {
                        return false;
                    }
                    attributes = File.GetAttributes(diagramDataFile);
                    return ((attributes & (FileAttributes.ReadOnly | FileAttributes.System | FileAttributes.Offline)) != 0);
                }
                return true;
            }
            catch (FileNotFoundException)
            {
                flag = false;
            }
            catch (IOException)
            {
                flag = true;
            }
            catch (ArgumentException)
            {
                flag = true;
            }
            return flag;
        }
    }

    public string PresentationName
    {
        get
        {
            return this.presentationName;
        }
        set
        {
            this.presentationName = value;
        }
    }

    public string FileName
    {
        get
        {
            return this.diagramFileName;
        }
        set
        {
            this.diagramFileName = value;
        }
    }

    /// <summary>
    /// Iterates over a copy, because each top-level Delete removes that element from the children
    /// through OnElementDeleted.
    /// </summary>
    public void DeleteChildren()
    {
        ArrayList list = new ArrayList(base.GetChildren());
        foreach (IDSDiagramElement element in list)
        {
            element.Delete();
        }
    }

    /// <summary>
    /// Only top-level elements, those without a parent, are removed from the list here; nested ones
    /// were already detached from their parent in DoDelete.
    /// </summary>
    private void OnElementDeleted(DiagramElementBase element)
    {
        if (element.getUid() != null)
        {
            DSDiagramStorageImpl._1()._7()._3(element.getUid());
        }
        DSDiagramStorageImpl._1().registerDeleted(element);
        if (element is StoredDiagramElement)
        {
            StoredDiagramElement diagramElement = (StoredDiagramElement) element;
            if (diagramElement.Parent == null)
            {
                base.GetChildren().Remove(diagramElement);
            }
        }
    }

    /// <summary>
    /// Forwards the element's uid to the _7() cache's _2 call after every id change.
    /// </summary>
    private void OnElementIdChanged(DiagramElementBase element)
    {
        DSDiagramStorageImpl._1()._7()._2(element.getUid());
    }

    internal void SetParentId(int newParentId)
    {
        this.parentId = newParentId;
    }

    /// <summary>
    /// filetoo also sets the flag on the file proxy, using the stored data file or, if unset, the
    /// derived path.
    /// </summary>
    public void setDirty(bool flag, bool filetoo)
    {
        this.dirty = flag;
        if (filetoo)
        {
            // Calls the data-file accessor above, not the child list.
            string str = this.GetChildren();
            if (str == null)
            {
                str = FilesAndDiagrams.GetDiagramDataFile(this);
            }
            FileProxy fileProxy = FileRegistry.Instance.getFileProxy(str);
            if (fileProxy != null)
            {
                fileProxy._2(flag);
            }
        }
    }

    /// <summary>
    /// For a resolved diagram, "$name" goes through RenameFile and is stored only if the rename
    /// succeeds. An unresolved diagram, such as one still being constructed, stores it directly.
    /// </summary>
    public override void setProperty(string propertyName, string propertyValue)
    {
        if (this.IsResolved && "$name".Equals(propertyName))
        {
            if (this.RenameFile(propertyValue))
            {
                base.setProperty(propertyName, propertyValue);
            }
        }
        else
        {
            base.setProperty(propertyName, propertyValue);
        }
    }

    /// <summary>
    /// Keeps "$metaclass" and "$name" across the clear. base.setProperty is used so that restoring
    /// "$name" never triggers a file rename, and a value that was null stays absent.
    /// </summary>
    public override void ClearProperties()
    {
        string property = this.getProperty("$metaclass");
        string str2 = this.getProperty("$name");
        base.ClearProperties();
        base.setProperty("$metaclass", property);
        base.setProperty("$name", str2);
    }

    /// <summary>
    /// Unlike elements, the diagram raises its own Deleted event on Unlink as well as on Delete.
    /// </summary>
    public override void Unlink()
    {
        base.Unlink();
        if (this.Deleted != null)
        {
            this.Deleted(this);
        }
    }
}
