/*
 * Builds Windows Forms tree nodes that mirror a project's namespace hierarchy and uses them in a
 * chooser dialog that returns a picked namespace. NamespaceChooser fills its tree with one root
 * NamespaceNode for the project's root namespace, without classes. NamespaceNode recurses into
 * every sub-namespace when it is built, so the whole tree exists before the dialog shows. Each
 * node keeps its model element in Tag and takes its icon from RefactoringImages. One NamespaceNode
 * constructor adds the classes whose kind is in a given list; the other adds the classes whose
 * kind equals 1.
 */
using System;
using Elrevia.Together.Refactoring.Platform.UI;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.util;
using java.util;
using System.Windows.Forms;
using System.Resources;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util {

/// <summary>
/// Tree chooser limited to namespaces: the root node is built with classes set to false, so only
/// namespace nodes appear.
/// </summary>
internal class NamespaceChooser: TreeChooser {
    public NamespaceChooser(SciProject project) {
        this.project = project;
    }

    protected override void fillTree() {
        Tree.Nodes.Add(new NamespaceNode(project.getRootNamespace(), false));
    }

    protected override String getTitle() {
        return com.elrevia.refactoring.service.I18n.getInstance().loadString("namespace.chooser.title");
    }

    /// <summary>
    /// Returns null whenever doChoose yields anything that is not a SciNamespace, including null.
    /// </summary>
    public SciNamespace Choose(Form parent) {
        object result = doChoose(parent);
        return result is SciNamespace ? (SciNamespace) result : null;
    }
 
    private SciProject project;
}

/// <summary>
/// Base tree node for a model element: the text is the element's name, the same image index is used
/// selected or not, and Tag holds the element itself.
/// </summary>
internal class SciNode: TreeNode {
    public SciNode(SciElement element): base(element.getName()) {
        int imgIndex = RefactoringImages.Instance.getElementImageIndex(element);
        this.ImageIndex = this.SelectedImageIndex = imgIndex;
        Tag = element;
    }
}

internal class NamespaceNode: SciNode {
    /// <summary>
    /// Builds this namespace's subtree, passing the same kinds array down to every sub-namespace.
    /// Classes are added only when kinds is non-empty and holds the class's kind; an empty array
    /// gives a tree of namespaces only.
    /// </summary>
    public NamespaceNode(SciNamespace nsp, int[] kinds): base(nsp) {
        String name = nsp.getName();
        // A null or empty name (the default namespace) gets a localized label from TreeChooser's
        // resources in place of the blank text set by the base constructor.
        if (name == null || name.Length == 0) {
            ResourceManager resManager = new ResourceManager(typeof(TreeChooser));
            this.Text = resManager.GetString("preview.namespace.default");
        }
        SciNamespaceEnumeration namespaces = nsp.namespaces();
        while (namespaces.hasMoreElements()) {
            SciNamespace subNamespace = namespaces.nextSciNamespace();
            NamespaceNode node = new NamespaceNode(subNamespace, kinds);
            Nodes.Add(node);
        }
        if (kinds.Length > 0) {
            SciClassEnumeration classes = nsp.classes();
            while (classes.hasMoreElements()) {
                SciClass sciClass = classes.nextSciClass();
                if (System.Array.IndexOf(kinds, sciClass.getKind()) >= 0) {
                    Nodes.Add(new SciNode(sciClass));
                }
            }
        }
    }

    /// <summary>
    /// Same recursion as the kinds overload, but the flag only switches class nodes on or off, and
    /// then only classes whose kind equals 1 are added.
    /// </summary>
    public NamespaceNode(SciNamespace nsp, bool classes): base(nsp) {
        String name = nsp.getName();
        if (name == null || name.Length == 0) {
            ResourceManager resManager = new ResourceManager(typeof(TreeChooser));
            this.Text = resManager.GetString("preview.namespace.default");
        }
        SciNamespaceEnumeration namespaces = nsp.namespaces();
        while (namespaces.hasMoreElements()) {
            SciNamespace subNamespace = namespaces.nextSciNamespace();
            NamespaceNode node = new NamespaceNode(subNamespace, classes);
            Nodes.Add(node);
        }
        if (classes) {
            SciClassEnumeration sciClasses = nsp.classes();
            while (sciClasses.hasMoreElements()) {
                SciClass sciClass = sciClasses.nextSciClass();
                if (sciClass.getKind() == 1) {
                    Nodes.Add(new SciNode(sciClass));
                }
            }
        }
    }
}
}
