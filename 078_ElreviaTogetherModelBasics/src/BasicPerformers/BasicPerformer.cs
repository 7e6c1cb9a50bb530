/*
 * Base for Model API performers: the public Performer entry points Init, canPerform, Perform,
 * getResult and AfterPerform each forward to a protected Do* hook. Init must come first, since it
 * stores the input that subclasses read through PerformerInput during DoPerform. Subclasses write
 * their result into the single output object created by the constructor, which getResult hands
 * back. After a perform, DoAfterPerform copies the assigned model id into the design-storage cache
 * and binds the matching SCI object. The remaining helpers look up cached design elements by id,
 * uid or qualified name, build package paths and link descriptors, and fetch localized metaclass
 * names.
 */
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.SCI;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///     Implements all common performer operations.
    /// </summary>
    public abstract class BasicPerformer : Performer
    {
        public BasicPerformer()
        {
            // Created once per instance; subclasses set its AsObject, and getResult returns this
            // same object.
            m_objPerformerOutput = PerformerOutput.Create();
        }

        /// <summary>
        ///     Called by the Model API to initialize the performer object.
        /// </summary>
        /// <param name="data">Container for the parameters passed to Performer.init() method.</param>
        public void Init(PerformerInput data)
        {
            // Stored before DoInit runs so that overrides can already read PerformerInput; until
            // Init is called, the property returns null.
            m_objPerformerInput = data;
            DoInit(data);
        }

        /// <summary>
        ///     Called by the Model API to check whether a specific performer action can be
        ///     executed
        /// </summary>
        /// <param name="nAction">Container for the performer actions.</param>
        /// <returns>
        ///     True if the performer action can be executed.
        /// </returns>
        public bool canPerform(int nAction)
        {
            // The default DoCanPerform answers true for every action unless a subclass overrides
            // it.
            return DoCanPerform(nAction);
        }

        /// <summary>
        ///     Called by the Model API to execute a specific performer action.
        /// </summary>
        /// <param name="nAction">Container for the performer action.</param>
        public void Perform(int nAction)
        {
            DoPerform(nAction);
        }

        /// <summary>
        ///     Called by the Model API to get the output from the performer.
        /// </summary>
        public PerformerOutput getResult()
        {
            return DoGetResult();
        }

        public void AfterPerform(UniqueName objUniqueName, int nId)
        {
            DoAfterPerform(objUniqueName, nId);
        }

        /// <summary>
        ///     Called by the Model API to perform the action.
        /// </summary>
        /// <param name="nAction">Identifier for the action.</param>
        protected abstract void DoPerform(int nAction);

        public PerformerInput PerformerInput
        {
            get { return m_objPerformerInput; }
        }

        public PerformerOutput PerformerOutput
        {
            get { return m_objPerformerOutput; }
        }

        /// <summary>
        ///     Called by the Model API to initialize the performer object.
        /// </summary>
        /// <param name="data">Container for the parameters passed to Performer.init() method.</param>
        protected virtual void DoInit(PerformerInput data)
        {
        }

        /// <summary>
        ///     Called by the Model API to check whether a specific performer action can be
        ///     executed
        /// </summary>
        /// <param name="nAction">Container for the performer actions.</param>
        /// <returns>
        ///     True if the performer action can be executed.
        /// </returns>
        protected virtual bool DoCanPerform(int nAction)
        {
            return true;
        }

        /// <summary>
        ///     Could be called by the Model API to get the output from the performer.
        /// </summary>
        protected PerformerOutput DoGetResult()
        {
            return PerformerOutput;
        }

        protected virtual void DoAfterPerform(UniqueName objUniqueName, int nId)
        {
            // A null name or a negative id (such as the -1 used for unresolved participants) means
            // nothing to record or bind.
            if ((objUniqueName == null) || (nId < 0)) return;

            IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
            // The cache is keyed by a uid derived from the element's uin; a matching cached
            // element takes the new model id.
            IDSElement dsIDSElement = objDSDiagramStorage.DSModelCache.FindByUid(DSUtils.getUid(objUniqueName.getUin()));
            if (dsIDSElement != null)
                dsIDSElement.setId(nId);

            // A hook that defaults to true; subclasses can override it to skip SCI binding for
            // chosen ids.
            if (IsSCIBindingRequired(nId))
            {
                //try binding sci object
                Element objElement = ModelAccess.getInstance().findElement(nId);
                if (objElement != null)
                {
                    // A directly matching SCI element is bound to the id; failing that, a
                    // "Project" element is bound through its SCI project's root namespace.
                    SciElement objSciElement = SciHelper.FindSciElement(objElement);
                    if (objSciElement != null)
                        SciHelper.BindSciObject(objSciElement, nId);
                    else if ("Project".Equals(objElement.getUniqueName().getMetaclass()))
                    {
                        //unstructured csharp projects should bind with rootnamespace
                        SciProject objSciProject = SciHelper.FindSciProject(objElement);
                        SciNamespace objSciNamespace = objSciProject.RootNamespace;
                        if (objSciNamespace != null)
                            SciHelper.BindSciObject(objSciNamespace, nId);
                    }
                }
            }
        }

        protected virtual bool IsSCIBindingRequired(int nId)
        {
            return true;
        }

        protected string GetProjectPackagePath(Entity objEntity)
        {
            string sPath = null;
            if (objEntity != null)
            {
                string sMetaclass = objEntity.getUniqueName().getMetaclass();
                if (sMetaclass.Equals("Package") || sMetaclass.Equals("Project"))
                {
                    sPath = objEntity.getUniqueName().getName();
                    if (sPath != null)
                    {
                        string sTmpPath = GetProjectPackagePath(objEntity.getParent());
                        if (sTmpPath != null)
                            sPath = sTmpPath + @"\" + sPath;
                    }
                }
            }
            return sPath;
        }

        /// <summary>
        /// Returns null when either element is missing or a participant can't be added; the
        /// Supplier is only added after the Client succeeds.
        /// </summary>
        protected UniqueNameDescriptor CreateLinkUNDescriptor(string sMetaclass, string sName, Element objClient, Element objSupplier)
        {
            if ((objClient == null) || (objSupplier == null)) return null;
            UniqueNameDescriptor objUNDesc = ConstructLinkUNDescriptor(sMetaclass, sName, null, null);
            Participants objParticipants = objUNDesc.getParticipants();
            bool blnSuccess = objParticipants.Add("Client", objClient.getUniqueName().getID());
            if (blnSuccess)
                blnSuccess = objParticipants.Add("Supplier", objSupplier.getUniqueName().getID());
            if (!blnSuccess) return null;
            return objUNDesc;
        }

        /// <summary>
        /// Overridable creation point for the descriptor; the default ignores its client and
        /// supplier arguments, and participants are added by the caller.
        /// </summary>
        protected virtual UniqueNameDescriptor ConstructLinkUNDescriptor(string sMetaclass, string sName, Element objClient, Element objSupplier)
        {
            UniqueNameDescriptor objDescriptor = new UniqueNameDescriptorAdapter(sMetaclass, sName, null, null, true);
            return objDescriptor;
        }

        protected IDSElement FindDSElement(Element objElement)
        {
            IDSElement dsIDSElement = null;
            if (objElement != null)
            {
                IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
                // Looks up by model id first and falls back to the uid derived from the element's
                // uin, for cache entries not yet given an id.
                dsIDSElement = objDSDiagramStorage.DSModelCache.FindById(objElement.getUniqueName().getID());
                if (dsIDSElement == null)
                {
                    string sUin = objElement.getUniqueName().getUin();
                    dsIDSElement = objDSDiagramStorage.DSModelCache.FindByUid(DSUtils.getUid(sUin));
                }
            }
            return dsIDSElement;
        }

        protected IDSElement FindDSElementByFQName(string sFQName)
        {
            IDSElement dsIDSElement = null;
            // A null name returns null without touching storage.
            if (sFQName != null)
            {
                IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
                dsIDSElement = objDSDiagramStorage.DSModelCache.FindByFQN(sFQName);
            }
            return dsIDSElement;            
        }

        protected IDSElement FindDSElementByUid(string uid)
        {
            IDSElement dsIDSElement = null;
            // A null uid returns null without touching storage.
            if (uid != null)
            {
                IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
                dsIDSElement = objDSDiagramStorage.DSModelCache.FindByUid(uid);
            }
            return dsIDSElement;
        }

        protected IDSElement FindDSElementByUid(IDSElement dsParent, string uid)
        {
            IDSElement UIDSElement = null;
            IDSDiagram dsDiagram = null;
            // The search covers the whole diagram: a diagram element's owning diagram, or the
            // parent itself when it is a diagram; any other parent type gives null.
            if (dsParent is IDSDiagramElement)            
                dsDiagram = ((IDSDiagramElement)dsParent).Diagram;            
            else if (dsParent is IDSDiagram)
                dsDiagram = (IDSDiagram)dsParent;

            if (dsDiagram != null)            
                UIDSElement = dsDiagram.FindByUid(uid);

            return UIDSElement;
        }

        /// <summary>
        /// Scans only direct children (root elements of a diagram, or child elements of a diagram
        /// element) from last to first, so the highest-index match is returned. Comparison is
        /// string value equality.
        /// </summary>
        protected IDSElement FindFirstLevelDSElement(IDSElement dsParent, string uid)
        {
            if (dsParent is IDSDiagram)
            {
                for (int i = ((IDSDiagram)dsParent).RootElementsCount - 1; i >= 0; i--)
                {
                    IDSElement dsElement = ((IDSDiagram)dsParent).getRootElementAt(i);
                    if (dsElement.getUid() == uid)
                        return dsElement;
                }
            }
            if (dsParent is IDSDiagramElement)
            {
                for (int i = ((IDSDiagramElement)dsParent).ChildElementsCount - 1; i >= 0; i--)
                {
                    IDSDiagramElement dsElement = ((IDSDiagramElement)dsParent).getChildElementAt(i);
                    if (dsElement.getUid() == uid)
                        return dsElement;
                }
            }
            return null;
        }

        protected bool isShortcut(Reference reference)
        {
            String sValue = reference.getPropertyValue("Shortcut");
            // True only for the exact text of bool.TrueString ("True"); a missing value or any
            // other spelling counts as false.
            return ((sValue != null) && (bool.TrueString.Equals(sValue)));
        }

        protected string GetLocalizedMetaclassName(string sMetaclass)
        {
            ResourceKey objKey = new ResourceKey();
            objKey.Metaclass = sMetaclass;
            objKey.Type = ResourceType.DisplayNameSingular;
            // The "as" cast yields null when the resource is missing or not a string.
            string objValue = ResourcesAccess.ResManager.GetObject(objKey) as string;
            return objValue;
        }

        private PerformerInput m_objPerformerInput = null;
        private PerformerOutput m_objPerformerOutput = null;
    }
}
