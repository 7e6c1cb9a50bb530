// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
    abstract partial class SourceReference : SourceObject, SciReference
    {
        /// <summary>
        /// The object that holds this reference; SciReference.Owner returns it.
        /// </summary>
        protected SourceObject owner;

        /// <summary>
        /// Pending values recorded by the setters. Once set, they answer the getters in place of
        /// the parsed node.
        /// </summary>
        private string newReferenceText;
        private SciElement newReferencedElement;

        protected bool IsChanged {
            get {
                return (newReferenceText != null || newReferencedElement != null);
            }
        }

        protected bool HasNewReferencedElement {
            get {
                return newReferencedElement != null;
            }
        }

        protected string NewReferenceText {
            get {
                return newReferenceText;
            }
        }

        internal SourceReference(SourceProject project, SciScope scope, Node node, SourceObject owner)
			: base(project, scope, node)
		{
            this.owner = owner;
		}

        /// <summary>
        /// Follows the left operand of Deref and Index nodes down to the node that names the type.
        /// Any other node, or null, is returned as it is.
        /// </summary>
        private Node GetTypeRefNode (Node node) {
            if (node != null) {
                Node.Kind kind = node.kind;
                switch (kind) {
                    case Node.Kind.Deref:
                    case Node.Kind.Index:
                        return GetTypeRefNode (((BinaryOp)node).left);
                }
            }
            return node;
        }

        internal Node ReferenceNode {
            get {
                return GetTypeRefNode(Node);
            }
        }

        /// <summary>
        /// Refuses null text and unmodifiable references; the text itself is not parsed here.
        /// </summary>
        private bool CanSetReferenceText (string text) {
            if (text == null) {
                return false;
            }
            if (!Modifiable) {
                return false;
            }
            return true;
        }

        internal static void SetReferencedElement(SciReference reference, SciElement
            newElement) {
            // A member is named in a body by its name; a type by its qualified name.
            string newText = newElement is SciMember ? newElement.Name : newElement.QualifiedName;

            // The name is put into verbatim form and then offered to CSharp.ShorthandFor; a
            // non-null shorthand is written instead of the full name.
            newText = SourceUtil.QualifiedNameToVerbatimForm (newText);

            string shorthandName = CSharp.ShorthandFor(newText);
            if (shorthandName != null) {
                reference.ReferenceText = shorthandName;
                return;
            }

            reference.ReferenceText = newText;
        }

        #region Interface Implementation

        public SciElement ReferencedElement {
            get {
                if (newReferencedElement != null) {
                    return newReferencedElement;
                }
                // With no pending element, the project resolves the reference node to the element
                // it names.
                return project.ReferencedObject(ReferenceNode) as SciElement;
            }
            set {
                // The source text is rewritten first, then the element is remembered so that reads
                // return it straight away.
                SetReferencedElement(this, value);
                newReferencedElement = value;
            }
        }

        bool SciReference.CanSetReferencedElement(SciElement element) {
            if (element == null) {
                return false;
            }
            // Checked against the element's qualified name, whereas the setter may write a
            // member's simple name or a shorthand form.
            return CanSetReferenceText(element.QualifiedName);
        }

        public string ReferenceText {
            get {
                if (newReferenceText != null) {
                    return newReferenceText;
                }
                SourceFile file = File;
                // Yields an empty string when the reference has no file.
                return file != null ? file.TextFor(ReferenceNode) : "";
            }
            set {
                // Stored before the node text is replaced, so the getter returns exactly the value
                // given.
                newReferenceText = value;
                ReplaceNode (ReferenceNode, value);
            }
        }

        bool SciReference.CanSetReferenceText (string text) {
            return CanSetReferenceText (text);
        }

        SciObject SciReference.Owner {
            get {
                return owner;
            }
        }

        #endregion Interface Implementation
    }
}
