/*
 * Models a Delphi procedural type declaration as a source delegate and edits its text in place.
 * Each edit opens an updater from the owning file, fetches this object's node, converts it and
 * unwraps the FakeNode to reach the MethodNode, then replaces text ranges through the updater.
 * Heading and parameter-list edits then put this object on the updater's adjust list and call
 * FixChanged. The isOfObject flag is read from the MethodNode in AdjustNode and carried across
 * clones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi 
{
    [Serializable]
    public class DelphiDelegate : SourceDelegate, IProcFuncTransformable 
    {
        /// <summary>
        /// Copied from MethodNode.isOfObject in AdjustNode and carried to clones by
        /// CloneTo(SourceObject).
        /// </summary>
        internal bool isOfObject;

        public DelphiDelegate(SourceFile file, SourceObject owner)
            : base(file, owner)
        {
        }

        /// <summary>
        /// Builds a fresh delegate for the target file and owner, copies this object's state
        /// (isOfObject included) through CloneTo(SourceObject), then clones the children into the
        /// same file.
        /// </summary>
        public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner) 
        {
            DelphiDelegate clone = new DelphiDelegate(file, owner);
            CloneTo(clone);
            CloneChildsTo(clone, file);
            return clone;
        }

        protected override IEnumerable<SciTemplateParameterConstraint> GetConstraints() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override String TemplateParametersText 
        {
            get { return String.Empty; }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        protected override IEnumerable ParseTemplateParametersText(String value) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The incoming node is a FakeNode wrapping the MethodNode. The flag is read from the inner
        /// node, while the base class still gets the original wrapper.
        /// </summary>
        public override void AdjustNode(INode n) 
        {
            Node node = NewParserHelper.Convert(n);
            node = ((FakeNode)node).innerNode;
            this.isOfObject = ((MethodNode)node).isOfObject;
            base.AdjustNode(n);
        }

        public override void CloneTo(SourceObject obj) 
        {
            DelphiDelegate cloneTo = (DelphiDelegate)obj;
            cloneTo.isOfObject = this.isOfObject;
            base.CloneTo(obj);
        }

        /// <summary>
        /// When the enclosing type section holds at most one declaration, the whole section range
        /// is removed so no empty section is left behind. With two or more declarations, or when
        /// the section or its node list is null, only this declaration's own range is cut.
        /// </summary>
        protected override void doDelete() 
        {
            using(IFileUpdater fu = file.GetUpdater()) 
            {
                Node goldenNode = NewParserHelper.Convert(fu.Get(this));
                Node i = ((FakeNode)goldenNode).innerNode;
                SectionNode typeSection = ((MethodNode)i).typeSection;
                if (typeSection != null && typeSection.nodes != null && typeSection.nodes.Count <= 1) 
                {
                    fu.Replace(typeSection.startLoc, typeSection.endLoc, String.Empty);
                } 
                else 
                {
                    fu.Replace(i.startLoc, i.endLoc, String.Empty);
                }
            }
        }

        /// <summary>
        /// Prefixes the type keyword so the pasted declaration opens its own type section.
        /// </summary>
        public override String GetTextToPaste(SciElementKind destContainerkind) 
        {
            return "type\n" + base.GetTextToPaste(destContainerkind);
        }

        /// <summary>
        /// Invalid identifiers are refused first. A name differing only in letter case, such as
        /// TFoo to tfoo, is then accepted before the scope check, since the case-insensitive
        /// comparer would find the delegate clashing with itself. Any other name must be safe in
        /// the containing scope and accepted by the base class.
        /// </summary>
        protected override Boolean CanSetName(String newName) {
            if(!NewParserHelper.IsValidId(newName)) return false;
            String oldName = GetName();
            if(String.Compare(newName, oldName, true) == 0 && !newName.Equals(oldName)) return true;
            if(!SourceUtil.IsSafeName(newName, ContainingScope, DelphiProject.GetNameComparer())) return false;
            return base.CanSetName(newName);
        }

        /// <summary>
        /// Renaming leaves the file name unchanged.
        /// </summary>
        protected override void TryRenameFile(String newName) {}

        /// <summary>
        /// After the base handling, a move into a Struct container asks for Protected to be cleared
        /// or, failing that, for Protected_Internal to be replaced by Internal.
        /// </summary>
        public override void resolveColision(SciScope container) 
        {
            base.resolveColision(container);
            if(container is SciElement && ((SciElement)container).Kind == SciElementKind.Struct)
                if(HaveProperty(modifiers, SciProperty.Protected)) {
                    doClearProperty(SciProperty.Protected);
                } else if(HaveProperty(modifiers, SciProperty.Protected_Internal)) {
                    doSetProperty(SciProperty.Internal);
                }                
        }

        /// <summary>
        /// No property flags are readable or writable here, and the can-set and can-clear checks
        /// below refuse every property.
        /// </summary>
        protected override SciPropertiesAsFlags GetReadible() {
            return SciPropertiesAsFlags.None;
        }

        protected override SciPropertiesAsFlags GetWritable() {
            return SciPropertiesAsFlags.None;
        }

        protected override Boolean doCanSetProperty(SciProperty p) {
            return false;
        }

        protected override Boolean doCanClearProperty(SciProperty p) {
            return false;
        }

        protected override void doSetProperty(SciProperty p)  {
        }

        public override void doClearProperty(SciProperty p) {
        }

        /// <summary>
        /// Rewrites the heading with the function keyword and the given result type, then queues
        /// this object for adjustment against the new text.
        /// </summary>
        void IProcFuncTransformable.TransformToFunction(String new_type) {
            using(IFileUpdater fu = file.GetUpdater())
            {
                MethodNode n = (MethodNode)((FakeNode)NewParserHelper.Convert(fu.Get(this))).innerNode;
                NewNodeHelper.TransformHeading(n, "function", new_type, fu);
                fu.AddToAdjustList(this);
                FixChanged();
            }
        }

        /// <summary>
        /// Like TransformToFunction, the FakeNode is unwrapped before the inner node is cast to
        /// MethodNode.
        /// </summary>
        void IProcFuncTransformable.TransformToProcedure() 
        {
            // Same steps as TransformToFunction, with no result type passed.
            using(IFileUpdater fu = file.GetUpdater())
            {
                MethodNode n = (MethodNode)((FakeNode)NewParserHelper.Convert(fu.Get(this))).innerNode;
                NewNodeHelper.TransformHeading(n, "procedure", null, fu);
                fu.AddToAdjustList(this);
                FixChanged();
            }
        }

        /// <summary>
        /// Replaces the parameter range with the text as given. When the node has no parameters, or
        /// they parse as a Comma node, nothing is written.
        /// </summary>
        void SetParameterList(String text, IFileUpdater fu) {
            MethodNode node = (MethodNode)((FakeNode)NewParserHelper.Convert(fu.Get(this))).innerNode;
            if(node.parms != null && node.parms.kind != Node.Kind.Comma)
                fu.Replace(node.parms.startLoc, node.parms.endLoc, text);
        }

        /// <summary>
        /// A new wrapper is made on every read; it holds nothing beyond its owner.
        /// </summary>
        protected override SourceParameterList ParameterList {
            get { return new DelphiSourceParameterList(this); }
        }

        /// <summary>
        /// Forward declarations for the parameter types are inserted first. The text is then
        /// wrapped in parentheses, so a:Integer becomes (a:Integer), while null or empty text
        /// yields an empty list with no parentheses.
        /// </summary>
        protected class DelphiSourceParameterList: SourceParameterList 
        {
            internal DelphiSourceParameterList(DelphiDelegate del): base(del){}
            protected override void SetText(String newText) 
            {
                TypeBuilder.InsertForwardsForParameters((DelphiDelegate)this.Owner, newText);
                using(IFileUpdater fu = this.Owner.file.GetUpdater()) 
                {
                    ((DelphiDelegate)this.Owner).SetParameterList((newText == null || newText.Length == 0)? String.Empty: "(" + newText + ")", fu);
                    fu.AddToAdjustList(this.Owner);
                    this.Owner.FixChanged();
                }
            }
        }
    }
}
