/*
 * Saves interaction diagrams in the unified format like its base saver, but lists the references
 * under the view element flat instead of nesting them in their parents. The empty override for
 * element children stops the base createDiagramReference from descending. The storage overload
 * gathers all the references itself, level by level. Property references are written with their
 * bare origin uid.
 */
using System;
using System.Xml;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util.Persistence;


using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
    /// <summary>
    /// When interaction diagram moves from one model to another, the new unified document must be written.
    /// </summary>
    internal class InteractionDiagramSaver : UnifiedDiagramDataSaver
    {
        public InteractionDiagramSaver(IDSStorage dsDiagram, string filePath)
            : base(dsDiagram, filePath)
        {
        }
        /// <summary>
        /// Recursive method for DSDiagramElements on an ID!
        /// </summary>
        protected override void createDiagramReferences(XmlNode root, IDSDiagramElement diagramElement)
        {
        }
 
        
        
        /// <summary>
        /// Walks the tree breadth first, but only through reference children, so a non-reference
        /// child and everything below it are never visited. The diagram itself forms the first
        /// level and is collected too if it is a reference.
        /// </summary>
        protected override void createDiagramReferences(XmlNode root, IDSStorage diagram)
       {
            //least common ancestors should be saved
            ArrayList toProcess = new ArrayList();
            ArrayList tempList = new ArrayList();
            ArrayList allRefs = new ArrayList();
            toProcess.Add(diagram);                
            while (toProcess.Count > 0)
            {
                foreach (IDSElement dsElem in toProcess)
                {
                    if (dsElem.IsReference)
                        allRefs.Add(dsElem);
                    foreach (IDSDiagramElement child in dsElem.GetChildElements())
                    {
                        if (child != null && child.IsReference)
                        {
                            tempList.Add(child);
                        }
                    }
                }
                // Moving tempList into toProcess advances one level; the loop ends when a level
                // yields no reference children.
                toProcess.Clear();
                toProcess.AddRange(tempList);
                tempList.Clear();
            }
            // Each reference becomes a direct child of root, in level order, because the empty
            // override keeps createDiagramReference from adding nested children.
            foreach (IDSDiagramElement refer in allRefs)
                if (refer.IsReference)
                    createDiagramReference(root, refer);

       }

 
       protected override string getExternalReferencedUin(IDSDiagramElement reference)
       {
           String referencedUin = null;
           // Unlike the base saver, no colon-separated chain of ancestor uids is appended.
           if (reference.getReferencedEntityType() == "property-reference")
           {
               referencedUin = reference.OriginUid;
           }
           else
           {
               referencedUin = DSUtils.UinHelper.getReferencedUin(reference);
           }
           return referencedUin;
        }
    }
}
