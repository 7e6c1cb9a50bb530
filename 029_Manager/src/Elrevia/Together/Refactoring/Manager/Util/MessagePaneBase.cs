/*
 * Base for IDE message panes. Each pane subscribes to support notifications when it is created and
 * unsubscribes in OnClose. Subclasses supply the content, toolbar, title, tooltip, id prefix, pane
 * type and the project they show. An AfterRemoved event removes the pane every time.
 * AfterProjectRemoved removes it only when the removed project's name matches the name of the
 * pane's project. Other support events are ignored.
 */
using System.Windows.Forms;
using UI = Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using com.elrevia.tg.sci;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Refactoring.Manager.Util {
  internal abstract class MessagePaneBase : INotificationListener, UI.IMessagePane {
    /// <summary>
    /// Subscribing here means the subscription already exists before any subclass constructor body
    /// runs.
    /// </summary>
    public MessagePaneBase() {
      Init();
    }
		
    #region Init/fini
    private void Init() {
      NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, (INotificationListener) this);
    }

    private void Fini() {
      NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support,((INotificationListener) this).Id);
    }
    #endregion

    #region INotificationListener methods
    // ID must be a unique id
    private int uniqueIdx= -1;
    /// <summary>
    /// Shared by all panes. Each pane takes the next value the first time its Id is read.
    /// </summary>
    private static int lastIdx= 0;

    /// <summary>
    /// The index is fixed on the first read, so subscribing and unsubscribing use the same id. For
    /// example, the first viewer to be read gives its full type name followed by 0.
    /// </summary>
    string INotificationListener.Id {
      get {
        if (uniqueIdx == -1) {
          uniqueIdx = MessagePaneBase.lastIdx++;
        }
        return IdPrefix+uniqueIdx;
      }
    }

    void INotificationListener.Notify(OpenAPI3.Notify.NotificationEventArgs Args) {
      if (Args.Category == EVENT_CATEGORY.EVTCTG_Support) {
        switch ((OpenAPI3.Notify.SUPPORT_EVENTS)Args.Message) {
          case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.AfterRemoved:
            break;
          case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.AfterProjectRemoved:
            // If the project that is displayed is removed, remove the pane
            SupportEventInfo info= Args.Info as SupportEventInfo;
            // Projects are matched only when SciProject is a Elrevia.SCI.SciProject, and then by
            // name.
            if (info.Project != null && SciProject is Elrevia.SCI.SciProject) {
              // Projects are compared by name only, after the removed project is cast to a
              // VFS.PlatformEntity.
              if (((Elrevia.SCI.SciProject)SciProject).Name == ((VFS.PlatformEntity)info.Project).Name) {
                UI.MessagePaneManager.Instance.RemovePane(this, PaneType);
              }
            }
            return;
          default:
            return;
        }
        // There has been a compile (Event 1). 
        // Remove the viewer, the hierarchy is not guaranteed to be in sync
        UI.MessagePaneManager.Instance.RemovePane(this, PaneType);
      }
    }
    #endregion

    #region To implement
    public abstract string Title { get; }
    public abstract ToolBar ToolBar { get; }
    public abstract Control Content { get; }
    public abstract string ToolTip { get; }
    protected abstract SciProject SciProject { get; }
    protected abstract string IdPrefix { get; }
    protected abstract UI.IMessagePaneType PaneType { get; }

    /// <summary>
    /// Overrides must call this base method, or the pane stays subscribed after it is closed.
    /// </summary>
    public virtual void OnClose() {
      Fini();
    }
    #endregion

  }
}
