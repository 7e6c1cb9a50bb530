/*
 * Gives the hierarchy message pane its identity for the IDE's pane manager. The name is the
 * localized hierarchy title, looked up again on each read, and the Guid is a constant. Instance
 * creates one shared object the first time it is used.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using com.elrevia.refactoring.service;

namespace Elrevia.Together.Refactoring.Manager.Hierarchy {
  internal class HierarchyPaneType : IMessagePaneType {
    private static HierarchyPaneType instance;
    public HierarchyPaneType() {
    }

    #region IMessagePaneType Members
    public string Name {
      get {
        return I18n.getInstance().loadString("hierarchy.pane.title");
      }
    }

    public System.Guid Guid {
      get {
        return new System.Guid("E5A62A4F-E99F-4971-BB9E-2204351D0FD6");
      }
    }

    public static HierarchyPaneType Instance {
      get {
        if (instance == null) {
          instance = new HierarchyPaneType();
        }
        return instance;
      }
    }
    #endregion
  }
}
