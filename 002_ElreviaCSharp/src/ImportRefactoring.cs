/*
 * Adds a missing using directive for the type under the caret. Setting CurrentSymbol on the menu
 * item runs SetupImport, which finds the caret offset in the current file's unit. It walks the
 * syntax tree to an unresolved name, noting the last using and the namespace passed before the
 * caret. The item is enabled only when such a name was found and no symbol is current. DoImport
 * then writes a using for the chosen type's namespace after that last using, at the start of that
 * namespace, or at the start of the file.
 */
namespace Elrevia.CSharp
{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using System.CodeDom.Compiler;
  using System.ComponentModel.Design;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Refactoring;
  using Elrevia.Studio.Interop;

  class CSharpImportRefactoringItem : BaseRefactoringItem
  {
    private CSharpImportRefactoring refactoring;

    public CSharpImportRefactoringItem(CSFileSymbolManager manager) 
    : base(manager) 
    {
      refactoring = new CSharpImportRefactoring(manager);
    }

    protected override string Caption {
      get { return refactoring.Caption; }
    }

    protected override void Invoke() {
      refactoring.Invoke();
    }

    protected override string GetKind() {  
      return refactoring.GetKind();
    }

    protected override bool Enabled {
      // True only after SetupImport has found an unresolved name, and only while no symbol is
      // current.
      get { return refactoring.CurrentNode != null && CurrentSymbol == null; }
    }

    public override Symbol CurrentSymbol {
      get {
        return base.CurrentSymbol;
      }

      set {
        // The base setter runs first; then the node search is redone for the current caret
        // position.
        base.CurrentSymbol = value;
        refactoring.SetupImport();
      }
    }
  }

  class CSharpImportRefactoring : DotNetImportRefactoring
  {
    private Node foundNode;
    private CSFileSymbolManager Manager;

    public CSharpImportRefactoring(CSFileSymbolManager manager) {
      Manager = manager;
    }

    protected override string[] GetAssemblies() {
      return Manager.Project.GetAssemblies();
    }

    protected override ITypeResolutionService GetTypeResService() {
      IOTAProject iproj = Manager.Project.OTAProject;
      if (iproj != null)
        return (ITypeResolutionService)iproj.GetService(typeof(ITypeResolutionService));
      return null;
    }

    /// <summary>
    /// An offset of 0 or less, or one outside the file's unit, leaves foundNode and the static
    /// markers from the previous search unchanged.
    /// </summary>
    internal void SetupImport() {
      int offset = Manager.GetCurrentFileOffset();     
      if (offset > 0) {
        CompilationUnitNode cuNode = (Manager.Project.GetUnit(Manager.GetCurrentFileName()));
        if (cuNode != null && cuNode.ContainsOffset(offset)) { 
          // Reset before each search because these statics are shared by every instance and filled
          // in during the walk.
          lastImport = null;
          lastNamespace = null;
          foundNode = FindCurrentNode(offset, cuNode);
        }
      }
    }

