/*
 * Base class for refactoring message panes. Each instance subscribes to IDE project notifications
 * when it is constructed, and it removes itself when its project closes or when the current
 * project changes. Subclasses supply the title, toolbar, content, tooltip, project, id prefix and
 * pane type. OnClose unsubscribes, so overrides must call base.OnClose.
 */
using System;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using com.tormera.openapi.sci;

internal abstract class MessagePaneBase : INotificationListener, IMessagePane {
    /// <summary>
    /// nextId is shared by all panes. Each pane takes its number lazily on the first Id read, so
    /// the first pane asked gets 0 and the next gets 1.
    /// </summary>
    private static int nextId = 0;
    private int id = -1;
    public MessagePaneBase() {
        this.Subscribe();
    }

    string INotificationListener.Id {
        get {
            if (id == -1) {
                id = nextId++;
            }
            // For example, prefix P with id 3 gives P3. Unsubscribe builds the same string, which
            // is why the id must stay fixed once assigned.
            return IdPrefix + id;
        }
    }

    void INotificationListener.Notify(NotificationEventArgs Args) {
        if (Args.Category == EVENT_CATEGORY.EVTCTG_Project) {
            switch ((SUPPORT_EVENTS)Args.Message) {
                case SUPPORT_EVENTS.ClosedProject: {
                        IIdeProject closedProject = Args.Info as IIdeProject;
                        if (closedProject != null) {
                            Elrevia.SCI.SciProject sciProject = SciProject as Elrevia.SCI.SciProject;
                            // Projects are matched by name. A pane whose SciProject is null or is
                            // not an Elrevia.SCI.SciProject is never removed here.
                            if (sciProject != null && sciProject.Name == closedProject.Name) {
                                MessagePaneManager.Instance.RemovePane(this, PaneType);
                            }
                        }
                        break;
                    }
                case SUPPORT_EVENTS.SetCurrentProject:
                    // Changing the current project removes the pane no matter which project it
                    // shows.
                    MessagePaneManager.Instance.RemovePane(this, PaneType);
                    break;
            }
        }
    }

    private void Subscribe() {
        NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Project, this);
    }

    private void Unsubscribe() {
        NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Project, ((INotificationListener)this).Id);
    }



    public abstract String Title {
        get;
    }

    public abstract ToolBar ToolBar {
        get;
    }

    public abstract System.Windows.Forms.Control Content {
        get;
    }

    public virtual void OnClose() {
        this.Unsubscribe();
    }

    public abstract String ToolTip {
        get;
    }

    protected abstract SciProject SciProject {
        get;
    }

    protected abstract String IdPrefix {
        get;
    }

    protected abstract IMessagePaneType PaneType {
        get;
    }
}
