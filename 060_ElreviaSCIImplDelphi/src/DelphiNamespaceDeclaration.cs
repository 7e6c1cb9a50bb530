/*
 * Represents the namespace declaration of a Delphi unit, program or library, and carries out edits
 * on its source text. AdjustNode records a dotted postfix from a module node's intermediate name,
 * which NamespaceDeclPostfix exposes. Renaming rebuilds the dotted unit name, renames the file and
 * rewrites the uses directives in other project files. Pasting places text in the interface
 * section or the declaration block, or moves a unit class's members into this declaration's own
 * unit class. MoveClassOrFwdDeclToPosition cuts a declaration, with a comment right before it, and
 * reinserts it elsewhere. Each edit runs inside an updater taken from the file, and children are
 * placed by text position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.Delphi;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Delphi
{
    class DelphiNamespaceDeclaration : Elrevia.SCI.Impl.Common.Source.SourceNamespaceDeclaration
    {
        /// <summary>
        /// Null until AdjustNode runs; otherwise empty or a leading dot followed by the
        /// intermediate name.
        /// </summary>
        private string postfix;

        internal DelphiNamespaceDeclaration(SourceFile file, SourceObject owner)
            : base(file, owner)
        {
        }

        internal DelphiNamespaceDeclaration(string name, SourceFile file, SourceObject owner)
            : base(name, file, owner)
        {
        }
        
        public override void AdjustNode(Elrevia.SCI.Impl.Common.INode n)
        {
            base.AdjustNode(n);
            // Reset on every adjustment, so a node without an intermediate name leaves no stale
            // postfix behind.
            this.postfix = String.Empty;
            ModuleNamespaceFakeNode t = n as ModuleNamespaceFakeNode;
            if (t != null)
            {
                string intermediateName = t.IntermediateName;
                if (intermediateName != null)
                    this.postfix = "." + intermediateName;
            }
        }

        /// <summary>
        /// The unit class's objects are tried first, and the first one whose inclusive span covers
        /// the offset answers the query. Otherwise the base lookup is used.
        /// </summary>
        public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
        {
            SciClass unitclass = (SciClass)AlgUtil.Find(this.childs, o =>
                ((SciElement)o).Kind == SciElementKind.UnitClass);
            foreach (SourceObject obj in ((SciContainer)unitclass).Objects)
            {
                SciTextPositions pos = obj.GetPositions();
                if (pos.StartOffset <= offset && pos.EndOffset >= offset)
                {
                    SciObject result = obj.ObjectAtPosition(level, offset);
                    return result;
                }
            }
            return base.ObjectAtPosition(level, offset);
        }

        internal string NamespaceDeclPostfix
        {
            get
            {
                if (this.postfix == null)
                    return String.Empty;

                return this.postfix;
            }
        }

        internal void AddToChilds(SourceObject obj)
        {
            this.childs.Add(obj);
        }

        private Elrevia.SCI.DelphiFileKind GetFileKind()
        {
            DelphiLanguageHelper helper = 
                ((SciProject)this.file.project).GetLanguageHelper() as DelphiLanguageHelper;

            if (helper == null)
                return DelphiFileKind.Unkn;

            return helper.GetFileKind(this.file);
        }

        /// <summary>
        /// Only units may be deleted. Programs, libraries and unknown kinds are refused, including
        /// files seen when the project has no Delphi language helper.
        /// </summary>
        protected override bool CanDelete()
        {
            DelphiFileKind kind = this.GetFileKind();

            return kind == DelphiFileKind.Unit;
        }

        /// <summary>
        /// pos is a 1-based index into the dotted name parts. For example, parts A.B.C with pos 2
        /// and newName X produce the name "A.X.C".
        /// </summary>
        protected override void AfterSetName(String newName, int pos)
        {
            using (IFileUpdater updater = this.file.GetUpdater())
            {
                NamespaceFakeNode fakeNode =
                    (NamespaceFakeNode)NewParserHelper.Convert(updater.Get(this));
                StringBuilder sb = new StringBuilder();
                List<Unresolved> nameParts = fakeNode.GetNameParts();

                for (int i = 0; i < nameParts.Count; i++)
                {
                    if (i != 0)
                        sb.Append('.');
                    if (i == pos - 1)
                        sb.Append(newName);
                    else
                        sb.Append(nameParts[i].name);
                }

                this.file.SetName(sb.ToString());

                // Reads the file's name after SetName and keeps the text before its last dot.
                string oldName = ((SciFile)this.file).Name.Substring(0, ((SciFile)this.file).Name.LastIndexOf('.'));
                
                // Every other project file's uses directives that reference this file receive that
                // text.
                foreach (SourceFile f in ((DelphiProject)this.file.project).ProjectFiles)
                {
                    if (f != this.file)
                    {
                        foreach (SciObject o in f.objects)
                        {
                            if (o is SciUsesDirective)
                            {
                                SciUsesDirective u = o as SciUsesDirective;
                                if (u.ReferencedFile == this.file)
                                {
                                    u.Text = oldName;
                                }
                            }
                        }
                    }
                }

                // When the last name part changes, the unit class is added to the updater's adjust
                // list.
                if (pos == nameParts.Count)
                {
                    SciObject unitClass = (SciObject)AlgUtil.Find(this.childs, o =>
                        o is SciElement
                        && ((SciElement)o).Kind == SciElementKind.UnitClass);
                    if (unitClass != null)
                        updater.AddToAdjustList(unitClass);
                }
            }
        }


        /// <summary>
        /// A unit class is not pasted whole. Each of its members that this declaration's unit class
        /// accepts through CanPaste is pasted into it, and the others are dropped. The target unit
        /// class is returned, or null if this declaration has none.
        /// </summary>
        protected override SourceObject PasteObject(SciObject o, SciObject anchor, bool before)
        {
            bool is_unit_class = o is DelphiUnitClass;
            if (!is_unit_class)
                return base.PasteObject(o, anchor, before);
            else
            {
                SciClass from = (SciClass)o;
                SciClass to = null;
                foreach (Object obj in this.childs)
                    if (obj is DelphiUnitClass)
                    {
                        to = (SciClass)obj;
                        break;
                    }
                if (to == null)
                    return null;
                foreach (SciMember member in from.Members)
                    if (((SciContainer)to).CanPaste(member, null, false))
                        ((SciContainer)to).Paste(member, null, false);

                return (SourceObject)to;
            }
        }

        protected override SourceObject doPasteObject(SourceObject obj)
        {
            SourceObject result = null;

            using (IFileUpdater updater = this.file.GetUpdater())
            {
                ModuleNamespaceFakeNode old_node =
                    (ModuleNamespaceFakeNode)NewParserHelper.Convert(updater.Get(this));
                // Pasting is refused when the file has not been parsed or holds only a unit stub
                // (a unit made from its file name alone).
                if (old_node == null || old_node.compiledNode == null
                    || !(old_node.compiledNode is UnitNode || old_node.compiledNode.kind != Node.Kind.Unit))
                    return null;

                // The paste text is taken from the source object before the clone is attached to
                // this file.
                String text = obj.GetTextToPaste(Elrevia.SCI.SciElementKind.Other);
                result = obj.CloneTo(this.file, this);
                CompiledNode n = old_node.compiledNode;

                int pastePos = 0;
                NodeList declSections = null;

                // The insertion point depends on the module kind. Units use the insert position of
                // the interface section, while programs and libraries use their block's paste
                // position. Any other kind leaves position 0 and no declaration sections.
                switch (n.kind)
                {
                    case Node.Kind.Unit:
                        pastePos = UsesSectionNode_Helper.InsertPosition(((UnitNode)n).interfaceSection);
                        declSections = ((UnitNode)n).interfaceSection.section;
                        break;
                    case Node.Kind.Program:
                        pastePos = ((ProgramNode)n).block.pastePosition;
                        declSections = ((ProgramNode)n).block.block.declSections;
                        break;
                    case Node.Kind.Library:
                        pastePos = ((LibraryNode)n).block.pastePosition;
                        declSections = ((LibraryNode)n).block.block.declSections;
                        break;
                }

                if (declSections != null)
                {
                    // Text that opens with "type\n" goes to the new-type position of the first
                    // existing type section, without its keyword, so no second type section is
                    // opened. With no type section, the text keeps its keyword and is placed at
                    // the default position.
                    if (text.StartsWith("type\n"))
                    {
                        foreach (Node node in declSections)
                        {
                            if (node.kind == Node.Kind.TypeSection)
                            {
                                pastePos = SectionNode_Helper.NewTypePastePosition((SectionNode)node);
                                // dont paste type section keyword
                                text = text.Substring("type\n".Length);
                                break;
                            }
                        }
                    }
                }

                // The newlines keep the pasted text apart from the code around it.
                updater.Replace(pastePos, pastePos, "\n" + text + "\n");

                // The clone is placed among the children by the same text position.
                this.childs.InsertAtPos(pastePos, result);
            }

            // Class and interface parts also get their method implementations pasted from the
            // source part, after the updater block has closed.
            if (result is DelphiClassPart)
            {
                DelphiClassPart dcp = (DelphiClassPart)result;
                switch (dcp.kind)
                {
                    case SciElementKind.Class:
                    case SciElementKind.Interface:
                        dcp.PasteImplementations((DelphiClassPart)obj);
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Only children of this scope can be moved; anything else returns false. When the
        /// declaration has a section node, the target must lie within that section's span, bounds
        /// included, or false is returned.
        /// </summary>
        internal bool MoveClassOrFwdDeclToPosition(SourceObject classOrFwdDecl, int position)
        {
            if (classOrFwdDecl.ContainingScope != this)
                return false;

            using (IFileUpdater updater = file.GetUpdater())
            {
                Node found = NewParserHelper.Convert(updater.Get(classOrFwdDecl));
                ClassSectionNode sectionToMove;
                if (found is ScopedNode && ((ScopedNode)found).sectionNode != null)
                {
                    sectionToMove = ((ScopedNode)found).sectionNode;
                    if (position < sectionToMove.startLoc || position > sectionToMove.endLoc)
                        return false;
                }
                

                Elrevia.SCI.Impl.Common.Tuples.T<int, int> additionalPosition =
                    file.project.Helper.Characteristics.GetComentPos(NewParserHelper.Convert(found), updater);

                // When the comment span ends exactly where the declaration starts, the start moves
                // back so the comment travels with it. For example, a comment at 100..120 and a
                // declaration at 120 mean the text moved starts at 100.
                if (additionalPosition.t2 == found.startLoc && additionalPosition.t1 >= 0 && additionalPosition.t1 < found.startLoc)
                    found.startLoc = additionalPosition.t1;

                string classText = updater.FileText.Substring(found.startLoc, (found.endLoc - found.startLoc));

                // remove source from initial position
                updater.Replace(found.startLoc, found.endLoc, String.Empty);
                // insert source to position
                updater.Replace(position, position, "\n" + classText);
                
                // set ownership info
                childs.MoveToPos(position, classOrFwdDecl);
            }
            // True means the text was cut, reinserted after a newline at the target, and the child
            // moved to match.
            return true;
        }
    }
}
