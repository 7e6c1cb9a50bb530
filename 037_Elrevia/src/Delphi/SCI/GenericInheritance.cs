/*
 * Represents an ancestor class or interface reference and writes it into the heritage list of a
 * Delphi class, interface or record. AddCodeTo reads ReferencedElement and works out the name to
 * write, dropping the namespace prefix when the project is not Delphi for .NET. While the
 * project's commit suspender is held, it either creates a new heritage section after the class
 * keyword or edits the existing list in the parse tree. It then records the relation on the class
 * model. It returns the matching entry from the class's extends or implements list.
 * ReferencedElement must be set before AddCodeTo is called, or the method returns null; the
 * remaining interface members return fixed values.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Resources;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
    internal class GenericInheritance : SciInheritance, SciElement, SciReference, SciObject
    {
        public GenericInheritance() {}

        /// <summary>
        /// A null class, or one with no extends and no implements entries, counts as having no
        /// heritage clause. That result decides whether AddCodeTo creates a new section or edits
        /// the existing list.
        /// </summary>
        private bool IsClassElementEmpty(SciClass classElement)
        {
            if (classElement == null) return true;
            return EnumHelper.IsEnumEmpty(classElement.ExtendsList.Inheritences) &&
                   EnumHelper.IsEnumEmpty(classElement.ImplementsList.Inheritences);
        }

        /// <summary>
        /// addToList.Container must be a SourceClass, or nothing is written and null is returned.
        /// The anchor and before arguments are not read: where the text goes depends only on the
        /// kinds of the inheritor and of the referenced element.
        /// </summary>
        public SciObject AddCodeTo (SourceInheritanceList addToList, SciObject anchor, bool before)
        {
            if (ReferencedElement == null) return null;

            SourceClass clas = addToList.Container as SourceClass;
            if (clas == null) return null;
            TextHelper helper = new TextHelper(clas);

            string typeQualifiedName = ReferencedElement.QualifiedName;
            // Outside Delphi for .NET the namespace prefix and its dot are removed. For example,
            // QualifiedName "Ns.Unit.TFoo" with Namespace "Ns.Unit" gives Remove(0, 8), leaving
            // "TFoo".
            if (!clas.Project.Version.IsDelphiDotNet && (ReferencedElement as SciClass) != null)
            {
                String namespaceName = (ReferencedElement as SciClass).Namespace;
                if (namespaceName != null && namespaceName.Length > 0)
                {
                    typeQualifiedName = typeQualifiedName.Remove(0, namespaceName.Length + 1);
                }
            }
            // Every text edit below uses NoCommit pastes or ReplaceNode, and the model updates
            // follow them, all inside this suspender block.
            using (clas.Project.GetCommitSuspender())
            {
                if (IsClassElementEmpty(clas))
                {
                    // The last argument tells the generator whether the referenced type is an
                    // interface, so it can shape the new section to match.
                    string newSectionText = CodeGenHelper.CreateNewInheritanceSection (clas, typeQualifiedName, (ReferencedElement.Kind == SciElementKind.Interface));
                    newSectionText += "\r\n";
                    if (newSectionText != null)
                    {
                        Node nodeStart;
                        // The AggregateNode that knows the position after the class keyword is the
                        // class's Node when that is an AggregateNode, and its Data otherwise. The
                        // new section is pasted at that node's start.
                        if (clas.Node is AggregateNode)
                            nodeStart = (clas.Node as AggregateNode).AfterClassKeyword;
                        else 
                            nodeStart = (clas.Data as AggregateNode).AfterClassKeyword;

                        helper.PasteNoCommit(nodeStart.startLoc, newSectionText);
                    }
                }
                else
                {
                    AggregateNode aggregate = clas.Node is AggregateNode ? (AggregateNode) clas.Node : (AggregateNode)clas.Data;
                    Node node = aggregate.ParseTree;
                    // Entry 0 is taken as the first listed ancestor, and the end of the last entry
                    // is where new names are appended.
                    ArrayList ancest = NodeHelper.DecomposeAncestory(node);
                    Node refInheritance = ancest[0] as Node;

                    switch (clas.Kind)
                    {
                        case SciElementKind.Class:
                            switch (ReferencedElement.Kind)
                            {
                                case SciElementKind.Class:
                                    // A new base class replaces the first entry only if that
                                    // entry's type is known and is not an interface. Otherwise the
                                    // name is put in front with a comma, so "(IFoo)" becomes
                                    // "(TBase,IFoo)".
                                    SymType refType = refInheritance.type;
                                    if (refType == null || refType.Form == TypeForm.TF_INTERFACE)
                                        refInheritance = null;
                                    if (refInheritance != null)
                                        helper.ReplaceNode(refInheritance, typeQualifiedName);
                                    else
                                        helper.PasteNoCommit((ancest[0] as Node).startLoc, typeQualifiedName + ",");
                                    break;
                                case SciElementKind.Interface:
                                    // An interface is appended after the last entry with a leading
                                    // comma, so "(TBase)" becomes "(TBase,IFoo)".
                                    helper.PasteNoCommit((ancest[ancest.Count - 1] as Node).endLoc, "," + typeQualifiedName);
                                    break;
                            }
                            break;
                        case SciElementKind.Interface:
                            // For an interface inheritor, the first entry is replaced by the new
                            // name whatever its kind.
                            helper.ReplaceNode(refInheritance, typeQualifiedName);
                            break;
                        case SciElementKind.Record:
                            // A record gets the name appended after its last entry, as an
                            // interface is appended to a class.
                            helper.PasteNoCommit((ancest[ancest.Count - 1] as Node).endLoc, "," + typeQualifiedName);
                            break;
                    }
                }
                // A class reference, or any reference added to an interface, is recorded as an
                // ancestor; the cast here expects the referenced element to be a SourceClass.
                // Every other case is recorded as an implemented interface.
                if (ReferencedElement.Kind == SciElementKind.Class || clas.Kind == SciElementKind.Interface)
                    clas.AddAncestor((SourceClass)ReferencedElement);
                else
                    clas.AddImplementationInterface((SciClass) ReferencedElement);
            }
            SciInheritanceList list = null;
            // The added entry is found by position. A base class is taken as the first entry of
            // ExtendsList, because it is written first. An interface is the last entry of
            // ExtendsList (for an interface inheritor) or of ImplementsList, because it was
            // appended.
            bool extends = (SciElementKind.Class == ReferencedElement.Kind);
            switch (ReferencedElement.Kind)
            {
                case SciElementKind.Class:
                    list = ((SciClass)clas).ExtendsList;
                    break;
                case SciElementKind.Interface:
                    list = (clas.Kind == SciElementKind.Interface)? ((SciClass)clas).ExtendsList : ((SciClass)clas).ImplementsList;
                    break;
            }

            if (extends) return EnumHelper.GetFirstElement (list.Inheritences) as SciObject;
            return EnumHelper.GetLastElement (list.Inheritences) as SciObject;
        }
        /// <summary>
        /// Apart from ReferencedElement, the members from here on keep no state and return fixed
        /// values or do nothing.
        /// </summary>
        public bool Implementation { get { return false; } }
        public SciClass Inheritor { get { return null; } }
        public SciElementKind Kind { get { return SciElementKind.Unknown; } }

        #region Interface to be implemented
        public SciTagList TagList { get { return null; } }
        public SciProperties SciProperties { get { return null; } }

        public bool IsPersistent { get { return true; } }

        public long TimeStamp
        {
            get
            {
                return 0;
            }
        }

        public string Name
        {
            get
            {
                return null;
            }

            set
            {
                ;
            }
        }

        public bool Deleted
        {
            get
            {
                return false;
            }
        }

        public string DeclarationText
        {
            get
            {
                return null;
            }
        }

        #endregion

        public bool CanMoveTo(SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
        {
            return false;
        }

        public Elrevia.SCI.SciElement MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
        {
            return null;
        }

        public string QualifiedName
        {
            get
            {
                return null;
            }
        }

        public bool CanSetName(string name)
        {
            return false;
        }

        public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {

        }

        void SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
        {

        }

        void SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
        {

        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        public Elrevia.SCI.SciTextPositions Positions
        {
            get
            {
                return default(SciTextPositions);
            }
        }

        public Elrevia.SCI.SciObject Copy()
        {
            return null;
        }

        public Elrevia.SCI.SciScope ContainingScope
        {
            get
            {
                return null;
            }
        }

        public Elrevia.SCI.SciFile ContainingFile
        {
            get
            {
                return null;
            }
        }

        public bool CanReplace(Elrevia.SCI.SciObject newObj)
        {
            return false;
        }

        public bool CanDelete()
        {
            return false;
        }

        public Elrevia.SCI.SciProject SciProject
        {
            get
            {
                return null;
            }
        }

        public Elrevia.SCI.SciObject Replace(Elrevia.SCI.SciObject newObj)
        {
            return null;
        }

        public Elrevia.SCI.SciObject Cut()
        {
            return null;
        }

        public void Delete()
        {

        }

        public bool CanCut()
        {
            return false;
        }

        public Elrevia.SCI.SciUserData UserData
        {
            get
            {
                return null;
            }
        }

        public Elrevia.SCI.SciProject Project
        {
            get
            {
                return null;
            }
        }

        public string GetText()
        {
            return null;
        }

        public string Text
        {
            get
            {
                return null;
            }
        }

        public string Language
        {
            get
            {
                return null;
            }
        }

        public Elrevia.SCI.SciObject Owner
        {
            get
            {
                return null;
            }
        }

        private SciElement referencedElement;
        public SciElement ReferencedElement
        {
            get {return referencedElement; }
            set 
            {
                // CanSetReferencedElement accepts any value, null included, so every assignment is
                // stored.
                if (!CanSetReferencedElement (value)) return;
                referencedElement = value;
            }
        }

        public bool CanSetReferencedElement(SciElement element)
        {
            return true;
        }

        /// <summary>
        /// Assignments to ReferenceText are discarded, reads return null, and CanSetReferenceText
        /// refuses every text.
        /// </summary>
        public string ReferenceText
        {
            get {	return null; }
            set {}
        }

        public bool CanSetReferenceText(string text)
        {
            return false;
        }
    }
}
