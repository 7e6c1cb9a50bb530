/*
 * Represents a read or write specifier of a Delphi property and exposes it as a reference to the
 * field, method or property it names. Each member that reads or edits text opens its own file
 * updater, converts the node it returns, and disposes the updater in a finally block. Name
 * resolution combines ReferencedName with GetParamsSignature and searches the owner's containing
 * class, then that class's first ancestor, and so on up the chain. The Java-style
 * com.elrevia.tg.sci.SciReference methods forward through AsSciReference to the explicit
 * SciReference implementation, which in turn uses the internal ReferenceText and the inheritance
 * walk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl;
using Elrevia.Delphi;
using static Elrevia.Delphi.Parser;

namespace Elrevia.SCI.Impl.Delphi
{
    [Serializable()]
    public class DelphiAccessor : SourceAccessor, SciReference, com.elrevia.tg.sci.SciReference
    {
        public DelphiAccessor(SourceFile file, SourceObject owner, SciElementKind kind) : base(file, owner, kind)
        {
        }

        /// <summary>
        /// Removes the read or write keyword and the identifier held for it from the owner's
        /// property declaration, replacing the keyword range first and then the identifier range,
        /// each with an empty string. Accessors of any other kind return without changing the text,
        /// and the updater is still disposed.
        /// </summary>
        protected sealed override void doDelete()
        {
            IFileUpdater u = file.GetUpdater();
            try
            {
                // The node is fetched for the owner rather than for this accessor, because the
                // keywords and identifiers sit in the property's specifier list.
                PropertyNode prop = (PropertyNode)NewParserHelper.Convert(u.Get(Owner));
                Node dest,del;
                if (Kind == SciElementKind.Property_Get)
                {
                    // Takes the first keyword node of kind KeywordRead; the matching identifier is
                    // stored separately in readIdent.
                    dest = AlgUtil.Find<Node>(prop.specifiers.keywords, delegate(Node n) { return n.kind == Node.Kind.KeywordRead; });
                    del = prop.specifiers.readIdent;
                }
                else if (Kind == SciElementKind.Property_Set)
                {
                    dest = AlgUtil.Find<Node>(prop.specifiers.keywords, delegate(Node n) { return n.kind == Node.Kind.KeywordWrite; });
                    del = prop.specifiers.writeIdent;
                }
                else
                    return;
                u.Replace(dest.startLoc, dest.endLoc, string.Empty);
                u.Replace(del.startLoc, del.endLoc, string.Empty);
            }
            finally { u.Dispose(); }
        }

        /// <summary>
        /// For a plain unresolved name this is that name, and for a dotted form such as A.B it is
        /// the left operand's name, A. Any other node kind yields an empty string, which makes
        /// GetReferencedMember return null.
        /// </summary>
        internal string ReferencedName
        {
            get
            {
                Node n;
                { IFileUpdater u = file.GetUpdater(); try { n = NewParserHelper.Convert(u.Get(this)); } finally { u.Dispose(); }; }
                switch (n.kind)
                {
                    case Node.Kind.Unresolved:
                        return Node.NameOf(n);
                    case Node.Kind.Dot:
                        return Node.NameOf(((BinaryOp)n).left);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// A ConstExpr wrapper is unwrapped first, so the text spans only the inner node; for
        /// example, start 120 and end 127 return the 7 characters at offsets 120 to 126.
        /// </summary>
        internal string ReferenceText
        {
            get
            {
                IFileUpdater u = file.GetUpdater();
                try
                {
                    Node n = NewParserHelper.Convert(u.Get(this));
                    if (n.kind == Node.Kind.ConstExpr)
                        n = ((ConstExprNode)n).node;
                    return u.FileText.Substring(n.startLoc, n.endLoc-n.startLoc);
                }
                finally { u.Dispose(); }
            }

            // Replaces the range of the converted node without the ConstExpr unwrapping done by
            // the getter, and does no identifier check of its own; CanSetReferenceText is where
            // text is validated.
            set
            {
                IFileUpdater u = file.GetUpdater();
                try
                {
                    Node n = NewParserHelper.Convert(u.Get(this));
                    u.Replace(n.startLoc, n.endLoc, value);
                }
                finally { u.Dispose(); }
            }
        }

        /// <summary>
        /// Visits the base references first. Then, unless only declarations are wanted, it builds
        /// an expression from a ConstExprNode and visits the references inside it; any other node
        /// kind adds nothing.
        /// </summary>
        protected override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            base.Visit(visitor, inDelarationsOnly);
            if (!inDelarationsOnly)
            {
                ConstExprNode n = null;
                {IFileUpdater u = file.GetUpdater(); try { n = NewParserHelper.Convert(u.Get(this)) as ConstExprNode; } finally { u.Dispose(); }}
                if (n != null)
                {
                    // The updater is already disposed here; the expression uses the owner as its
                    // compound member, and a null result is skipped.
                    SciExpression expr = ElementFactory.CreateExpression(n,file,(SciCompoundMember)this.Owner);
                    if (expr!=null) expr.VisitReferences(visitor);
                }
            }
        }

        /// <summary>
        /// Builds the parameter part used to match the accessor against member signatures. A getter
        /// gets the property's own parameters, and a setter also gets the property type as a
        /// trailing parameter. With parameter text Integer and type text String, the getter yields
        /// (Integer) and the setter (Integer,String); with no parameters the setter yields
        /// (String). Other kinds give an empty string.
        /// </summary>
        internal string GetParamsSignature()
        {
            SciDelphiHelper h = (SciDelphiHelper)((SciProject)file.project).GetLanguageHelper();
            // An owner that is not a DelphiProperty contributes no parameters.
            string text = Owner as DelphiProperty==null ? string.Empty : ((DelphiProperty)Owner).GetParametersSignature();
            switch(this.Kind)
            {
                case SciElementKind.Property_Get:
                    return "("+text+")";
                case SciElementKind.Property_Set:
                    if (text.Length>0) text+=",";
                    return "("+text+h.GetQualifiedTypeText(((SciCompoundMember)Owner).Type,null)+")" ;
                default:
                    return string.Empty;
            }
        }

        //********************************************************************
        //** Find the element pointed to by this accessor
        //********************************************************************
        internal SourceMember GetReferencedMember()
        {
            string name = ReferencedName;
            // Searches the containing class only; the SciReference.ReferencedElement getter also
            // walks the ancestors.
            return GetReferencedMember(((SciMember)(SciCompoundMember)Owner).ContainingClass,name,name+GetParamsSignature());
        }
        /// <summary>
        /// Returns on the first member that matches. A field matches when its name equals name,
        /// ignoring case. A property or method matches when its signature equals the name followed
        /// by the parenthesised parameter list, ignoring case. An empty name returns null without
        /// scanning.
        /// </summary>
        private static SourceMember GetReferencedMember(SciClass cls, string name, string signature)
        {
            if (name.Length==0) return null;
            foreach(SciMember member in cls.Members)
                if (member.Kind==SciElementKind.Field && string.Compare(member.Name,name,true)==0)
                    return member as SourceField;
                else if ((member.Kind==SciElementKind.Property ||
                    member.Kind==SciElementKind.Method) && string.Compare(member.Signature,signature,true)==0)
                    return member as SourceMethod;
            return null;
        }

        /// <summary>
        /// True when the reference resolves in the containing class or anywhere along its
        /// first-ancestor chain.
        /// </summary>
        internal bool inParentImplementation()
        {
            SciElement element = AsSciReference.ReferencedElement;
            return element != null;
        }

        /// <summary>
        /// No readable or writable property flags are exposed, and the property hooks below refuse
        /// or ignore every request.
        /// </summary>
        protected override SciPropertiesAsFlags GetReadible()
        {
            return 0;
        }


        protected override SciPropertiesAsFlags GetWritable()
        {
            return 0;
        }
        protected override bool doCanSetProperty(SciProperty p)
        {
            return false;
        }


        protected override bool doCanClearProperty(SciProperty p)
        {
            return false;
        }

        protected override void doSetProperty(SciProperty p)
        {
        }
        
        public override void doClearProperty(SciProperty p)
        {
        }

        #region com.elrevia.tg.sci.SciReference interface

        /// <summary>
        /// An argument or result of the wrong interface type becomes null through the as casts.
        /// </summary>
        com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
        {
            return AsSciReference.ReferencedElement as com.elrevia.tg.sci.SciElement;
        }

        void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
        {            
            AsSciReference.ReferencedElement = element as SciElement;  
        }

        bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
        {
            return AsSciReference.CanSetReferencedElement(element as SciElement);
        }

        string com.elrevia.tg.sci.SciReference.getReferenceText()
        {
            return AsSciReference.ReferenceText;
        }

        void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
        {            
            AsSciReference.ReferenceText  = text;  
        }

        bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
        {
            return AsSciReference.CanSetReferenceText(text);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
        {
            return AsSciReference.Owner as com.elrevia.tg.sci.SciObject;
        }

        #endregion

        private SciReference AsSciReference {
            get {
                return (SciReference) this;
            }
        }

        /// <summary>
        /// Checks the containing class first, then its first ancestor, then that ancestor's first
        /// ancestor, and returns the first match. A null class ends the walk, and the visited list
        /// stops it on a repeated class, so a cyclic extends chain ends with null instead of
        /// looping.
        /// </summary>
        SciElement SciReference.ReferencedElement {
            get {
                string name = ReferencedName;
                string signature = name+GetParamsSignature();
                SourceMember member = null;

                //Visit the inheritance tree:
                SciClass cls = ((SciMember)(SciCompoundMember)Owner).ContainingClass;
                System.Collections.ArrayList visited = new System.Collections.ArrayList();
                while (member==null)
                {
                    if (cls==null || visited.IndexOf(cls)>=0) break;
                    visited.Add(cls);
                    member = GetReferencedMember(cls,name,signature);
                    cls = GetExtends(cls);
                }
                return member;
            }
            // The assignment is ignored, consistent with CanSetReferencedElement returning false.
            set {
            }
        }

        /// <summary>
        /// Follows only the first entry of the extends list; a missing or empty list, or an entry
        /// that does not resolve to a class, gives null.
        /// </summary>
        private static SciClass GetExtends(SciClass cls)
        {
            SciInheritanceList list = cls.ExtendsList;
            if (list!=null)
            {
                System.Collections.IEnumerator members = list.Inheritences.GetEnumerator();
                if (members.MoveNext())
                    return ((SciInheritance)members.Current).ReferencedElement as SciClass;
            }
            return null;
        }

        bool SciReference.CanSetReferencedElement(SciElement element)
        {
            return false;
        }

        string SciReference.ReferenceText {
            get {
                return ReferenceText;
            }
            set {
                ReferenceText = value;
            }
        }

        /// <summary>
        /// Only text that NewParserHelper accepts as an identifier may be set.
        /// </summary>
        bool SciReference.CanSetReferenceText(string text)
        {
            return NewParserHelper.IsValidId(text);
        }

        SciObject SciReference.Owner {
            get {
                return Owner;
            }
        }

        /// <summary>
        /// An accessor has no body or parameter of its own, and SetBody ignores its argument.
        /// </summary>
        public override SciCodeBlock GetBody()
        {
            return null;
        }

        protected override SourceAccessorParameter GetParameter()
        {
            return null;
        }

        /// <summary>
        /// Returns this accessor whatever the level or offset.
        /// </summary>
        public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
        {
            return this;
        }

        protected override void SetBody(SciCodeBlock newBody)
        {
        }
    }
}
