/*
 * A namespace tree for a project that lists namespaces only, starting from the project's root
 * namespace.
 */
using System.Windows.Forms;

using com.tormera.openapi.sci;

internal class ProjectNamespaceTree : NamespaceTreeBase
{
	private SciProject project;

	public ProjectNamespaceTree(SciProject project)
	{
		this.project = project;
	}

	protected override void fillTree()
	{
		// Passing false leaves class nodes out, so only namespaces can be picked.
		GetTreeView().Nodes.Add(new NamespaceTreeNode(project.getRootNamespace(), false));
	}

	public new SciNamespace FindRootNamespace(Form owner)
	{
		// Returns null when the base result is not an SciNamespace.
		return base.FindRootNamespace(owner) as SciNamespace;
	}
}
