/*
 * Represents a Delphi forward declaration and finds its syntax node again on each use instead of
 * storing it. ForwardNode takes the owner's syntax node, or the compilation unit when there is no
 * owner. It finds this object's index in the owner's object list and returns the child at that
 * same index, so both lists must keep the same order. Signature, Unlink, GetPositions and
 * ProcessRename all go through that lookup. Cloning and copying return nothing, and visiting and
 * node adjustment do nothing.
 */
namespace Elrevia.SCI.Impl.Delphi
{
  using System;
  using System.Collections;

  using Elrevia.SCI;
  using Elrevia.SCI.Impl.Common.Source;
  using ParserNode=Elrevia.Delphi.Node;
  using Elrevia.SCI.Impl.Common;
  using Elrevia.Delphi;

  [Serializable]
  public class DelphiForward : SourceObject, SciForwardDeclaration, ICanResolveNode
  {
    public DelphiForward(SourceFile file, SourceObject owner) : base(file, owner) {}

    #region ICanResolveNode Members
    INode ICanResolveNode.Node
    {
      get { return NewParserHelper.Convert(ForwardNode); }
    }
    #endregion

    private ParserNode ForwardNode 
    {
      get 
      {
        using (IFileUpdater fu = this.file.GetUpdater())
        {
          INode syntaxNode;
          if (this.Owner == null)
            syntaxNode = fu.CompilationUnitNode;
          else
            syntaxNode = fu.Get(this.Owner);
          ArrayList objects;
          // The index comes from the same container whose syntax node was chosen above: the file's
          // own objects, a namespace's objects, or a class part's objects.
          if (this.Owner == null)
            objects = this.file.objects;
          else if (this.Owner is SourceNamespaceDeclaration)
            objects = ((SourceNamespaceDeclaration) this.Owner).objects;
          else
            objects = ((SourceClassPart) this.Owner).objects;
          int index = objects.IndexOf(this);
          IEnumerable iter = file.project.Helper.ChildPerformer.Objects(syntaxNode);
          return NewParserHelper.Convert((INode)AlgUtil.Nth(iter, index));
        }
      }
    }

    #region Utilities
    internal void ProcessRename(string newname)
    {
      using(IFileUpdater fu = file.GetUpdater())
      {
        INode fwd = NewParserHelper.Convert(ForwardNode);
        file.project.Helper.Write.SetName(fwd, newname, fu);
      }
    }
    #endregion Utilities

    #region SciForwardDeclaration implementation
    public SciScope Scope 
    {
      get 
      {
        if (this.Owner != null)
          return (SciScope) Owner;
        else
          return file;
      }
    }
    public string Signature 
    {
      get
      {
        ParserNode node = ForwardNode;

        // A method gets a full signature from NodeUtil, while classes, interfaces, records and
        // class helpers are known by their bare name, so a forward "TFoo = class;" yields "TFoo".
        if (node.kind == ParserNode.Kind.Method)
        {
          return NodeUtil.GetSignature(NewParserHelper.Convert(node), this.Scope, file.project.Helper);
        }
        else if (node.kind == ParserNode.Kind.Class || node.kind == ParserNode.Kind.Interface || node.kind == ParserNode.Kind.Record || node.kind == ParserNode.Kind.ClassHelper)
        {
          return ParserNode.NameOf(((NamedNode)(AggregateNode)node).name);
        }
        //empty signature;
        //SCI will generate long annoying messanges like "invalid fwd id='' and count='0'..."
        return null;
      }
    }
    public void Unlink(IFileUpdater fu)
    {
      ParserNode n = ForwardNode;
      // Cuts the whole declaration text through the caller's updater, so the removal joins the
      // caller's pending changes.
      fu.Replace(n.startLoc, n.endLoc, string.Empty);
    }
    #endregion
    public override void CloneTo(SourceObject obj) {}

    public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner) { return null; }
    public override void AdjustNode(INode n) {}

    /// <summary>
    /// Any offset inside a forward declaration resolves to the declaration itself, with no finer
    /// element.
    /// </summary>
    public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
    {
      return this;
    }
    protected override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly) {}
    protected override SourceObjectBase Copy()
    {
      return null;
    }

    public override SciTextPositions GetPositions()
    {
      ParserNode forwardNode = ForwardNode;
      if (forwardNode != null)
        return new SciTextPositions(forwardNode.startLoc, forwardNode.endLoc);
      // When no node is found, an empty range at offset 0 is reported.
      return new SciTextPositions(0, 0);
    }

    SciElement SciForwardDeclaration.ReferencedElement
    {
      get
      {
        SciScope scope = this.Scope;
        string searchedSig = this.Signature;
        foreach (SciObject obj in scope.DeclaredElements)
        {
          // Members are compared by signature and other elements by name, and the comparison
          // ignores case. The first match in declaration order is returned, and null means no
          // declared element matched.
          string sig = obj is SciMember ? ((SciMember) obj).Signature : ((SciElement) obj).Name;
          if (obj is SciElement && string.Compare(searchedSig, sig, true) == 0)
            return (SciElement) obj;
        }
        return null;
      }
    }
  }
}
