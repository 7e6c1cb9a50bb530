/*
 * Presents one attribute section of parsed source as a read-only code-model object, built from an
 * owner and the NodeList of attribute nodes. Attributes walks the node tree and wraps each
 * ParameterizedName it finds in a SourceAttribute. Text and positions come from the node's offsets
 * into the containing file's text. Language, project, file and scope are forwarded to the owner,
 * and user data is created on first use. Every editing member (target specifier, paste, copy, cut,
 * delete, replace) reports that it cannot act and changes nothing.
 */
namespace Elrevia.SCI.VS {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Elrevia.SCI;

    using Exception = System.Exception;
    using System.Runtime.CompilerServices;


    public partial class ClsAttributeSection : SciAttributeSection, SciObject, SciContainer {
        
        private ClsObject owner;
        /// <summary>
        /// Created lazily by the UserData getter, so it stays null until user data is first read or
        /// written.
        /// </summary>
        private ClsUserData userData;
        private NodeList attributeNodes;

        internal ClsAttributeSection(
            ClsObject owner,
            NodeList attributeNodeList) {
            this.owner = owner;
            this.attributeNodes = attributeNodeList;
        }

        /// <summary>
        /// The interfaces are implemented explicitly, so their members can only be reached through
        /// an interface-typed reference; these helpers return this typed as that interface.
        /// </summary>
        [SpecialName]
        private SciAttributeSection AsSciAttributeSection() {
            return this;
        }
        [SpecialName]
        private SyntaxNode GetNode() {
            return this.attributeNodes;
        }
        [SpecialName]
        private string GetSourceText() {
            // With no node there are no offsets, and with no owner the containing file cannot be
            // reached.
            if (this.GetNode() == null ||
                this.owner == null)
                return null;
            string s = AsSciObject.ContainingFile.GetText();
            // Substring takes a start and a length, so the length is end minus start: a node
            // spanning offsets 10 to 25 yields 15 characters.
            return s.Substring(this.GetNode().StartPosition, this.GetNode().EndPosition - this.GetNode().StartPosition);
        }

        /// <summary>
        /// Flattens a tree of BinaryNodes depth-first, Left before Right, so attributes keep their
        /// source order. Each ParameterizedName leaf becomes a SourceAttribute, and any other node
        /// kind adds nothing. The same list is filled in place and returned.
        /// </summary>
        private ArrayList CollectAttributes(
            ArrayList allAttributes, SyntaxNode node) {
            if (node is BinaryNode) {
                var q = (BinaryNode)node;
                this.CollectAttributes(allAttributes, q.Left);
                this.CollectAttributes(allAttributes, q.Right);
            } else if (node is ParameterizedName) {
                var p = (ParameterizedName)node;
                allAttributes.Add(new SourceAttribute(this, p));
            }
            return allAttributes;
        }

        string SciAttributeSection.TargetSpecifier {
            get {
                return null;
            }
            set {
                // CanSetTargetSpecifier always returns false, so this setter leaves the section
                // unchanged.
                if (!this.AsSciAttributeSection().CanSetTargetSpecifier(value)) {
                }
            }
        }

        bool SciAttributeSection.CanSetTargetSpecifier(string value) {
            return (value == null) && (false);
        }

        IEnumerable SciAttributeSection.Attributes {
            get {
                if (this.attributeNodes == null) {
                    return StubEmptyEnumerable.GetInstance;
                }
                ArrayList retVal = new ArrayList();
                ArrayList q = this.attributeNodes.items;
                // Only top-level items that are BinaryNodes are searched, and only through their
                // Left subtree; other items contribute no attributes.
                foreach (SyntaxNode node in q) {
                    if (node is BinaryNode) {
                        var ang = (BinaryNode)node;
                        this.CollectAttributes(retVal, ang.Left);
                    }
                }
                return retVal;
            }
        }

        SciObject SciAttributeSection.Owner {
            get {
                return this.owner;
            }
        }

        IEnumerable SciContainer.Objects {
            get {
                // no child properties
                ArrayList retVal = new ArrayList();
                return retVal;
            }
        }

        SciObject SciContainer.Paste(
            SciObject obj, SciObject anchor, bool before) {
            // CanPaste always returns false, so Paste returns null at this guard.
            if (!this.AsSciContainer().CanPaste(obj, anchor, before)) return null;
            return null;
        }

        bool SciContainer.CanPaste(
            SciObject obj, SciObject anchor, bool before) {
            var fReadOnly = this.AsSciObject.ReadOnly;
            return false;
        }

        string SciObject.Language {
            get {
                // This and the next three properties forward to the owner's AsObject view, so they
                // need a non-null owner.
                return this.owner.AsObject().Language;
            }
        }

        SciProject SciObject.Project {
            get {
                return this.owner.AsObject().Project;
            }
        }

        SciFile SciObject.ContainingFile {
            get {
                return this.owner.AsObject().ContainingFile;
            }
        }

        SciScope SciObject.ContainingScope {
            get {
                return this.owner.AsObject().ContainingScope;
            }
        }

        string SciObject.GetText() {
            return this.GetSourceText();
        }

        bool SciObject.ReadOnly {
            get {
                return true;
            }
        }

        SciTextPositions SciObject.Positions {
            get {
                SciTextPositions pos;
                if (this.GetNode() != null) {
                    pos.StartOffset = this.GetNode().StartPosition;
                    pos.EndOffset = this.GetNode().EndPosition;
                } else {
                    // -1 for both offsets marks a section that has no syntax node.
                    pos.StartOffset = -1;
                    pos.EndOffset = -1;
                }
                return pos;
            }
        }

        SciUserData SciObject.UserData {
            get {
                if (this.userData == null) {
                    this.userData = new ClsUserData();
                }
                return this.userData;
            }
        }

        SciObject SciObject.Copy() {
            return null;
        }

        SciObject SciObject.Cut() {
            return null;
        }

        bool SciObject.CanCut() {
            return false;
        }

        void SciObject.Delete() {
        }

        bool SciObject.CanDelete() {
            return false;
        }

        SciObject SciObject.Replace(SciObject newObj) {
            return null;
        }

        bool SciObject.CanReplace(SciObject newObj) {
            return false;
        }

        protected SciObject AsSciObject {
            get {
                return this;
            }
        }

        [SpecialName]
        private SciContainer AsSciContainer() {
            return this;
        }
    }
}
