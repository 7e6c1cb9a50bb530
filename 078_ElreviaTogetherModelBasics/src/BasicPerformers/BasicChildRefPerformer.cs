using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///     Basic Child Performer. Creates the child elements for a parent.
    /// </summary>
    public class BasicChildRefPerformerFactory : PerformerFactory
    {
        /// <summary>
        ///     Creates a performer instance.
        /// </summary>
        /// <returns>Performer instance which is a <code>BasicChildRefPerformer</code> instance.</returns>
        public Performer createPerformer()
        {
            return new BasicChildRefPerformer();
        }
    }

    /// <summary>
    ///     Performs the peration of creating child relationships.
    /// </summary>
    public class BasicChildRefPerformer : BasicPerformer
    {
        public BasicChildRefPerformer()
        {
        }

        /// <summary>
        ///     Called by the Model API to perform the action.
        /// </summary>
        /// <param name="nAction">Identifier for the action.</param>
        protected override void DoPerform(int nAction)
        {
            switch (nAction)
            {
                case 1:
                    {
                        Get();
                    } break;
            }
        }

        /// <summary>
        /// Slot 2 of the performer input holds the reference and slot 1 holds the reference
        /// collection.
        /// </summary>
        protected Reference InputReference
        {
            get
            {
                return PerformerInput.getData(2) as Reference;
            }
        }

        protected ReferenceCollection InputRefCollection
        {
            get
            {
                return PerformerInput.getData(1) as ReferenceCollection;
            }
        }
        /// <summary>
        ///     Creates all necessary ModelChildRelationships for a parent.
        /// </summary>
        /// <param name="objRefCollection">Parent ReferenceCollection  for which the children should be performed.</param>
        protected virtual IdEnumeration DoGet(ReferenceCollection objRefCollection)
        {
            ArrayList objChildList = new ArrayList();
            IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
            // The reference collection's id is also the id of its diagram. With no diagram, the
            // count is zero and an empty enumeration is returned.
            IDSDiagram objDSDiagram = objDSDiagramStorage.getDiagram(objRefCollection.getUniqueName().getID());
            int nCount = objDSDiagram != null ? objDSDiagram.RootElementsCount : 0;
            for (int i = 0; i < nCount; i++)
            {
                IDSDiagramElement objDSElement = objDSDiagram.getRootElementAt(i);
                // Only root elements that are shortcut references contribute ids; all other
                // elements are skipped.
                if (objDSElement.IsReference && objDSElement.IsShortcut)
                {
                    string elementUid = DSUtils.getElementUidByReference(objDSElement);
                    Element objEntity = ModelAccess.getInstance().findElement(DSUtils.getUin(elementUid));
                    if (objEntity == null)
                    {
                        // If the target is not found by uin, the diagram element's own id is tried
                        // as a Reference. When that reference points to a live entity, the stale
                        // uid is rewritten so later lookups by uin succeed.
                        Reference objReference = ModelAccess.getInstance().findElement(objDSElement.Id) as Reference;
                        if (objReference != null)
                        {
                            objEntity = objReference.getEntity();
                            if ((objEntity != null) && !objEntity.isDeleted())
                            {
                                string uin = objReference.getUniqueName().getUin();
                                objDSElement.setUid(DSUtils.getUid(uin));
                            }
                        }
                        // The last fallback is the stored "ElementFQN" property. If every lookup
                        // fails, the shortcut is left out of the output.
                        if (objEntity == null)
                        {
                            string fqn = objDSElement.getProperty("ElementFQN");
                            if (fqn != null)
                                objEntity = ModelAccess.getInstance().findElement(fqn);
                        }
                    }
                    if (objEntity != null)
                        objChildList.Add(objEntity.getUniqueName().getID());
                }
            }

            return EnumerationConverter.CreateIdEnumeration(objChildList);
        }

        /// <summary>
        ///     Puts the ids of the referenced elements into the performer output.
        /// </summary>
        private void Get()
        {
            PerformerOutput.AsObject = DoGet(InputRefCollection);
        }
    }
}
