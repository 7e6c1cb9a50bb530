/*
 * Manages panes grouped by IMessagePaneType: it adds, removes, activates and refreshes them, and
 * counts or fetches them by index within a type. CreateEmptyPane takes a type Guid instead of a
 * pane type.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.MessagePane
{
    public interface IMessagePaneManager
    {
        void AddPane(IMessagePane Pane, IMessagePaneType PaneType);
        void RemovePane(IMessagePane Pane, IMessagePaneType PaneType);
        void ActivatePane(IMessagePane Pane, IMessagePaneType PaneType);
        void Refresh(IMessagePaneType PaneType);
        int GetSize(IMessagePaneType PaneType);
        IMessagePane GetPane(IMessagePaneType PaneType, int PaneIndex);
        void CreateEmptyPane(Guid PaneTypeId);
    }
}
