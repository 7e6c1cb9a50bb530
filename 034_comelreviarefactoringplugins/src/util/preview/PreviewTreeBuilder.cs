using System.Collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.preview
{
    /// <summary>
    /// Builds a preview tree under a root: a node for each file, and under it the declarations
    /// and usages that the refactoring touches in that file.
    /// </summary>
    public class PreviewTreeBuilder
    {
        private MutablePreviewNode root;
        private Hashtable fileNodes = new Hashtable();

        public PreviewTreeBuilder(MutablePreviewNode root)
        {
            this.root = root;
        }

        public virtual MutablePreviewNode getFileNode(string fileName)
        {
            return (MutablePreviewNode)fileNodes[fileName];
        }

        public virtual MutablePreviewNode addFileNode(string fileName)
        {
            MutablePreviewNode node = new MutablePreviewNode(fileName, PreviewInfoNode.NodeKind.FILE);
            fileNodes[fileName] = node;
            root.addChild(node);
            return node;
        }

        private MutablePreviewNode getFileNode(SciFile file)
        {
            if (file == null)
                return root;
            string name = file.getQualifiedName();
            MutablePreviewNode node = getFileNode(name);
            if (node == null)
            {
                node = addFileNode(name);
                node.setOpenInfo(new SciObjOpenInfo(file));
            }
            return node;
        }

        /// <summary>A usage (a reference, an expression) under its file.</summary>
        public virtual MutablePreviewNode addNode(SciObject usage)
        {
            return addNode(usage, false);
        }

        /// <summary>A declaration (or, when declaration is false, a usage) under its file.</summary>
        public virtual MutablePreviewNode addNode(SciObject obj, bool declaration)
        {
            MutablePreviewNode node = new UsagePreviewNode(obj, declaration);
            getFileNode(obj.getContainingFile()).addChild(node);
            return node;
        }

        /// <summary>A class: a node for each of its parts, each under its file (a single-parted class has none: one node).</summary>
        public virtual MutablePreviewNode[] addNode(SciClass cls, bool declaration)
        {
            ArrayList nodes = new ArrayList();
            SciClassPartEnumeration parts = cls.isSingleParted() ? null : cls.getParts();
            while (parts != null && parts.hasMoreElements())
                nodes.Add(addNode((SciObject)parts.nextSciClassPart(), declaration));
            if (nodes.Count == 0)
                nodes.Add(addNode((SciObject)cls, declaration));
            return (MutablePreviewNode[])nodes.ToArray(typeof(MutablePreviewNode));
        }
    }
}
