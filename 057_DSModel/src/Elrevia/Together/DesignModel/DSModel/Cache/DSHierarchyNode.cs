/*
 * Keeps diagram elements as a tree in which each node has a parent link, an ordered child list and
 * its own participant set. Add links a child to this node, and DoDelete unlinks the node from its
 * parent, then deletes each child through Delete so the owning diagram's handlers can drop it from
 * its caches.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// element assigned to diagram represented as DSModel.
	/// </summary>
	public class DSHierarchyNode : DSBaseElement, IDSDiagramElement
	{
		#region Fields
		private DSHierarchyNode parent;
		private ArrayList childNodes;
		private IDSParticipants participants;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates a diagram element with specified type and sFQName.
		/// </summary>
		public DSHierarchyNode(DSDiagram owner, string sFQName) 
            : base(owner, DSElementType.Element, sFQName)
		{
			this.parent         = null;
			this.childNodes     = new ArrayList();
			this.participants   = new DSParticipants();
		}
		#endregion
		
		#region Read-Write properties
		public IDSDiagramElement Parent                 { get { return parent; } }
		public int ChildElementsCount                   { get { return childNodes.Count; } }
		public IDSDiagramElement getChildElementAt(int nIndex)    { return childNodes[nIndex] as IDSDiagramElement; }
		public IDSParticipants getParticipants()                  { return participants; }
		#endregion
		
		/// <summary>
		/// Accepts visitor pattern for diagram element.
		/// </summary>
		/// <param name="visitor">object representing visitor instance.</param>
		/// <returns>visitor's specific state.</returns>
		public object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagramElement(this);
		}
		
		#region DSBaseElement members
        protected override void DoDelete()
		{
			if (parent != null)
			{
				int index = parent.IndexOf(this);
				if (index >= 0)
				{
					parent.childNodes.RemoveAt(index);
				}
			}
			
			// Each child's DoDelete removes that child from this list through its parent link, so
			// the list shrinks on every pass and index zero is always the next child.
			while (childNodes.Count > 0)
			{
				DSHierarchyNode node    = childNodes[0] as DSHierarchyNode;
				node.Delete();
			}
			childNodes.Clear();
			participants.RemoveAll();
			parent = null;
		}
		#endregion
		
		public int IndexOf(DSHierarchyNode childNode)
		{
			return childNodes.IndexOf(childNode);
		}

		public void Add(DSHierarchyNode childNode)
		{
			childNodes.Add(childNode);
			// DoDelete needs this back link to detach the child, and a child already held by
			// another parent is not removed from that parent first.
			childNode.parent = this;
		}
	}
}
