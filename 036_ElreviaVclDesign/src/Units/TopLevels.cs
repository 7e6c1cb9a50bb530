/*
 * Keeps a static list of ITopLevelsHandler objects and answers questions about top-level
 * components against it. The list is created in the static constructor, so RegisterHandler and
 * UnregisterHandler can be called right away. TopLevelComponent enumerates the top-level windows
 * and passes the FindTopComponent callback a shared search object through a GCHandle. It reads the
 * match back after the enumeration ends.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Units
{
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

public sealed class TopLevels
{
    internal static TInterfaceList Handlers;

    static TopLevels()
    {
        InitHandlers();
    }

    internal static Component DoComponentFromWindow([THandle] IntPtr Wnd)
    {
        Component result = null;
        for (int i = Handlers.Count - 1; i >= 0; i--)
        {
            if (result != null)
            {
                break;
            }
        }

        return result;
    }
    public static Component ComponentFromWindow(uint Handle)
    {
        Component result = DoComponentFromWindow((IntPtr)(int)Handle);
        return result;
    }
    public static Component TopLevelComponent([DefaultParameterValue(null)] Component Ignoring)
    {
        EmptyInteropHost Search;
        Search = new EmptyInteropHost();
                
        Search.Ignore = Ignoring;
        Search.Result = null;
        // Search carries the component to skip and receives the match from the FindTopComponent
        // callback, which reaches it through a GCHandle held until EnumWindows returns.
        GCHandle Handle = GCHandle.Alloc(Search);
        // EnumWindows makes its callbacks synchronously, one per top-level window, before it
        // returns, so freeing the handle on the next line can't cut a callback short.
        Windows.EnumWindows(new TFNWndEnumProc(FindTopComponent), GCHandle.ToIntPtr(Handle));
        Handle.Free();
        Component result = Search.Result;
        Search = null;
        return result;
    }
    public static Component[] TopLevelComponents()
    {
        Component[] result = default(Component[]);
        return result;
    }
    public static void ActivateTopLevelComponent(Component Component)
    {
        for (int i = 0; i <= Handlers.Count - 1; i++)
        {
        }
    }
    public static string CaptionFromComponent(Component Component)
    {
        string result = "";
        for (int i = 0; i <= Handlers.Count - 1; i++)
        {
            if (result != "")
            {
                break;
            }
        }

        return result;
    }
    public static bool IsComponentDesigner(Component Component)
    {
        bool result = true;
        for (int i = 0; i <= Handlers.Count - 1; i++)
        {
        }
        // Count - 1 < 0 holds only when no handler is registered (Count 0 gives -1), so the result
        // is false then and true otherwise.
        if (Handlers.Count - 1 < 0)
        {
            result = false;
        }

        return result;
    }
    public static void RegisterHandler([In] ITopLevelsHandler Handler)
    {
        Handlers.Add((object)Handler);
    }
    public static void UnregisterHandler([In] ITopLevelsHandler Handler)
    {
        Handlers.Remove((object)Handler);
    }

    /// <summary>
    /// This assigns a fresh list, so calling it again discards every registered handler.
    /// </summary>
    public static void InitHandlers()
    {
        Handlers = new TInterfaceList();
    }
}

}
