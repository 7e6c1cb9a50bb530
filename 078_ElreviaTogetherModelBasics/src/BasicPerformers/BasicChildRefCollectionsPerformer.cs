/*
 * Lists the diagrams that belong to a package or project as that parent's child descriptors. The
 * Model API calls Perform with action 1, and Get clears the shared child list, passes the entity
 * from input slot 1 to DoGet, and publishes the list as a unique-name descriptor enumeration in
 * PerformerOutput. DoGet either loads the parent's diagrams from storage by package path or asks
 * storage for the diagrams already under the parent's id. It wraps each diagram in a descriptor
 * adapter and tags package diagrams with the parent id. If no package diagram turns up, DoGet
 * creates one, so a package diagram descriptor is still added.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///     Factory to create an instance of <see cref="BasicChildRefCollectionsPerformer"/>.
    /// </summary>
    public class BasicChildRefCollectionsPerformerFactory : PerformerFactory
    {
        /// <summary>
        ///     Creates a performer instance.
        /// </summary>
        /// <returns>Performer instance which is a <code>BasicChildRefCollectionsPerformer</code> instance.</returns>
        public Performer createPerformer()
        {
            // Each call builds a new performer, so child lists and flags never carry over between
            // factory calls.
            return new BasicChildRefCollectionsPerformer();
        }
    }

    /// <summary>
    ///     Basic performer that goes through all child relationships. 
    /// </summary>
    public class BasicChildRefCollectionsPerformer : BasicPerformer
    {
        public BasicChildRefCollectionsPerformer()
        {
            m_objChildList = new ArrayList();
        }

        /// <summary>
        ///     Called by the Model API to perform the action.
        /// </summary>
        /// <param name="nAction">Identifier for the action.</param>
        protected override void DoPerform(int nAction)
        {
            // Only action 1 does any work; other action values leave the output untouched.
            switch (nAction)
            {
                case 1:
                    {
                        Get();
                    } break;
            }
        }

        protected Entity GetParent()
        {
            // The parent is taken from input slot 1; anything that is not an Entity yields null.
            return PerformerInput.getData(1) as Entity;
        }

        protected void AddDescriptor(UniqueNameDescriptor objUNDescriptor)
        {
            // Null descriptors are dropped, so the list holds only real entries.
            if (objUNDescriptor != null)
                m_objChildList.Add(objUNDescriptor);
        }

        /// <summary>
        ///     Gets all child ModelRelationships for a given Entity
        /// </summary>
        /// <param name="objEntity">Parent for which the children are requested.</param>
        protected virtual void DoGet(Entity objEntity)
        {
            string sMetaclass = objEntity.getUniqueName().getMetaclass();
            // Entities carrying any value for "$libraryImport" are treated as having no children.
            if (objEntity.getPropertyValue("$libraryImport") != null)
                return;
            // Only packages (per Metaclass.IsPackage) and the "Project" metaclass own diagrams;
            // any other metaclass yields an empty list.
            if (!Metaclass.IsPackage(sMetaclass) && !sMetaclass.Equals("Project"))
                return;

            // Reset on each call, since the flag decides below whether a package diagram must be
            // created.
            m_blnDiagramExists = false;
            string sPath = GetProjectPackagePath(objEntity);
            IDSDiagramStorage objDSDiagramStorage = DSDiagramStorageAccess.getInstance();
            IEnumerator objDiagrams;
            // With no child reference collections yet, diagrams are loaded from storage by package
            // path and parent id; otherwise they are fetched by parent id alone.
            if (objEntity.childReferenceCollections().getCount() == 0)
                objDiagrams = objDSDiagramStorage.LoadPackageDiagrams(sPath, objEntity.getUniqueName().getID(), null);
            else
                objDiagrams = objDSDiagramStorage.getDiagramsByParentId(objEntity.getUniqueName().getID());
            while (objDiagrams.MoveNext())
            {
                IDSDiagram objDiagram = objDiagrams.Current as IDSDiagram;
                // Enumerated items that are not IDSDiagram are skipped.
                if (objDiagram != null)
                {
                    DesignUniqueNameDescriptorAdapter objUNDesc = new DesignUniqueNameDescriptorAdapter(objDiagram);
                    // Only a "Package Diagram" gets the parent id as additional data and counts as
                    // the existing package diagram; other diagrams are added untagged.
                    if ("Package Diagram".Equals(objDiagram.getProperty("$metaclass")))
                    {
                        objUNDesc.setAdditionalData(objEntity.getUniqueName().getID());
                        m_blnDiagramExists = true;
                    }
                    AddDescriptor(objUNDesc);
                }
            }
            // Runs when none of the enumerated diagrams was a package diagram, including when the
            // enumeration was empty.
            if (!m_blnDiagramExists)
            {
                // A project's diagram is named "default"; a package's diagram takes its "$name"
                // property.
                string sName = "Project".Equals(objEntity.getPropertyValue("$metaclass")) ? "default" : objEntity.getPropertyValue("$name");
                //create package diagram element
                IDSDiagram objDSDiagram = objDSDiagramStorage.CreateDiagram(objEntity.getUniqueName().getID(), sName, "Package Diagram");
                DesignUniqueNameDescriptorAdapter objUNDesc = new DesignUniqueNameDescriptorAdapter(objDSDiagram, "Package Diagram");
                objUNDesc.setAdditionalData(objEntity.getUniqueName().getID());
                AddDescriptor(objUNDesc);
            }
        }

        /// <summary>
        /// Adds nothing to the base step, so the DS cache id update and SCI binding still run.
        /// </summary>
        protected override void DoAfterPerform(UniqueName objUniqueName, int nId)
        {
            base.DoAfterPerform(objUniqueName, nId);
        }

        private void Get()
        {
            m_objChildList.Clear();
            // The list is cleared before DoGet fills it, so repeated calls on one instance don't
            // accumulate descriptors.
            DoGet(GetParent());
            PerformerOutput.AsObject = EnumerationConverter.CreateUniqueNameDescriptorEnumeration(m_objChildList);
        }

        bool m_blnDiagramExists = false;
        private ArrayList m_objChildList;
    }
}
