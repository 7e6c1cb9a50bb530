/*
 * Feeds the IDE's structure view for C# files. One static list of root nodes backs every instance.
 * SetContext swaps the current file's compilation unit into that list under the language-wide
 * lock, and the IOTAStructureContext members let the view count, read, add and remove those roots.
 * Options keeps a snapshot of the module explorer's display settings and reloads it when the
 * explorer reports a change; then, if the view is showing this kind of context, it invalidates the
 * current file in the project and asks the view to rebuild. Activating a node moves the editor to
 * the node's name, or to the node's start when it has no name.
 */
namespace Elrevia.CSharp
{
  using System;
  using System.Collections;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Interop;
  using Elrevia.Studio.Languages;
  using System.Windows.Forms;

  // CSharpStructureContext class

  internal class CSharpStructureContext : IOTAStructureContext 
  {
    /// <summary>
    /// Cached copy of the module explorer's filter, syntax and sort settings. The properties read
    /// only these fields, so their values change only when LoadOptions runs again.
    /// </summary>
    internal class Options {
      private bool        declSyntax;
      private bool        usesCategory;
      private bool        publicVis;
      private bool        privateVis;
      private bool        protectedVis;
      private bool        internalVis;
      private bool        fieldsVis;
      private bool        propsVis;
      private bool        methodsVis;
      private bool        protectedInternalVis;
      private bool        classesVis;
      private bool        typesVis;
      private TExplorerSortType sortType;
      private bool        interfacesVis;

      /// <summary>
      /// Subscribes to the explorer's Modified event before the first load, so any later settings
      /// change refreshes this snapshot.
      /// </summary>
      public Options() {
        IModuleExplorerServices services = (IModuleExplorerServices)ElreviaIDE.GetService (typeof (IModuleExplorerServices));
        if (services != null)
          services.Modified += new EventHandler (OnModified);
        LoadOptions(services);
      }

      /// <summary>
      /// Detaches the handler again; delegates built from the same instance and method compare
      /// equal, so -= removes the one added in the constructor.
      /// </summary>
      ~Options() {
        IModuleExplorerServices services = (IModuleExplorerServices)ElreviaIDE.GetService (typeof (IModuleExplorerServices));
        if (services != null)
          services.Modified -= new EventHandler (OnModified);
      }

