/*
 * COM-visible bridge between native code and EmbeddedWindowHolder. Constructing it makes this
 * instance the holder's EmbeddedWindow, so holder Add calls reach EmbedWindow here. EmbedWindow
 * passes the window on to the IEmbeddedWindow last given through the EmbeddedWindow setter.
 */
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  [
    ComVisible(true),
    ClassInterface(ClassInterfaceType.None),
    Guid("0F615390-BC28-4EA1-9DA0-D1AA7A475196")
  ]
  public class EmbeddedWindowManager : IEmbeddedWindowManager, IEmbeddedWindow
  {
    public EmbeddedWindowManager()
    {
      EmbeddedWindowHolder.EmbeddedWindow = this;
    }

    //IEmbeddedWindowManager
    #region IEmbeddedWindowManager
    #region EmbeddedWindow
    public IEmbeddedWindow EmbeddedWindow
    {
      set
      {
        embeddedWindow = value;
      }
    }
    #endregion EmbeddedWindow

    #region EmbedWindow
    public void EmbedWindow(IInteropWindow InteropWindow)
    {
      embeddedWindow.EmbedWindow(InteropWindow);
    }
    #endregion EmbedWindow
    #endregion IEmbeddedWindowManager

    #region Member Variables
    /// <summary>
    /// Static, so every instance shares one target.
    /// </summary>
    private static IEmbeddedWindow embeddedWindow;
    #endregion Member Variables
  }
}
