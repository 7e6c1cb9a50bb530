using System;
using System.Text;

namespace Elrevia.SCI.Impl.Delphi {
    using SCI = SCI;
    using INode = Common.INode;
    using ICanResolveNode = Common.ICanResolveNode;
    using SourceDelegate =Common.Source.SourceDelegate;
    using SourceObject = Common.Source.SourceObject;
    using SourceFile = Common.Source.SourceFile;
    using Filler = Common.Source.Filler;
    using IFileUpdater = Common.IFileUpdater;
    using AlgUtil = Common.AlgUtil;
    using Node = Elrevia.Delphi.Node;
#if SCI_OTHER_VERSION_NAMES
    using NewParserHelper = NewParserHelper;
#endif
    /// <summary>
    /// Procedural type written inline inside another declaration; it has no name or owner of its
    /// own and reads its text from the containing type's node.
    /// </summary>
    internal class DelphiInlineDelegate: DelphiDelegate, ICanResolveNode {
        private SCI.SciType container;

        /// <summary>
        /// Fills from the container's node and adjusts at once, so the object is usable as soon as
        /// it is constructed.
        /// </summary>
        internal DelphiInlineDelegate(SourceFile file, SCI.SciType container): base(file, null) {
            this.container = container;
            using(IFileUpdater fu = file.GetUpdater()) {
                INode n = fu.Get(container);
                new Filler().Fill(this, n, file);
                AdjustNode(n);
            }
        }

        /// <summary>
        /// The node is fetched again on every read, so it follows later edits to the container.
        /// </summary>
        INode ICanResolveNode.Node {
            get { using(IFileUpdater fu = file.GetUpdater()) { return fu.Get(container); } }
        }

        /// <summary>
        /// Scope is taken from the container, since this element owns no scope of its own.
        /// </summary>
        public override SCI.SciScope ContainingScope {
            get { return ((SCI.SciObject)container).ContainingScope; }
        }

        /// <summary>
        /// Inline types cannot be renamed; SetName below does nothing.
        /// </summary>
        protected override Boolean CanSetName(String newName) {
            return false;
        }

        public override void SetName(String newName, String oldQN, Boolean renamerefs) {
        }

        /// <summary>
        /// The raw node is wrapped in a RANGETYPE FakeNode so the base AdjustNode finds the
        /// FakeNode/innerNode shape it expects. The old name is restored afterwards, because the
        /// adjustment would otherwise replace it.
        /// </summary>
        public override void AdjustNode(INode n) {
            String oldName = GetName();
            base.AdjustNode(NewParserHelper.Convert(
                new FakeNode(Node.Kind.SubRange, NewParserHelper.Convert(n))));
            if(oldName != null) {
                AdjustName(oldName);
            }
        }
    }
}
