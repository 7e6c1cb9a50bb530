/*
 * Builds a namespace subtree by recursion, optionally adding class leaves under each namespace.
 */
using System.Windows.Forms;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

internal class NamespaceTreeNode : ElementTreeNode
{
	public NamespaceTreeNode(SciNamespace nsp, bool classes) : base(nsp)
	{
		string name = nsp.getName();
		// A namespace with a null or empty name is shown as "<default>" rather than as a blank
		// label.
		if (name == null || name.Length == 0)
		{
			Text = "<default>";
		}

		SciNamespaceEnumeration namespaces = nsp.namespaces();
		while (namespaces.hasMoreElements())
		{
			SciNamespace child = namespaces.nextSciNamespace();
			// Each child namespace builds its own subtree, passing the same classes flag down, so
			// the whole hierarchy is built at once.
			NamespaceTreeNode childNode = new NamespaceTreeNode(child, classes);
			Nodes.Add(childNode);
		}

		if (classes)
		{
			SciClassEnumeration classEnumeration = nsp.classes();
			while (classEnumeration.hasMoreElements())
			{
				SciClass cls = classEnumeration.nextSciClass();
				// Only classes whose kind equals 1 are added, and classes are placed after all
				// child namespaces.
				if (cls.getKind() == 1)
				{
					Nodes.Add(new ElementTreeNode(cls));
				}
			}
		}
	}
}
