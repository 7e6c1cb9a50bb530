/*
 * Two list-backed nodes of kind List. NodeList holds syntax nodes and hands them to visitors as
 * its children. StructureNodeList holds structure-view entries and does not override
 * VisitChildren, so walks do not see them. Both create their ArrayList lazily on the first add,
 * insert or enumeration; until then Count reads 0 and Sort does nothing.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;							// UI manager.

namespace Elrevia.CSharp
{
	// NodeList - a list of nodes.

	internal class NodeList: Node, IEnumerable
	{
		internal	ArrayList	nodes;

		internal NodeList() : base(Kind.List) {
			}

		internal void Add(Node item) {
			if (nodes == null)
				nodes = new ArrayList();
			nodes.Add(item);
			}

		internal void Insert(int index, Node item) {
			if (nodes == null)
				nodes = new ArrayList();
			nodes.Insert(index, item);
			}

		/// <summary>
		/// Visitors see the items in list order, so Sort changes the order in which ForEach and
		/// GetCode walk them.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			if (nodes != null)
				foreach (Node node in nodes)
					visitor.Invoke(node);
			}

		internal int Count {
			get {
				return nodes == null ? 0 : nodes.Count;
				}
			}

		internal Node this[int index] {
			get {
				return (Node) nodes[index];
				}
			}

		// IEnumerable method.

		IEnumerator IEnumerable.GetEnumerator() {
			// Enumeration creates the empty list, so callers always get a working enumerator.
			if (nodes == null)
				nodes = new ArrayList();
			return nodes.GetEnumerator();
			}

		internal void Sort(IComparer comparer) {
			if (nodes != null)
				nodes.Sort(comparer);
			}
		}
// Same as above only for structure nodes.
	internal class StructureNodeList: Node, IEnumerable
	{
		internal	ArrayList	nodes;

		internal StructureNodeList() : base(Kind.List) {
			}

		internal void Add(IOTAStructureNode item) {
			if (nodes == null)
				nodes = new ArrayList();
			nodes.Add(item);
			}

		internal void Insert(int index, IOTAStructureNode item) {
			if (nodes == null)
				nodes = new ArrayList();
			nodes.Insert(index, item);
			}

		internal int Count {
			get {
				return nodes == null ? 0 : nodes.Count;
				}
			}

		internal void Remove(int index)
		{
			nodes.RemoveAt(index);
		}

		internal IOTAStructureNode this[int index] {
			get {
				return (IOTAStructureNode) nodes[index];
				}
			}

		// IEnumerable method.

		IEnumerator IEnumerable.GetEnumerator() {
			if (nodes == null)
				nodes = new ArrayList();
			return nodes.GetEnumerator();
			}

		internal void Sort(IComparer comparer) {
			if (nodes != null)
				nodes.Sort(comparer);
			}
		}
}
