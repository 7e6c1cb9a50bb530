/*
 * Describes the usage-search message pane type to the IDE, with a localized name, a fixed Guid,
 * and one shared instance that SfuPane returns as its PaneType.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using com.elrevia.refactoring.service;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  internal class SfuPaneType : IMessagePaneType
  {
    private static SfuPaneType instance;

    public SfuPaneType()
    {
    }

    #region IMessagePaneType Members

    public string Name
    {
      // The name is loaded from resources on every access, so it follows the current localization.
      get { return I18n.getInstance().loadString("sfu.pane.title"); }
    }

    public System.Guid Guid
    {
      get { return new Guid(0x7650209C, 0xA6FC, 0x4C29, 0x87, 0x25, 0xe0, 0x8C, 0x11, 0x01, 0xb5, 0x89); }
    }
    #endregion

    /// <summary>
    /// The instance is created on first access and then reused.
    /// </summary>
    public static SfuPaneType Instance
    {
      get 
      {
        if (instance == null)
        {
          instance = new SfuPaneType();
        }
        return instance; 
      }
    }
  }
}
