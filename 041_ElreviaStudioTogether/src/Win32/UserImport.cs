using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Together.Win32
{
  /// <summary>
  /// Imports for the Win 32 user32.dll library.  This fragment is specifically
  /// used for window management and viewing.
  /// </summary>
  public sealed class UserImport
  {

    #region Imports

    /// <summary>
    /// Definition for the callback from <code>EnumWindows</code>
    /// </summary>
    public delegate bool WindowCallbackDelegate(IntPtr hwnd, int lparam);

    /// <summary>
    /// This gets the currently active window in the system.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetActiveWindow();

    /// <summary>
    /// This just enabled or disables a window (sets it enabled or disabled)
    /// </summary>
    [DllImport("user32.dll")]
    public static extern void EnableWindow(IntPtr hwnd, bool isEnabled);

    /// <summary>
    /// This just makes a top-level window refresh itself an get to the front.
    /// Note that this probably will bypass the environment's window controls
    /// in the sense that windows will be uncontrolled.  Use it carefully!
    /// </summary>
    [DllImport("user32.dll")]
    public static extern void BringWindowToTop(IntPtr hwnd);

    /// <summary>
    /// This enumerates (calls back) the callback as given. Windows uses this
    /// function as a callback for window lists - for example, the task manager.
    /// </summary>
    /// <param name="callback">The callback function for EnumWindows</param>
    [DllImport("user32.dll")]
    public static extern int EnumWindows(WindowCallbackDelegate callback, int lparam);

    /// <summary>
    /// This gets the parent window (if any) of a given window.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetParent(IntPtr hwnd);

    /// <summary>
    /// This returns true in the return value if the given window is enabled.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool IsWindowEnabled(IntPtr hwnd);

    /// <summary>
    /// This returns true in the return value if the given handle identifies an existing window.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool IsWindow(IntPtr hwnd);

    /// <summary>
    /// This returns true in the return value if the given window is visible.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool IsWindowVisible(IntPtr hwnd);

    /// <summary>
    /// Gets the handle of the window that has the focus.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetFocus();

    /// <summary>
    /// Sets the focus to a given window.  It is likely that you won't want to
    /// use this function, unless you are handling the focus functions for a
    /// control yourself.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr SetFocus(IntPtr hwnd);

	/// <summary>
	/// Changes the parent of a window.  This function returns the previous parent,
	/// or a null handle if it fails.
	/// </summary>
	[DllImport("user32.dll")]
	public static extern IntPtr SetParent(IntPtr child, IntPtr parent);

    #endregion // Imports

    #region Constructors

    /// <summary>
    /// The constructor isn't really used, so it is made private.  This also
    /// prevents users from making a class instance.
    /// </summary>
    private UserImport() {}

    #endregion // Constructors

  }
}
