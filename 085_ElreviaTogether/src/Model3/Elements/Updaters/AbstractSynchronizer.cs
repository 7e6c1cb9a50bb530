/*
 * Reconciles a client entity's loaded children with the set of descriptors that should persist, in
 * three fixed phases run by Process. PreProcessing works out what to create, delete and mark
 * changed; ProcessElements applies deletions, change notifications and creations, reporting each
 * to the model; Finalization is a hook for subclasses. Subclasses supply the wanted descriptors,
 * the current children and the factory for new elements. A child is matched to a descriptor
 * through the first descriptor of its registry item. When the model was empty and comparison was
 * not forced, every wanted descriptor is created without looking at existing children.
 */
using Elrevia.Together.Model3.Elements.Transaction;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Model3.Elements.Updaters
{
    abstract class AbstractSynchronizer
    {
        private bool m_lazyMode=false;

        protected AbstractSynchronizer(EntityImpl objClient, bool blnTotalUpdate, bool forceComparsion)
        {
            m_objClient = objClient;
            m_blnTotalUpdate = blnTotalUpdate;
            // forceComparsion overrides an empty model so that the comparison against loaded
            // children still runs.
            m_blnIsEmptyModel = objClient.ModelRef.IsEmpty();
            if(forceComparsion)
                m_blnIsEmptyModel=false;
        }

        protected bool isLazyMode()
        {
            return m_lazyMode;
        }

        public void setLazyMode(bool lazy)
        {
            m_lazyMode=lazy;
        }

        protected AbstractSynchronizer(EntityImpl clientEntity, bool totalUpdate) : this(clientEntity, totalUpdate, false)
        {}

        public void Process()
        {
            PreProcessing();
            ProcessElements();
            Finalization();
        }

        /// <summary>
        /// Read in PreProcessing and ProcessElements, so it must be set before Process to have any
        /// effect.
        /// </summary>
        public bool DetectChangedProperties
        {
            get { return m_blnDetectChangePropertyFlag; }
            set { m_blnDetectChangePropertyFlag = value; }
        }

        private void PreProcessing()
        {
            m_listChangedElements = new System.Collections.ArrayList();
            m_listNewDescriptorList = new System.Collections.ArrayList();
            m_listChildObjectsToDelete = new System.Collections.ArrayList();

            // Empty-model path: no children are loaded, so nothing is deleted or checked for
            // changes, and m_listLoadedChildren stays null.
            if (m_blnIsEmptyModel)
            {
                DescriptorSet descrsNeedToPass = GetPersistentDescriptors();
                m_listNewDescriptorList = descrsNeedToPass.AsList;
            }
            else
            {
                m_listLoadedChildren = GetChildElements();
                DescriptorSet descrsLoaded = GetLoadedDescriptors();
                DescriptorSet descrsNeedToPass = GetPersistentDescriptors();
                // Set difference by descriptor equality. Example: loaded {A, B, C} and wanted {B,
                // C, D} give D to create and A to delete, leaving B and C for change detection.
                DescriptorSet descrsToSave = descrsLoaded.CompareForNewDescriptors(descrsNeedToPass);
                m_listNewDescriptorList = descrsToSave.AsList;
                DescriptorSet descrsDelete = descrsLoaded.CompareForAbsentDescriptors(descrsNeedToPass);
                for (int i = 0; i < descrsDelete.Count; i++)
                {
                    ElementImpl obj = GetLoadedElement(descrsDelete[i]);
                    // A child that is already marked deleted is not queued again.
                    if (obj != null && !obj.isDeleted())
                        m_listChildObjectsToDelete.Add(obj);
                }
                if (m_blnDetectChangePropertyFlag)
                {
                    for (int i = 0; i < descrsLoaded.Count; i++)
                    {
                        Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descr = descrsLoaded[i];
                        // Only children that survive the comparison are checked, and each check
                        // stops at its first changed property.
                        if (!descrsDelete.HasDescriptor(descr))
                        {
                            ElementImpl obj = GetLoadedElement(descr);
                            if (obj != null)
                            {
                                ChangedPropertiesDetector detector = new ChangedPropertiesDetector(obj);
                                if (detector.Process())
                                {
                                    m_listChangedElements.Add(obj);
                                    obj.MarkAsChanged();
                                }
                            }
                        }
                    }
                    // The client itself is checked too and, if it changed, is listed alongside its
                    // children.
                    ChangedPropertiesDetector detectorOwn = new ChangedPropertiesDetector(m_objClient);
                    if (detectorOwn.Process())
                    {
                        m_listChangedElements.Add(m_objClient);
                        ((ElementImpl)m_objClient).MarkAsChanged();
                    }
                }
            }
        }

        private void ProcessElements()
        {
            if (!m_blnIsEmptyModel)
            {
                for (int i = 0; i < m_listChildObjectsToDelete.Count; i++)
                {
                    ElementImpl objChild = m_listChildObjectsToDelete[i] as ElementImpl;
                    // Children that have a value for $libraryImport are never deleted or reported
                    // here.
                    if (objChild.getPropertyValue("$libraryImport") == null)
                    {
                        objChild.getUniqueName().getID();
                        // A false result from Delete suppresses the SynchroDeleted notification;
                        // the base implementation always returns true.
                        if (Delete(objChild))
                            m_objClient.ModelRef.Notify(ModelEventType.SynchroDeleted, objChild);
                    }
                }

                if (m_blnDetectChangePropertyFlag)
                {
                    for (int i = 0; i < m_listChangedElements.Count; i++)
                    {
                        ElementImpl objChild = m_listChangedElements[i] as ElementImpl;
                        m_objClient.ModelRef.Notify(ModelEventType.SynchroModified, objChild);
                    }
                }
            }

            // Creation runs on both paths and comes last, after deletions; a null from Create
            // means nothing is reported.
            for (int i = 0; i < m_listNewDescriptorList.Count; i++)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor objDescr = m_listNewDescriptorList[i] as Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;
                ElementImpl objChild = this.Create(objDescr);
                if (objChild != null)
                    m_objClient.ModelRef.Notify(ModelEventType.SynchroAdded, objChild);
            }
        }

        private DescriptorSet GetLoadedDescriptors()
        {
            DescriptorSet retval = new DescriptorSet();
            for (int i = 0; i < m_listLoadedChildren.Count; i++)
            {
                ElementImpl objChild = m_listLoadedChildren[i] as ElementImpl;
                // Only the first registry descriptor identifies a child, so each child is expected
                // to have at least one.
                retval.Add(objChild.RegistryItem.getDescriptors()[0]);
            }
            return retval;
        }

        /// <summary>
        /// Linear search that returns the first loaded child whose first descriptor equals the
        /// given one, or null if none matches.
        /// </summary>
        private ElementImpl GetLoadedElement(Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descriptor)
        {
            ElementImpl retval = null;
            for (int i = 0; i < m_listLoadedChildren.Count; i++)
            {
                ElementImpl objChild = m_listLoadedChildren[i] as ElementImpl;
                if (descriptor.Equals(objChild.RegistryItem.getDescriptors()[0]))
                {
                    retval = objChild;
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Should delete given unloaded child for loaded client.
        /// </summary>
        /// <returns> true if delete finished false otherwise (e.g. requires confirmation) </returns>
        protected virtual bool Delete(ElementImpl objChild)
        {            
            if (objChild != null)
            {
                objChild.MarkAsDeleted();
            }
            return true;
        }

        protected abstract DescriptorSet GetPersistentDescriptors();
        public abstract System.Collections.ArrayList GetChildElements();
        protected abstract ElementImpl Create(Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor objDescriptor);

        /// <summary>
        /// Runs after ProcessElements; the base implementation does nothing.
        /// </summary>
        protected virtual void Finalization()
        {}

        private System.Collections.ArrayList m_listLoadedChildren = null; // [ReverseEngineeringObject]

        protected EntityImpl m_objClient;
        protected bool m_blnTotalUpdate;
        private bool m_blnIsEmptyModel;
        private System.Collections.ArrayList m_listNewDescriptorList = null; // [String]
        private System.Collections.ArrayList m_listChildObjectsToDelete = new System.Collections.ArrayList(); // [ReverseEngineeringObject]
        private System.Collections.ArrayList m_listChangedElements = null; // [REobject]
        private bool m_blnDetectChangePropertyFlag=false;
    }
}
