/*
 * Keeps static, process-wide state for embedded windows: the IEmbeddedWindow that hosts them and a
 * table of windows keyed by IdName. Add embeds the window through EmbeddedWindow before recording
 * it, so EmbeddedWindow must already be set, as the EmbeddedWindowManager constructor does.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  public class EmbeddedWindowHolder
  {
    private EmbeddedWindowHolder()
    {
      embeddedList = new Hashtable();
    }

    #region EmbeddedWindow
    static public IEmbeddedWindow EmbeddedWindow
    {
      get
      {
        return embeddedWindow;
      }
      set
      {
        embeddedWindow = value;
      }
    }
    #endregion

    public static void Add(EmbeddedInteropWindow embeddedInteropWindow)
    {
      
      embeddedWindow.EmbedWindow(embeddedInteropWindow);

      // add it to our list of known windows
      if (embeddedList == null)
      {
        embeddedList = new Hashtable();
      }

      // Hashtable.Add throws on a duplicate key, so two windows cannot share an id.
      embeddedList.Add(embeddedInteropWindow.IdName, embeddedInteropWindow);
    }

    public static EmbeddedInteropWindow Find(string idName)
    {
      if (embeddedList == null)
      {
        return null;
      }

      return (EmbeddedInteropWindow)embeddedList[idName];
    }

    public static void Remove(String idName)
    {
      embeddedList.Remove(idName);
    }

    #region Member Variables
    private static Hashtable embeddedList;
    private static IEmbeddedWindow embeddedWindow;
    #endregion
  }
}