      /// <summary>
      /// After reloading, the structure is rebuilt only when the current module's context matches
      /// what the structure view is showing, checked through SameContext, and only once SetContext
      /// has supplied a project.
      /// </summary>
      private void OnModified (object sender, System.EventArgs args)
      {
        IModuleExplorerServices services = (IModuleExplorerServices)ElreviaIDE.GetService (typeof (IModuleExplorerServices));
        if (services != null) {
          LoadOptions (services);
          IOTAModuleServices moduleServices = (IOTAModuleServices)ElreviaIDE.GetService (typeof (IOTAModuleServices));
          IOTAModule module = moduleServices.CurrentModule;
          if (module != null) {
            // The module is disposed at the end of the block when it implements IDisposable;
            // otherwise the as cast yields null, which using accepts.
            using (module as IDisposable) {
              IFileSymbols fileSymbols = (IFileSymbols)module.GetService(typeof(IFileSymbols));
              if (fileSymbols != null) {
                IOTAStructureContext ctx = fileSymbols.GetStructureContext();
                if (ctx != null) {
                  IOTAStructureView structureView = (IOTAStructureView)ElreviaIDE.GetService (typeof (IOTAStructureView));
                  if (ctx.SameContext (structureView.GetStructureContext ())) {
                    string file = CSharpProject.GetCSharpFileName(module);
                    if (g_project != null) {
                      g_project.InvalidateFile (file);
                      // Runs after InvalidateFile, so the view is asked to rebuild only once the
                      // file has been marked stale in the project.
                      structureView.StructureChanged(false);
                    }
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Each visibility flag is read by its index from IModuleExplorerFlags, and the snapshot is
      /// overwritten field by field without a lock.
      /// </summary>
      private void LoadOptions (IModuleExplorerServices services) 
      {
        declSyntax = services.GetDeclarationSyntax();
        usesCategory = services.GetVisible (IModuleExplorerFlags.cVisUses);
        publicVis = services.GetVisible (IModuleExplorerFlags.cVisPublic);
        privateVis = services.GetVisible (IModuleExplorerFlags.cVisPrivate);
        protectedVis = services.GetVisible (IModuleExplorerFlags.cVisProtected);
        internalVis = services.GetVisible (IModuleExplorerFlags.cVisInternal);
        fieldsVis = services.GetVisible (IModuleExplorerFlags.cVisFields);
        propsVis = services.GetVisible (IModuleExplorerFlags.cVisProperties);
        methodsVis = services.GetVisible (IModuleExplorerFlags.cVisMethods);
        protectedInternalVis = services.GetVisible (IModuleExplorerFlags.cVisProtectedInternal);
        classesVis = services.GetVisible (IModuleExplorerFlags.cVisClasses);
        typesVis = services.GetVisible (IModuleExplorerFlags.cVisTypes);
        sortType = services.GetSortType();
        interfacesVis = services.GetVisible (IModuleExplorerFlags.cVisInterfaces);
      }

      internal bool DeclarationSyntax { get { return declSyntax; } }
      internal bool UsesCategoryVisible { get { return usesCategory; } }
      internal bool PublicVisible { get { return publicVis; } }
      internal bool PrivateVisible { get { return privateVis; } }
      internal bool ProtectedVisible { get { return protectedVis; } }
      internal bool InternalVisible { get { return internalVis; } }
      internal bool FieldsVisible { get { return fieldsVis; } }
      internal bool PropertiesVisible { get { return propsVis; } }
      internal bool MethodsVisible { get { return methodsVis; } }
      internal bool ProtectedInternalVisible { get { return protectedInternalVis; } }
      internal bool ClassesVisible { get { return classesVis; } }
      internal bool TypesVisible { get { return typesVis; } }
      internal TExplorerSortType SortType { get { return sortType; } }
      internal bool InterfacesVisible { get { return interfacesVis; } }
    }

    /// <summary>
    /// Shared by all instances: it holds the current file's unit plus any nodes the view adds
    /// through AddRootNode.
    /// </summary>
    private static ArrayList rootNodes = new ArrayList();
    private static string fileName;
    /// <summary>
    /// The unit that SetContext added, kept so that ClearCurrentStructure can remove exactly that
    /// entry.
    /// </summary>
    private static Node curNode;
    private static CSharpProject g_project = null;
    private static Options opts = null;

    public CSharpStructureContext ()
    {
    }
    /// <summary>
    /// Removes only the node SetContext added and resets the current node and file name. With no
    /// current node it does nothing, and roots added by the view stay in place either way.
    /// </summary>
    internal static void ClearCurrentStructure()
    {
      lock(CSharpLanguage.barrier) {
        if (curNode != null) {
          rootNodes.Remove( curNode );
          curNode = null;
          fileName = null;
        }
      }
    }
    /// <summary>
    /// Replaces the current unit only when both arguments are non-null. The nested
    /// ClearCurrentStructure call takes the same lock again, which Monitor allows on the same
    /// thread.
    /// </summary>
    internal static void SetContext(CSharpProject project, string AFileName)
    {
      lock (CSharpLanguage.barrier) {
        if (project != null && AFileName != null) {
          ClearCurrentStructure();
          curNode = project.GetUnit(AFileName);
          rootNodes.Add( curNode ); 
        }
      }
      // These assignments run outside the lock and even when an argument is null, so g_project and
      // fileName can change while curNode still holds the previous unit.
      g_project = project;
      fileName = AFileName;
    }

    /// <summary>
    /// Created on first read and then reused by every caller; the null check is not locked.
    /// </summary>
    internal static Options options {
      get {
        if (opts == null) {
          opts = new Options();
        }
        return opts;
      }
    }
   
    //
    // IOTAStructureContext implementation
    //
    string IOTAStructureContext.ContextIdent 
    { 
       get { return "C# Code Explorer"; } 
    } 

    string IOTAStructureContext.StructureType 
    {
      get { return OTAStructureType.SourceCodeStructureType; }
    }
    
    int IOTAStructureContext.ViewOptions { get { return 0; } }

    /// <summary>
    /// Uses the start of the node's name for named, using and alias nodes, and otherwise the node's
    /// own start. That global offset is converted to a file, line and column, and the editor caret
    /// is moved there.
    /// </summary>
    void IOTAStructureContext.DefaultNodeAction(IOTAStructureNode node)
    {
      int offset = -1;
      ICSNode csNode = node as ICSNode;
      if (csNode != null) {
        Node n = csNode.getNode();
        NamedNode named = n as NamedNode;
        if (named != null && named.name != null) {
          offset = named.name.startLoc;
        } else {
            UsesNode uses = n as UsesNode;
            if (uses != null && uses.name != null) {
              offset = uses.name.startLoc;
            } else {
              AliasNode alias = n as AliasNode;
              if (alias != null && alias.name != null) {
                offset = alias.name.startLoc;
              } else {
                offset = n.startLoc;
              }
            }
        }

        // The offset stays -1 only when the chosen start location is itself -1, and in that case
        // nothing is shown.
        if (offset != -1) {
          Location l = Sources.OffsetToLocation(offset);
          // The column is reduced by one before it reaches ShowInEditor, which passes it on as a
          // character index.
          l.column = l.column - 1;
          EditorActions.ShowInEditor(l.name, l.line, l.column);
        }
      }
    }

    int IOTAStructureContext.RootNodeCount 
    { 
      get { return rootNodes.Count; } 
    }

    /// <summary>
    /// A negative index appends the node. Otherwise Insert places it before the node at that index,
    /// and an index past Count throws ArgumentOutOfRangeException.
    /// </summary>
    void IOTAStructureContext.AddRootNode( IOTAStructureNode ANode, int index )
    {
      if (index < 0) {
        rootNodes.Add( ANode);
      } else {
        rootNodes.Insert( index, ANode);
      }
    }

    void IOTAStructureContext.RemoveRootNode( IOTAStructureNode ANode )
    {
      rootNodes.Remove( ANode );
    }

    IOTAStructureNode IOTAStructureContext.GetRootStructureNode( int index )
    {
      // The cast throws InvalidCastException for any entry that isn't an IOTAStructureNode.
      return (IOTAStructureNode)rootNodes[ index ];
    }

    void IOTAStructureContext.NodeEdited( IOTAStructureNode node )
    {}

    void IOTAStructureContext.NodeFocused( IOTAStructureNode node )
    {}

    void IOTAStructureContext.NodeSelected( IOTAStructureNode node )
    {}

    /// <summary>
    /// Two contexts match when both the ident string and the structure type are equal. Any context
    /// with the C# Code Explorer ident and the source-code type counts as the same, whichever
    /// instance it is.
    /// </summary>
    bool IOTAStructureContext.SameContext( IOTAStructureContext aContext )
    {
      return aContext.ContextIdent.Equals( ((IOTAStructureContext)this).ContextIdent ) &&
        aContext.StructureType.Equals( ((IOTAStructureContext)this).StructureType );
    }

    void IOTAStructureContext.InitPopupMenu( IOTAStructureNode node, IOTAStructureNodeMenuItem popupMenu )
    {
    	// Appends a separator item (caption "-") and then a Properties item, so both follow any
    	// items already in the menu.
    	popupMenu.InsertItem(popupMenu.Count,  new NodeMenuItem("", "-"));
      popupMenu.InsertItem(popupMenu.Count, new OptionsNodeMenuItem("PropertiesItem", GlobalResources.GetString ("strProperties")));
    }
  }
}
