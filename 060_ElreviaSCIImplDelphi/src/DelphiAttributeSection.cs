/*
 * Presents a parsed Delphi attribute list as an attribute section whose attributes each carry a
 * reference to their attribute class. The section splits its List node into DelphiAttribute
 * objects on first use and caches them. Each attribute reaches its name through a
 * DelphiAttributeName created on demand. Resolving that name tries the Attribute-suffixed form
 * before the bare name and accepts only classes, while renaming rewrites the name's text range
 * through a file updater. Argument lists, pasting and copying are not supported, and the
 * Java-style methods delegate to the interface members or wrap enumerables in adapters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl;
using Elrevia.Delphi;
using static Elrevia.Delphi.Parser;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi
{
    class DelphiAttributeSection : SourceObjectBase,
        SciAttributeSection, com.elrevia.tg.sci.SciNetAttributeSection
    {
        /// <summary>
        /// The parsed attribute list; GetAttributes expects a List node with a null left operand
        /// and the attributes in its right operand.
        /// </summary>
        public readonly Node node;

        internal DelphiAttributeSection(Node node, SourceFile file, SourceObjectBase owner) : base(file,owner)
        {
            this.node = node;
        }

        #region DelphiAttributeSection Members

        /// <summary>
        /// Builds the list on the first call and returns the same cached list afterwards, even when
        /// it is empty. Any node that is not a List with a null left and non-null right operand
        /// gives an empty list. The right operand is a chain of Comma nodes nested to the left. For
        /// Comma(Comma(A, B), C), the loop adds C and then B, and the step after the loop adds A,
        /// giving the order C, B, A. Null and Unknown entries are skipped.
        /// </summary>
        public System.Collections.IEnumerable GetAttributes()
        {
            if (cashed_attributes != null) return cashed_attributes;

            cashed_attributes = new ArrayList();
            if (node == null) return cashed_attributes;
            if (node.kind != Node.Kind.List) return cashed_attributes;
            if (((BinaryOp)node).left != null) return cashed_attributes;
            if (((BinaryOp)node).right == null) return cashed_attributes;

            // get the attributes right, right to left:
            Node n = ((BinaryOp)node).right;
            for (; n != null; n = ((BinaryOp)n).left)
            {
                // A node that is not a Comma ends the loop and is treated below as the leftmost
                // attribute.
                if (n.kind != Node.Kind.Comma) break;               
                if (((BinaryOp)n).right != null && ((BinaryOp)n).right.kind != Node.Kind.Unknown)
                    cashed_attributes.Add(new DelphiAttribute(((BinaryOp)n).right, file, Owner));
            }
            if (n != null)
            {
                // Each attribute receives the section's owner as its owner, not the section.
                if (n.kind != Node.Kind.Unknown) cashed_attributes.Add(new DelphiAttribute(n, file, Owner));
            }
            return cashed_attributes;
        }
        System.Collections.IEnumerable Attributes {
            get {
                return GetAttributes();
            }
        }
        #endregion
        #region SciAttributeSection Members

        SciObject SciAttributeSection.Owner {
            get {
                return Owner;
            }
        }

        /// <summary>
        /// Reports "none" and ignores assignment; CanSetTargetSpecifier returns false to match.
        /// </summary>
        string SciAttributeSection.TargetSpecifier {
            get {
                return "none"; // This is not supported in Delphi
            }
            set {}
        }

        bool SciAttributeSection.CanSetTargetSpecifier(string value) {
            return false;
        }

        System.Collections.IEnumerable SciAttributeSection.Attributes {
            get {
                return Attributes;
            }
        }

        #endregion

        /// <summary>
        /// Filled once by GetAttributes and not reset anywhere in this class.
        /// </summary>
        ArrayList cashed_attributes = null;

        #region SciContainer Members
        /// <summary>
        /// The section accepts no pasted objects, and its contents are exactly its attributes.
        /// </summary>
        public bool CanPaste(SciObject obj, SciObject anchor, bool before)
        {
            return false;
        }

        public SciObject Paste(SciObject obj, SciObject anchor, bool before)
        {
            return null;
        }

        public System.Collections.IEnumerable Objects {
            get {
                return Attributes;
            }
        }

        #endregion
        #region com.elrevia.tg.sci.SciNetAttributeSection Members
        public String getTargetSpecifier() { return ((SciAttributeSection)this).TargetSpecifier; }
        public bool canSetTargetSpecifier(String specifier) { return ((SciAttributeSection)this).CanSetTargetSpecifier(specifier); }
        public void setTargetSpecifier(String specifier) { ((SciAttributeSection)this).TargetSpecifier = specifier; }
        /// <summary>
        /// The enumeration methods wrap the cached attributes in adapters, and paste is refused as
        /// in the SciContainer members.
        /// </summary>
        public com.elrevia.tg.sci.enums.SciNetAttributeEnumeration attributes() { return new SciNetAttributeEnumerationAdapter(Attributes); }
        public com.elrevia.tg.sci.SciObject getOwner() { return Owner; }
        public com.elrevia.tg.sci.SciObject paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) { return null; }
        public bool canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) { return false; }
        public com.elrevia.tg.sci.enums.SciObjectEnumeration objects() { return new SciObjectEnumerationAdapter(Objects); }

        #endregion

        public override bool ReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The text range is the whole attribute list node.
        /// </summary>
        public override SciTextPositions GetPositions()
        {
            return new SciTextPositions(node.startLoc, node.endLoc);
        }

        protected override SourceObjectBase Copy()
        {
            return null;
        }
    }

    //****************************************************************
    //**
    //****************************************************************
    class DelphiAttribute : SourceObjectBase, SciClrAttribute, com.elrevia.tg.sci.SciNetAttribute
    {
        public readonly Node node;

        internal DelphiAttribute(Node node, SourceFile file, SourceObjectBase owner) : base(file,owner)
        {
            this.node = node;
        }
        #region SciClrAttribute Members

        /// <summary>
        /// The lower-cased text of the target value parsed into the attribute node. Assignment is
        /// ignored, and CanSetTargetSpecifier returns false.
        /// </summary>
        public string TargetSpecifier {
            get {
                return ((Elrevia.Delphi.Attribute)node).target.ToString().ToLower();
            }
            set {
            }
        }

        public bool CanSetTargetSpecifier(string value) { return false; }

        /// <summary>
        /// Arguments are not modelled, so both this property and getArgumentList return null.
        /// </summary>
        public SciExpressionList ArgumentList { get { return null; } }

        /// <summary>
        /// Creates a new DelphiAttributeName over the attribute's name node on every access, so two
        /// reads return different objects.
        /// </summary>
        public SciReference AttributeClassRef {
            get {
                return new DelphiAttributeName(this,((Elrevia.Delphi.Attribute)node).name);
            }
        }

        public SciObject Owner { get { return base.Owner; } }

        #endregion

        public override bool ReadOnly
        {
            get { return false; }
        }

        public override SciTextPositions GetPositions()
        {
            return new SciTextPositions(node.startLoc, node.endLoc);
        }

        protected override SourceObjectBase Copy()
        {
            return null;
        }

        #region SciNetAttribute Members

        public com.elrevia.tg.sci.SciExpressionList getArgumentList() { return this.ArgumentList as com.elrevia.tg.sci.SciExpressionList; }
        public com.elrevia.tg.sci.SciReference getAttributeClassRef() { return this.AttributeClassRef as com.elrevia.tg.sci.SciReference; }
        public void setTargetSpecifier(String specifier) { this.TargetSpecifier = specifier; }
        public String getTargetSpecifier() { return ((SciClrAttribute)this).TargetSpecifier; }
        public bool canSetTargetSpecifier(String specifier) { return ((SciClrAttribute)this).CanSetTargetSpecifier(specifier); }
        public com.elrevia.tg.sci.SciObject getOwner() { return Owner as com.elrevia.tg.sci.SciObject; }

        #endregion
    }

    class DelphiAttributeName : SourceObjectBase, SciReference, com.elrevia.tg.sci.SciReference
    {
        /// <summary>
        /// typename holds the name text taken from the node at construction and is replaced by the
        /// ReferenceText setter; node keeps its original offsets.
        /// </summary>
        internal DelphiAttribute attr;
        public readonly Node node;
        internal string typename;

        public DelphiAttributeName(DelphiAttribute attr, Node node) : 
            base(attr.file, attr)
        {
            this.attr = attr;
            this.node = node;
            typename =  Node.NameOf(node);
        }

        /// <summary>
        /// Resolves the name as a type in scope s, first with the suffix Attribute and then as
        /// written, and returns only a class. For example, Serializable is looked up as
        /// SerializableAttribute first, and as Serializable only when that finds no class. A
        /// non-class result from the second lookup yields null.
        /// </summary>
        protected virtual SciElement GetReferencedElement(SciScope s, int referencePosition)
        {
            SciElement result = Resolver.ResolveType(typename+"Attribute", s, referencePosition);
            if (result == null || !(result is SciClass))
                result = Resolver.ResolveType(typename, s, referencePosition);
            if (!(result is SciClass)) return null;
            return result;
        }

        #region SciReference
        public SciObject Owner
        {
            get
            {
                return attr;
            }
        }

        /// <summary>
        /// The property getter resolves at position -1, while getReferencedElement passes the
        /// name's start offset.
        /// </summary>
        public SciElement ReferencedElement
        {
            get
            {
                return GetReferencedElement(ContainingScope,-1);
            }
            // Assigning an element writes its fully qualified name into the source through
            // ReferenceText.
            set
            {
                //currently the language object doesn't support Delphi attribute specification using an
                //explicit Attribute or ::TAttribute specification
                ReferenceText = value.QualifiedName;
            }
        }
        public bool CanSetReferencedElement(SciElement element)
        {
            return true;
        }
        public string ReferenceText
        {
            get
            {
                return typename;
            }
            // The cached name changes before the source is rewritten, and the replaced range is
            // the node's original start and end.
            set
            {
                typename = value;
                IFileUpdater u = file.GetUpdater();
                try
                {
                    u.Replace(node.startLoc, node.endLoc, value);
                }
                finally { u.Dispose(); }
            }
        }

        /// <summary>
        /// Any text is accepted; no identifier check is made here.
        /// </summary>
        public bool CanSetReferenceText(string text)
        {
            return true;
        }
        #endregion

        public override bool ReadOnly
        {
            get { return false; }
        }

        public override SciTextPositions GetPositions()
        {
            return new SciTextPositions(node.startLoc, node.endLoc);
        }

        protected override SourceObjectBase Copy()
        {
            return null;
        }

        #region com.elrevia.tg.sci.SciReference Members

        /// <summary>
        /// These delegate to the SciReference members, except getReferencedElement, which resolves
        /// at the name's start offset.
        /// </summary>
        public com.elrevia.tg.sci.SciObject getOwner() { return ((SciReference)this).Owner as com.elrevia.tg.sci.SciObject; }
        public bool canSetReferencedElement(com.elrevia.tg.sci.SciElement element) { return ((SciReference)this).CanSetReferencedElement(element as SciElement); }
        public void setReferencedElement(com.elrevia.tg.sci.SciElement element) { ((SciReference)this).ReferencedElement = element as SciElement; }
        public com.elrevia.tg.sci.SciElement getReferencedElement() { return (com.elrevia.tg.sci.SciElement)GetReferencedElement(ContainingScope,GetPositions().StartOffset); }
        public bool canSetReferenceText(string text) { return ((SciReference)this).CanSetReferenceText(text); }
        public string getReferenceText() { return ((SciReference)this).ReferenceText; }
        public void setReferenceText(string text) { ((SciReference)this).ReferenceText = text; }

        #endregion
    }
}
