/*
 * Wraps one vertex and keeps two lists of vertices: neighbours joined to it by an edge, and direct
 * children. Both lists stay null until the first add, and the clear methods set them back to null;
 * getNeighbours and getChildren pass the fields through CollectionUtil.getNonNullList, while
 * getNeighboursList and getChildrenList hand out the raw field, which can be null.
 */
using System;
using java.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.impl.nlayout.graph.structure.impl.pithy
{
	/// <summary>
	/// Container of the element with additional info about index to its elements.
	/// </summary>
	public class PithyVertex : PithyElement
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.ArrayList myIncidentVertices;

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.ArrayList myDirectChildren;

        /// <summary>
        /// Lets callers cast a PithyElement to PithyVertex after this check, as PithyStructure
        /// does.
        /// </summary>
        public override bool isVertex()
        {
            return true;
        }

        public PithyVertex()
        {
            myIncidentVertices = null;
            myDirectChildren = null;
        }

        public PithyVertex(Vertex vertex)
            : base((GraphElement)vertex)
        {
            myIncidentVertices = null;
            myDirectChildren = null;
        }

        public virtual Vertex getVertex()
        {
            return (Vertex)myElement;
        }

        public virtual java.util.List getNeighbours()
        {
            return CollectionUtil.getNonNullList(myIncidentVertices);
        }

        public virtual java.util.List getChildren()
        {
            return CollectionUtil.getNonNullList(myDirectChildren);
        }

        /// <summary>
        /// Neighbours are kept unique by a contains check: an edge added twice between the same
        /// vertices, or edges in both directions, still leaves one entry.
        /// </summary>
        public virtual void addNeighbour(Vertex vert)
        {
            if (myIncidentVertices == null)
            {
                myIncidentVertices = new java.util.ArrayList();
            }
            if (!myIncidentVertices.contains(vert))
            {
                myIncidentVertices.add(vert);
            }
        }

        /// <summary>
        /// Unlike addNeighbour, children are not checked for duplicates; null is ignored.
        /// </summary>
        public virtual void addChild(Vertex vertex)
        {
            if (vertex == null)
            {
                return;
            }
            if (myDirectChildren == null)
            {
                myDirectChildren = new java.util.ArrayList();
            }
            myDirectChildren.add(vertex);
        }

        public virtual void removeNeighbour(Vertex vert)
        {
            ListUtil.remove(myIncidentVertices, vert);
        }

        public virtual void removeChild(Vertex vertex)
        {
            ListUtil.remove(myDirectChildren, vertex);
        }

        /// <summary>
        /// Returns the live field, null before the first add, so changes to the returned list
        /// change this vertex.
        /// </summary>
        public virtual java.util.List getNeighboursList()
        {
            return myIncidentVertices;
        }

        public virtual java.util.List getChildrenList()
        {
            return myDirectChildren;
        }

        public virtual void clearNeighbours()
        {
            myIncidentVertices = null;
        }

        public virtual void clearChildren()
        {
            myDirectChildren = null;
        }

        /// <summary>
        /// Takes a StringBuffer from the object manager, appends the base description and both id
        /// lists, and reads the string out before handing the buffer back with addObject.
        /// </summary>
        public override String ToString()
        {
            java.lang.StringBuffer buff = (java.lang.StringBuffer)
                com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager()
                    .getObject(java.lang.Class.FromType(typeof(java.lang.StringBuffer)));
            buff.append(base.ToString());
            buff.append("} v_inc{");
            buff.append(CollectionUtil.printList(getNeighbours(), ObjectPrinter.IdedElementPrinter.getPrinter()));
            buff.append("} children{");
            buff.append(CollectionUtil.printList(getChildren(), ObjectPrinter.IdedElementPrinter.getPrinter()));
            buff.append("}");
            String result = buff.ToString();
            com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager().addObject(buff);
            return result;
        }
    }
}
