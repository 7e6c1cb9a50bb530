/*
 * Models a class-like type that is defined inline, built either from a container type or directly
 * from a parser node. With a container, the node is read through a file updater each time it is
 * needed. With a node, that node is converted once and the members are filled through Filler.
 * Pasting and renaming are refused, and AdjustNode keeps the name the object had before
 * adjustment.
 */
using System;

using Elrevia.Delphi;

using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;


namespace Elrevia.SCI.Impl.Delphi
{
    /// <summary>
    /// the class to keep inline objects
    /// </summary>
    [Serializable]
    internal class DelphiInlineClass: DelphiClassB, ICanResolveNode
    {
	    /// <summary>
	    /// Set only by the first constructor; when it is not null, it supplies the node and the
	    /// containing scope.
	    /// </summary>
	    private SciType  container;
        /// <summary>
        /// Set only by the second constructor; it is used to rebuild the node when container is
        /// null.
        /// </summary>
        private Elrevia.Delphi.Node varnode;

	    internal DelphiInlineClass ( SciElementKind kind, SourceFile file, SciType container) : base ( kind, file, null)
        {
		    this.container = container;
		    // The using block disposes of the updater once the node has been read and adjusted.
		    using (IFileUpdater up = file.GetUpdater ()) {
			    INode node = up.Get (container);
                AdjustNode(node);
            }
	    }

        internal DelphiInlineClass(SciElementKind kind, Elrevia.Delphi.Node varnode, SourceFile file, SourceObject owner)
            : base(kind, file, owner)
        {
            this.varnode = varnode;
            INode node = NewParserHelper.Convert(varnode);
            AdjustNode(node);
            Filler filler = new Filler();
            filler.FiilClass(this, node, file);
        }

	    protected override SciObject Paste ( SciObject obj, SciObject anchor, bool before)
	    {
		    return null;
	    }

	    protected override bool CanPaste(SciObject obj, SciObject anchor, bool before)
	    {
		    return false;
	    }

        public INode Node
        {
		    get
            {
			    if (container != null)
                {
				    using (IFileUpdater up = file.GetUpdater ())
                    {
				        return (INode) up.Get (container);
			    }
                }
                else
                {
                    return NewParserHelper.Convert(varnode);
                }
            }
	    }

	    public override SciScope ContainingScope {
		    get {
			    if (container == null) {
				    return base.ContainingScope;
			    }
			    else {
				    return container.ContainingScope;
			    }
		    }
	    }

	    protected override bool CanSetName(string newName)
        {
		    return false;
	    }

        public override void SetName(string newName, string oldQN, bool renamerefs)
        {
        }

        /// <summary>
        /// The name is read before base.AdjustNode and reapplied afterwards, so a new node does not
        /// replace an existing name. A null name is not reapplied.
        /// </summary>
        public override void AdjustNode(INode n)
        {
            string name = GetName();
            base.AdjustNode(n);
            if (name != null)
            {
                base.AdjustName(name);
            }
        }

    }
}
