/*
 * Keeps a palette (IElreviaPaletteServices) in step with the designer toolbox service by wrapping
 * each ToolboxItem in an ElreviaToolItem and passing add, remove, use and refresh events to the
 * palette. The constructor subscribes to designer, toolbox and install-service events. Setting
 * PaletteServices triggers a full reload, which removes every mapped item and re-adds every item
 * of every toolbox category. Update batches are counted in updateCount, so nested reload steps
 * reach the palette as a single BeginUpdate and EndUpdate pair. Dispose unsubscribes, tells the
 * palette it is disposing and drops its references.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;
using System.IO;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.Interop
{
  /// <summary>
  /// Mirrors every toolbox item into the palette as a ElreviaToolItem, keyed by the ToolboxItem
  /// instance so later add, remove and use events can find the matching palette entry.
  /// </summary>
  public class ElreviaComponentTools : IToolboxServiceInterop, IDisposable
  {
    /// <summary>
    /// Maps ToolboxItem to ElreviaToolItem; an item already present is never added twice.
    /// </summary>
    Hashtable elreviaToolItems = new Hashtable();
    /// <summary>
    /// Items are recorded and reported only while this is non-null. Until a palette is set, toolbox
    /// additions are ignored, and they are picked up by the reload that setting the palette starts.
    /// </summary>
    IElreviaPaletteServices paletteServices;
    IToolboxService toolboxService;
    IServiceProvider serviceProvider;
    IDesignerEventService designerEventService;
    IDesignerHost lastDesigner;
    /// <summary>
    /// Counts OnBeginUpdate calls not yet matched by OnEndUpdate; only the transitions to and from
    /// zero reach the palette.
    /// </summary>
    int updateCount;

    public ElreviaComponentTools(IServiceProvider serviceProvider, IOTAComponentInstallService installService)
    {
      toolboxService = (IToolboxService) serviceProvider.GetService(typeof(IToolboxService));
      this.serviceProvider = serviceProvider;
      designerEventService = (IDesignerEventService) serviceProvider.GetService(typeof(IDesignerEventService));

      if (designerEventService != null)
        designerEventService.ActiveDesignerChanged += new ActiveDesignerEventHandler(this.OnActiveDesignerChanged);

      IOTAToolboxServiceEvents events = (IOTAToolboxServiceEvents) serviceProvider.GetService(typeof(IOTAToolboxServiceEvents));
      if (events != null)
      {
        events.SelectedItemUsed+=new ToolboxItemEventHandler(this.OnToolUsed);
        events.ToolboxItemAdded += new ToolboxItemAddedEventHandler(this.OnToolboxItemAdded);
        events.ToolboxItemRemoved += new ToolboxItemEventHandler(this.OnToolboxItemRemoved);
        events.ToolboxServiceRefresh += new EventHandler(this.OnToolboxRefresh);
      }

      if (installService!=null)
      {
        installService.BeginUpdate+=new EventHandler(this.OnBeginUpdate);
        installService.EndUpdate+=new EventHandler(this.OnEndUpdate);
      }
    }

    /// <summary>
    /// Asks the install service to load its saved state only when it reports no installed items, so
    /// later designer switches do not load it again.
    /// </summary>
    void LoadTools() {
      IOTAComponentInstallService installService=(IOTAComponentInstallService)serviceProvider.GetService(typeof(IOTAComponentInstallService));
      if (installService!=null && installService.InstalledItems.Length==0)
        installService.LoadState();
    }

    void OnActiveDesignerChanged(object sender, ActiveDesignerEventArgs e) {
      // Repeated notifications for the same designer are ignored. A switch to no designer updates
      // lastDesigner but loads nothing.
      if (e.NewDesigner!=lastDesigner)
      {
        if (e.NewDesigner!=null)
          LoadTools();
        lastDesigner=e.NewDesigner;

        // Toolbox may have changed
        if (paletteServices!=null)
          paletteServices.Modified();
      }
    }

    void OnToolboxRefresh(object sender, EventArgs args)
    {
      // This outer pair wraps the pairs inside UnloadPalette and LoadPalette. The counter goes 0
      // to 1 (palette BeginUpdate), 2, 1, 2, 1, then back to 0 (palette EndUpdate), so the palette
      // sees one batch.
      OnBeginUpdate(this, EventArgs.Empty);
      try
      {
        UnloadPalette();
        LoadPalette();
      }
      finally
      {
        OnEndUpdate(this, EventArgs.Empty);
      }
    }

    void UnloadPalette()
    {
      OnBeginUpdate(this, EventArgs.Empty);
      try
      {
        // The keys are copied to an array first, because RemoveInteropItem removes entries from
        // the Hashtable, and the Hashtable cannot change while its Keys are being enumerated.
        ToolboxItem[] tools = new ToolboxItem[ elreviaToolItems.Count ];
        elreviaToolItems.Keys.CopyTo(tools, 0);
  
        for (int i = 0; i < tools.Length; i++)
          RemoveInteropItem(tools[i]);
      }
      finally
      {
        OnEndUpdate(this, EventArgs.Empty);
      }
    }
  
    void LoadPalette()
    {
      OnBeginUpdate(this, EventArgs.Empty);
      try
      {
        CategoryNameCollection categories = toolboxService.CategoryNames;
  
        for (int i = 0; i < categories.Count; i++)
        {
          // AddToolboxItemToInterop skips items already mapped, so an item instance listed under
          // two categories keeps the category it was first added with.
          ToolboxItemCollection tools = toolboxService.GetToolboxItems(categories[i]);
          for (int x = 0; x < tools.Count; x++)
            AddToolboxItemToInterop( tools[x], categories[i] );
        }
      }
      finally
      {
        OnEndUpdate(this, EventArgs.Empty);
      }
    }

    // IDisposable.
    void IDisposable.Dispose() 
    {
      if (designerEventService != null)
      {
        designerEventService.ActiveDesignerChanged -= new ActiveDesignerEventHandler(this.OnActiveDesignerChanged);
        designerEventService = null;
      }

      if (serviceProvider != null)
      {
        IOTAToolboxServiceEvents events = (IOTAToolboxServiceEvents) serviceProvider.GetService(typeof(IOTAToolboxServiceEvents));
        if (events != null)
        {
          events.SelectedItemUsed-=new ToolboxItemEventHandler(this.OnToolUsed);
          events.ToolboxItemAdded -= new ToolboxItemAddedEventHandler(this.OnToolboxItemAdded);
          events.ToolboxItemRemoved -= new ToolboxItemEventHandler(this.OnToolboxItemRemoved);
          events.ToolboxServiceRefresh -= new EventHandler(this.OnToolboxRefresh);
        }

        // Looked up through ElreviaIDE rather than serviceProvider, so it may be a different
        // instance from the one subscribed to in the constructor.
        IOTAComponentInstallService installService = (IOTAComponentInstallService)ElreviaIDE.GetService(typeof(IOTAComponentInstallService));
        if (installService!=null)
        {
          installService.BeginUpdate-=new EventHandler(this.OnBeginUpdate);
          installService.EndUpdate-=new EventHandler(this.OnEndUpdate);
        }

        serviceProvider = null;
      }

      if (paletteServices != null)
      {
        // The current palette is told it is being disposed before the reference is dropped.
        paletteServices.Disposing();
        paletteServices = null;
      }

      toolboxService = null;
    }





    /// <summary>
    /// Wraps one ToolboxItem and its category for the palette. It looks up the active designer
    /// through the service provider each time it is asked, so visibility and execution follow
    /// whichever designer is active at that moment.
    /// </summary>
    class ElreviaToolItem : IElreviaToolItem
    {
      ToolboxItem toolboxItem;
      string helpName;
      string category;
      IServiceProvider serviceProvider;
      IToolboxService toolboxService;
      string cachedIDString;

      public ElreviaToolItem(ToolboxItem toolboxItem, string category, IServiceProvider serviceProvider, IToolboxService toolboxService)
      {
        this.toolboxItem = toolboxItem;
        this.category = category;
        // HelpName starts as the item's type name and can be replaced through the interface
        // setter.
        this.helpName = toolboxItem.TypeName;
        this.serviceProvider = serviceProvider;
        this.toolboxService = toolboxService;
      }

      internal ToolboxItem ToolboxItem {
        get {return toolboxItem;}
      }



      // IElreviaToolItem implementation.
      string IElreviaToolItem.AssemblyName
      {
        // Returns an empty string when the item has no assembly name.
        get {return toolboxItem.AssemblyName == null ? "" : toolboxItem.AssemblyName.Name;}
      }

      byte[] IElreviaToolItem.Serialize() 
      {
        // The bytes are whatever ToolboxItemSerializer writes to the memory stream; ToArray
        // returns all of them.
        ToolboxItemSerializer serializer = new ToolboxItemSerializer(toolboxItem);
        MemoryStream stream = new MemoryStream();
        serializer.SaveToStream(stream);
        return stream.ToArray();
      }

      bool IElreviaToolItem.DrawSmallBitmap(IntPtr hdc) 
      {
        // The bitmap is drawn at the origin of the device context. The method reports true even
        // when there is no bitmap to draw.
        if (toolboxItem.Bitmap != null)
        {
          Graphics g = Graphics.FromHdc(hdc);
          g.DrawImage(toolboxItem.Bitmap, 0, 0);
        }
        return true;
      }

      bool IElreviaToolItem.DrawLargeBitmap(IntPtr hdc) 
      {
        // Returning false here means no large bitmap is provided.
        return false;
      }

      string IElreviaToolItem.TypeName
      {
        get {return toolboxItem.TypeName;}
      }

      string IElreviaToolItem.HelpName
      {
        get {return helpName;}
        set {helpName = value;}
      }

      string IElreviaToolItem.IDString
      {
        get 
        {
          // The ID is computed once and cached, so later changes to the wrapped item do not alter
          // it. For example, a type "Button" in an assembly whose name carries a version gives the
          // assembly full name + ".Button", while an empty type name gives "DotNetPaletteItem." +
          // the display name.
          if (cachedIDString == null)
          {
            if (toolboxItem.TypeName == null || toolboxItem.TypeName.Length == 0)
              cachedIDString = "DotNetPaletteItem." + toolboxItem.DisplayName;
            else if (toolboxItem.AssemblyName != null)
            {
              if (toolboxItem.AssemblyName.Version != null)
                cachedIDString = toolboxItem.AssemblyName.FullName + "." + toolboxItem.TypeName;
              else
                cachedIDString = toolboxItem.AssemblyName.Name + "." + toolboxItem.TypeName;
            }
            else if (toolboxItem.TypeName != null)
              cachedIDString = "UnknownAssemblyItem." + toolboxItem.TypeName;
            else
              cachedIDString = "UnknownAssemblyAndType." + toolboxItem.DisplayName;
          }
          return cachedIDString;
        }
      }

      string IElreviaToolItem.Name
      {
        get 
        {
          return toolboxItem.DisplayName;
        }
        // The setter ignores its value, so the name always follows the item's DisplayName.
        set {}
      }

      string IElreviaToolItem.Category
      {
        get {return category;}
      }

      bool IElreviaToolItem.Visible
      {
        get 
        {
          IDesignerHost host = GetActiveDesigner();
          // Visibility is decided per active designer by
          // ElreviaToolboxService.DesignerHostAcceptsItem, which receives null when no designer is
          // active.
          return ElreviaToolboxService.DesignerHostAcceptsItem(host, toolboxItem);
        }
        set {}
      }

      void IElreviaToolItem.Execute() 
      {
        IDesignerHost host = GetActiveDesigner();
        if (host != null)
        {
          ISelectionService selSvc = (ISelectionService) host.GetService(typeof(ISelectionService));
          if (selSvc != null)
          {
            IToolboxUser user = null;

            // First choice is the designer of the primary selection, provided it is an
            // IToolboxUser that supports this tool. Otherwise the root component's designer is
            // tried.
            IComponent component = (IComponent) selSvc.PrimarySelection;
            if (component != null)
            {
              IDesigner designer = host.GetDesigner(component);
              if (designer != null && designer is IToolboxUser)
              {
                user = (IToolboxUser) designer;
                if (!user.GetToolSupported(toolboxItem))
                  user = null;
              }
            }

            if (user == null)
            {
              IDesigner designer = host.GetDesigner(host.RootComponent);
              if (designer != null && designer is IToolboxUser)
              {
                user = (IToolboxUser) designer;
                // If the root designer does not support the tool, nothing is picked.
                if (!user.GetToolSupported(toolboxItem))
                  return;
              }
            }

            try 
            {
              user.ToolPicked(toolboxItem);
            }
            catch (Exception e) 
            {
              // An error from ToolPicked is shown through the host's IUIService when one exists,
              // and rethrown otherwise.
              IUIService svc = (IUIService) host.GetService(typeof(IUIService));
              if (svc != null) 
                svc.ShowError(e);
              else
                throw;
            }
          }
        }
      }

      bool IElreviaToolItem.SetCursor() 
      {
        IDesignerHost host = GetActiveDesigner();
        if (host != null)
        {
          // This uses the toolbox service of the active designer's host, not the one passed to the
          // constructor.
          IToolboxService service = (IToolboxService) host.GetService(typeof(IToolboxService));
          return service != null && service.SetCursor();
        }
        return false;
      }

      IDesignerHost GetActiveDesigner()
      {
        IDesignerEventService ds = (IDesignerEventService) serviceProvider.GetService(typeof(IDesignerEventService));
        if (ds != null)
          return ds.ActiveDesigner;
        else
          return null;
      }
    }

    IElreviaToolItem IToolboxServiceInterop.SelectedItem
    {
      get 
      {
        IDesignerHost host;
        if (designerEventService != null)
          host = designerEventService.ActiveDesigner;
        else
          host = null;
        // The selection is read for the active designer and mapped back to its wrapper. The result
        // is null when nothing is selected or the item was never mapped.
        ToolboxItem item = toolboxService.GetSelectedToolboxItem(host);
        return item == null ? null : (IElreviaToolItem) elreviaToolItems[item];
      }

      set 
      {
        // Only wrappers created by this class can become the selection. Any other value, including
        // null, clears the toolbox selection.
        if (value is ElreviaToolItem)
        {
          ElreviaToolItem tool = (ElreviaToolItem) value;
          toolboxService.SetSelectedToolboxItem(tool.ToolboxItem);
        }
        else
          toolboxService.SetSelectedToolboxItem(null);
      }
    }

    byte[] IToolboxServiceInterop.SerializeItem(IElreviaToolItem toolItem) 
    {
      return toolItem.Serialize();
    }

    public IElreviaPaletteServices PaletteServices
    {
      get {return paletteServices;}
      set 
      {
        // The previous palette is told it is being disposed before it is replaced. A non-null new
        // palette then gets a full reload.
        if (paletteServices != null)
          paletteServices.Disposing();
        paletteServices = value;
        if (paletteServices != null)
          OnToolboxRefresh(this, EventArgs.Empty);
      }
    }

    void OnBeginUpdate(object s, EventArgs e) 
    {
      // Only the outermost begin reaches the palette.
      if (paletteServices != null && updateCount==0)
        paletteServices.BeginUpdate();
      updateCount++;
    }

    void OnEndUpdate(object s, EventArgs e) 
    {
      // The palette's EndUpdate fires only when the count returns to zero.
      --updateCount;
      if (paletteServices != null && updateCount==0)
        paletteServices.EndUpdate();
    }

    void RemoveInteropItem(ToolboxItem toolboxItem) 
    {
      // The Hashtable indexer returns null for an unknown key, and Remove ignores it, so removing
      // an unmapped item notifies nobody.
      ElreviaToolItem interopItem = (ElreviaToolItem) elreviaToolItems[toolboxItem];
      elreviaToolItems.Remove(toolboxItem);
      if (paletteServices != null && interopItem != null)
        paletteServices.ItemRemoved(interopItem);
    }

    void OnToolUsed(object sender, ToolboxItemEventArgs e) 
    {
      IElreviaToolItem item = (IElreviaToolItem) elreviaToolItems[e.ToolboxItem];
      if (paletteServices != null && item!=null)
        paletteServices.ItemUsed(item);
    }

    void OnToolboxItemAdded(object sender, ToolboxItemAddedEventArgs args) 
    {
      string categoryName = args.Category;
      // Items added without a category are filed under "General".
      if (categoryName == null) 
        categoryName = "General";
      AddToolboxItemToInterop(args.ToolboxItem, categoryName);
    }

    void AddToolboxItemToInterop(ToolboxItem toolboxItem, String category)
    {
      // Duplicate instances are skipped, so re-adding an item during a refresh or an event does
      // not report it twice.
      if (paletteServices != null && !elreviaToolItems.Contains(toolboxItem))
      {
        ElreviaToolItem iItem = new ElreviaToolItem(toolboxItem, category, serviceProvider, toolboxService);
        elreviaToolItems.Add(toolboxItem, iItem);
        paletteServices.ItemAdded(iItem);
      }
    }

    void OnToolboxItemRemoved(object sender, ToolboxItemEventArgs args) 
    {
      RemoveInteropItem(args.ToolboxItem);
    }
  }
  }
