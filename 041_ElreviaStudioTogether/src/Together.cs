using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.Core.Selection;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Studio.Together
{
  /// <summary>
  /// COM-visible entry point the host calls to get model and diagram views and to report view
  /// activation and closing.
  /// </summary>
  [Guid("0097A76D-DF60-4B64-BAD1-23B9292D3C91")]
  [ComVisible(true)]
  public class Together : ITogether, ITogetherInterop
  {
    private ITogetherHost host;
    private static IInteropWindow mdlView;
    internal static Together instance = null;
    private static bool doSelectionsUpdate = true;


    #region Constructor

    public Together()
    {
      // Each construction replaces the static instance, so the most recently created object is the
      // one other classes reach.
      instance = this;
    }

    #endregion Constructor


    #region Implementation

    /// <summary>
    /// Activate this view.
    /// </summary>
    internal void Activate()
    {
      host.Activate();
    }

    /// <summary>
    /// Set once the listeners are subscribed, so repeated view requests never register them
    /// twice.
    /// </summary>
    private bool notifReg = false;
    private void SubscribeNotifications()
    {
      if (!notifReg)
      {
        if (NotificationControllerAccess.GetInstance() == null)
        {
          // Without a controller the flag stays unset, so a later call subscribes.
          return;
        }


        // Associate command/notification listeners
        NotificationControllerAccess.GetInstance().SubscribeToCommands(2, new CommandListenerAdapter(new TgCommandListener(OnOpenDiagram), "SWOpenDiagram", 1));
        NotificationControllerAccess.GetInstance().SubscribeToCommands(2, new CommandListenerAdapter(new TgCommandListener(OnCloseDiagram), "SWCloseDiagram", 4));
        NotificationControllerAccess.GetInstance().SubscribeToCommands(2, new CommandListenerAdapter(new TgCommandListener(OnCloseAllDiagrams), "SWCloseAllDiagrams", 5));

        // One handler serves three notifications; each adapter passes on only events whose message
        // equals its kind (200, 1, 3).
        NotificationControllerAccess.GetInstance().SubscribeToNotifications(2, new EventListenerAdapter(new TgEventListener(OnSelectionChanged), "SWSelectionChanged", 200));
        NotificationControllerAccess.GetInstance().SubscribeToNotifications(9, new EventListenerAdapter(new TgEventListener(OnSelectionChanged), "SWModelChanged", 1));
        NotificationControllerAccess.GetInstance().SubscribeToNotifications(7, new EventListenerAdapter(new TgEventListener(OnSelectionChanged), "SWWindowActivated", 3));

        notifReg = true;
      }
    }

    private int OnOpenDiagram(TgCommand e)
    {
      if (host != null)
      {
        // A non-string parameter gives a null name.
        string name = e.Parameters as string;
        host.OpenDiagram(name);
      }
      // Returns 1 whether or not a host has been set.
      return 1;
    }

    private int OnCloseDiagram(TgCommand e)
    {
      if (host != null)
      {
        string name = e.Parameters as string;
        host.CloseDiagram(name);
      }
      return 1;
    }

    private int OnCloseAllDiagrams(TgCommand e)
    {
      if (host != null)
      {
        host.CloseAllDiagrams();
      }
      return 1;
    }

    /// <summary>
    /// Switched off while a wrapper writes a property value, so the inspector's own edits do not
    /// rebuild the selection.
    /// </summary>
    public static void DisableSelectionUpdate() { doSelectionsUpdate = false; }
    public static void EnableSelectionUpdate() { doSelectionsUpdate = true; }

    private int OnSelectionChanged(TgEvent e)
    {
      if (doSelectionsUpdate)
        Selections.update();
      return 1;
    }

    /// <summary>
    /// Called by the Host to get the Model diagram
    /// </summary>
    /// <returns>the Form to be used inside the host</returns>
    private Control GetModelViewX()
    {
      SubscribeNotifications();

      // route "F1" to the plugin's help topic
      Control control = ModelViewAccess.GetInstance().Control;
      control.HelpRequested += new HelpEventHandler(new HelperListener("quavabex:13404").Handler);
      return control;
    }

    /// <summary>
    /// Called by the Host to get a Diagram 
    /// </summary>
    /// <returns>the Form to be used inside the host</returns>
    private Control GetDiagramViewX(string diagramRef)
    {
      SubscribeNotifications();
      // The reference must be a decimal id; a non-numeric string makes Convert throw a
      // FormatException.
      int id = Convert.ToInt32(diagramRef);

      // get the diagram's control 
      Control diagramControl = DiagramManagerAccess.Manager.getDiagramControl(id);

      if (diagramControl != null)
      {
        diagramControl.Dock = DockStyle.Fill;
        // A control that has never been sized is laid out before it is handed to the host.
        if (diagramControl.Size == Size.Empty)
        {
          diagramControl.PerformLayout();
        }

        // The diagram control must implement IDiagramView or this cast throws.
        IDiagramService service = ((IDiagramView)diagramControl).DiagramService;
        service.Options.setOption("Diagram.GridWidth", 10);
        service.Options.setOption("Diagram.GridHeight", 10);
        // route "F1" to the plugin's help topic
        diagramControl.HelpRequested += new HelpEventHandler(new HelperListener("quavabex:13404").Handler);
      }

      return diagramControl;
    }

    #endregion Implementation

    /// <summary>Called by the host to pass it's reference.</summary>
    /// <param name="host">The Host's interface.</param>
    public void SetHost(ITogetherHost host)
    {
      this.host = host;
    }

    /// <summary>
    /// Commits the pending model changes.
    /// </summary>
    public void ViewActivated()
    {
      SciModelAccess.Model.CommitChanges();
    }

    public void NotifyViewActivated(string name)
    {
      // The model view is reported by its caption; other names are doubled, e.g. "Main" becomes
      // "Main;Main".
      if (name == "Model")
        name = ModelViewAccess.GetInstance().Caption;
      else
        name = name + ";" + name;

      // Kind 7, message 3 is the pair this class subscribes to as SWWindowActivated.
      NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(7, 3, name, "host"));
    }

    public void NotifyViewClosed(string name)
    {
      if (name == "Model")
        name = ModelViewAccess.GetInstance().Caption;
      else
        name = name + ";" + name;

      NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(7, 1, name, "host"));
    }
    
    public string GetDiagramName(string diagramRef)
    {
      int id = Convert.ToInt32(diagramRef);
      Element diag = ModelAccess.getInstance().findElement(id);
      if (diag != null)
        return diag.getPropertyValue("$name");

      // Returns an empty string when no element has this id.
      return "";
    }


    #region Methods

    /// <summary>
    /// Called by the Host to get the Model diagram
    /// </summary>
    /// <returns>the Form to be used inside the host</returns>
    IInteropWindow ITogetherInterop.GetModelView()
    {
      // The model view window is created once and shared through a static field; diagram windows
      // are new on every call.
      if (mdlView == null)
      {
        Control control = GetModelViewX();
        if (control != null)
          mdlView = new InteropWindow(control, true);
      }
      return mdlView;
    }

    /// <summary>
    /// Called by the Host to get a Diagram
    /// </summary>
    /// <returns>the Form to be used inside the host</returns>
    IInteropWindow ITogetherInterop.GetDiagramView(string diagramRef)
    {
      Control diagram = GetDiagramViewX(diagramRef);
      if (diagram != null)
				return new InteropWindow(diagram, true);

      return null;
    }

    Control ITogether.GetModelView()
    {
      return GetModelViewX();
    }

    Control ITogether.GetDiagramView(string diagramRef)
    {
      return GetDiagramViewX(diagramRef);
    }
    #endregion Methods

  }
}
