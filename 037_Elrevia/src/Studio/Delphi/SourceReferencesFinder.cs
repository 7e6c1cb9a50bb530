using System;
using System.Collections;
using Elrevia.Delphi;
using Symbol = Elrevia.Delphi.Symbol;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
  /// <summary>
  /// Base implementation of a references finder.
  /// </summary>
  internal class BaseSourceReferencesFinder
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public BaseSourceReferencesFinder(Symbol sym, CompiledNode cn, SourceReferenceFound refFoundEvent)
    {
      // Methods other than constructors and destructors are replaced by their InitialSymbol, so
      // overrides and redeclarations all match one target; constructors and destructors keep their
      // own symbol.
      MethodSymbol ms = sym as MethodSymbol;
      if (ms != null && ms.Kind != SymKind.SY_CONSTRUCTOR && ms.Kind != SymKind.SY_DESTRUCTOR)
      {
        // only set up to look for non-abstract symbols
        sym = ms.InitialSymbol;
      }
      this.sym = sym;
      this.cn = cn;
      this.refFoundEvent = refFoundEvent;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    protected BaseSourceReferencesFinder(Symbol sym, CompiledNode cn) : this(sym, cn, null) { }

    /// <summary>
    /// Find references of the symbol. Note that ReferenceFoundEvent must be set before calling this method.
    /// </summary>
    public virtual void FindReferences()
    {
      FindSymbolReferences(cn, cn);
    }

    private bool IsGenericLinkedSymbol(Symbol first)
    {
      // Two distinct symbols sharing the same non-null Data count as one, so generic instances
      // link back to the same declaration. A null Data never matches.
      return (first != null) && first.Data != null && first.Data == sym.Data;
    }

    /// <summary>
    /// Check to see if the symbols are the same
    /// </summary>
    /// <param name="first"></param>
    /// <returns></returns>
    private bool SymsEqual(Symbol first)
    {
      // Checks run from cheapest to most specific; the first rule that applies decides, and
      // anything unmatched falls through to false.
      if (first == sym || IsGenericLinkedSymbol(first))
        return true;
      // An imported symbol is unwrapped once to its original before the kind-based checks below,
      // which then test the original rather than the import.
      ImportedSymbol ims = first as ImportedSymbol;
      if (ims != null && ims.OriginalSymbol != null)
      {
        first = ims.OriginalSymbol;
        if (first == sym || IsGenericLinkedSymbol(first))
          return true;
      }
      // abstract methods won't be syms, make sure we see them
      if (first.Kind == SymKind.SY_METHOD || first.Kind == SymKind.SY_CONSTRUCTOR)
      {
        // Kinds must agree, so a method never matches a constructor with the same InitialSymbol.
        if (first.Kind == sym.Kind)
        {
          MethodSymbol ms = first as MethodSymbol;
          if (ms != null)
            return ms.InitialSymbol == sym || IsGenericLinkedSymbol(ms.InitialSymbol);
        }
      }
      // OXM files don't store ProcNodes, so we need to handle the case for forward procedures
      if (sym.Kind == SymKind.SY_FORWPROC && first.Kind == SymKind.SY_PROC)
      {
        MethodSymbol ms = first as MethodSymbol;
        if (ms != null)
          return ms.InitialSymbol == sym || IsGenericLinkedSymbol(ms.InitialSymbol);
      }
      // Check proc parameters
      if (sym.Kind == SymKind.SY_PAR && first.Kind == SymKind.SY_PAR && sym.Container != null && first.Container != null)
      {
        // Only a proc definition looking at its forward declaration is handled. Parameters are
        // compared by name and type because the two declarations hold separate parameter symbols.
        if (sym.Container.Kind == SymKind.SY_PROC && first.Container.Kind == SymKind.SY_FORWPROC)
        {
          // if we are defining a proc, then check params in forward proc
          MethodSymbol ms = sym.Container as MethodSymbol;
          // The cast is unchecked; a SY_PROC container that is not a MethodSymbol would throw here
          // and end the whole file's search.
          if (ms.InitialSymbol == first.Container)
          {
            // match name and type
            return first.Name == sym.Name && first.SymType == sym.SymType;
          }
        }
      }
      // Check for underlying generic types
      if (sym.Kind == SymKind.SY_PARAMTYPE && first.Kind == SymKind.SY_PARAMTYPE)
      {
        // if the first is, check the GenericTypeSymbol
        if (first.GenericTypeSymbol != null)
          return SymsEqual(first.GenericTypeSymbol);
      }
      // Also reached when a SY_PARAMTYPE has no GenericTypeSymbol, so unlinked type parameters
      // never match.
      return false;
    }

    /// <summary>
    /// Enumerate the nodes in the tree looking for unresolved symbols that match our symbol
    /// </summary>
    /// <param name="node"></param>
    /// <param name="scope"></param>
    private void FindSymbolReferences(Node node, Node scope)
    {
      // Only Unresolved, Attribute and ClassHelper nodes are examined for matches, and none of
      // them is descended into; every other kind is recursed through.
      if (node.kind == Node.Kind.Unresolved)
      {
        // resolve symbols are always associated with a resolved type symbol, so ignore unresolved
        // typed nodes:
        if (node.symbol != null && SymsEqual(node.symbol))
        {
          refFoundEvent(scope, node);
          // Once the node itself matches, its generic parameters are not checked, so each node
          // reports at most once on that path.
          return;
        }
        // check for generics
        if (node.GenericParms != null)
          foreach (TypeParamNode paramNode in node.GenericParms)
            foreach(TypeParameterItemNode tpiNode in paramNode)
              if ((tpiNode.name.symbol != null) && (tpiNode.name != node) && (SymsEqual(tpiNode.name.symbol)))
                refFoundEvent(scope, tpiNode.name);
      }
      else if (node.kind == Node.Kind.Attribute) // check for unsolved attribute names that might match our symbol
      {
        // dig into the parms to see if any of the elements match our symbol
        Node pERoot = ((Elrevia.Delphi.Attribute)node).parms;
        // Attribute parameters are matched by name only, not by symbol, so a same-named different
        // symbol would also be reported.
        if (pERoot != null)
          checkNodeName(pERoot, scope);
      }
      else if (node.kind == Node.Kind.ClassHelper)
      {
        Node normalRef = null;
        // these kinds can reference a type that is found with a type id, not as a fully qualified name
        if (node is ClassNode)
          normalRef = ((ClassNode)node).forTypeId;
        else if (node is RecordNode)
          normalRef = ((RecordNode)node).forTypeId;
        if (normalRef != null)
          checkNodeName(normalRef, scope);
      }
      else
      {
        Node tempScope = scope;// the scope might be affected by this node, keep a local version to pass to children
        // The scope passed down becomes the nearest enclosing aggregate or method that has a type
        // node; others inherit the outer scope.
        if (node is AggregateNode || node is MethodNode)
        {
          if (node.type != null)
            // not everything has a type node associated, other things can crash if we access the type
            tempScope = node;
        }
        foreach (Node n in node)
          FindSymbolReferences(n, tempScope);
      }
    }

    /// <summary>
    /// Checks the node to see if it references our symbol
    /// </summary>
    /// <param name="node"></param>
    /// <param name="scope"></param>
    private void checkNodeName(Node node, Node scope)
    {
      // could be an Unresolved
      if (node == null)
        return;
      else if (node is Unresolved)
      {
        // The comparison is ordinal and case-sensitive, though Delphi identifiers are not.
        if (((Unresolved)node).name.Equals(sym.Name))
        {
          // we've found a match
          refFoundEvent(scope, node);
        }
        return;
      }
      else if( node is BinaryOp )
      {
        // might be pointing to something along the lines of binarynode->[typeref->[program]] [dot] [unk->[xxx]]
        checkNodeName(((BinaryOp)node).left, scope);
        // Both sides of a qualified name are checked, so A.B can report a match on A, on B, or on
        // both.
        checkNodeName(((BinaryOp)node).right, scope);
        return;
      }
    }

    private Symbol sym;
    private CompiledNode cn;

    protected SourceReferenceFound refFoundEvent;
  }

  /// <summary>
  /// Finds source references for a specified symbol.
  /// </summary>
  internal class SourceReferencesFinder : BaseSourceReferencesFinder
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="sym">Source symbol to find references to</param>
    /// <param name="cn">Starting Node for the compiled parser tree</param>
    public SourceReferencesFinder(Symbol sym, CompiledNode cn, DelphiProjectSymbolManager manager, ReferenceFoundEvent refFound)
      : base(sym, cn)
    {
      // Replaces the base class's null handler so every hit is routed through
      // OnSourceReferenceFound; FindReferences would otherwise call a null delegate.
      this.refFoundEvent = new SourceReferenceFound(OnSourceReferenceFound);
      this.refFound = refFound;
      this.manager = manager;
    }

    // no need to create a new source line for reference if the multiple references of the same symbol are on the same line
    // only re-read a new line if the reference is on a different source line
    public override void FindReferences()
    {
      try
      {
        base.FindReferences();
      }
      finally
      {
        // The line reader is created lazily on the first hit and disposed here even if the tree
        // walk throws, so a finder leaks no reader whether or not it finds anything.
        if (reader != null)
        {
          ((IDisposable)reader).Dispose();
          reader = null;
        }
      }
    }

    /// <summary>
    /// Called when a reference is found.
    /// </summary>
    /// <param name="scope">scope of the reference</param>
    /// <param name="reference">location of the reference</param>
    private void OnSourceReferenceFound(Node scope, Node reference)
    {
      if (reader == null)
        reader = new Elrevia.Studio.Refactoring.SourceLineReader(manager);
      String text;
      String line;
      int lineNumber;
      int firstPos;
      int offset;
      reader.ReadLine(reference.fileMarker, reference.startLoc, out text, out line, out lineNumber, out firstPos, out offset);
      // Correct offsets for new line string
      int newStart = -1;
      int newEnd = -1;
      if (text != null)
      {
        // Offsets become relative to the line start. For example, startLoc 120, endLoc 125, offset
        // 100 and two leading tabs give a start of 18 and an end of 23.
        newStart = reference.startLoc - offset;
        newEnd = reference.endLoc - offset;
        // remove whitespace in line text
        int first;
        for (first = 0; first < text.Length; first++)
        {
          char c = text[first];
          if (c != ' ' && c != '\t')
            break;
        }
        // Only leading spaces and tabs are counted in first; the extra Trim affects only trailing
        // or other whitespace, so the start and end values stay aligned with the trimmed text.
        text = text.Substring(first).Trim();
        newStart -= first;
        newEnd -= first;
      }
      else
      {
        // Without line text the positions stay at -1.
        text = line;
      }
      refFound(text, line, lineNumber, firstPos, newStart, newEnd);
    }

    private Elrevia.Studio.Refactoring.ReferenceFoundEvent refFound;
    private DelphiProjectSymbolManager manager = null;
    private Elrevia.Studio.Refactoring.SourceLineReader reader = null;
  }

  /// <summary>
  /// Base references finder for Delphi.
  /// </summary>
  internal abstract class DelphiReferencesFinder : BaseReferencesFinder
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="caption"></param>
    protected DelphiReferencesFinder(DelphiProjectSymbolManager projectManager, string caption, bool showForm)
      : base(caption)
    {
      this.projectManager = projectManager;
    }

    public DelphiProjectSymbolManager Manager { get { return projectManager; } }

    DelphiProjectSymbolManager projectManager; 
  }

  /// <summary>
  /// Finds references in the current file.
  /// </summary>
  internal class LocalReferenceFinder : DelphiReferencesFinder
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public LocalReferenceFinder(DelphiProjectSymbolManager projectManager, Symbol sym, CompiledNode startingNode, String caption)
      : base(projectManager, caption, false)
    {
      ImportedSymbol isym = sym as ImportedSymbol;
      if (isym != null && isym.OriginalSymbol != null)
        this.sym = isym.OriginalSymbol;
      else
        this.sym = sym;
      this.startingNode = startingNode;
      // The constructor runs the search at once, so fields must be set before FindReferences.
      this.localReferences = true;
      FindReferences();
    }

    protected override void DoFindReferences()
    {
      if (sym != null)
      {
        string caption = GlobalResources.GetString("strSearchingCaption")
          + System.IO.Path.GetFileName(startingNode.filename);
        StatusMessage(caption);
        SourceReferencesFinder finder = new SourceReferencesFinder(sym, startingNode, Manager, new Elrevia.Studio.Refactoring.ReferenceFoundEvent(AddReferenceFound));
        try
        {
          finder.FindReferences();
          // Clearing sym makes a second DoFindReferences call do nothing.
          sym = null;
          startingNode = null;
          StatusMessage("");
        }
        catch (Exception e)
        {
          // The file name is read before startingNode is cleared, because the error message needs
          // it.
          string fileName = System.IO.Path.GetFileName(startingNode.filename);
          sym = null;
          startingNode = null;
          ErrorMessage(fileName + ": " + e.Message);
        }
      }
    }

    private Elrevia.Delphi.CompiledNode startingNode = null;
    private Elrevia.Delphi.Symbol sym = null;
  }

  /// <summary>
  /// Finds references in the entire project.
  /// </summary>
  internal class ProjectReferencesFinder : DelphiReferencesFinder
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public ProjectReferencesFinder(DelphiProjectSymbolManager projectManager, Symbol sym, CompiledNode startingNode, Elrevia.Studio.ToolsAPI.IOTAProject startingProject, String caption)
      : base(projectManager, caption, true)
    {
      this.startingProject = startingProject;
      ImportedSymbol isym = sym as ImportedSymbol;
      if (isym != null && isym.OriginalSymbol != null)
        this.sym = isym.OriginalSymbol;
      else
        this.sym = sym;
      this.startingNode = startingNode;
      FindReferences();
    }

    protected override void DoFindReferences()
    {
      if (sym != null)
      {
        references = new ArrayList();
        FindReferences(sym, startingNode);
        sym = null;
        startingNode = null;
        startingProject = null;
        StatusMessage("");
      }
    }

    private void FindReferences(Symbol sym, CompiledNode startingNode)
    {
      Elrevia.Studio.ToolsAPI.IOTAModuleServices dmService = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAModuleServices)) as Elrevia.Studio.ToolsAPI.IOTAModuleServices;
      Elrevia.Studio.ToolsAPI.IOTAProjectGroup group = dmService.MainProjectGroup;
      Elrevia.Studio.Refactoring.ProjectGroupRefactoringManager groupManager = null;
      try
      {
        // The group is released in finally even if the lookup throws; the manager obtained from it
        // is still used afterwards.
        groupManager = ((group as Elrevia.Studio.ToolsAPI.IOTAServiceProvider).GetService(typeof(Elrevia.Studio.Refactoring.ProjectGroupRefactoringManager)) as Elrevia.Studio.Refactoring.ProjectGroupRefactoringManager);
      }
      finally
      {
        if (group is Elrevia.Studio.Interop.IInteropModule)
        {
          System.Runtime.InteropServices.Marshal.ReleaseComObject(group);
          group = null;
        }
      }

      StatusMessage(GlobalResources.GetString("strFindingCandidate"));
      // Files shared by several projects are searched only once, compared case-insensitively under
      // the current culture.
      System.Collections.Hashtable dictionary = new System.Collections.Hashtable(StringComparer.CurrentCultureIgnoreCase);
      string symbolName = sym.Name;
      // For example, "TList`1" becomes "TList", so the candidate search matches the name as
      // written in source.
      int index = symbolName.IndexOf('`');
      if (index > -1)
      {
        symbolName = symbolName.Substring(0, index); // DispName for generics is e.g. xxx`1
      }
      IList candidates = groupManager.FindCandidateFiles(startingProject, symbolName);

      Elrevia.Studio.Refactoring.ProjectCandidates pc;
      for (System.Collections.IEnumerator pcEnumerator = candidates.GetEnumerator(); pcEnumerator.MoveNext(); )
      {
        pc = (Elrevia.Studio.Refactoring.ProjectCandidates)pcEnumerator.Current;
        Elrevia.Studio.ToolsAPI.IOTAProject project = pc.project;
        DelphiProjectSymbolManager projectManager = ((Elrevia.Studio.ToolsAPI.IOTAServiceProvider)project).GetService(typeof(DelphiProjectSymbolManager)) as DelphiProjectSymbolManager;
        if (projectManager != null)
        {
          foreach (string fileName in pc.candidates)
          {
            if (!dictionary.Contains(fileName))
            {
              dictionary[fileName] = true;
              string caption = GlobalResources.GetString("strSearchingCaption")
                + System.IO.Path.GetFileName(fileName);
              StatusMessage(caption);
              // Files the project manager cannot parse are skipped without an error.
              CompiledNode startNode = projectManager.ParserGoal(fileName);
              if (startNode != null)
              {
                SourceReferencesFinder finder = new SourceReferencesFinder(sym, startNode, projectManager, new Elrevia.Studio.Refactoring.ReferenceFoundEvent(AddReferenceFound));
                try
                {
                  finder.FindReferences();
                }
                catch (Exception e)
                {
                  string fileName2 = System.IO.Path.GetFileName(fileName);
                  ErrorMessage(fileName2 + ": " + e.Message);
                }
              }
            }
          }
        }
      }
    }

    private ArrayList references = null;
    private Elrevia.Delphi.CompiledNode startingNode;
    private Elrevia.Studio.ToolsAPI.IOTAProject startingProject = null;
    private Elrevia.Delphi.Symbol sym;
  }
}
