/*
 * Diagram node that can hold child nodes and links in two separate lists, with their shapes in the
 * inner shape container of its node shape. Whether it can hold anything depends on that container:
 * with none, canBeContainer is false, ElementShapeEnumerator gives null and CrossLinks stays null.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.DiagramCore.Elements
{
	/// <summary>
	/// Summary description for DiagramNode.
	/// </summary>
	public class DiagramNode : DiagramElement, IDiagramNode
	{
		#region Public members

		
		public DiagramNode(Reference reference) : base(reference)
		{
		}
		#region IDiagramNode
		public virtual IEnumerator NodeEnumerator
		{
			get { return myNodes.GetEnumerator(); }
		}		
		public int NodeCount
		{
			get { return myNodes.Count; }
		}
		public virtual IEnumerator LinkEnumerator
		{
			get { return myLinks.GetEnumerator(); }
		}
		public int LinkCount
		{
			get { return myLinks.Count; }
		}
		public virtual IEnumerator ElementEnumerator
		{
			get 
			{
				// Copies nodes, then links, into a new list, so changes to the node during
				// enumeration do not affect it.
				ArrayList allElements = new ArrayList( myNodes );
				allElements.AddRange( myLinks );
				return allElements.GetEnumerator();
			}
		}
		public int ElementCount
		{
			get { return NodeCount + LinkCount; }
		}
		
		public virtual bool canBeContainer()
		{
			return ( InnerContainer != null );
		}

        public void addElement(DiagramElement child)
        {
            // Children already present are not added twice.
            if ( ( child is DiagramNode ) && ! myNodes.Contains( child ) )
            {
                myNodes.Add( child );
            }
            else if ( ( child is DiagramLink ) && ! myLinks.Contains( child ) )
            {
                myLinks.Add( child );
            }
            // Set for every child, even a duplicate or one of neither type.
            child.ContainerHolder = this;
        }

		public void removeElement(IDiagramElement child)
		{
			// Removes the shape from the inner container first, which disposes it and reports its
			// area for repaint.
			if ( InnerContainer.containsElementShape( child.Shape) )
			{
				InnerContainer.removeElementShape( child.Shape, child.Metaclass );
			}
			
			// Matched by interface here, while addElement sorts by the concrete DiagramNode and
			// DiagramLink types.
			if ( child is IDiagramNode  && myNodes.Contains( child ) )
			{
				myNodes.Remove( child );
			}
			else if ( child is IDiagramLink && myLinks.Contains( child ) )
			{
				myLinks.Remove( child );
			}
		}

		public IElementNodeShape NodeShape
		{
			get { return Shape as IElementNodeShape ; } 
		}

		public virtual IElementShapeContainer InnerContainer
		{
			get
			{ 
				if ( NodeShape != null )
				{
					return NodeShape.ElementShapeContainer;
				}
				return null;
			}
		}
		public virtual IEnumerator ElementShapeEnumerator
		{
			get
			{
				if ( InnerContainer != null ) 
				{
					return InnerContainer.ElementShapeEnumerator;
				}
				return null; 
			}
		}
		
		public virtual IList CrossLinks
		{
			get 
			{
				// Created on first use, and only for a node that can hold elements.
				if ( canBeContainer() && myCrossLinks == null )
				{
					myCrossLinks = new ArrayList();
				}
				return myCrossLinks;
			}
		}

		#endregion
		#endregion
		#region Protected members
		protected IList Nodes
		{
			
			get { return myNodes; }
		}
		protected IList Links
		{
			get { return myLinks; }
		}
		#endregion
		#region private members
		private ArrayList myNodes = new ArrayList();
		private ArrayList myLinks = new ArrayList();
		private IList myCrossLinks = null;
		#endregion
	}
}
