using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  //This class will automatically watch any newly created package node, which has already associated
  //its model folder.
  public class FolderWatcher : INotificationListener
  {
    /// <summary>
    /// Maps folder path to the tree entity of the package in it; a later Add for the same path
    /// replaces the entry.
    /// </summary>
    private readonly Hashtable folders;  //the folders to watch

    /// <summary>
    /// Single shared instance; null until Initialize (the first Watcher asked) and again after Shutdown.
    /// </summary>
    private static FolderWatcher watcher;
    private static FolderEvent folderEvent;

    private FolderWatcher()
    {
      folders = new Hashtable();
    }

    internal void Add(string aFolder, Entity node)
    {
      folders[aFolder] = node;
    }

    internal void Remove(string aFolder)
    {
      folders.Remove(aFolder);
    }

    private void RemoveUnder(string root)
    {
      if (root == null)
      {
        // A null root clears everything, used when the model unloads.
        folders.Clear();
        return;
      }
      
      // Keys are copied so entries can be removed while iterating.
      foreach (string folder in new ArrayList(folders.Keys))
      {
        // Plain prefix match, so a root of "a/b" also drops "a/bc".
        if (folder.StartsWith(root))
          folders.Remove(folder);
      }
    }

    ///this is called when a folder in the model gets updated in anyway, including when a package is added
    private void FolderChanged(string projDir, FileChangeKind change, FileChangeInfo info)
    {
      switch (change)
      {
        case FileChangeKind.Deleted:
          folders.Remove(projDir);
          break;

        case FileChangeKind.Added:

          // Only folders created for a design package are tracked; other additions are ignored.
          IDSPackage package = info.getData("delm") as IDSPackage; //is the folder is created due to a dsPackage
          if(package != null)
          {
            int id = package.Id;
            // A positive ID means the package is already bound to a tree node.
            if (id > 0)
            {
              Entity node = (Entity) ModelAccess.getInstance().findElement(id);
              if( node != null )
              {
                folders[projDir] = node;
              }
            }
            else
            {
              string projkind = package.Project;
              // Without a bound node, the matching SCI namespace chain is found or created
              // instead.
              string uin = UniqueNameUtil.convertUin2Qualified(package.Uid, out projkind);
              SciProject project = SciHelperAccess.SciHelper.FindSciProject(projkind);
              if( project != null )
              {
                FindSciElement( project, uin );
              }
            }
          }
          break;
      }
    }

    // Nothing else starts the watcher: the first package performer that binds a folder starts it.
    internal static FolderWatcher Watcher
    {
      get { Initialize(); return watcher; }
    }

    internal static void Initialize()
    {
      // Repeated calls are ignored so the handler is registered only once.
      if (watcher == null)
      {
        watcher = new FolderWatcher();
        folderEvent = new FolderEvent(watcher.FolderChanged);
        DesignModelAccess.Model.OnFolderChanged += folderEvent; //register event
        watcher.Subscribe();
      }
    }

    internal static void Shutdown()
    {
      if (watcher != null)
      {
        try
        {
          // The fields are cleared even if unregistering throws. Notification subscriptions are
          // not removed here.
          DesignModelAccess.Model.OnFolderChanged -= folderEvent;
        }
        finally
        {
          folderEvent = null;
          watcher = null;
        }
      }
    }
    
    //Find or create the SciNamespace, which may contain embedded '.'.
    private SciNamespace FindSciElement( SciProject sciProject, string qualifiedName )
    {
      string[] names = qualifiedName.Split( '.' );

      //Step 1: Search for the closest SciNameSpace.
      int lastFoundIndex = 0;
      StringBuilder sb = new StringBuilder( names[ 0 ] );
      SciNamespace parent = sciProject.RootNamespace;
      // Extends the dotted prefix while namespaces exist; e.g. for "a.b.c" with "a.b" present,
      // parent ends at "a.b" and index 2.
      for( lastFoundIndex = 0; lastFoundIndex < names.Length; ++lastFoundIndex )
      {
        SciNamespace sciNamespace = sciProject.FindNamespace( sb.ToString() );
        if( sciNamespace == null )
          break;

        //Found, update the 'lastFoundIndex'.
        parent = sciNamespace;
        if( lastFoundIndex + 1 < names.Length )
        {
          sb.Append( '.' );
          sb.Append( names[ lastFoundIndex + 1 ] );
        }
        //End of OUTER 'for'
      }

      //Step 2: Create new namespace down the chain, until all SciNamespace are created.
      //NOTE: should not create new root.
      bool createFailed = false;
      // Creates the remaining segments one by one under the last found namespace; any failure
      // stops and returns null.
      for( ; lastFoundIndex < names.Length && !createFailed; ++lastFoundIndex )
      {
        //Create new namespace.
        SciNamespace newNamespace = sciProject.GetFactory().NewNamesapce();
        //Set name.
        if( newNamespace.CanSetName( names[ lastFoundIndex ] ) )
          newNamespace.Name = names[ lastFoundIndex ];
        else
          createFailed = true;

        //Append to parent.
        if( !createFailed && parent.CanPaste( newNamespace, null, false ) )
        {
          // Continues from the pasted instance, which becomes the parent for the next segment.
          SciNamespace pasted = (SciNamespace)parent.Paste( newNamespace, null, false );
          if( pasted != null )
            parent = pasted;
          else
            createFailed = true;
        }
        else
          createFailed = true;

        //End of OUTER 'for'
      }

      if( !createFailed )
        return parent;
      else
        return null;
    }

    internal void Subscribe()
    {
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
    }

    #region INotificationListener Members

    public string Id
    {
      get
      {
        return GetType().FullName;
      }
    }

    public void Notify( NotificationEventArgs Args )
    {
      switch( Args.Category )
      {
        case EVENT_CATEGORY.EVTCTG_Model:
          MODEL_EVENTS me = (MODEL_EVENTS) Args.Message;
          if( me == MODEL_EVENTS.PersistenceDisposed ) //model closed
            RemoveUnder( null );
          break;

        case EVENT_CATEGORY.EVTCTG_Support:
          SupportEventInfo info = Args.Info as SupportEventInfo;
          SUPPORT_EVENTS se = (SUPPORT_EVENTS) Args.Message;
          if( se == SUPPORT_EVENTS.AfterProjectRemoved ) //project document removed
            RemoveUnder( info.Project.Folder );
          break;
      }
    }

    #endregion
  }
}
