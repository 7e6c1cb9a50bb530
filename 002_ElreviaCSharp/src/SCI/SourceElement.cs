// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;
using System.Collections;
using System.IO;

using Elrevia.Studio.Interop;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
    abstract partial class SourceElement : SourceObject, SciElement
    {
		/// <summary>An element made from a source file is kept in it.</summary>
		public bool IsPersistent { get { return true; } }

        /// <summary>
        /// Paste offset returned by GetDefaultPasteOffset when a subclass supplies no default
        /// position of its own.
        /// </summary>
        internal const int ERROR_OFFSET = -1;
        internal const string QN_SEPARATOR = ".";

        /// <summary>
        /// Set by the Name setters and cleared by Update. While set, it answers Name in place of
        /// the symbol's name and stops QualifiedName from using the symbol's full name.
        /// </summary>
        protected string newName;  // For property set
        private SourceTagList tagList;
        private SciProperties properties;

        /// <summary>
        /// Counts calls to ChangeTimeStamp and is exposed as a long through SciElement.TimeStamp.
        /// </summary>
        private int timeStamp = 0;

        internal Symbol symbol;

        internal abstract SciElementKind Kind {
            get;
        }

        internal SourceElement (SourceProject project, SciScope scope, Node node) 
            : base (project, scope, node)
        {
        }

        internal SourceAttributeSection GetAttributeSection () {
            return new SourceAttributeSection (this);
        }

        public override SciTextPositions Positions {
            get {
                SciTextPositions pos = base.Positions;

                AttributableNode node = Node as AttributableNode;

                // Attributes are only considered when the base start offset is positive, and the
                // start may only move earlier, never later.
                if (node != null && pos.StartOffset > 0)
                {
                    NodeList attributes = node.attributes;

                    if (attributes != null)
                    {
                        // Node locations are global, so the attribute start is made file-relative.
                        // With BaseLoc 1000, attributes.startLoc 1090 and a StartOffset of 120,
                        // the start moves to 90.
                        int attrsStartOffset = attributes.startLoc - (File.BaseLoc);
                        if (attrsStartOffset > 0 && attrsStartOffset < pos.StartOffset)
                            pos.StartOffset = attrsStartOffset;
                    }
                }

                return pos;
            }
        }

        internal void ChangeTimeStamp() {
            timeStamp++;
        }

        protected virtual void VisitReferences (SciReferenceVisitor visitor, SciElement
            referencedElement) {
        }

        // This initializes SourceElement before any other initialization
        internal override void Update (object data, IList updates, bool recursive) {
            // The base update runs first, then the pending name is dropped so that Name and
            // QualifiedName read the refreshed symbol again.
            base.Update (data, updates, recursive);
            newName = null;
        }

        protected virtual int GetDefaultPasteOffset () {
            return ERROR_OFFSET;
        }

        /// <summary>
        /// With no anchor the subclass default applies. Otherwise the paste goes at the anchor's
        /// start when before is true, or at its end when it is false.
        /// </summary>
        protected int GetPasteOffset (SciObject anchor, bool before) {
            if (anchor == null) {
                return GetDefaultPasteOffset ();
            }
            SciTextPositions pos = anchor.Positions;
            if (!before) {
                return pos.EndOffset;
            }
            else {
                return pos.StartOffset;
            }
        }

        // Element name
        internal virtual string Name {
            get {
                if (newName != null) {
                    return newName;
                }

                // An unnamed node, or one whose symbol is not bound, yields an empty string rather
                // than null.
                string name = "";
                NamedNode namedNode = Node as NamedNode;

                if (namedNode != null && namedNode.symbol != null) {
                    // The symbol's internal name is turned into its external form and then
                    // stripped of the verbatim @, so callers see the plain identifier.
                    name = SourceProject.InternalNameToExternalName (namedNode.symbol.name, namedNode.symbol.container);

                    name = CSharp.Identifiers.RemoveVerbatimSign (name);
                }

                return name;
            }
            set {
                NamedNode namedNode = Node as NamedNode;

                if (namedNode != null) {
                    // The name is kept without the verbatim sign, while the text written to the
                    // source goes through MakeVerbatimIdentifier. newName is assigned before
                    // ReplaceNameNode decides whether to touch the text.
                    newName = CSharp.Identifiers.RemoveVerbatimSign (value);

                    string verbatimIdent = CSharp.Identifiers.MakeVerbatimIdentifier (newName);

                    ReplaceNameNode (namedNode.name, verbatimIdent);
                }
            }
        }

        internal override string UniqueName {
            get {
                return Name;
            }
        }

        /// <summary>
        /// This version casts the node to NamedNode, so it throws InvalidCastException for any
        /// other node kind. Subclasses override it where the symbol is found another way or is
        /// absent.
        /// </summary>
        internal virtual Symbol GetSymbol()
        {
            return ((NamedNode)Node).symbol;
        }

        /// <summary>
        /// Accepts only a name built from an Unresolved node joined by Dot nodes. It follows the
        /// left operand of each Dot down to the leftmost part, which must be Unresolved; null and
        /// every other shape fail.
        /// </summary>
        bool IsNameNodeValid (Node node) {
            // This function relies on the fact the parser guaranteed the correctness of
            // a name node.

            if (node == null)
                return false;

            for(;;) {
                switch (node.kind) {
                case Node.Kind.Dot:
                    BinaryOp dotNode = (BinaryOp)node;
                    node = dotNode.left;
                    break;
                case Node.Kind.Unresolved:
                    return true;
                default:
                    return false;
                }
            }
        }

        /// <summary>
        /// A name node that fails the check is skipped silently, so that rename writes no text.
        /// </summary>
        protected void ReplaceNameNode (Node node, string value) {
            if (!IsNameNodeValid (node)) {
                return;
            }
            ReplaceNode (node, value);
        }

        protected virtual bool IsValidName (string newName) {
            return SourceProject.LanguageHelper.IsValidIdentifier (newName);
        }

        public virtual string QualifiedName {
            get {
                // Once renamed, the symbol's fullName would be stale, so the container's
                // qualified name and UniqueName are used until the next Update.
                if (newName == null && (Node is NamedNode) &&
                    ((NamedNode)Node).symbol != null) 
                {
                    return ((NamedNode)Node).symbol.fullName;
                }
                else if (scope is SciElement && !(scope is SourceRootNamespace)) {
                    // Builds the name from the enclosing scope, so scope "N.C" and unique name "M"
                    // give "N.C.M". The root namespace is left out so that top-level names carry
                    // no prefix.
                    return ((SciElement)scope).QualifiedName + QN_SEPARATOR + UniqueName;
                }
                else {
                    return UniqueName;
                }
            }
        }

        #region Interface Implementation

        string SciElement.Name {
            get {
                return Name;
            }
            set {
                Name = value;
            }
        }

        SciElementKind SciElement.Kind {
            get {
                return Kind;
            }
        }

        SciTagList SciElement.TagList {
            get {
                // Created on first use and reused afterwards.
                if (tagList == null) {
                    tagList = new SourceTagList (this);
                }
                return tagList;
            }
        }

        SciProperties SciElement.SciProperties {
            get {
                GetSymbol ();
                // Built once through SourceProperties.Create and cached for later reads.
                if (properties == null) {
                    properties = SourceProperties.Create (this);
                }
                return properties;
            }
        }

        long SciElement.TimeStamp {
            get  {
                return timeStamp;
            }
        }

        string SciElement.DeclarationText {
            get {
                // An invalid start location yields an empty string instead of text.
                if (!Sources.OffsetValid (this.Node.startLoc)) {
                    return "";
                }

                int startOffset = this.Node.startLoc;
                int endOffset = this.Node.endLoc;

                // By default the whole node is returned. Namespaces, properties, indexers and
                // events end at their name; classes, interfaces, structs and enums end at their
                // base-type list, or else their name; methods, constructors, destructors and
                // operators end at their parameter list, or else their name. This keeps bodies out
                // of the result.
                switch (this.Node.kind) {
                case Node.Kind.Namespace:
                case Node.Kind.Property:
                case Node.Kind.Indexer:
                case Node.Kind.Event:
                    Node nameNode = ((NamedNode)Node).name;
                    if (nameNode != null) {
                        endOffset = nameNode.endLoc;
                    }
                    break;
                case Node.Kind.Class:
                case Node.Kind.Interface:
                case Node.Kind.Struct:
                case Node.Kind.Enum:
                    AggregateNode aggrNode = (AggregateNode)Node;
                    Node baseNode = aggrNode.name;
                    if (aggrNode.typeList != null) {
                        baseNode = aggrNode.typeList;
                    }
                    if (baseNode != null) {
                        endOffset = baseNode.endLoc;
                    }

                    break;
                case Node.Kind.Method:
                case Node.Kind.Ctor:
                case Node.Kind.Dtor:
                case Node.Kind.Operator:
                    MethodNode methodNode = (MethodNode)Node;
                    Node lastNode = methodNode.name;
                    
                    if (methodNode.parms != null) {
                        lastNode = methodNode.parms;
                    }
                    if (lastNode != null) {
                        endOffset = lastNode.endLoc;
                    }
                    break;
                }

                // Node locations are global, so the file's base is subtracted before reading.
                int baseLoc = File.BaseLoc;
                return File.TextFor (startOffset - baseLoc, endOffset - baseLoc);
            }
        }

        bool SciElement.Deleted {
            get  {
                return deleted;
            }
        }

        /// <summary>
        /// Needs both a name that IsValidName accepts (subclasses may widen this check) and a
        /// modifiable element.
        /// </summary>
        public virtual bool CanSetName (string newName) {
            if (!IsValidName (newName)) {
                return false;
            }
            if (!Modifiable) {
                return false;
            }
            return true;
        }

        void SciElement.VisitReferences (SciReferenceVisitor visitor) { 
            // The full search reports declared types first, then names used inside the body.
            VisitDeclaredTypes (visitor);
            VisitBodyReferences (visitor);
        }

        void SciElement.VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement) {
            // Forwards to the protected virtual method, whose base does nothing, so only
            // subclasses that override it report references to a given element.
            VisitReferences (visitor, referencedElement);
        }

        void SciElement.VisitReferences (SciReferenceVisitor visitor, 
            bool inDelarationsOnly) { 
            VisitDeclaredTypes (visitor);
            // inDelarationsOnly skips the body search and keeps only declared types.
            if (!inDelarationsOnly) {
                VisitBodyReferences (visitor);
            }
        }

        /// <summary>
        /// The types a member declares (a field's or property's type, a method's return and
        /// parameter types), as its VisitReferences for one element reads them.
        /// </summary>
        protected virtual void VisitDeclaredTypes (SciReferenceVisitor visitor) {
        }

        /// <summary>Hands on a declared type that stands for an element of the model.</summary>
        protected static void VisitDeclaredType (SciReferenceVisitor visitor, SciType type) {
            // Types that resolve to no element of the model are dropped.
            if (type != null && type.ReferencedElement != null) {
                visitor (type);
            }
        }

        /// <summary>
        /// The names in a method's body that stand for an element of the model, as the compiler's
        /// reference search (CSharpReferences, with no symbol to match) finds them.
        /// </summary>
        private void VisitBodyReferences (SciReferenceVisitor visitor) {
            MethodNode method = Node as MethodNode;
            // Only method nodes that have a body are searched; any other element reports nothing.
            if (method == null || method.body == null) {
                return;
            }
            ArrayList names = new ArrayList ();
            project.LangProject.MakeCurrent ();
            // The search callback only collects each node it is given; the file, line and column
            // details it receives go unused here.
            new CSharpReferences (null, null, null, null, delegate (Node reference, Scope s, string lineText,
                string fileName, int line, int col, int boldStart, int boldEnd) { names.Add (reference); }, null)
                .FindNodes (method.body, method.scope, null, Elrevia.Studio.Languages.QueryFlags.None);
            // Each collected node is wrapped as a SourceType scoped to a SourceBody for this
            // method, and is passed on only if it resolves to an element.
            SourceBody body = new SourceBody (project, scope, method.body, this);
            foreach (Node name in names) {
                SourceType reference = new SourceType (project, body, name, this);
                if (reference.ReferencedElement != null) {
                    visitor (reference);
                }
            }
        }

        // Move to containers
        bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
        {
            // Moving elements between containers is not supported: CanMoveTo always refuses and
            // MoveTo returns null.
            return false;
        }

        SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
        {
            return null;
        }
        #endregion
    }
}
