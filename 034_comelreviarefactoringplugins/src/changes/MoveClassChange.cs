/*
 * Moves one class into the namespace named by destination. The constructor resolves the
 * destination file up front: it looks the namespace up in the class's project and, if found, takes
 * the file of the declaration returned for pasting; otherwise destFile stays null and the preview
 * names a new file. createPreviewNode registers one node per class part under generated ids and a
 * file node under the destination string. perform moves and commits, finds the moved class by its
 * new name, and points all those registered nodes at the file of its first part, so it relies on
 * the ids stored by createPreviewNode with the same vault.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.changes
{
    public class MoveClassChange : Change
    {
        private readonly SciClass toMove;
        private readonly String destination;
        private readonly SciFile destFile;
        /// <summary>
        /// Ids of the part preview nodes, filled by createPreviewNode and read back by perform to
        /// reach those nodes in the vault.
        /// </summary>
        private readonly HashSet<object> destPartIds = new System.Collections.Generic.HashSet<object>();

        public MoveClassChange(SciClass toMove, String destination)
        {
            this.toMove = toMove;
            this.destination = destination;
            // Resolved once, at construction, so the preview and the affected files reflect the
            // namespaces as they were before the move.
            this.destFile = getDestFile();
        }

        private SciFile getDestFile()
        {
            SciFile destFile = null;
            // If no namespace by this name exists yet, destFile stays null.
            SciNamespace nem = this.toMove.getProject().findNamespace(this.destination);
            if (nem != null)
            {
                SciNamespaceDeclaration dec = SciTools.getNamespaceDeclarationToPaste(nem);
                if (dec != null)
                {
                    destFile = dec.getContainingFile();
                }
            }
            return destFile;
        }

        /// <summary>
        /// Adds preview node for this change to node builder
        /// </summary>
        /// <roseuid>4336CA6D0080</roseuid>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            string className = toMove.getName();
            MutablePreviewNode[] partNodes = builder.addNode(toMove, true);
            for (int i = 0; i < partNodes.Length; i++)
            {
                // Qualified name plus part index: a class N.C with two parts gives the ids "N.C0"
                // and "N.C1".
                string id = toMove.getQualifiedName() + i;
                this.destPartIds.Add(id);
                vault.registerPreviewNode(partNodes[i], id);
            }
            string newFileName = LanguageHelperAccess.getLanguageHelper(this.toMove).getNewFileName(className, this.destination, this.toMove.getProject())
                ;
            // With no destination file, the label comes from the "Extract.base.newfile.node"
            // string and the name the language helper proposes; it is then wrapped with the class
            // name by "Extract.base.class.node".
            string fileName = (null != this.destFile) ? this.destFile.getName() : I18n.getInstance().loadString("Extract.base.newfile.node", newFileName);
            fileName = I18n.getInstance().loadString("Extract.base.class.node", className, fileName);
            MutablePreviewNode destNode = builder.addFileNode(fileName);
            // Keyed by the destination string, the same key perform uses to fetch this node.
            vault.registerPreviewNode(destNode, this.destination);
            if (null != this.destFile)
            {
                destNode.setOpenInfo(new SciObjOpenInfo(this.destFile));
            }
        }

        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            SciProject project = this.toMove.getProject();
            SciNamespace ns = project.findNamespace(this.destination);
            try
            {
                changer.moveClass(this.toMove, ns);
                // Committed at once so that the moved class can be found below under its new name.
                changer.commit();
            }
            catch (RefactoringException)
            {
                // On failure the preview nodes keep their old open info and the error is passed
                // on to the caller.
                throw;
            }
            // The new name is destination, a dot, then the simple name: "A.B" and "C" give
            // "A.B.C".
            SciClass movedClass = project.findClass(this.destination + '.' + this.toMove.getName());
            SciClassPartEnumeration parts = movedClass.getParts();
            // With no parts, the method returns and no preview node gets new open info.
            if (!parts.hasMoreElements())
            {
                return;
            }
            // A single open info, built from the project and the qualified name of the first
            // part's file, is shared by every part node and the destination node.
            FutureFileOpenInfo info = new FutureFileOpenInfo(project, parts.nextSciClassPart().getContainingFile().getQualifiedName());
            System.Collections.Generic.IEnumerator<object> it = this.destPartIds.GetEnumerator();
            while (it.MoveNext())
            {
                MutablePreviewNode cell = (MutablePreviewNode)vault.getRegisteredNode(
                    it.Current);
                cell.setOpenInfo(info, true);
            }

            // Set open info for destination node, to this file.
            MutablePreviewNode destCell = (MutablePreviewNode)
                vault.getRegisteredNode(this.destination);
            destCell.setOpenInfo(info, true);
            return;
        }

        public virtual SciFile[] getAffectedFiles()
        {
            ArrayList files = new ArrayList();
            // A single-part class has no parts: its own file is listed, then the destination file.
            if (!toMove.isSingleParted())
            {
                SciClassPartEnumeration partEnumeration = toMove.getParts();
                while (partEnumeration.hasMoreElements())
                {
                    files.Add(partEnumeration.nextSciClassPart().getContainingFile());
                }
            }
            else
                files.Add(toMove.getContainingFile());
            // When no destination file was resolved, only the source files are listed.
            if (null != this.destFile)
            {
                files.Add(this.destFile);
            }
            return (SciFile[])files.ToArray(typeof(SciFile));
        }
    }
}
