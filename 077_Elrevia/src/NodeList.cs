/*
 * Ordered, growable list of child nodes whose backing ArrayList is created on the first add or
 * enumeration. Walking visits each item in order, without calling the base walk, and CountItems
 * reports zero until something is added.
 */
using System.Collections;

[System.Reflection.DefaultMemberAttribute("Item")]
internal class NodeList : SyntaxNode, IEnumerable {
	internal ArrayList items;
	internal NodeList() : base(NodeKind.N_list) {
	}

	internal void AddItem(SyntaxNode node) {
		if (items == null) {
			items = new ArrayList();
		}
		items.Add(node);
	}
	internal override void VisitChildren(NodeVisitor visitor) {
		if (items != null) {
			foreach (SyntaxNode node in items) {
				visitor(node);
			}
		}
	}
	internal int CountItems {
		get {
			if (items == null) {
				return 0;
			}
			return items.Count;
		}
	}
	internal new SyntaxNode IsInRange(int index) {
		return (SyntaxNode)items[index];
	}
	IEnumerator IEnumerable.GetEnumerator() {
		if (items == null) {
			items = new ArrayList();
		}
		return items.GetEnumerator();
	}
}