    private static UsesNode lastImport;
    private static NamespaceNode lastNamespace;
    /// <summary>
    /// Descends only into the branch that contains the offset and returns the first Unresolved node
    /// reached, or null. On the way it sets lastImport to the latest using that ends at or before
    /// the offset, and lastNamespace to the latest namespace entered.
    /// </summary>
    private static Node FindCurrentNode(int offset, Node node) {
      if (node.ContainsOffset(offset)) {
        switch (node.kind) {
          case Node.Kind.Dot:
            {
              BinaryOp dot = (BinaryOp)node;
              // Any right of the left name should count as the right.
              // This is to support empty trailling qualifiers.
              if (offset > dot.left.endLoc) {
                // For example, if the left name ends at 20, offsets from 21 onward search the
                // right operand.
                return FindCurrentNode(offset, dot.right);
              } else {
                return FindCurrentNode(offset, dot.left);
              }
            }
          case Node.Kind.Uses:
            if (offset >= node.endLoc) {
              lastImport = (UsesNode)node;
            }
            break;

          case Node.Kind.Namespace:
            lastNamespace = (NamespaceNode)node;

            if (lastNamespace.uses != null) {
              foreach (Node n in lastNamespace.uses) {
                // The uses list is scanned in order and the scan stops at the first entry still
                // open at the offset, so lastImport ends up as the final using completed before
                // it.
                if (offset < n.endLoc)
                  break;
                if (n is UsesNode)
                  lastImport = (UsesNode)n;
              }
            }
            break;

          case Node.Kind.Attribute:
            Attribute attr = (Attribute)node;
            Node name = attr.name;
            if (name != null && name.ContainsOffset(offset)) {
              return FindCurrentNode(offset, name);
            }
            break;

          // An unresolved name under the caret is the result sought, so it is returned without
          // searching its children.
          case Node.Kind.Unresolved:
            return node;
        }
        // Namespace and type-name children are tried before the general child list, and only the
        // first one that contains the offset is searched.
        if (node.NamespaceNode != null && node.NamespaceNode.ContainsOffset(offset)) 
          return FindCurrentNode(offset, node.NamespaceNode);
        else if (node.TypeNameNode != null && node.TypeNameNode.ContainsOffset(offset)) 
          return FindCurrentNode(offset, node.TypeNameNode);
        else foreach (Node every in node) {
          if (every.ContainsOffset(offset)) {
            Node found = FindCurrentNode(offset, every);
            if (found != null)
              return found;
          } else {
            // Sibling usings that lie wholly before the offset also update lastImport, so the
            // insertion point follows the last one passed.
            if (every.kind == Node.Kind.Uses && offset >= every.endLoc) {
              lastImport = (UsesNode)every;
            }
          }
        }
      }
      return null;
    }

    internal Node CurrentNode {
      get {
        return foundNode;
      }
    }

    protected override string DoGetDefaultTypeName() {
      // Offers the unresolved name's text as the default type name; otherwise the base class
      // decides.
      if (foundNode != null && foundNode.kind == Node.Kind.Unresolved) {
        Unresolved cs = (Unresolved)foundNode;
        return cs.name;
      }
      return base.DoGetDefaultTypeName();
    }

    protected override void DoImport(string typeName, string fullName) 
    {
      //Invoke the edit manager to ensure that the source
      //file record is up to date with the module buffer
      BufferPositions fwriter 
        = new BufferPositions(Manager.GetCurrentFileName(), ""); 
      // Sources offsets span all files, so this file's start offset is subtracted below. With no
      // using and no namespace found, the text goes at this offset, which becomes buffer position
      // 0.
      int fileOffset = Sources.FileOffset(Manager.GetCurrentFileName());
      int position = fileOffset;
          
      // write after the last using
      StringWriter buffer = new StringWriter();
      bool newLine = false;
      if (lastImport != null) {
        // After an existing using, the new text starts with a line break. For example, fileOffset
        // 5000 and an end of 5120 give buffer position 120.
        position = lastImport.endLoc;
        buffer.WriteLine();
      } else if (lastNamespace != null) {
        // The using is inserted before the namespace and followed by a blank line.
        position = lastNamespace.startLoc;
        newLine = true;
      }
      // position is relative to the file buffer in OTA4CompilerServices
      position -= fileOffset;        
      // place the import statement
      int dot = fullName.LastIndexOf('.');
      // Drops the last dotted segment, so System.Text.StringBuilder becomes System.Text. fullName
      // must contain a dot, because Remove throws when given index -1.
      fullName = fullName.Remove(dot, fullName.Length-dot);
      buffer.Write("using "+fullName+";");
      if (newLine) {
        buffer.WriteLine();
        buffer.WriteLine();
      }
      fwriter.AddText(position, buffer.ToString());
      fwriter.CommitChanges();
    }
  }
}
